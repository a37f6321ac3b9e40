// Stand-in for the vendor's control suite (Infragistics.Win): the shared enumerations,
// with the values that 002_WizardForm uses (and Default where a setting can be left unset).
using System;

namespace Infragistics.Win
{
	#region DefaultableBoolean

	/// <summary>
	/// A boolean setting that may be left to its default.
	/// </summary>
	public enum DefaultableBoolean
	{
		Default = 0,
		True = 1,
		False = 2
	}

	#endregion

	#region HAlign / VAlign

	/// <summary>
	/// Horizontal alignment of text or image.
	/// </summary>
	public enum HAlign
	{
		Default = 0,
		Left = 1,
		Center = 2,
		Right = 3
	}

	/// <summary>
	/// Vertical alignment of text or image.
	/// </summary>
	public enum VAlign
	{
		Default = 0,
		Top = 1,
		Middle = 2,
		Bottom = 3
	}

	#endregion

	#region Appearance enums

	/// <summary>
	/// How transparent a part of an element is drawn.
	/// </summary>
	public enum Alpha
	{
		Default = 0,
		Opaque = 1,
		Transparent = 2,
		UseAlphaLevel = 3
	}

	/// <summary>
	/// Direction of a background gradient.
	/// </summary>
	public enum GradientStyle
	{
		Default = 0,
		Vertical = 1,
		VerticalBump = 2
	}

	/// <summary>
	/// The area a background gradient is spread over.
	/// </summary>
	public enum GradientAlignment
	{
		Default = 0,
		Element = 1
	}

	/// <summary>
	/// How text that does not fit is cut.
	/// </summary>
	public enum TextTrimming
	{
		Default = 0,
		EllipsisCharacter = 1
	}

	/// <summary>
	/// Style of an element's border.
	/// </summary>
	public enum UIElementBorderStyle
	{
		Default = 0,
		None = 1,
		Solid = 2,
		Dotted = 3,
		Inset = 4
	}

	/// <summary>
	/// Look of column and band headers.
	/// </summary>
	public enum HeaderStyle
	{
		Default = 0,
		WindowsXPCommand = 1
	}

	#endregion

	#region DrawPhase

	/// <summary>
	/// The phases of drawing an element that a draw filter may take over.
	/// </summary>
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 1,
		BeforeDrawBorders = 2,
		AfterDrawTheme = 4
	}

	#endregion
}
