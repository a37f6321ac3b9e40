// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): a band (the rows of one table or
// child relation) with its columns, column groups, filters, sorted columns and summaries.
using System;
using System.Collections;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridBand

	/// <summary>
	/// The rows of one table (band 0) or of the child relation (band 1) and how they are shown.
	/// </summary>
	public class UltraGridBand
	{
		#region Member Variables

		private string key;
		private int parentIndex;
		private UltraGridLayout layout;
		private ColumnsCollection columns;
		private GroupsCollection groups;
		private ColumnFiltersCollection columnFilters;
		private SortedColumnsCollection sortedColumns;
		private SummarySettingsCollection summaries;
		private UltraGridOverride overrideSettings;
		private BandHeader header;
		private DataTable table;
		private bool colHeadersVisible = true;
		private bool headerVisible;
		private int indentation;
		private string summaryFooterCaption;
		private bool useRowLayout;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a band for the table or relation <paramref name="key"/>; <paramref name="parentBandIndex"/>
		/// is -1 for band 0 and 0 for its child band.
		/// </summary>
		public UltraGridBand(string key, int parentBandIndex)
		{
			this.key = key;
			this.parentIndex = parentBandIndex;
			this.columns = new ColumnsCollection(this);
			this.groups = new GroupsCollection(this);
			this.columnFilters = new ColumnFiltersCollection(this);
			this.sortedColumns = new SortedColumnsCollection(this);
			this.summaries = new SummarySettingsCollection(this);
			this.overrideSettings = new UltraGridOverride(null, this);
			this.header = new BandHeader();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The table name (band 0) or relation name (band 1).
		/// </summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>
		/// The columns of the band: bound, chaptered (a child relation) and unbound ones.
		/// </summary>
		public ColumnsCollection Columns
		{
			get { return this.columns; }
		}

		/// <summary>
		/// Column groups.
		/// </summary>
		public GroupsCollection Groups
		{
			get { return this.groups; }
		}

		/// <summary>
		/// Filters that hide rows by their cell values.
		/// </summary>
		public ColumnFiltersCollection ColumnFilters
		{
			get { return this.columnFilters; }
		}

		/// <summary>
		/// The columns the rows are sorted (and grouped) by.
		/// </summary>
		public SortedColumnsCollection SortedColumns
		{
			get { return this.sortedColumns; }
		}

		/// <summary>
		/// The summaries computed over the rows of the band.
		/// </summary>
		public SummarySettingsCollection Summaries
		{
			get { return this.summaries; }
		}

		/// <summary>
		/// Settings of this band, winning over the layout's where set.
		/// </summary>
		public UltraGridOverride Override
		{
			get { return this.overrideSettings; }
		}

		/// <summary>
		/// The band's header.
		/// </summary>
		public BandHeader Header
		{
			get { return this.header; }
		}

		/// <summary>Whether the column captions are shown in the header line.</summary>
		public bool ColHeadersVisible
		{
			get { return this.colHeadersVisible; }
			set { this.colHeadersVisible = value; }
		}

		/// <summary>Whether the band's caption is shown in the header line (when its column captions are not).</summary>
		public bool HeaderVisible
		{
			get { return this.headerVisible; }
			set { this.headerVisible = value; }
		}

		/// <summary>Indentation of the band's rows (stored only).</summary>
		public int Indentation
		{
			get { return this.indentation; }
			set { this.indentation = value; }
		}

		/// <summary>Caption of the summary footer (stored only).</summary>
		public string SummaryFooterCaption
		{
			get { return this.summaryFooterCaption; }
			set { this.summaryFooterCaption = value; }
		}

		/// <summary>Whether the band uses a row layout: its columns in the top line are captions over the columns beneath them.</summary>
		public bool UseRowLayout
		{
			get { return this.useRowLayout; }
			set { this.useRowLayout = value; }
		}

		internal int ParentIndex
		{
			get { return this.parentIndex; }
		}

		internal UltraGridLayout Layout
		{
			get { return this.layout; }
			set { this.layout = value; }
		}

		internal UltraGrid Grid
		{
			get { return this.layout == null ? null : this.layout.Grid; }
		}

		/// <summary>
		/// The table whose rows the band shows (null while unbound).
		/// </summary>
		internal DataTable Table
		{
			get { return this.table; }
		}

		#endregion

		#region Binding

		/// <summary>
		/// Binds the band to <paramref name="boundTable"/>: columns keep their settings by key,
		/// data columns without a column get one, bound columns without a data column go.
		/// </summary>
		internal void Bind(string bandKey, DataTable boundTable, DataRelation childRelation)
		{
			this.key = bandKey;
			this.table = boundTable;
			string relationName = childRelation == null ? null : childRelation.RelationName;

			foreach (UltraGridColumn column in this.columns)
			{
				if (boundTable.Columns.Contains(column.Key))
					column.Bind(boundTable.Columns[column.Key], false);
				else if (column.Key == relationName)
					column.Bind(null, true);
				else if (column.IsUnboundByDesign)
					column.Bind(null, false);
				else
					this.columns.RemoveColumn(column);
			}
			foreach (DataColumn dataColumn in boundTable.Columns)
			{
				if (!this.columns.Exists(dataColumn.ColumnName))
				{
					UltraGridColumn column = new UltraGridColumn(dataColumn.ColumnName);
					this.columns.AddColumn(column);
					column.Bind(dataColumn, false);
				}
			}
			if (relationName != null && !this.columns.Exists(relationName))
			{
				UltraGridColumn column = new UltraGridColumn(relationName);
				this.columns.AddColumn(column);
				column.Bind(null, true);
			}
			this.columns.NormalizePositions();
		}

		/// <summary>
		/// Follows a column added to or removed from the bound table.
		/// </summary>
		internal void SyncColumn(DataColumn dataColumn, bool added)
		{
			if (added)
			{
				if (this.columns.Exists(dataColumn.ColumnName))
				{
					this.columns[dataColumn.ColumnName].Bind(dataColumn, false);
				}
				else
				{
					UltraGridColumn column = new UltraGridColumn(dataColumn.ColumnName);
					this.columns.AddColumn(column);
					column.Bind(dataColumn, false);
				}
			}
			else if (this.columns.Exists(dataColumn.ColumnName))
			{
				UltraGridColumn column = this.columns[dataColumn.ColumnName];
				if (column.DataColumn == dataColumn)
					this.columns.RemoveColumn(column);
			}
		}

		#endregion
	}

	/// <summary>
	/// The header of a band.
	/// </summary>
	public class BandHeader
	{
		private string caption;

		internal BandHeader()
		{
		}

		/// <summary>
		/// Caption of the band, shown when the band's header is visible.
		/// </summary>
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value; }
		}
	}

	#endregion

	#region ColumnsCollection

	/// <summary>
	/// The columns of a band, by key or index.
	/// </summary>
	public class ColumnsCollection : IEnumerable
	{
		private UltraGridBand band;
		private ArrayList columns;

		internal ColumnsCollection(UltraGridBand band)
		{
			this.band = band;
			this.columns = new ArrayList();
		}

		/// <summary>
		/// The column with <paramref name="key"/>.
		/// </summary>
		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn column = this.Find(key);
				if (column == null)
					throw new ArgumentException("Key not found: " + key, "key");
				return column;
			}
		}

		/// <summary>
		/// The column at <paramref name="index"/>.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.columns[index]; }
		}

		/// <summary>
		/// Number of columns.
		/// </summary>
		public int Count
		{
			get { return this.columns.Count; }
		}

		/// <summary>
		/// Whether a column with <paramref name="key"/> exists.
		/// </summary>
		public bool Exists(string key)
		{
			return this.Find(key) != null;
		}

		/// <summary>
		/// Adds the designer's columns (UltraGridColumn objects).
		/// </summary>
		public void AddRange(object[] newColumns)
		{
			foreach (object o in newColumns)
				this.AddColumn((UltraGridColumn)o);
			this.NormalizePositions();
		}

		/// <summary>
		/// Adds an unbound column with <paramref name="key"/> and <paramref name="caption"/>.
		/// </summary>
		public UltraGridColumn Add(string key, string caption)
		{
			UltraGridColumn column = new UltraGridColumn(key, this.columns.Count);
			column.Header.Caption = caption;
			this.AddColumn(column);
			this.NormalizePositions();
			return column;
		}

		/// <summary>
		/// Removes <paramref name="column"/> (also from the column groups).
		/// </summary>
		public void Remove(UltraGridColumn column)
		{
			this.RemoveColumn(column);
		}

		/// <summary>
		/// Enumerates the columns (a snapshot, so the collection may change meanwhile).
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.columns.ToArray().GetEnumerator();
		}

		internal UltraGridColumn Find(string key)
		{
			foreach (UltraGridColumn column in this.columns)
			{
				if (column.Key == key)
					return column;
			}
			return null;
		}

		internal int IndexOf(UltraGridColumn column)
		{
			return this.columns.IndexOf(column);
		}

		internal void AddColumn(UltraGridColumn column)
		{
			column.Band = this.band;
			if (!column.Header.HasPosition)
				column.Header.SetPosition(this.columns.Count);
			this.columns.Add(column);
			if (column.SortIndicator != SortIndicator.None)
				this.band.SortedColumns.SetColumn(column, column.SortIndicator);
			this.NotifyChanged();
		}

		internal void RemoveColumn(UltraGridColumn column)
		{
			if (!this.columns.Contains(column))
				return;
			this.columns.Remove(column);
			this.band.Groups.RemoveColumnEverywhere(column);
			this.band.SortedColumns.RemoveColumn(column);
			this.NormalizePositions();
			this.NotifyChanged();
		}

		/// <summary>
		/// The columns in visible order.
		/// </summary>
		internal ArrayList GetOrderedColumns()
		{
			ArrayList ordered = new ArrayList(this.columns);
			ordered.Sort(new PositionComparer(this.columns));
			return ordered;
		}

		/// <summary>
		/// Renumbers the visible positions 0..n-1 keeping their order.
		/// </summary>
		internal void NormalizePositions()
		{
			ArrayList ordered = this.GetOrderedColumns();
			for (int i = 0; i < ordered.Count; i++)
				((UltraGridColumn)ordered[i]).Header.SetPosition(i);
		}

		/// <summary>
		/// Moves <paramref name="column"/> to visible position <paramref name="position"/>, shifting the others.
		/// </summary>
		internal void MoveColumn(UltraGridColumn column, int position)
		{
			ArrayList ordered = this.GetOrderedColumns();
			ordered.Remove(column);
			if (position < 0)
				position = 0;
			if (position > ordered.Count)
				position = ordered.Count;
			ordered.Insert(position, column);
			for (int i = 0; i < ordered.Count; i++)
				((UltraGridColumn)ordered[i]).Header.SetPosition(i);
			this.NotifyChanged();
		}

		private void NotifyChanged()
		{
			UltraGrid grid = this.band.Grid;
			if (grid != null)
				grid.InvalidateRows();
		}

		/// <summary>
		/// Orders columns by visible position, then by their place in the collection.
		/// </summary>
		private class PositionComparer : IComparer
		{
			private ArrayList columns;

			public PositionComparer(ArrayList columns)
			{
				this.columns = columns;
			}

			public int Compare(object x, object y)
			{
				UltraGridColumn a = (UltraGridColumn)x;
				UltraGridColumn b = (UltraGridColumn)y;
				int result = a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition);
				if (result == 0)
					result = this.columns.IndexOf(a).CompareTo(this.columns.IndexOf(b));
				return result;
			}
		}
	}

	#endregion

	#region SortedColumnsCollection

	/// <summary>
	/// The columns a band's rows are sorted by; group-by columns also group them.
	/// </summary>
	public class SortedColumnsCollection
	{
		private UltraGridBand band;
		private ArrayList columns;

		internal SortedColumnsCollection(UltraGridBand band)
		{
			this.band = band;
			this.columns = new ArrayList();
		}

		/// <summary>
		/// Sorts by the column <paramref name="key"/>.
		/// </summary>
		public UltraGridColumn Add(string key, bool descending)
		{
			return this.Add(key, descending, false);
		}

		/// <summary>
		/// Sorts by the column <paramref name="key"/>, and groups the rows by its values when
		/// <paramref name="groupBy"/> is true.
		/// </summary>
		public UltraGridColumn Add(string key, bool descending, bool groupBy)
		{
			UltraGridColumn column = this.band.Columns[key];
			column.IsGroupByColumn = groupBy;
			this.SetColumn(column, descending ? SortIndicator.Descending : SortIndicator.Ascending);
			return column;
		}

		/// <summary>
		/// The sort columns in order, group-by columns first.
		/// </summary>
		internal ArrayList GetSortColumns()
		{
			ArrayList result = new ArrayList();
			foreach (UltraGridColumn column in this.columns)
			{
				if (column.IsGroupByColumn)
					result.Add(column);
			}
			foreach (UltraGridColumn column in this.columns)
			{
				if (!column.IsGroupByColumn)
					result.Add(column);
			}
			return result;
		}

		/// <summary>
		/// The group-by columns in order.
		/// </summary>
		internal ArrayList GetGroupByColumns()
		{
			ArrayList result = new ArrayList();
			foreach (UltraGridColumn column in this.columns)
			{
				if (column.IsGroupByColumn)
					result.Add(column);
			}
			return result;
		}

		/// <summary>
		/// Makes <paramref name="column"/> a sort column in <paramref name="direction"/> (None removes it).
		/// </summary>
		internal void SetColumn(UltraGridColumn column, SortIndicator direction)
		{
			if (direction == SortIndicator.None)
			{
				this.RemoveColumn(column);
				return;
			}
			column.SetSortIndicator(direction);
			if (!this.columns.Contains(column))
				this.columns.Add(column);
			this.NotifyChanged();
		}

		/// <summary>
		/// Sorts by <paramref name="column"/> alone (group-by columns stay).
		/// </summary>
		internal void SetSingleColumn(UltraGridColumn column, SortIndicator direction)
		{
			foreach (UltraGridColumn other in this.columns.ToArray())
			{
				if (other != column && !other.IsGroupByColumn)
				{
					this.columns.Remove(other);
					other.SetSortIndicator(SortIndicator.None);
				}
			}
			this.SetColumn(column, direction);
		}

		internal void RemoveColumn(UltraGridColumn column)
		{
			if (!this.columns.Contains(column))
				return;
			this.columns.Remove(column);
			column.SetSortIndicator(SortIndicator.None);
			column.IsGroupByColumn = false;
			this.NotifyChanged();
		}

		private void NotifyChanged()
		{
			UltraGrid grid = this.band.Grid;
			if (grid != null)
				grid.InvalidateRows();
		}
	}

	#endregion
}
