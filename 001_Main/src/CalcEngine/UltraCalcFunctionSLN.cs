#region Using directives
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>SLN</b> function.
    /// </summary>
    public class UltraCalcFunctionSLN : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            double periods;
            // Arguments are popped in reverse of cost, salvage, life order. A non-numeric life
            // gives Value, while a non-numeric cost or salvage gives Num.
            if (!numberStack.Pop().ToDouble(out periods))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));
            // A zero life returns Div before salvage and cost are popped.
            if(periods == 0)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Div));
            double salvage, cost;
            if (!numberStack.Pop().ToDouble(out salvage) ||
                !numberStack.Pop().ToDouble(out cost))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }
            // Straight-line depreciation per period: cost 10000, salvage 1000, life 9 gives 1000.
            return new UltraCalcValue((cost - salvage)/periods );
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "sln"; }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 3; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }
    }
}
