/*
 * Computes atan2 from two arguments. Evaluate pops both values before checking either one, so both
 * leave the stack even when one is an error. An error in the second-popped value is reported ahead
 * of an error in the first-popped value.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionATan2 : BuiltInFunctionBase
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

            double x;
            double y;

            //Check for numbers
            if (!p1.ToDouble(out y) || !p2.ToDouble(out x))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

            //Check
            if (x == 0 && y==0)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.DivideByZero));

            // The result is in radians, from -π to π; for example y = 1 and x = -1 gives about
            // 2.356.
            return new UltraCalcValue(Math.Atan2(y,x));
        }
        
        public override string Name
        {
            get { return "atan2"; }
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
