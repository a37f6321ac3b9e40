/*
 * Implements the round function: a number, a count of decimal digits and an optional style.
 * Evaluate pops the arguments, checks them for errors and converts them. It then hands off to the
 * static Round method, which does the arithmetic and can also be called directly.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionRound : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue p3 = null;
            // With three arguments the style is on top of the stack, so it must be popped before
            // the other two values.
            if (argumentCount == 3)
                p3 = numberStack.Pop();

            // The first of these two pops gives the digit count and the second gives the number.
            UltraCalcValue p1 = numberStack.Pop();

            UltraCalcValue p2 = numberStack.Pop();

            //Errors				
            if (p1.IsError)
                return new UltraCalcValue(p1.ToErrorValue());

            
            if (p2.IsError)
                return new UltraCalcValue(p2.ToErrorValue());


            if (p3 != null && p3.IsError)
                return new UltraCalcValue(p3.ToErrorValue());


            //Convert 
            double power;
            if (!p1.ToDouble(out power))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

            double number;
            if (!p2.ToDouble(out number))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

            //Default Round
            double roundStyle = 0;
            if (p3 != null)
            {
                //Convert style
                if (!p3.ToDouble(out roundStyle))
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

                //Unknown style?
                if ((int)roundStyle < 0 || (int)roundStyle > 1)
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));
            }


            // A fractional digit count is truncated by the cast; for example 2.7 rounds to 2
            // places.
            return new UltraCalcValue(Round(number, (int)power, (int)roundStyle));
        }
        
        public override string Name
        {
            get { return "round"; }
        }

        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// Rounds half away from zero; this overload exists for callers that don't pass a style.
        /// </summary>
        internal static double Round(double number, int power)
        {
            return Round(number, power, 0);
        }
        internal static double Round(double number, int power,int roundStyle)
        {
            // Scales so the wanted digit sits in the ones place. A negative power rounds left of
            // the decimal point; for example -1 gives a factor of 0.1.
            double roundFactor = Math.Pow(10, power);
            double halfAwayFromZero = roundStyle == 0? 0.5 : 0;

            //Sign of number is -1 or 1
            double preRound = number * roundFactor + halfAwayFromZero
                *Math.Sign(number);

            if (roundStyle == 1)
                preRound = Math.Round(preRound,0);//Halfway to even
            else //AwayFromZero
            {
                if (number >= 0)
                    preRound = Math.Floor(preRound);
                else
                    preRound = Math.Ceiling(preRound);
            }
            // Undoes the scaling. For example, 1234 with power -1 becomes 123.4, then 123.9,
            // floors to 123, and divides back to 1230.
            return (preRound / roundFactor);
        }
    }
}
