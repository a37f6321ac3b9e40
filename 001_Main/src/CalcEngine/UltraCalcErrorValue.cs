using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcErrorValue

	/// <summary>
	/// An error produced by a calculation, carried by an <see cref="UltraCalcValue"/>.
	/// </summary>
	public class UltraCalcErrorValue
	{
		#region Member Variables

		private UltraCalcErrorCode code;
		private string message;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates an error whose message is its Excel text.
		/// </summary>
		/// <param name="code">The kind of error.</param>
		public UltraCalcErrorValue(UltraCalcErrorCode code) : this(code, null)
		{
		}

		/// <summary>
		/// Creates an error with a message.
		/// </summary>
		/// <param name="code">The kind of error.</param>
		/// <param name="message">The message; null gives the Excel text of the code.</param>
		public UltraCalcErrorValue(UltraCalcErrorCode code, string message)
		{
			this.code = code;
			// A null message is stored as is; Message substitutes the Excel text when it is read.
			this.message = message;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the kind of error.
		/// </summary>
		public UltraCalcErrorCode Code
		{
			get { return this.code; }
		}

		/// <summary>
		/// Returns the message that describes the error.
		/// </summary>
		public string Message
		{
			// Without a message the Excel text of the code is returned, so Message is never null.
			get { return this.message != null ? this.message : this.ToString(); }
		}

		#endregion // Properties

		#region ToString

		/// <summary>
		/// Returns the Excel text of the error, such as #DIV/0!.
		/// </summary>
		public override string ToString()
		{
			switch (this.code)
			{
				case UltraCalcErrorCode.Reference:
					return "#REF!";
				case UltraCalcErrorCode.Value:
				case UltraCalcErrorCode.InvalidValueType:
				// Value, InvalidValueType and Data differ only in code and all show as #VALUE!, as
				// the pairs below share their text too.
				case UltraCalcErrorCode.Data:
					return "#VALUE!";
				case UltraCalcErrorCode.Div:
				case UltraCalcErrorCode.DivideByZero:
					return "#DIV/0!";
				case UltraCalcErrorCode.Num:
					return "#NUM!";
				case UltraCalcErrorCode.NA:
				case UltraCalcErrorCode.NoValue:
					return "#N/A";
				// None and any code not listed here give #ERROR!.
				default:
					return "#ERROR!";
			}
		}

		#endregion // ToString
	}

	#endregion // UltraCalcErrorValue
}
