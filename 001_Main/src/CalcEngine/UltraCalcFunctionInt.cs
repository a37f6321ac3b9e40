/*
 * Implements the one-argument int function. Evaluate pops the value and hands it straight to ToInt
 * with the invariant culture. It makes no error or type check of its own, so every outcome rests
 * on ToInt.
 */
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionInt : BuiltInFunctionBase
    {
        #region Overrides

        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue p1 = numberStack.Pop();

            return new UltraCalcValue(p1.ToInt(CultureInfo.InvariantCulture));
        }
        

        public override string Name
        {
            get { return "int"; }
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
