#region Using directives

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// <b>Right</b> function.
	/// </summary>
	public class UltraCalcFunctionRight : BuiltInFunctionBase
	{
		/// <summary>
		/// Evaluates this function.
		/// </summary>
		/// <param name="numberStack">Number stack.</param>
		/// <param name="argumentCount">Number of arguments provided to the function.</param>
		/// <returns>Calculated value.</returns>
		protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount )
		{
			int charsToReturn = 1;
			// The count is on top of the stack, above the text, so it is popped first. The default
			// is one character.
			if (argumentCount > 1)
			{
				// Get function arguments from number stack.
				UltraCalcValue val = numberStack.Pop();

				if (val.IsError)
					return new UltraCalcValue(val.ToErrorValue());

				charsToReturn = val.ToInt32();

				if (charsToReturn < 0)
					return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));

			}

			if (charsToReturn < 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));

			UltraCalcValue value = numberStack.Pop();

			// Check for errors.
			if (value.IsError)
				return new UltraCalcValue(value.ToErrorValue());

			string argument = value.ToString();

			// Returns the last charsToReturn characters, or the whole text when the count exceeds
			// its length. For example, "abcdef" with 2 gives "ef", with 10 gives "abcdef", and
			// with 0 gives an empty string.
			return new UltraCalcValue( argument.Substring(charsToReturn > argument.Length ? 0 : argument.Length - charsToReturn) );
		}


		/// <summary>
		/// Name of the function.
		/// </summary>
		public override string Name
		{
			get { return "right"; }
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
			get { return 2; }
		}
	}
}
