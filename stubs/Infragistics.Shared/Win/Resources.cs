// Stand-in for the vendor's framework (Infragistics.Win). Written from what 001 calls;
// it is not the vendor's code.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Gives the resource customizer shared by the components.
	/// </summary>
	public sealed class Resources
	{
		private static readonly ResourceCustomizer customizer = new ResourceCustomizer( );

		private Resources( )
		{
		}

		/// <summary>
		/// The customizer whose strings replace the components' resource strings.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get { return customizer; }
		}
	}
}
