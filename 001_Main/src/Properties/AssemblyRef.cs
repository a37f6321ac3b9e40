#region Using directives


#endregion

#region Comment about strings

// NOTE: The following 'strings' should be checked when making changes to the code;
// changing the FQ names can means that they can't be found
// at runtime.
// These strings are being localized, so the localized satelite
// assemblies will need to be moved (ir will require rework to put the precompiled satelite assemblies for each localized version
// of the satelite assemblies.

#endregion

internal class AssemblyRef
{
	internal const string AssemblyName = "Pelvalio.Win.UltraWinCalcManager.v" + AssemblyVersion.STRING;
	internal const string AssemblyProduct = "Pelvalio.Win.UltraWinCalcManager";
	internal const string AssemblyDescriptionBase = "Infragistics UltraCalcManager component class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";

	private const string AssemblyPrefix = "Pelvalio";
	/// <summary>
	/// Two resource base names are packed into this one string, separated by a semicolon.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Win.UltraWinCalcManager.strings;Infragistics.Win.UltraWinCalcManager.UltraCalcEngine.strings.CalcManager";
	public const string GrammaticaResourceName = "Infragistics.Win.UltraWinCalcManager.UltraCalcEngine.Compiler.Grammatica";
	/// <summary>
	/// Assembly-qualified type name that the Editor attribute on Formula resolves by string at
	/// design time, so it must track AssemblyName and the full version string.
	/// </summary>
	public const string FormulaBuilder = AssemblyPrefix + ".Win.UltraWinCalcManager.v" + AssemblyVersion.STRING + ".FormulaBuilder, " + AssemblyVersion.FULLSTRING;
}
