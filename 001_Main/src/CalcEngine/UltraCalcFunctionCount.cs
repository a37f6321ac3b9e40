namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionCount : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue[] argumentValues = GetArguments(numberStack, argumentCount, true);

            int result = 0;

            double val;
            foreach (UltraCalcValue val1 in argumentValues)
            {
                if (!val1.IsBoolean && !val1.IsError) 
                {
                    if (val1.ToDouble(out val))
                        result++;
                    else
                    {
                        try
                        {
                            val1.ToDateTime();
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
