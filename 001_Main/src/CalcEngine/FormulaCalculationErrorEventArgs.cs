using System;
using System.Drawing;

namespace Infragistics.Win.CalcEngine
{
	#region FormulaCalculationErrorEventArgs

	/// <summary>
	/// Event arguments for the formula calculation and reference error events.
	/// Handlers may change the text, icon and value shown for the error.
	/// </summary>
	public class FormulaCalculationErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Context and ErrorInfo are fixed at construction; the display text, icon and value are
		/// writable so handlers can replace them, and whoever raised the event reads the changed
		/// values back from this same instance.
		/// </summary>
		private object context;
		private string errorDisplayText;
		private object errorValue;
		private UltraCalcErrorValue errorInfo;
		private Icon errorDisplayIcon;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">The object whose formula is in error.</param>
		/// <param name="errorDisplayText">The text to display.</param>
		/// <param name="errorValue">The value to display in place of the result.</param>
		/// <param name="errorInfo">The error.</param>
		/// <param name="errorDisplayIcon">The icon to display.</param>
		public FormulaCalculationErrorEventArgs(object context, string errorDisplayText, object errorValue, UltraCalcErrorValue errorInfo, Icon errorDisplayIcon)
		{
			// No argument is checked, so any of them may be null and is stored as given.
			this.context = context;
			this.errorDisplayText = errorDisplayText;
			this.errorValue = errorValue;
			this.errorInfo = errorInfo;
			this.errorDisplayIcon = errorDisplayIcon;
		}

		/// <summary>
		/// Returns the object whose formula is in error.
		/// </summary>
		public object Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// Returns the error.
		/// </summary>
		public UltraCalcErrorValue ErrorInfo
		{
			get { return this.errorInfo; }
		}

		/// <summary>
		/// Gets or sets the text displayed for the error.
		/// </summary>
		public string ErrorDisplayText
		{
			get { return this.errorDisplayText; }
			set { this.errorDisplayText = value; }
		}

		/// <summary>
		/// Gets or sets the icon displayed for the error.
		/// </summary>
		public Icon ErrorDisplayIcon
		{
			get { return this.errorDisplayIcon; }
			set { this.errorDisplayIcon = value; }
		}

		/// <summary>
		/// Gets or sets the value displayed in place of the result.
		/// </summary>
		public object ErrorValue
		{
			get { return this.errorValue; }
			set { this.errorValue = value; }
		}
	}

	#endregion // FormulaCalculationErrorEventArgs
}
