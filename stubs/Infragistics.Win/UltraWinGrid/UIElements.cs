// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): the UI elements of the grid's shown
// headers, cells and group-by rows, built from the hosted DataGridView for hit testing.
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The element of a column header.
	/// </summary>
	public class HeaderUIElement : UIElement
	{
		private ColumnHeader header;

		internal HeaderUIElement(UIElement parent, Rectangle rect, ColumnHeader header)
			: base(parent, rect)
		{
			this.header = header;
		}

		/// <summary>
		/// The header shown (a ColumnHeader).
		/// </summary>
		public object SelectableItem
		{
			get { return this.header; }
		}
	}

	/// <summary>
	/// The element of a cell.
	/// </summary>
	public class CellUIElement : UIElement
	{
		private UltraGridColumn column;

		internal CellUIElement(UIElement parent, Rectangle rect, UltraGridColumn column)
			: base(parent, rect)
		{
			this.column = column;
		}

		/// <summary>
		/// The column of the cell.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}
	}

	/// <summary>
	/// The element of a group-by row's description; its DependentTextUIElement holds the text.
	/// </summary>
	public class GroupByRowDescriptionUIElement : UIElement
	{
		internal GroupByRowDescriptionUIElement(UIElement parent, Rectangle rect, string description)
			: base(parent, rect)
		{
			new DependentTextUIElement(this, rect, description);
		}
	}
}
