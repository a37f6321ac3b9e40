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
	}
}
