/*
 * The zero-argument pi function. Evaluate ignores the stack and returns Math.PI, about 3.14159.
 * MinArgs and MaxArgs are both 0.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    public class UltraCalcFunctionPi : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {

            return new UltraCalcValue(Math.PI);
        }

        public override string Name
        {
            get { return "pi"; }
        }

        public override int MinArgs
        {
            get { return 0; }
        }

        public override int MaxArgs
        {
            get { return 0; }
        }
    }
}
