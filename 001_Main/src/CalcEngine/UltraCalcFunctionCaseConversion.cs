#region Using directives
using System;
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Lower</b> function.
    /// </summary>
    public class UltraCalcFunctionLower : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
			// Peek picks the branch before Pop consumes the argument, so exactly one value is
			// removed either way. Non-string values, including numbers and errors, are returned
			// unchanged rather than converted to text.
			return numberStack.Peek().IsString 
				? new UltraCalcValue(numberStack.Pop().ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture))
				: numberStack.Pop()
				;
		}


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return ("lower"); }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }
    }



    /// <summary>
    /// <b>Upper</b> function.
    /// </summary>
    public class UltraCalcFunctionUpper : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
			// Same rule as lower: only string values are converted, with invariant casing;
			// anything else passes through untouched.
			return numberStack.Peek().IsString 
				? new UltraCalcValue( numberStack.Pop().ToString(CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture))
				: numberStack.Pop()
				;
		}


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return ("upper"); }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }
    }
}
