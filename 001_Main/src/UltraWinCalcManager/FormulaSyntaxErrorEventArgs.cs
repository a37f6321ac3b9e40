using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Arguments class used for the <see cref="UltraCalcManager.FormulaSyntaxError"/> event.
	/// </summary>
	/// <seealso cref="CalcManagerEventIds.FormulaSyntaxError">CalcManagerEventIds.FormulaSyntaxError</seealso>
	/// <seealso cref="FormulaSyntaxErrorEventHandler">FormulaSyntaxErrorEventHandler</seealso>
	public class FormulaSyntaxErrorEventArgs : EventArgs
	{
		// member variables
		//
		object context;
		/// <summary>
		/// The message and whether it is shown are the only writable members; a handler can change
		/// either, while Context keeps the object given at construction.
		/// </summary>
		string errorDisplayText;
		bool displayErrorMessage;

		/// <summary>
		/// Initializes a new instance of the <see cref="FormulaSyntaxErrorEventArgs"/> class.
		/// </summary>
		/// <param name="context">The object whose formula has the syntax error.</param>
		/// <param name="errorDisplayText">The message describing the error.</param>
		/// <param name="displayErrorMessage">Whether the message is shown in a message box.</param>
		public FormulaSyntaxErrorEventArgs( object context, string errorDisplayText, bool displayErrorMessage )
		{
			// Arguments are stored unchecked, so null context or text passes through unchanged.
			this.context = context;
			this.errorDisplayText = errorDisplayText;
			this.displayErrorMessage = displayErrorMessage;
		}

		/// <summary>
		/// Returns the object whose formula has the syntax error (a NamedReference, a control or a DataGridViewColumn).
		/// </summary>
		public object Context { get { return this.context; } }

		/// <summary>
		/// Returns or sets the message that is shown when <see cref="DisplayErrorMessage"/> is true.
		/// </summary>
		public string ErrorDisplayText
		{
			get { return this.errorDisplayText; }
			set { this.errorDisplayText = value; }
		}

		/// <summary>
		/// Returns or sets whether the calc manager shows <see cref="ErrorDisplayText"/> in a message box.
		/// </summary>
		public bool DisplayErrorMessage
		{
			get { return this.displayErrorMessage; }
			set { this.displayErrorMessage = value; }
		}
	}
}
