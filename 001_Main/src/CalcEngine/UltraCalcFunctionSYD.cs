#region Using directives
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>SYD</b> function.
    /// </summary>
    public class UltraCalcFunctionSYD : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Arguments pop last first: period, life, salvage, cost. Period must be above zero.
            double period;
            if(!numberStack.Pop().ToDouble(out period) || period <= 0)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            double life;
            // Life must be above zero and no shorter than period; period equal to life is the last
            // year.
            if (!numberStack.Pop().ToDouble(out life) || life <= 0 || period > life)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            double salvage, cost;
            if (!numberStack.Pop().ToDouble(out salvage) ||
                !numberStack.Pop().ToDouble(out cost))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }
            // Example: cost 1000, salvage 100, life 4, period 1 gives 900 * 4 * 2 / 20 = 360;
            // period 4 gives 90.
            return new UltraCalcValue((cost - salvage) * (life - period + 1) * 2.0 / (life * (life + 1)));
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "syd"; }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 4; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 4; }
        }
    }
}
