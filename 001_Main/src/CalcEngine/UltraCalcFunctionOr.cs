/*
 * Logical OR over any number of arguments, which are collected through GetArguments. Evaluate
 * returns the first error value it meets, even when a true argument came before it. Arguments
 * whose boolean conversion throws are skipped silently.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionOr : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Starts as false, and only an argument that converts to true sets it; once set it
            // stays true.
            bool result = false;
            bool conversionSucceed = false;
            
            UltraCalcValue[] argumentValues = GetArguments(numberStack, argumentCount, true);

            foreach (UltraCalcValue value in argumentValues)
            {
                if (value.IsError)
                    return new UltraCalcValue(value.ToErrorValue());
                try
                {
                    if (value.ToBoolean())
                        result = true;

                    // Records that at least one argument converted. When no argument converts, the
                    // result is a NoValue error and not the initial false.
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
            get { return "or"; }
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
