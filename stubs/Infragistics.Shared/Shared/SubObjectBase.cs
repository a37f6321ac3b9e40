// Stand-in for the vendor's framework (Infragistics.Shared). Written from what 001 calls;
// it is not the vendor's code.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Handles the <see cref="SubObjectBase.SubObjectPropChanged"/> event.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	/// <summary>
	/// Base class for objects owned by a component or by another sub-object that tell their
	/// listeners when one of their properties changes.
	/// </summary>
	public abstract class SubObjectBase
	{
		#region Member Variables

		/// <summary>
		/// The value of the <see cref="Tag"/> property.
		/// </summary>
		protected object tagValue;

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		#endregion Member Variables

		#region Events

		/// <summary>
		/// Raised after a property of this object, or of a sub-object it listens to, has changed.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		#endregion Events

		#region Properties

		/// <summary>
		/// Extra data the application attaches to this object.
		/// </summary>
		[ DefaultValue( null ) ]
		public object Tag
		{
			get { return this.tagValue; }
			set { this.tagValue = value; }
		}

		/// <summary>
		/// A handler, created once, that passes the changes of a sub-object this object listens to
		/// on to <see cref="OnSubObjectPropChanged"/>.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Called when a sub-object hooked with <see cref="SubObjectPropChangeHandler"/> has changed.
		/// </summary>
		/// <param name="propChange">The change on the sub-object.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		/// <summary>
		/// Tells the listeners that a property of this object has changed.
		/// </summary>
		/// <param name="propId">The id of the property that changed.</param>
		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Tells the listeners that a property of this object has changed because of a change on a sub-object.
		/// </summary>
		/// <param name="propId">The id of the property that changed.</param>
		/// <param name="trigger">The change on the sub-object, or null.</param>
		protected void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;

			if ( handler != null )
				handler( new PropChangeInfo( this, propId, trigger ) );
		}

		#endregion Methods
	}
}
