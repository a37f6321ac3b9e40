// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinToolbars): the toolbar enums,
// with the values 002_WizardForm uses (and Default where a setting can be left unset).
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The edge of the container a dock area lies along.
	/// </summary>
	public enum DockedPosition
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3
	}

	/// <summary>
	/// Whether docked toolbars show a grab handle.
	/// </summary>
	public enum GrabHandleStyle
	{
		Default = 0,
		None = 1,
		Hidden = 2
	}

	/// <summary>
	/// What a tool shows: image, text or both.
	/// </summary>
	public enum ToolDisplayStyle
	{
		Default = 0,
		ImageAndText = 1
	}

	/// <summary>
	/// The look of the toolbars.
	/// </summary>
	public enum ToolbarStyle
	{
		Default = 0,
		Office2003 = 1,
		OfficeXP = 2
	}
}
