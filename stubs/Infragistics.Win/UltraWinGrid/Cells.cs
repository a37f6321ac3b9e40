// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): cells. A cell of a bound column
// reads and writes its row's DataRow; the same cell object is returned for a row and column each time.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	#region CellsCollection

	/// <summary>
	/// The cells of a row, by column key, index or column.
	/// </summary>
	public class CellsCollection : IEnumerable
	{
		private UltraGridRow row;
		private Hashtable cells;

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
			this.cells = new Hashtable();
		}

		/// <summary>
		/// The cell of the column <paramref name="key"/>.
		/// </summary>
		public UltraGridCell this[string key]
		{
			get { return this[this.row.Band.Columns[key]]; }
		}

		/// <summary>
		/// The cell of the column at <paramref name="index"/>.
		/// </summary>
		public UltraGridCell this[int index]
		{
			get { return this[this.row.Band.Columns[index]]; }
		}

		/// <summary>
		/// The cell of <paramref name="column"/>.
		/// </summary>
		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				UltraGridCell cell = (UltraGridCell)this.cells[column];
				if (cell == null)
				{
					cell = new UltraGridCell(this.row, column);
					this.cells[column] = cell;
				}
				return cell;
			}
		}

		/// <summary>
		/// Enumerates the cells of all columns of the band.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (UltraGridColumn column in this.row.Band.Columns)
				list.Add(this[column]);
			return list.GetEnumerator();
		}
	}

	#endregion

	#region UltraGridCell

	/// <summary>
	/// A cell: one column of one row.
	/// </summary>
	public class UltraGridCell
	{
		#region Member Variables

		private UltraGridRow row;
		private UltraGridColumn column;
		private Activation activation;
		private Control editorControl;
		private ValueList valueList;
		private object tag;
		private string toolTipText;
		private Appearance appearance;
		private object unboundValue;

		#endregion

		#region Constructor

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			this.row = row;
			this.column = column;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The value: the DataRow's value of the column's type, or DBNull. Setting it writes the
		/// DataRow and raises BeforeCellUpdate and AfterCellUpdate.
		/// </summary>
		public object Value
		{
			get
			{
				DataColumn dataColumn = this.column.DataColumn;
				if (dataColumn == null)
					return this.unboundValue;
				DataRow dataRow = this.row.DataRow;
				if (dataRow.RowState == DataRowState.Deleted || dataRow.RowState == DataRowState.Detached)
					return DBNull.Value;
				return dataRow[dataColumn];
			}
			set { this.row.Grid.SetCellValue(this, value); }
		}

		/// <summary>
		/// The text shown; while the cell is edited, the editor's current text.
		/// </summary>
		public string Text
		{
			get { return this.row.Grid.GetCellText(this); }
		}

		/// <summary>
		/// The row of the cell.
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>
		/// The column of the cell.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Whether the cell can be edited (the column's and the band's settings also count).
		/// </summary>
		public Activation Activation
		{
			get { return this.activation; }
			set
			{
				this.activation = value;
				this.row.Grid.RequestRebuild();
			}
		}

		/// <summary>
		/// The editor of this cell, instead of the column's.
		/// </summary>
		public Control EditorControl
		{
			get { return this.editorControl; }
			set { this.editorControl = value; }
		}

		/// <summary>
		/// The list the cell's value is chosen from (a drop-down).
		/// </summary>
		public ValueList ValueList
		{
			get { return this.valueList; }
			set
			{
				this.valueList = value;
				this.row.Grid.RequestRebuild();
			}
		}

		/// <summary>
		/// Whether this is the grid's active cell.
		/// </summary>
		public bool IsActiveCell
		{
			get { return this.row.Grid.ActiveCell == this; }
		}

		/// <summary>
		/// Whether the cell is being edited.
		/// </summary>
		public bool IsInEditMode
		{
			get { return this.row.Grid.EditCell == this; }
		}

		/// <summary>
		/// Any object the program keeps with the cell.
		/// </summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>
		/// Tool tip of the cell.
		/// </summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				this.toolTipText = value;
				this.row.Grid.RequestRefresh();
			}
		}

		/// <summary>
		/// Look of the cell (colours, alignment and font are shown).
		/// </summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				this.row.Grid.RequestRefresh();
				return this.appearance;
			}
		}

		internal Appearance AppearanceIfSet
		{
			get { return this.appearance; }
		}

		internal object UnboundValue
		{
			set { this.unboundValue = value; }
		}

		/// <summary>
		/// The editor in force: the cell's, else the column's.
		/// </summary>
		internal Control Editor
		{
			get { return this.editorControl != null ? this.editorControl : this.column.EditorControl; }
		}

		#endregion
	}

	#endregion
}
