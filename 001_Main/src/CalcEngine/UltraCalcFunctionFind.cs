#region Using directives
using System;
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Find</b> function.
    /// </summary>
    public class UltraCalcFunctionFind : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Start index defaults to 0, the first character, when no third argument is given.
            // Arguments come off the stack last-first, so the optional start is on top.
            int start = 0;
            if (argumentCount > 2)
            {
                // Get function arguments from number stack.
                if (numberStack.Peek().IsError)
                    return new UltraCalcValue(numberStack.Pop().ToErrorValue());

                // Converts the 1-based start position to a 0-based index, e.g. a start of 3
                // becomes index 2.
                start = numberStack.Pop().ToInt32(CultureInfo.InvariantCulture) - 1;

                if (start < 0)
                    return new UltraCalcValue( new UltraCalcErrorValue(UltraCalcErrorCode.Value) );
            }

            // Get function arguments from number stack.
            if (numberStack.Peek().IsError)
				return new UltraCalcValue( numberStack.Pop().ToErrorValue() );

						string textToSearch = numberStack.Pop().ToString( CultureInfo.InvariantCulture );

            // An empty text always fails here, even for an empty search string, because Length - 1
            // is -1.
            if ( start > textToSearch.Length - 1 )
							return new UltraCalcValue( new UltraCalcErrorValue(UltraCalcErrorCode.Value) );

            // Get function arguments from number stack.
            if (numberStack.Peek().IsError)
                return new UltraCalcValue( numberStack.Pop().ToErrorValue() );

			int pos = -1;
			string valueToSearchFor = numberStack.Pop().ToString(CultureInfo.InvariantCulture);
			// An empty search string matches at the start position, so searching "" in "abc" from
			// 2 returns 2.
			if ( valueToSearchFor.Length == 0 )
				pos = start;
			else
				pos = textToSearch.IndexOf(valueToSearchFor, start);

            // Converts the 0-based IndexOf result back to a 1-based position. A missing match
            // gives a Value error.
            if (pos != -1)
                return new UltraCalcValue(pos + 1);
            else
				return new UltraCalcValue( new UltraCalcErrorValue(UltraCalcErrorCode.Value) );
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return ("find"); }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }
    }
}
