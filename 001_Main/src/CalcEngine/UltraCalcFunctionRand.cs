/*
 * The zero-argument rand function, which returns a new pseudo-random double on each evaluation.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
    // This function is always dirty, since it is non-deterministic
    public class UltraCalcFunctionRand : BuiltInFunctionBase
    {
        public override bool IsAlwaysDirty
        {
            get { return true; }
        }

        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // NextDouble returns a value from 0 up to but not including 1.
            return new UltraCalcValue(random.NextDouble());
        }

        public override string Name
        {
            get { return "rand"; }
        }

        public override int MinArgs
        {
            get { return 0; }
        }

        public override int MaxArgs
        {
            get { return 0; }
        }

        /// <summary>
        /// Created once for each function instance and reused for every evaluation.
        /// </summary>
        private Random random = new Random();
    }
}
