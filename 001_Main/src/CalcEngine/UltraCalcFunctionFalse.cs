/*
 * The zero-argument false function. Evaluate ignores the stack and the argument count and returns
 * the boolean false. MinArgs and MaxArgs are both 0, so it takes no arguments.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionFalse : BuiltInFunctionBase
    {
        #region Overrides

        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            return new UltraCalcValue(false);
        }

        public override string Name
        {
            get { return "false"; }
        }

        public override int MinArgs
        {
            get { return 0; }
        }

        public override int MaxArgs
        {
            get { return 0; }
        }
        #endregion
    }
}
