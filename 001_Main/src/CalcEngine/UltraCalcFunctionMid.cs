#region Using directives
#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Mid</b> function.
    /// </summary>
    public class UltraCalcFunctionMid : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
		protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount)
		{
			int numOfChars = 0;
			// Arguments are popped last-first: count, then start position, then the text. Without
			// a third argument, the count stays 0.
			if (argumentCount > 2)
			{
				// Get function arguments from number stack.
				UltraCalcValue value = numberStack.Pop();
				if (value.IsError)
					return new UltraCalcValue(value.ToErrorValue());
				numOfChars = value.ToInt32();
				if (numOfChars < 0)
					return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));
			}

			// The start position is 1-based and defaults to 1; anything below 1 is a Value error.
			int startingPos = 1;
			if (argumentCount > 1)
			{
				UltraCalcValue val = numberStack.Pop();

				if (val.IsError)
					return new UltraCalcValue(val.ToErrorValue());

				startingPos = val.ToInt32();

				if (startingPos < 1)
					return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));
			}

			UltraCalcValue argument = numberStack.Pop();
			if (argument.IsError)
				return new UltraCalcValue(argument.ToErrorValue());

			string stringValue = argument.ToString();

			// A start past the end returns an empty string instead of letting Substring throw.
			if (startingPos > stringValue.Length)
			{
				return new UltraCalcValue(string.Empty);
			}
			else if ((startingPos + numOfChars - 1) > stringValue.Length)
			{
				// The requested span runs past the end, so everything from the start is taken:
				// "abcdef", 5, 10 gives "ef".
				return new UltraCalcValue(stringValue.Substring(startingPos - 1));
			}
			else
			{
				// Example: "abcdef", 3, 2 gives "cd".
				return new UltraCalcValue(stringValue.Substring(startingPos - 1, numOfChars));
			}
		}


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "mid"; }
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
            get { return 3; }
        }
    }
}
