// Stand-in for the vendor's framework (Infragistics.Win.Design). Written from what 001 uses;
// it is not the vendor's code.
using System;
using System.ComponentModel;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Editor that lets a person pick a data type from the list a derived class gives.
	/// </summary>
	public abstract class DataTypeUITypeEditor : UITypeEditorListBase
	{
		/// <summary>
		/// The types to choose from.
		/// </summary>
		protected abstract Type[] Types { get; }

		/// <summary>
		/// Returns <see cref="Types"/>, with the current type selected first.
		/// </summary>
		protected override object[] GetListItems( ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry )
		{
			Type[] types = this.Types;

			if ( value is Type && Array.IndexOf( types, value ) >= 0 )
				currentEntry = value;

			return types;
		}
	}
}
