// Stand-in for the vendor's framework (Infragistics.Shared). Written from what 001 calls;
// it is not the vendor's code.
using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Holds strings that replace an assembly's resource strings, by resource name.
	/// </summary>
	public class ResourceCustomizer
	{
		#region Member Variables

		private Hashtable customizedStrings;

		#endregion Member Variables

		#region Methods

		/// <summary>
		/// Replaces the resource string with the specified name; null restores the resource string.
		/// </summary>
		/// <param name="name">The name of the resource string.</param>
		/// <param name="customizedText">The text to use instead, or null.</param>
		public void SetCustomizedString( string name, string customizedText )
		{
			if ( this.customizedStrings == null )
				this.customizedStrings = new Hashtable( );

			if ( customizedText == null )
				this.customizedStrings.Remove( name );
			else
				this.customizedStrings[ name ] = customizedText;
		}

		/// <summary>
		/// Returns the text that replaces the resource string with the specified name, or null if it is not replaced.
		/// </summary>
		/// <param name="name">The name of the resource string.</param>
		public string GetCustomizedString( string name )
		{
			if ( this.customizedStrings == null )
				return null;

			return (string)this.customizedStrings[ name ];
		}

		#endregion Methods
	}
}
