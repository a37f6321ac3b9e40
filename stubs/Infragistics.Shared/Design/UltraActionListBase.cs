// Stand-in for the vendor's framework (Infragistics.Win.Design). Written from what 001 uses;
// it is not the vendor's code.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Smart tag list of a component: the items come from <see cref="CreateActionItems"/>, and
	/// the helpers read and write the component's properties through their descriptors.
	/// </summary>
	/// <typeparam name="T">The type of the component.</typeparam>
	public abstract class UltraActionListBase<T> : DesignerActionList where T : IComponent
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraActionListBase{T}"/> for a component.
		/// </summary>
		/// <param name="product">The component.</param>
		protected UltraActionListBase( T product ) : base( product )
		{
		}

		#endregion Constructor

		#region Items

		/// <summary>
		/// Returns the items <see cref="CreateActionItems"/> adds.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems( )
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection( );
			this.CreateActionItems( items );
			return items;
		}

		/// <summary>
		/// Adds the items of the list.
		/// </summary>
		/// <param name="items">The collection to add to.</param>
		protected virtual void CreateActionItems( DesignerActionItemCollection items )
		{
		}

		/// <summary>
		/// Adds an item for a property of this list.
		/// </summary>
		protected void AddActionPropertyItem( DesignerActionItemCollection items, string memberName, string displayName, string category )
		{
			items.Add( new DesignerActionPropertyItem( memberName, displayName, category ) );
		}

		/// <summary>
		/// Adds an item for a method of <paramref name="actionList"/>.
		/// </summary>
		protected void AddActionMethodItem( DesignerActionItemCollection items, DesignerActionList actionList, string memberName, string displayName, string category, string description )
		{
			items.Add( new DesignerActionMethodItem( actionList, memberName, displayName, category, description ) );
		}

		/// <summary>
		/// Returns the category the items of the named group are shown under.
		/// </summary>
		/// <param name="name">The name of the group.</param>
		protected string GetCategory( string name )
		{
			return name;
		}

		#endregion Items

		#region Property Access

		/// <summary>
		/// Returns the value of a property of the component whose type is a value type.
		/// </summary>
		protected TV GetValueTypeValue<TV>( string propertyName ) where TV : struct
		{
			return (TV)this.GetProperty( propertyName ).GetValue( this.Component );
		}

		/// <summary>
		/// Returns the value of a property of the component whose type is a reference type.
		/// </summary>
		protected TR GetReferenceTypeValue<TR>( string propertyName ) where TR : class
		{
			return this.GetProperty( propertyName ).GetValue( this.Component ) as TR;
		}

		/// <summary>
		/// Sets a property of the component through its descriptor, so that the designer records the change.
		/// </summary>
		protected void SetValue( string propertyName, object value )
		{
			this.GetProperty( propertyName ).SetValue( this.Component, value );
		}

		/// <summary>
		/// Opens the editor of a property of the component and sets the value the editor returns.
		/// </summary>
		protected void ShowUITypeEditor( string propertyName )
		{
			PropertyDescriptor property = this.GetProperty( propertyName );
			UITypeEditor editor = (UITypeEditor)property.GetEditor( typeof( UITypeEditor ) );

			if ( editor == null )
				return;

			object value = property.GetValue( this.Component );
			object newValue = editor.EditValue( this.Component.Site, value );

			if ( newValue != value && ! property.IsReadOnly )
				property.SetValue( this.Component, newValue );
		}

		private PropertyDescriptor GetProperty( string propertyName )
		{
			return TypeDescriptor.GetProperties( this.Component )[ propertyName ];
		}

		#endregion Property Access
	}
}
