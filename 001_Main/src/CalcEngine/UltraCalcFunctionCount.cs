/*
 * Counts how many arguments hold a number or a date. Booleans and error values are never counted,
 * and an error does not stop the count. The result is an integer and is 0 when nothing qualifies.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionCount : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue[] argumentValues = GetArguments(numberStack, argumentCount, true);

            int result = 0;

            double number;
            foreach (UltraCalcValue value in argumentValues)
            {
                if (!value.IsBoolean && !value.IsError) 
                {
                    // A value that converts to a double is counted at once. Otherwise it is still
                    // counted when ToDateTime succeeds.
                    if (value.ToDouble(out number))
                        result++;
                    else
                    {
                        try
                        {
                            // The converted date is discarded; only whether the call throws
                            // matters. An exception means the value is left out of the count.
                            value.ToDateTime();
                            result++;
                        }
                        catch
                        {
                        }
                    }

                }
            }
            return new UltraCalcValue(result);
        }

        public override string Name
        {
            get { return "count"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return int.MaxValue; }
        }
    }
}
