using System.Globalization;
using System.Resources;

namespace TordaRia.Obvotra
{
	/// <summary>
	/// Access to the wizard's string table (StringResources.resx): display text by key.
	/// </summary>
	public static class StringResources
	{
		private static ResourceManager _resources =
			new ResourceManager("TordaRia.Obvotra.StringResources", typeof(StringResources).Assembly);

		/// <summary>
		/// The text stored under the key, or null when there is none.
		/// </summary>
		public static string ResourceString(string resourceName)
		{
			return _resources.GetString(resourceName);
		}

		/// <summary>
		/// The text stored under the key, used as a format for the arguments.
		/// </summary>
		public static string ResourceString(string resourceName, params object[] formatArgs)
		{
			return string.Format(CultureInfo.CurrentCulture, ResourceString(resourceName), formatArgs);
		}

		/// <summary>
		/// Whether the string table holds the key.
		/// </summary>
		public static bool ResourceStringExists(string resourceName)
		{
			return ResourceString(resourceName) != null;
		}
	}
}
