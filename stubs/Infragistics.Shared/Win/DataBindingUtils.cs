// Stand-in for the vendor's framework (Infragistics.Win). Written from what 001 calls;
// it is not the vendor's code.
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers for data binding.
	/// </summary>
	public sealed class DataBindingUtils
	{
		private DataBindingUtils( )
		{
		}

		/// <summary>
		/// Returns whether Windows Forms binding shows and stores values of the type as they are:
		/// the primitive types, string, decimal, DateTime, TimeSpan, Guid and DBNull.
		/// </summary>
		/// <param name="type">The type.</param>
		public static bool IsKnownType( Type type )
		{
			return type.IsPrimitive
				|| type == typeof( string )
				|| type == typeof( decimal )
				|| type == typeof( DateTime )
				|| type == typeof( TimeSpan )
				|| type == typeof( Guid )
				|| type == typeof( DBNull );
		}
	}
}
