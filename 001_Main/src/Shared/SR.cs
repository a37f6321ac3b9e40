/*
 * Resolves strings and objects from one or more resource bases, named by a semicolon-separated
 * list, through a single loader built lazily under a lock on the type. String lookups ask the
 * shared customizer first unless a GetUncustomizedString overload is used. They then try each
 * resource manager in list order and format the result with any arguments. Object lookups skip the
 * customizer and return null when nothing matches.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

internal class ResourceCustomizerLocator
{
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

namespace Infragistics.Shared
{
	internal sealed class SR
	{
		private static SR loader = null;
		private ResourceManager[] resources = null;

		private SR()
		{
			string[] prefixes = AssemblyRef.BaseResourceName.Split(';');
			int count = 0;

			
			// The first pass counts the non-empty entries so the array is sized exactly; for
			// example, "A;;B" yields two managers.
			foreach (string item in prefixes)
			{
				if (item != null && item.Length > 0)
				{
					count++;
				}
			}
			resources = new ResourceManager[count];
			
			Assembly assembly = GetType().Assembly;			

			// j advances only on non-empty entries, so the managers fill the array densely in list
			// order.
			for (int i = 0, j = 0; i < prefixes.Length; i++)
			{
				if (prefixes[i] != null && prefixes[i].Length > 0)
				{
					resources[j++] = new ResourceManager( prefixes[i], assembly );
				}
			}
		}

		private static SR GetLoader()
		{
			if (loader == null)
			{
				Type t = typeof(SR);
				Monitor.Enter(t);
				try
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
				finally 
				{
					Monitor.Exit(t);
				}
			}

			return loader;
		}

		#region GetString

		public static string GetString(string name)
		{
			return SR.GetString(null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return SR.GetString(culture, name, null);			
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(true, culture, name, args);
		}

		/// <summary>
		/// allowCustomizedStrings is false only on the GetUncustomizedString path, which makes the
		/// customizer unable to override the resource text.
		/// </summary>
		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
			string resource = null;
			if (allowCustomizedStrings)
			{
				resource = ResourceCustomizerLocator.Customizer.GetCustomizedString( name );	
			}

			if (resource == null)
			{
				SR sys = GetLoader();
				if (sys == null)
				{
					return string.Empty;
				}
				
				resource = sys.GetString(name, culture);

				// A name missing from every manager becomes an empty string, so callers never
				// receive null here.
				if (resource == null)
				{
					resource = string.Empty;
				}
			}
			
			// The length test skips formatting for text too short to hold a placeholder. A format
			// exception leaves the raw text in place.
			if (args != null && args.Length > 0 && resource.Length > 2)
			{
				try
				{
					resource = string.Format( null, resource, args );
				}
				catch
				{
				}
			}
			
			return resource;
		}

		/// <summary>
		/// The first manager with a non-null value wins, so bases listed earlier take precedence
		/// over later ones for the same name. The result is null if no manager has the name.
		/// </summary>
		private string GetString(string name, CultureInfo culture)
		{
			foreach (ResourceManager manager in this.resources)
			{
				string str = manager.GetString(name, culture);
				if (str != null)
				{
					return str;
				}
			}
			return null;
		}

		#endregion

		#region GetUncustomizedString

		public static string GetUncustomizedString(string name)
		{
			return SR.GetUncustomizedString(null, name);
		}

		public static string GetUncustomizedString(string name, params object[] args)
		{
			return SR.GetUncustomizedString(null, name, args);
		}

		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return SR.GetUncustomizedString(culture, name, null);			
		}

		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(false, culture, name, args);
		}

		#endregion

		#region GetObject

		public static object GetObject(string name)
		{
			return SR.GetObject(null, name);			
		}

		public static object GetObject(CultureInfo culture, string name)
		{
			SR sys = GetLoader();
			if (sys == null)
			{
				return null;
			}
			
			return sys.GetObject(name, culture);			
		}

		/// <summary>
		/// This uses the same first-match order as string lookup, but a miss is returned as null
		/// rather than an empty value.
		/// </summary>
		private object GetObject(string name, CultureInfo culture)
		{
			foreach (ResourceManager manager in this.resources)
			{
				object obj = manager.GetObject(name, culture);
				if (obj != null)
				{
					return obj;
				}
			}
			return null;
		}

		#endregion
	}
}
