// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinEditors): UltraComboEditor, a
// drop-down list (WinForms ComboBox) of ValueListItems whose Value is the chosen item's data value.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A drop-down list to choose one item from.
	/// </summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		#region Member Variables

		private ValueListItemsCollection items;

		/// <summary>
		/// Raised when the chosen item changes, by the user or by code.
		/// </summary>
		public event EventHandler ValueChanged;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates an empty list.
		/// </summary>
		public UltraComboEditor()
		{
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			this.items = new ValueListItemsCollection(base.Items);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The items to choose from.
		/// </summary>
		public new ValueListItemsCollection Items
		{
			get { return this.items; }
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		public new ValueListItem SelectedItem
		{
			get { return base.SelectedItem as ValueListItem; }
			set { base.SelectedItem = value; }
		}

		/// <summary>
		/// The data value of the chosen item, or null when none is chosen.
		/// </summary>
		public object Value
		{
			// This stub has only a getter. In Infragistics, Value can also be set, which selects
			// the item with that data value.
			get
			{
				ValueListItem item = this.SelectedItem;
				return item == null ? null : item.DataValue;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Raises SelectedIndexChanged and ValueChanged.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		#endregion

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		#endregion
	}
}
