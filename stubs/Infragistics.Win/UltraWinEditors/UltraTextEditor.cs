// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinEditors): UltraTextEditor, a
// WinForms TextBox that raises ValueChanged whenever its text changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A text box.
	/// </summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		/// <summary>
		/// Raised when the text changes, by typing or by code.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raises TextChanged and ValueChanged.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		#endregion
	}
}
