/*
 * Logical AND over any number of arguments, which are collected through GetArguments. Evaluate
 * returns the first error value it meets, even when a false argument came before it. Arguments
 * whose boolean conversion throws are skipped silently.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionAnd : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Starts as true, and only an argument that converts to false clears it; once cleared
            // it stays false.
            bool result = true;
            bool conversionSucceed = false;
            
            UltraCalcValue[] argumentValues = GetArguments(numberStack, argumentCount, true);

            foreach (UltraCalcValue value in argumentValues)
            {
                if (value.IsError)
                    return new UltraCalcValue(value.ToErrorValue());
                try
                {
                    if (!value.ToBoolean())
                        result = false;

                    // Records that at least one argument converted. When no argument converts, the
                    // result is a NoValue error and not the initial true.
                    conversionSucceed = true;
                }
                catch
                {
                }
            }

            return conversionSucceed ? new UltraCalcValue(result) : new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.NoValue));
        }

        public override string Name
        {
            get { return "and"; }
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
