/*
 * The zero-argument true function. Evaluate ignores the stack and the argument count and returns
 * the boolean true. MinArgs and MaxArgs are both 0.
 */
namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionTrue : BuiltInFunctionBase
    {
        #region Overrides

        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            return new UltraCalcValue(true);
        }

        public override string Name
        {
            get { return "true"; }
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
