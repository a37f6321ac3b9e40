// Stand-in for the vendor's framework (Infragistics.Win.Design). Written from what 001 uses;
// it is not the vendor's code.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Editor that lets a person pick the value of a property from a drop-down list.
	/// </summary>
	public abstract class UITypeEditorListBase : UITypeEditor
	{
		/// <summary>
		/// Returns the items of the list and sets <paramref name="currentEntry"/> to the item to select first.
		/// </summary>
		protected abstract object[] GetListItems( ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry );

		/// <summary>
		/// Returns the value the property is set to when <paramref name="selectedEntry"/> is picked.
		/// </summary>
		protected virtual object ValidateEditItem( ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry )
		{
			return selectedEntry;
		}

		/// <summary>
		/// Returns DropDown.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Shows the items in a drop-down list and returns the value for the item picked, or
		/// <paramref name="value"/> if none is picked or there is no editor service.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService editorService = null;

			if ( provider != null )
				editorService = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );

			if ( editorService == null )
				return value;

			object currentEntry = null;
			object[] items = this.GetListItems( context, provider, value, ref currentEntry );

			ListBox listBox = new ListBox( );
			listBox.Items.AddRange( items );
			listBox.SelectedItem = currentEntry;

			editorService.DropDownControl( listBox );

			if ( listBox.SelectedItem == null || listBox.SelectedItem == currentEntry )
				return value;

			return this.ValidateEditItem( context, provider, value, listBox.SelectedItem );
		}
	}
}
