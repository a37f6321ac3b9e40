namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionProduct : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {

            double result = 0;
            double resultNumberStep =1;

            for (int counter = 0; (counter < argumentCount); counter++)
            {
                UltraCalcValue args1 = numberStack.Pop();
                if(args1.IsReference && args1.ToReference().IsEnumerable)
                {
                    IUltraCalcReferenceCollection references = args1.ToReference().References;
                    foreach (IUltraCalcReference item in references)
                    {
                        if (item.Value.IsError)
                            return new UltraCalcValue(item.Value.ToErrorValue());

                        if (item.Value.ToDouble(out result))
                            resultNumberStep *= result;
                    }
                }
                else
                {
                    if (args1.IsError)
                        return new UltraCalcValue(args1.ToErrorValue());

                    if (args1.ToDouble(out result))
                        resultNumberStep *= result;
                }
            }
            return new UltraCalcValue(resultNumberStep);
            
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
