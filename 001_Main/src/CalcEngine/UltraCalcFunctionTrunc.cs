/*
 * Implements the trunc function, which cuts a number toward zero at a given count of decimal
 * places. The count is optional and defaults to 0.
 */
using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionTrunc : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            int decimals = 0;
            // With two arguments the decimal count is on top of the stack, so it is popped and
            // checked before the number.
            if (argumentCount == 2)
            {
                UltraCalcValue p3 = numberStack.Pop();

                //Errors				
                if (p3.IsError)
                    return new UltraCalcValue(p3.ToErrorValue());

                // A negative count cuts to the left of the decimal point; for example -2 truncates
                // 1234 to 1200.
                decimals = p3.ToInt32(CultureInfo.InvariantCulture);
            }

            double number;

            // The number is popped last whichever way the function is called, so its error and
            // type checks come after the count.
            UltraCalcValue p1 = numberStack.Pop();

            //Errors				
            if (p1.IsError)
                return new UltraCalcValue(p1.ToErrorValue());


            //Convert to number
            if(!p1.ToDouble(out number))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

            //Get truncated number
            double power = Math.Pow(10, decimals);
            // Read the product to 15 significant digits, so that 0.29 * 100 (28.999999999999996) is not cut to 28.
            double result = double.Parse((number * power).ToString("G15", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            // Floor for values that are zero or positive and ceiling for negative values both move
            // toward zero. For example, -1.75 with 1 decimal gives -17.5, then -17, then -1.7.
            result = result >= 0 ? Math.Floor(result) : Math.Ceiling(result);
            // Dividing by the same power of ten restores the original scale.
            result = result / power;
            return new UltraCalcValue(result);
        }
        

        public override string Name
        {
            get { return "trunc"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }

    }
}
