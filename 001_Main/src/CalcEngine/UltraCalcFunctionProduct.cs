/*
 * Multiplies any number of arguments. Evaluate pops them itself instead of using GetArguments, and
 * it expands each enumerable reference into its individual items.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionProduct : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {

            double factor = 0;
            // Starts at 1, so when no value converts to a double the result is 1 and not an error.
            double product =1;

            for (int counter = 0; (counter < argumentCount); counter++)
            {
                UltraCalcValue argument = numberStack.Pop();
                // An enumerable reference, such as a range, contributes every one of its items. An
                // error in any item ends evaluation with that error.
                if(argument.IsReference && argument.ToReference().IsEnumerable)
                {
                    IUltraCalcReferenceCollection references = argument.ToReference().References;
                    foreach (IUltraCalcReference item in references)
                    {
                        if (item.Value.IsError)
                            return new UltraCalcValue(item.Value.ToErrorValue());

                        // Items that aren't numeric are skipped. For example, items 2, a
                        // non-numeric value and 3 give 6.
                        if (item.Value.ToDouble(out factor))
                            product *= factor;
                    }
                }
                else
                {
                    if (argument.IsError)
                        return new UltraCalcValue(argument.ToErrorValue());

                    // A plain argument is handled the same way: an error is returned, a number is
                    // multiplied in, and anything else is ignored.
                    if (argument.ToDouble(out factor))
                        product *= factor;
                }
            }
            return new UltraCalcValue(product);
            
        }

        public override string Name
        {
            get { return "product"; }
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
