/*
 * Computes the one-argument acos formula function. Evaluate pops the single value and passes an
 * error value through unchanged. It reports InvalidValueType when the value can't be read as a
 * double, and otherwise returns Math.Acos of it in radians.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionACos : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {

            UltraCalcValue p1 = numberStack.Pop();

            //Errors
            if (p1.IsError)
                return new UltraCalcValue(p1.ToErrorValue());

            double d;
            //Check for number
            if (!p1.ToDouble(out d))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

            // Inputs outside -1 to 1 are not rejected here; Math.Acos returns NaN for them, and
            // that NaN becomes the result.
            return new UltraCalcValue(Math.Acos(d));
        }


        public override string Name
        {
            get { return "acos"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 1; }
        }
    }
}
