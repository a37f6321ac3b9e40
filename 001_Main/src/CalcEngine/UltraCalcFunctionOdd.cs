#region Using directives
using System;
#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    ///  Odd function.
    /// </summary>
    public class UltraCalcFunctionOdd : BuiltInFunctionBase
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
            double number;
            // A conversion failure yields Num.
            if (!numberStack.Pop().ToDouble(out number))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            // The magnitude is rounded up, then bumped by 1 when even, and finally the sign is
            // restored, so rounding goes away from zero.
            double posNumber = Math.Ceiling(Math.Abs(number));
            // IEEERemainder gives -1 or 1 for odd values, hence Abs; only 0 means even. Examples:
            // 1.5 → 2 → 3; 3 stays 3; 0 → 1; -2 → -3.
            double roundNumber = Math.Abs(Math.IEEERemainder(posNumber, 2.0));
            if (roundNumber == 0.0)
                posNumber = posNumber + 1;
            if (number < 0)
                posNumber *= -1;

            return new UltraCalcValue(posNumber);
        }



        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "odd"; }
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
