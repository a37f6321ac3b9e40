/*
 * Computes the one-argument exp formula function, e raised to the argument. Evaluate pops one
 * value and passes an error through. It reports InvalidValueType for a value that isn't numeric,
 * and otherwise returns Math.Exp of it.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionExp : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {

            UltraCalcValue p1 = numberStack.Pop();

            //Error
            if (p1.IsError)
                return new UltraCalcValue(p1.ToErrorValue());

            double d;
            //Check for numbers
            if (!p1.ToDouble(out d))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));
             
            // Large inputs overflow; for example Math.Exp(710) already returns positive infinity.
            // An input of 0 gives 1.
            return new UltraCalcValue(Math.Exp(d));
        }


        public override string Name
        {
            get { return "exp"; }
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
