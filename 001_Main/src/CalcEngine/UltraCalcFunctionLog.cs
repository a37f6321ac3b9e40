#region Using directives
using System;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Log</b> function.
    /// </summary>
    public class UltraCalcFunctionLog : BuiltInFunctionBase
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
            UltraCalcValue baseValue = numberStack.Pop();
            // The base is the second argument, so it is on top of the stack and is popped before
            // the number.
            UltraCalcValue numberValue = numberStack.Pop();

            // Check for errors.
            if (numberValue.IsError)
                return new UltraCalcValue(numberValue.ToErrorValue());

            // The number's error is checked first, so when both arguments are errors, the number's
            // error is the one returned.
            if (baseValue.IsError)
                return new UltraCalcValue(baseValue.ToErrorValue());

            double _base, number;
            if (!baseValue.ToDouble(out _base) || !numberValue.ToDouble(out number))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            // Example: 8 with base 2 gives 3. Inputs outside the domain, such as base 1 or a
            // non-positive number, come back as NaN or infinity rather than an error value.
            return new UltraCalcValue(Math.Log(number, _base));
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return ("log"); }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 2; }
        }
    }
}
