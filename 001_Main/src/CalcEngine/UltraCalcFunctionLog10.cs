#region Using directives
using System;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Log10</b> function.
    /// </summary>
    public class UltraCalcFunctionLog10 : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Get function arguments from number stack.
            UltraCalcValue value = numberStack.Pop();

            // Check for errors.
            if (value.IsError)
                return new UltraCalcValue(value.ToErrorValue());

            double number;
            // Any value that fails numeric conversion gives Num.
            if (!value.ToDouble(out number))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            // Example: 1000 gives 3. Math.Log10 returns negative infinity for 0 and NaN for
            // negative input; both are returned as numbers, not error values.
            return new UltraCalcValue(Math.Log10(number));
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "log10"; }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }
    }
}
