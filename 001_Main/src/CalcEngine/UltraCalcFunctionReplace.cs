#region Using directives
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Replace</b> function.
    /// </summary>
    public class UltraCalcFunctionReplace : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Get function arguments from number stack.
						string replaceValue = numberStack.Pop().ToString(CultureInfo.InvariantCulture);

            // Arguments are popped in reverse of text, start, count, new-text order.
            int quantity = numberStack.Pop().ToInt32(CultureInfo.InvariantCulture);

            // Converts the 1-based start to a 0-based index.
            int start = numberStack.Pop().ToInt32(CultureInfo.InvariantCulture) - 1;

            string stringValue = numberStack.Pop().ToString(CultureInfo.InvariantCulture);

            // start may equal the length, which appends. For example, replacing 0 characters at
            // position 4 of "abc" with "d" gives "abcd".
            if ( start < 0 || start > stringValue.Length )
				return new UltraCalcValue( new UltraCalcErrorValue(UltraCalcErrorCode.Value) );

			if ( quantity < 0 )
				return new UltraCalcValue( new UltraCalcErrorValue(UltraCalcErrorCode.Value) );
			
			// The count is clipped to the characters left. For "abcdef" with start 5 and count 10,
			// only 2 characters are replaced.
			if ( quantity > stringValue.Length - start )
				quantity = stringValue.Length - start;

			return new UltraCalcValue(stringValue.Substring(0, start) + replaceValue + stringValue.Substring(start + quantity));
		}


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return ("replace"); }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 4; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 4; }
        }
    }
}
