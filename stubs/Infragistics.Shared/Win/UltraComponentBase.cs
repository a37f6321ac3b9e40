// Stand-in for the vendor's framework (Infragistics.Win). Written from what 001 calls;
// it is not the vendor's code.
using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of components that tell their listeners when one of their properties changes.
	/// </summary>
	public abstract class UltraComponentBase : Component
	{
		#region Events

		/// <summary>
		/// Raised after a property of the component, or of a sub-object it listens to, has changed.
		/// </summary>
		public event SubObjectPropChangeEventHandler PropChanged;

		#endregion Events

		#region Methods

		/// <summary>
		/// Tells the listeners that a property of the component has changed.
		/// </summary>
		/// <param name="propId">The id of the property that changed.</param>
		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Tells the listeners that a property of the component has changed because of a change on a sub-object.
		/// </summary>
		/// <param name="propId">The id of the property that changed.</param>
		/// <param name="trigger">The change on the sub-object, or null.</param>
		protected void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			SubObjectPropChangeEventHandler handler = this.PropChanged;

			if ( handler != null )
				handler( new PropChangeInfo( this, propId, trigger ) );
		}

		#endregion Methods
	}
}
