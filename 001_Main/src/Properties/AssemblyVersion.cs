/// <summary>
/// Version strings of this assembly, used by <see cref="AssemblyRef"/>. They match the version
/// the hard-coded Editor attribute strings spell (NamedReference.Formula, DataGridViewColumnCalcSettings.Formula).
/// </summary>
internal class AssemblyVersion
{
	/// <summary>
	/// STRING must stay the first two parts of the version in FULLSTRING.
	/// </summary>
	internal const string STRING = "7.2";
	internal const string FULLSTRING = "Version=7.2.20072.61, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
}
