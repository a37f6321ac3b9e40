using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Arguments class used for the <see cref="UltraCalcManager.FormulaCircularityError"/> event.
	/// </summary>
	/// <seealso cref="CalcManagerEventIds.FormulaCircularityError">CalcManagerEventIds.FormulaCircularityError</seealso>
	/// <seealso cref="FormulaCircularityErrorEventHandler">FormulaCircularityErrorEventHandler</seealso>
	public class FormulaCircularityErrorEventArgs : EventArgs
	{
		// member variables
		//
		object context;
		/// <summary>
		/// Only the text and the display flag have setters, so an event handler can replace the
		/// message or turn off the message box. The context stays fixed once constructed.
		/// </summary>
		string errorDisplayText;
		bool displayErrorMessage;

		/// <summary>
		/// Initializes a new instance of the <see cref="FormulaCircularityErrorEventArgs"/> class.
		/// </summary>
		/// <param name="context">The object whose formula is part of the circular reference.</param>
		/// <param name="errorDisplayText">The message describing the circularity.</param>
		/// <param name="displayErrorMessage">Whether the message is shown in a message box.</param>
		public FormulaCircularityErrorEventArgs( object context, string errorDisplayText, bool displayErrorMessage )
		{
			// No argument is checked here; a null context or null text is stored as given.
			this.context = context;
			this.errorDisplayText = errorDisplayText;
			this.displayErrorMessage = displayErrorMessage;
		}

		/// <summary>
		/// Returns the object whose formula is part of the circular reference (a NamedReference, a control or a DataGridViewColumn).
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
			// Starts with the value passed to the constructor; this class never reads it.
			set { this.displayErrorMessage = value; }
		}
	}
}
