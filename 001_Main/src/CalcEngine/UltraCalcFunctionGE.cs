/*
 * Implements the ">=" operator. Evaluate pops two operands and propagates an error, checking the
 * second-popped operand first. It then returns the boolean result of UltraCalcValue.CompareTo, so
 * the comparison follows whatever ordering CompareTo defines across value types.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionGE : BuiltInFunctionBase
    {
        #region Overrides

        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue v1 = numberStack.Pop();

            UltraCalcValue v2 = numberStack.Pop();

            //Errors
            if (v2.IsError)
                return new UltraCalcValue(v2.ToErrorValue());

            if (v1.IsError)
                return new UltraCalcValue(v1.ToErrorValue());

            // The second-popped value is the left side. The result is true when CompareTo(v2, v1)
            // is zero or positive.
            return new UltraCalcValue(UltraCalcValue.CompareTo(v2, v1) >= 0);
        }

        public override string Name
        {
            get { return ">="; }
        }

        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }
        #endregion
    }
}
