/*
 * Implements the three-argument if function.
 */
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionIf : BuiltInFunctionBase
    {
        #region Overrides

        /// <summary>
        /// All three values are popped before any check, so the stack is fully consumed whichever
        /// branch is taken.
        /// </summary>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue p1 = numberStack.Pop();
            UltraCalcValue p2 = numberStack.Pop();

            UltraCalcValue p3 = numberStack.Pop();

            //Errors
            if (p3.IsError ) 
                return new UltraCalcValue(p3.ToErrorValue()); 


            // The last-popped value is the condition, and it is read with the invariant culture.
            // Only the condition is checked for errors. The branch that is chosen is returned as
            // it is, even when it is an error.
            bool condition = p3.ToBoolean(CultureInfo.InvariantCulture);
            // A true condition returns the second-popped value; a false one returns the
            // first-popped value.
            if (condition)
                return p2;
            return p1;
        }
        

        public override string Name
        {
            get { return "if"; }
        }

        public override int MinArgs
        {
            get { return 3; }
        }

        public override int MaxArgs
        {
            get { return 3; }
        }
        #endregion
    }
}
