/*
 * Returns the smallest numeric argument, with arguments collected through GetArguments. A null
 * value or one that isn't numeric is skipped, but the first error value ends the search and is
 * returned.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionMin : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            double number;

            // Marks that a number has been seen, so the first number seeds the result. For
            // example, with 4 and 7 the result is 4 and not the starting 0.
            bool found = false;
            double result = 0;
            UltraCalcValue[] argumentValues = GetArguments(numberStack, argumentCount, true);

            //Searches for minimal number
            foreach (UltraCalcValue value in argumentValues)
            {
                if (value != null)
                {
                    if (value.IsError)
                        return new UltraCalcValue(value.ToErrorValue());

                    if (value.ToDouble(out number))
                    {
                        if (!found || number < result)
                            result = number;

                        found = true;
                    }

                }
            }

            // When no argument converts to a double, the result is the initial 0 and not an error.
            return new UltraCalcValue(result);

        }

        public override string Name
        {
            get { return "min"; }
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
