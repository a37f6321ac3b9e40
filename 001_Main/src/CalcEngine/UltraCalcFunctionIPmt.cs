/*
 * Computes the interest part of one loan or annuity payment by reading four to six arguments off
 * the number stack and passing them to the Visual Basic Financial.IPmt routine. Arguments come off
 * the stack last-first, so the optional due flag and future value are popped before the four
 * required ones. A value that won't convert to a number, or a period outside its range, yields a
 * Num error.
 */
#region Using directives

using Microsoft.VisualBasic;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>IPmt</b> function.
    /// </summary>
    public class UltraCalcFunctionIPmt : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {

            #region check params and call VB method

            double varDueEnd = 0.0;
            double varFutureValue = 0.0;

            // With six arguments, the sixth is the due flag. It defaults to 0, which casts to
            // DueDate.EndOfPeriod.
            if (argumentCount == 6)
            {
                if (!numberStack.Pop().ToDouble(out varDueEnd))
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }

            // A fifth argument is the future value; with only four arguments it stays 0.
            if (argumentCount >= 5)
            {
                if (!numberStack.Pop().ToDouble(out varFutureValue))
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }

            double pv, nper, per, rate;
            // Pops in reverse formula order: pv was written fourth and rate first.
            // Short-circuiting stops at the first value that fails to convert.
            if (!numberStack.Pop().ToDouble(out pv) ||
                !numberStack.Pop().ToDouble(out nper) ||
                !numberStack.Pop().ToDouble(out per) ||
                !numberStack.Pop().ToDouble(out rate))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }
            // The period must lie in 1..nper. For example, per 0, or per 13 with nper 12, returns
            // Num before the library call.
            if(nper <= 0 || per <= 0 || per > nper)
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }

            double dResult = 0.0;
            // The double is truncated to int before the enum cast, so a flag of 1.9 becomes 1,
            // which is DueDate.BegOfPeriod.
            DueDate dd = (DueDate)(int)varDueEnd;
            dResult = Microsoft.VisualBasic.Financial.IPmt(rate, per, nper, pv, varFutureValue, dd);

            #endregion
            return new UltraCalcValue(dResult);
        }



        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "ipmt"; }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 4; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 6; }
        }
    }
}
