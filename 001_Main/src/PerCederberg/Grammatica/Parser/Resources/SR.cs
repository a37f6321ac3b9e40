/*
 * Looks up text for the parser by asking a caller-installed callback first, then falling back to a
 * resource manager that is created once on first need. A missing entry comes back as an empty
 * string, and the text is filled in with any arguments given.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace PerCederberg.Grammatica.Parser.Resources
{
	internal sealed class SR
	{
		internal delegate string StringResourceCallback(string resourceName);

		private static SR loader = null;
		private ResourceManager resources = null;
		private static StringResourceCallback callback = null;

		private SR() 
		{
			resources = new ResourceManager( AssemblyRef.GrammaticaResourceName, GetType().Assembly );
		}

		internal static StringResourceCallback ResourceCustomizer
		{
			get { return SR.callback; }
			set { SR.callback = value; }
		}
		
		private static SR GetLoader() 
		{
			// Checked again inside the lock so that two threads racing past the outer test still
			// build only one loader.
			if (loader == null) 
			{
				Type t = typeof(SR);
				Monitor.Enter(t);
				try 
				{
					if (loader == null)
						loader = new SR(); 
				} 
				finally 
				{
					Monitor.Exit(t);
				}
			}
			return loader;
		}


		public static string GetString(string name)
		{
			return GetString(name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			string result = null;
			if (ResourceCustomizer != null)
				result = ResourceCustomizer(name);

			if (result == null)
			{
				SR loader = GetLoader();
				if (loader != null) result = loader.resources.GetString(name, null);
				if (result == null) result = String.Empty;
			}

			// Text of two characters or fewer cannot hold a placeholder such as {0}. If formatting
			// throws, the unformatted text is returned.
			if (args != null && args.Length > 0 && result.Length > 2)
			{
				try 
				{
					result = String.Format( null, result, args );
				} 
				catch
				{
				}
			}

			return result;
		}
	}
}
