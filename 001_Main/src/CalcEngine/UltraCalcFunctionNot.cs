/*
 * Implements the one-argument not function. An error value is passed through; otherwise the
 * value's boolean conversion is negated.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionNot : BuiltInFunctionBase
    {
        #region Overrides

        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue p1 = numberStack.Pop();

            //Errors				
            if (p1.IsError)
                return new UltraCalcValue(p1.ToErrorValue());


            // Unlike and and or, this code does not catch any exception thrown by ToBoolean.
            return new UltraCalcValue(!p1.ToBoolean());
        }
        

        public override string Name
        {
            get { return "not"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 1; }
        }
        #endregion
    }
}
