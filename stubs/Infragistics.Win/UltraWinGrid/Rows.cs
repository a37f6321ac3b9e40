// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): rows. A row wraps a DataRow of the
// bound table (or of the child relation's table) and is the same object for that DataRow as long as
// the grid stays bound to the table; group-by rows hold the rows with one value of a group-by column.
using System;
using System.Collections;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowsCollection

	/// <summary>
	/// An ordered collection of rows: the band's rows, a group-by row's rows or a parent row's
	/// child rows. It holds hidden and filtered-out rows too.
	/// </summary>
	public class RowsCollection : IEnumerable
	{
		private UltraGrid grid;
		private UltraGridBand band;
		private ArrayList rows;
		private Hashtable summaryValues;

		internal RowsCollection(UltraGrid grid, UltraGridBand band, ArrayList rows)
		{
			this.grid = grid;
			this.band = band;
			this.rows = rows;
			this.summaryValues = new Hashtable();
		}

		/// <summary>
		/// Number of rows.
		/// </summary>
		public int Count
		{
			get { return this.rows.Count; }
		}

		/// <summary>
		/// The row at <paramref name="index"/>.
		/// </summary>
		public UltraGridRow this[int index]
		{
			get { return (UltraGridRow)this.rows[index]; }
		}

		/// <summary>
		/// Expands the rows (and, when <paramref name="recursive"/>, their descendants) so that their
		/// child rows are shown; the band summaries are computed again.
		/// </summary>
		public void ExpandAll(bool recursive)
		{
			this.grid.ExpandAll(this, recursive);
		}

		/// <summary>
		/// Enumerates the rows.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.rows.GetEnumerator();
		}

		internal UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// The values of the band's summaries last computed over this collection.
		/// </summary>
		internal Hashtable SummaryValues
		{
			get { return this.summaryValues; }
		}
	}

	#endregion

	#region UltraGridRow

	/// <summary>
	/// A row of a band.
	/// </summary>
	public class UltraGridRow
	{
		#region Member Variables

		private UltraGrid grid;
		private UltraGridBand band;
		private DataRow dataRow;
		private object listObject;
		private CellsCollection cells;
		private ChildBandsCollection childBands;
		private bool hidden;
		private bool selected;
		private bool expanded;
		private Appearance appearance;

		#endregion

		#region Constructor

		internal UltraGridRow(UltraGrid grid, UltraGridBand band, DataRow dataRow)
		{
			this.grid = grid;
			this.band = band;
			this.dataRow = dataRow;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The cells of the row; null for a group-by row.
		/// </summary>
		public CellsCollection Cells
		{
			get
			{
				if (this.dataRow == null)
					return null;
				if (this.cells == null)
					this.cells = new CellsCollection(this);
				return this.cells;
			}
		}

		/// <summary>
		/// The band of the row.
		/// </summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// The child bands of the row (one when the band has a child relation).
		/// </summary>
		public ChildBandsCollection ChildBands
		{
			get
			{
				if (this.childBands == null)
					this.childBands = new ChildBandsCollection(this);
				return this.childBands;
			}
		}

		/// <summary>
		/// Whether the row is hidden.
		/// </summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if (this.hidden == value)
					return;
				this.hidden = value;
				this.grid.RequestRebuild();
			}
		}

		/// <summary>
		/// Whether this is the grid's active row.
		/// </summary>
		public bool IsActiveRow
		{
			get { return this.grid.ActiveRowInternal == this; }
		}

		/// <summary>
		/// The DataRowView the row shows.
		/// </summary>
		public object ListObject
		{
			get { return this.listObject; }
		}

		/// <summary>
		/// Whether the row is selected.
		/// </summary>
		public bool Selected
		{
			get { return this.selected; }
			set
			{
				this.selected = value;
				this.grid.RequestRebuild();
			}
		}

		/// <summary>
		/// Look of the row (colours and font are shown).
		/// </summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				this.grid.RequestRefresh();
				return this.appearance;
			}
		}

		internal UltraGrid Grid
		{
			get { return this.grid; }
		}

		internal DataRow DataRow
		{
			get { return this.dataRow; }
		}

		internal void SetListObject(object value)
		{
			this.listObject = value;
		}

		internal bool Expanded
		{
			get { return this.expanded; }
			set { this.expanded = value; }
		}

		internal Appearance AppearanceIfSet
		{
			get { return this.appearance; }
		}

		/// <summary>
		/// The rows under a group-by row (null for other rows).
		/// </summary>
		internal virtual RowsCollection GroupRows
		{
			get { return null; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Whether the row has rows under it (child rows, or a group-by row's rows).
		/// </summary>
		public bool HasChild()
		{
			if (this.GroupRows != null)
				return this.GroupRows.Count > 0;
			RowsCollection childRows = this.grid.GetChildRows(this);
			return childRows != null && childRows.Count > 0;
		}

		/// <summary>
		/// Makes the row the active row.
		/// </summary>
		public void Activate()
		{
			this.grid.ActivateRow(this);
		}

		#endregion
	}

	#endregion

	#region UltraGridGroupByRow

	/// <summary>
	/// A row standing for the rows that share one value of a group-by column. It has no cells.
	/// </summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private UltraGridColumn column;
		private RowsCollection rows;
		private string description;

		internal UltraGridGroupByRow(UltraGrid grid, UltraGridColumn column)
			: base(grid, column.Band, null)
		{
			this.column = column;
		}

		/// <summary>
		/// The text shown in the row, by default "caption : value (n items)".
		/// </summary>
		public string Description
		{
			get { return this.description; }
			set
			{
				this.description = value;
				this.Grid.RequestRefresh();
			}
		}

		internal override RowsCollection GroupRows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// Takes the rows of the group and makes the default description.
		/// </summary>
		internal void SetRows(RowsCollection groupRows, string valueText)
		{
			this.rows = groupRows;
			int count = groupRows.Count;
			this.description = this.column.Header.Caption + " : " + valueText + " (" + count
				+ (count == 1 ? " item)" : " items)");
		}
	}

	#endregion

	#region Child bands

	/// <summary>
	/// The child bands of a row.
	/// </summary>
	public class ChildBandsCollection
	{
		private UltraGridRow row;
		private UltraGridChildBand childBand;

		internal ChildBandsCollection(UltraGridRow row)
		{
			this.row = row;
			this.childBand = new UltraGridChildBand(row);
		}

		/// <summary>
		/// The child band at <paramref name="index"/> (0).
		/// </summary>
		public UltraGridChildBand this[int index]
		{
			get
			{
				if (index != 0 || this.row.Grid.GetChildRows(this.row) == null)
					throw new ArgumentOutOfRangeException("index");
				return this.childBand;
			}
		}
	}

	/// <summary>
	/// The rows of a parent row in a child band.
	/// </summary>
	public class UltraGridChildBand
	{
		private UltraGridRow row;

		internal UltraGridChildBand(UltraGridRow row)
		{
			this.row = row;
		}

		/// <summary>
		/// The child rows.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.row.Grid.GetChildRows(this.row); }
		}
	}

	#endregion
}
