// Stand-in for the vendor's control suite (Infragistics.Win.Misc): UltraButton, a WinForms Button
// (so it clicks, takes a DialogResult and serves as a form's AcceptButton / CancelButton).
using System;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A push button.
	/// </summary>
	public class UltraButton : Button
	{
		/// <summary>
		/// Creates a button that grows to fit its caption: Mono draws a button's caption 4 px inside
		/// each edge and leaves out a line that does not fit whole there, which at 9.75 pt is every
		/// line of a 23-px button.
		/// </summary>
		public UltraButton()
		{
			this.AutoSize = true;
		}
	}
}
