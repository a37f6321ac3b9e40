/*
 * Computes net present value. The first argument is the rate, and each later argument is a cash
 * flow, or a range whose cells are cash flows; each flow is discounted by one more period than the
 * one before. The cash flows are popped into an array and the rate is popped last. The array is
 * then walked backwards to restore formula order. An error value anywhere returns that error, and
 * values that don't convert to numbers are skipped.
 */
#region Using directives

using System;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>NPV</b> function.
    /// </summary>
    public class UltraCalcFunctionNPV : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            double value, rate;
            double result = 0;
            // Holds cash flows in popped order, so values[0] is the last argument written.
            UltraCalcValue[] values = new UltraCalcValue[argumentCount - 1];
            int i;
            for (i = 0; i < argumentCount - 1; i++)
            {
                values[i] = numberStack.Pop();
            }

            // The rate is the first formula argument, so it sits deepest on the stack and comes
            // off after every cash flow.
            if (!numberStack.Pop().ToDouble(out rate))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            // Turns the rate into the discount base 1 + rate; for example, 0.1 becomes 1.1.
            rate++;

            // Advances only when a value converts, so skipped non-numeric entries don't use up a
            // period.
            int investPeriod = 1;
            // Walking from the end restores formula order, so the first cash flow after the rate
            // is discounted by exactly one period.
            for (i = values.Length; i > 0; i--)
            {

                UltraCalcValue val = values[i - 1];
                // An enumerable reference adds each of its cells in the collection's order, and
                // each cell takes its own period.
                if (val.IsReference && val.ToReference().IsEnumerable)
                {
                    IUltraCalcReferenceCollection cells = val.ToReference().References;

                    foreach (IUltraCalcReference c in cells)
                    {
                        UltraCalcValue cv = c.Value;
                        if (cv.IsError)
                            return new UltraCalcValue(cv.ToErrorValue());
                        else if (cv.ToDouble(out value))
                        {
                            // With rate 0.1 and cells 110 and 121, this adds 110/1.1 = 100 and
                            // then 121/1.21 = 100, giving 200.
                            result += (value / System.Math.Pow(rate, investPeriod++));
                        }
                    }

                }
                else if (val.IsError)
                    return new UltraCalcValue(val.ToErrorValue());
                else if (val.ToDouble(out value))
                {
                    result += (value / System.Math.Pow(rate, investPeriod++));
                }
            }
            return new UltraCalcValue(result);
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "npv"; }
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
            get { return int.MaxValue; }
        }
    }
}
