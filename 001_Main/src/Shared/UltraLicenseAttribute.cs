/*
 * Supplies a fixed list of licensed products for an attribute that can be placed on classes. A
 * static constructor builds the list once from a hard-coded version string and derives a two-digit
 * suffix that is appended to each product's code prefix. Every instance then returns that same
 * shared array.
 */
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Lists the products this assembly is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		#region Member Variables

		/// <summary>
		/// Shared by all instances and filled once by the static constructor; callers receive this
		/// array itself, not a copy.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		#endregion // Member Variables

		#region Constructors

		static UltraLicenseAttribute()
		{
			// Only Major and Minor are read afterwards; the build and revision parts of the string
			// are ignored.
			Version version = new Version("7.2.20072.61");
			byte major = (byte)version.Major;
			byte minor = (byte)version.Minor;
			// With major 7 and minor 2 this gives 7 * 3 + 2 - 19 = 4.
			int versionCode = major * 3 + minor - 19;
			// The "00" format pads to at least two digits, so 4 becomes "04"; a negative result
			// would keep its minus sign.
			string versionSuffix = versionCode.ToString("00");

			// Entries come in pairs that share a name and code prefix but differ in path and Guid.
			products = new UltraProductInfoBase[]
			{
				new UltraProductInfo("NetAdvantage Enterprise", "Infragistics\\NetAdvantage\\CLR1x", "91" + versionSuffix, new Guid("{59498524-BF64-427E-AD92-D00FEBB0BD9B}"), true, default(ProductType), major, minor),
				new UltraProductInfo("NetAdvantage Enterprise", "Infragistics\\NetAdvantage\\CLR2x", "91" + versionSuffix, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, default(ProductType), major, minor),
				new UltraProductInfo("NetAdvantage .Net Platform", "Infragistics\\NetAdvantage\\Net\\CLR1x", "92" + versionSuffix, new Guid("{89F69E68-BB6E-443A-83B8-F156E92DE48E}"), true, default(ProductType), major, minor),
				new UltraProductInfo("NetAdvantage .Net Platform", "Infragistics\\NetAdvantage\\Net\\CLR2x", "92" + versionSuffix, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, default(ProductType), major, minor),
				new UltraProductInfo("NetAdvantage for .Net (Full)", "Infragistics\\NetAdvantage\\Net\\Full\\CLR1x", "93" + versionSuffix, new Guid("{5DCCC87E-2C89-4F10-941F-C8A793C9E39E}"), true, default(ProductType), major, minor),
				new UltraProductInfo("NetAdvantage for .Net (Full)", "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "93" + versionSuffix, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, default(ProductType), major, minor),
				new UltraProductInfo("NetAdvantage For Win Forms", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR1x", "95" + versionSuffix, new Guid("{CD8A95E0-052F-4F76-B81C-2B70C5B8FAF9}"), true, default(ProductType), major, minor),
				new UltraProductInfo("NetAdvantage For Win Forms", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "95" + versionSuffix, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, default(ProductType), major, minor),
			};
		}

		internal UltraLicenseAttribute(string componentName) : base(componentName)
		{
		}

		#endregion // Constructors

		#region GetLicensedWithProducts

		/// <summary>
		/// Returns the products this assembly is licensed with.
		/// </summary>
		/// <returns>The licensed products.</returns>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared array, so a change a caller makes to its elements is seen by
			// every later caller.
			return products;
		}

		#endregion // GetLicensedWithProducts
	}
}
