/*
 * Implements the two-argument mod function using floored division, so a nonzero remainder takes
 * the sign of the divisor. Evaluate pops both values and reports an error in the second-popped
 * value first. A value that isn't numeric gives InvalidValueType, and a zero divisor gives
 * DivideByZero.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionMod : BuiltInFunctionBase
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

            double divisor;
            double number;
            
            //Get numbers
            if (!p1.ToDouble(out divisor) || !p2.ToDouble(out number))
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));
            

            //DivideByZero
            if (divisor == 0)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.DivideByZero));

            // Example: number -7 and divisor 3 give floor(-2.33) = -3, so the result is -7 - 3 ×
            // -3 = 2. Number 7 and divisor -3 give 7 - 9 = -2.
            return new UltraCalcValue(number - divisor * System.Math.Floor(number / divisor));
        }


        public override string Name
        {
            get { return "mod"; }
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
