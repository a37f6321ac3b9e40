/*
 * Implements the "^" operator as a two-operand power. Evaluate pops both operands before checking
 * either one. An error in the second-popped operand is reported ahead of an error in the
 * first-popped operand. Operands that can't be read as doubles give InvalidValueType.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionExpon : BuiltInFunctionBase
    {
        #region Overrides

        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue p1 = numberStack.Pop();

            UltraCalcValue p2 = numberStack.Pop();

            //Errors				
            if (p2.IsError)
                return new UltraCalcValue(p2.ToErrorValue());

            if (p1.IsError)
                return new UltraCalcValue(p1.ToErrorValue());

            double number;
            double power;

            //Check for numbers
            if (!p1.ToDouble(out power) || !p2.ToDouble(out number))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));
            
            // For example, a base of 2 and an exponent of 3 give 8. A negative base with a
            // fractional exponent gives NaN from Math.Pow and is not turned into an error.
            return new UltraCalcValue(Math.Pow(number, power));
        }

        
        public override string Name
        {
            get { return "^"; }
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
