// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): UltraGrid, a control showing the
// rows of a DataSet table (band 0) and of its child relation (band 1). Its model of bands, rows and
// cells is read straight from the bound data, so rows and cells can be used before the grid is shown;
// a hosted DataGridView shows the rows a person sees (see UltraGrid.Display.cs). This part holds the
// binding, the rows, cell values and texts, the update events and the summaries.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A data grid bound to a DataSet, DataTable or DataView.
	/// </summary>
	public partial class UltraGrid : Control, ISupportInitialize
	{
		#region Member Variables

		private object dataSource;
		private string dataMember;
		private bool initializing;
		private UltraGridLayout layout;
		private GridKeyActionMappings keyActionMappings;
		private GridEventManager eventManager;
		private UpdateMode updateMode;
		private IUIElementDrawFilter drawFilter;
		private IUltraCalcManager calcManager;

		// The bound data and the row objects made for it.
		private DataTable table;
		private DataRelation childRelation;
		private DataView dataView;
		private DataView childView;
		private Hashtable rowsByDataRow;
		private Hashtable childRowsByDataRow;
		private Hashtable childRowsByParent;
		private Hashtable childRowViews;
		private Hashtable groupByRowsByKey;
		private RowsCollection rows;
		private bool writingCell;
		private bool calculatingSummaries;

		// The active row and cell, and the cell being edited with its text when the edit began
		// (or was last written).
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;
		private UltraGridCell editCell;
		private string editStartText;

		#endregion

		#region Events

		/// <summary>
		/// Raised when the person changes the text or choice of the cell being edited (each key,
		/// check box click or list choice), before the value is written.
		/// </summary>
		public event CellEventHandler CellChange;

		/// <summary>
		/// Raised before a cell's value is written (by an edit or by code); can cancel it.
		/// </summary>
		public event BeforeCellUpdateEventHandler BeforeCellUpdate;

		/// <summary>
		/// Raised after a cell's value was written (by an edit or by code).
		/// </summary>
		public event CellEventHandler AfterCellUpdate;

		/// <summary>
		/// Raised when the drop-down list of a cell closes.
		/// </summary>
		public event CellEventHandler AfterCellListCloseUp;

		/// <summary>
		/// Raised when an edited text is no value of the column (or lies outside its limits).
		/// </summary>
		public event CellDataErrorEventHandler CellDataError;

		/// <summary>
		/// Raised when the grid has bound to its data.
		/// </summary>
		public event InitializeLayoutEventHandler InitializeLayout;

		/// <summary>
		/// Raised for each group-by row made.
		/// </summary>
		public event InitializeGroupByRowEventHandler InitializeGroupByRow;

		/// <summary>
		/// Raised before a header click sorts the rows; can cancel it.
		/// </summary>
		public event BeforeSortChangeEventHandler BeforeSortChange;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates an unbound grid.
		/// </summary>
		public UltraGrid()
		{
			this.rowsByDataRow = new Hashtable();
			this.childRowsByDataRow = new Hashtable();
			this.childRowsByParent = new Hashtable();
			this.groupByRowsByKey = new Hashtable();
			this.keyActionMappings = new GridKeyActionMappings();
			this.eventManager = new GridEventManager();
			this.InitializeDisplay();
			this.layout = new UltraGridLayout(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The data: a DataSet (its DataMember table, else its first table), a DataTable or a DataView.
		/// </summary>
		public object DataSource
		{
			get { return this.dataSource; }
			set
			{
				if (this.dataSource == value)
					return;
				this.dataSource = value;
				if (!this.initializing)
					this.Bind();
			}
		}

		/// <summary>
		/// The table of the DataSet to show.
		/// </summary>
		public string DataMember
		{
			get { return this.dataMember; }
			set
			{
				if (this.dataMember == value)
					return;
				this.dataMember = value;
				if (!this.initializing)
					this.Bind();
			}
		}

		/// <summary>
		/// The layout: bands, columns and settings.
		/// </summary>
		public UltraGridLayout DisplayLayout
		{
			get { return this.layout; }
		}

		/// <summary>
		/// The rows of band 0 (group-by rows when the band is grouped), hidden and filtered ones included.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.EnsureRows(); }
		}

		/// <summary>
		/// The active cell, or null.
		/// </summary>
		public UltraGridCell ActiveCell
		{
			get { return this.activeCell; }
		}

		/// <summary>
		/// The keys and the actions they perform.
		/// </summary>
		public GridKeyActionMappings KeyActionMappings
		{
			get { return this.keyActionMappings; }
		}

		/// <summary>
		/// Switches the grid's events.
		/// </summary>
		public GridEventManager EventManager
		{
			get { return this.eventManager; }
		}

		/// <summary>
		/// When edits are written (edits are written when the person leaves the cell, at the
		/// latest when the grid loses the focus).
		/// </summary>
		public UpdateMode UpdateMode
		{
			get { return this.updateMode; }
			set { this.updateMode = value; }
		}

		/// <summary>
		/// Draw filter (stored only; the grid's parts are drawn by the DataGridView).
		/// </summary>
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set { this.drawFilter = value; }
		}

		/// <summary>
		/// The calc manager serving the grid's formulas (stored only; no formula is evaluated).
		/// </summary>
		public IUltraCalcManager CalcManager
		{
			get { return this.calcManager; }
			set { this.calcManager = value; }
		}

		internal UltraGridRow ActiveRowInternal
		{
			get { return this.activeRow; }
		}

		internal UltraGridCell EditCell
		{
			get { return this.editCell; }
		}

		private UltraGridBand Band0
		{
			get { return this.layout.Bands.Count > 0 ? this.layout.Bands[0] : null; }
		}

		private UltraGridBand Band1
		{
			get { return this.childRelation != null && this.layout.Bands.Count > 1 ? this.layout.Bands[1] : null; }
		}

		#endregion

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.Bind();
		}

		#endregion

		#region Binding

		/// <summary>
		/// Binds again to DataSource and DataMember.
		/// </summary>
		public void DataBind()
		{
			this.Bind();
		}

		/// <summary>
		/// Binds band 0 to the table and band 1 to its first child relation; designer bands and
		/// columns keep their settings by key. Raises InitializeLayout.
		/// </summary>
		private void Bind()
		{
			DataTable newTable = this.ResolveTable();
			if (newTable != this.table)
			{
				this.Unhook();
				this.table = newTable;
				this.rowsByDataRow = new Hashtable();
				this.childRowsByDataRow = new Hashtable();
				this.groupByRowsByKey = new Hashtable();
				this.activeRow = null;
				this.activeCell = null;
				this.editCell = null;
				this.Hook();
			}
			if (this.table == null)
			{
				this.InvalidateRows();
				return;
			}

			UltraGridBand band0 = this.layout.Bands.Find(this.table.TableName, -1);
			if (band0 == null)
				band0 = new UltraGridBand(this.table.TableName, -1);
			UltraGridBand band1 = null;
			if (this.childRelation != null)
			{
				band1 = this.layout.Bands.Find(this.childRelation.RelationName, 0);
				if (band1 == null || band1 == band0)
					band1 = new UltraGridBand(this.childRelation.RelationName, 0);
			}
			this.layout.Bands.SetBands(band0, band1);
			band0.Bind(this.table.TableName, this.table, this.childRelation);
			if (band1 != null)
				band1.Bind(this.childRelation.RelationName, this.childRelation.ChildTable, null);

			this.InvalidateRows();
			if (this.eventManager.AllEventsEnabled && this.InitializeLayout != null)
				this.InitializeLayout(this, new InitializeLayoutEventArgs(this.layout));
			this.RecalculateSummaries();
		}

		private DataTable ResolveTable()
		{
			DataSet dataSet = this.dataSource as DataSet;
			if (dataSet != null)
			{
				if (this.dataMember != null && this.dataMember.Length > 0)
					return dataSet.Tables.Contains(this.dataMember) ? dataSet.Tables[this.dataMember] : null;
				return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
			}
			DataView view = this.dataSource as DataView;
			if (view != null)
				return view.Table;
			return this.dataSource as DataTable;
		}

		private void Hook()
		{
			if (this.table == null)
				return;
			this.childRelation = this.table.ChildRelations.Count > 0 ? this.table.ChildRelations[0] : null;
			this.dataView = new DataView(this.table);
			this.dataView.ListChanged += new ListChangedEventHandler(this.HandleListChanged);
			this.table.Columns.CollectionChanged += new CollectionChangeEventHandler(this.HandleColumnsChanged);
			if (this.childRelation != null)
			{
				this.childView = new DataView(this.childRelation.ChildTable);
				this.childView.ListChanged += new ListChangedEventHandler(this.HandleChildListChanged);
				this.childRelation.ChildTable.Columns.CollectionChanged += new CollectionChangeEventHandler(this.HandleColumnsChanged);
			}
		}

		private void Unhook()
		{
			if (this.table == null)
				return;
			this.dataView.ListChanged -= new ListChangedEventHandler(this.HandleListChanged);
			this.table.Columns.CollectionChanged -= new CollectionChangeEventHandler(this.HandleColumnsChanged);
			if (this.childRelation != null)
			{
				this.childView.ListChanged -= new ListChangedEventHandler(this.HandleChildListChanged);
				this.childRelation.ChildTable.Columns.CollectionChanged -= new CollectionChangeEventHandler(this.HandleColumnsChanged);
			}
			this.dataView = null;
			this.childView = null;
			this.childRelation = null;
		}

		private void HandleListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged
				|| e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
				return;
			if (e.ListChangedType != ListChangedType.ItemChanged)
				this.InvalidateRows();
			else if (!this.writingCell)
				this.DataChanged(this.Band0);
		}

		private void HandleChildListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged
				|| e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
				return;
			if (e.ListChangedType != ListChangedType.ItemChanged)
				this.InvalidateChildRows();
			else if (!this.writingCell)
				this.DataChanged(this.Band1);
		}

		/// <summary>
		/// A value of <paramref name="band"/>'s table changed outside the grid's cells.
		/// </summary>
		private void DataChanged(UltraGridBand band)
		{
			if (band != null && band.SortedColumns.GetSortColumns().Count > 0)
			{
				if (band == this.Band0)
					this.InvalidateRows();
				else
					this.InvalidateChildRows();
			}
			else
				this.RequestRefresh();
		}

		private void HandleColumnsChanged(object sender, CollectionChangeEventArgs e)
		{
			UltraGridBand band = sender == this.table.Columns ? this.Band0 : this.Band1;
			if (band == null)
				return;
			if (e.Action == CollectionChangeAction.Refresh)
				band.Bind(band.Key, band.Table, band == this.Band0 ? this.childRelation : null);
			else
				band.SyncColumn((DataColumn)e.Element, e.Action == CollectionChangeAction.Add);
			this.InvalidateRows();
		}

		/// <summary>
		/// The row objects must be made again (rows added, removed or reordered).
		/// </summary>
		internal void InvalidateRows()
		{
			this.rows = null;
			this.InvalidateChildRows();
		}

		private void InvalidateChildRows()
		{
			this.childRowsByParent.Clear();
			this.childRowViews = null;
			this.RequestRebuild();
		}

		/// <summary>
		/// Stops following the data when the control goes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.Unhook();
			base.Dispose(disposing);
		}

		#endregion

		#region Rows

		/// <summary>
		/// The rows of band 0 in sorted order, grouped by the group-by columns.
		/// </summary>
		private RowsCollection EnsureRows()
		{
			if (this.rows != null)
				return this.rows;

			UltraGridBand band = this.Band0;
			ArrayList list = new ArrayList();
			if (this.table == null || band == null)
			{
				this.rows = new RowsCollection(this, band, list);
				return this.rows;
			}

			Hashtable newRows = new Hashtable();
			for (int i = 0; i < this.dataView.Count; i++)
			{
				DataRowView view = this.dataView[i];
				UltraGridRow row = (UltraGridRow)this.rowsByDataRow[view.Row];
				if (row == null)
					row = new UltraGridRow(this, band, view.Row);
				row.SetListObject(view);
				newRows[view.Row] = row;
				list.Add(row);
			}
			this.rowsByDataRow = newRows;
			SortRows(list, band);

			ArrayList groupByColumns = band.SortedColumns.GetGroupByColumns();
			if (groupByColumns.Count == 0)
			{
				this.rows = new RowsCollection(this, band, list);
				return this.rows;
			}

			Hashtable newGroups = new Hashtable();
			ArrayList made = new ArrayList();
			this.rows = this.GroupRows(list, band, groupByColumns, 0, string.Empty, newGroups, made);
			this.groupByRowsByKey = newGroups;
			if (this.eventManager.AllEventsEnabled && this.InitializeGroupByRow != null)
			{
				foreach (UltraGridGroupByRow groupByRow in made)
					this.InitializeGroupByRow(this, new InitializeGroupByRowEventArgs(groupByRow));
			}
			return this.rows;
		}

		/// <summary>
		/// Makes one group-by row per value of the group-by column at <paramref name="level"/>
		/// (the same object as before for the same value).
		/// </summary>
		private RowsCollection GroupRows(ArrayList list, UltraGridBand band, ArrayList groupByColumns, int level,
			string parentKey, Hashtable newGroups, ArrayList made)
		{
			UltraGridColumn column = (UltraGridColumn)groupByColumns[level];
			ArrayList texts = new ArrayList();
			Hashtable members = new Hashtable();
			foreach (UltraGridRow row in list)
			{
				string text = this.FormatValue(column, null, row.Cells[column].Value);
				if (!members.Contains(text))
				{
					members[text] = new ArrayList();
					texts.Add(text);
				}
				((ArrayList)members[text]).Add(row);
			}

			ArrayList groupByRows = new ArrayList();
			foreach (string text in texts)
			{
				string key = parentKey + "\u0001" + column.Key + "\u0002" + text;
				UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)this.groupByRowsByKey[key];
				if (groupByRow == null)
					groupByRow = new UltraGridGroupByRow(this, column);
				newGroups[key] = groupByRow;

				ArrayList memberRows = (ArrayList)members[text];
				RowsCollection inner;
				if (level + 1 < groupByColumns.Count)
					inner = this.GroupRows(memberRows, band, groupByColumns, level + 1, key, newGroups, made);
				else
					inner = new RowsCollection(this, band, memberRows);
				groupByRow.SetRows(inner, text);
				made.Add(groupByRow);
				groupByRows.Add(groupByRow);
			}
			return new RowsCollection(this, band, groupByRows);
		}

		/// <summary>
		/// The child rows of <paramref name="parent"/> in band 1, or null when there is no child band.
		/// </summary>
		internal RowsCollection GetChildRows(UltraGridRow parent)
		{
			if (this.childRelation == null || parent.DataRow == null || parent.Band != this.Band0)
				return null;

			RowsCollection result = (RowsCollection)this.childRowsByParent[parent];
			if (result != null)
				return result;

			if (this.childRowViews == null)
			{
				this.childRowViews = new Hashtable();
				for (int i = 0; i < this.childView.Count; i++)
					this.childRowViews[this.childView[i].Row] = this.childView[i];
			}

			UltraGridBand band = this.Band1;
			ArrayList list = new ArrayList();
			DataRow parentRow = parent.DataRow;
			if (parentRow.RowState != DataRowState.Deleted && parentRow.RowState != DataRowState.Detached)
			{
				foreach (DataRow child in parentRow.GetChildRows(this.childRelation))
				{
					UltraGridRow row = (UltraGridRow)this.childRowsByDataRow[child];
					if (row == null)
					{
						row = new UltraGridRow(this, band, child);
						this.childRowsByDataRow[child] = row;
					}
					row.SetListObject(this.childRowViews[child]);
					list.Add(row);
				}
			}
			SortRows(list, band);
			result = new RowsCollection(this, band, list);
			this.childRowsByParent[parent] = result;
			return result;
		}

		/// <summary>
		/// Every data row of <paramref name="band"/> (group-by rows left out).
		/// </summary>
		private ArrayList GetBandDataRows(UltraGridBand band)
		{
			ArrayList result = new ArrayList();
			this.CollectDataRows(this.EnsureRows(), band, result);
			return result;
		}

		private void CollectDataRows(RowsCollection collection, UltraGridBand band, ArrayList result)
		{
			foreach (UltraGridRow row in collection)
			{
				if (row.GroupRows != null)
				{
					this.CollectDataRows(row.GroupRows, band, result);
					continue;
				}
				if (row.Band == band)
					result.Add(row);
				RowsCollection childRows = this.GetChildRows(row);
				if (childRows != null && band != this.Band0)
					this.CollectDataRows(childRows, band, result);
			}
		}

		/// <summary>
		/// Expands the rows so their child rows show, and computes the summaries again.
		/// </summary>
		internal void ExpandAll(RowsCollection collection, bool recursive)
		{
			this.ExpandRows(collection, recursive);
			this.RecalculateSummaries();
			this.RequestRebuild();
		}

		private void ExpandRows(RowsCollection collection, bool recursive)
		{
			foreach (UltraGridRow row in collection)
			{
				row.Expanded = true;
				if (!recursive)
					continue;
				RowsCollection inner = row.GroupRows != null ? row.GroupRows : this.GetChildRows(row);
				if (inner != null)
					this.ExpandRows(inner, true);
			}
		}

		/// <summary>
		/// Sorts <paramref name="list"/> by the band's sorted columns (stable).
		/// </summary>
		private static void SortRows(ArrayList list, UltraGridBand band)
		{
			ArrayList sortColumns = band.SortedColumns.GetSortColumns();
			if (sortColumns.Count == 0)
				return;
			Hashtable positions = new Hashtable();
			for (int i = 0; i < list.Count; i++)
				positions[list[i]] = i;
			list.Sort(new RowComparer(sortColumns, positions));
		}

		/// <summary>
		/// Orders rows by the values of the sort columns, then by their former order.
		/// </summary>
		private class RowComparer : IComparer
		{
			private ArrayList columns;
			private Hashtable positions;

			public RowComparer(ArrayList columns, Hashtable positions)
			{
				this.columns = columns;
				this.positions = positions;
			}

			public int Compare(object x, object y)
			{
				UltraGridRow a = (UltraGridRow)x;
				UltraGridRow b = (UltraGridRow)y;
				foreach (UltraGridColumn column in this.columns)
				{
					int result = CompareValues(a.Cells[column].Value, b.Cells[column].Value);
					if (column.SortIndicator == SortIndicator.Descending)
						result = -result;
					if (result != 0)
						return result;
				}
				return ((int)this.positions[a]).CompareTo((int)this.positions[b]);
			}

			private static int CompareValues(object a, object b)
			{
				bool aEmpty = a == null || a == DBNull.Value;
				bool bEmpty = b == null || b == DBNull.Value;
				if (aEmpty || bEmpty)
					return aEmpty == bEmpty ? 0 : (aEmpty ? -1 : 1);
				if (a.GetType() == b.GetType() && a is IComparable)
					return ((IComparable)a).CompareTo(b);
				return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
			}
		}

		#endregion

		#region Cell values and texts

		/// <summary>
		/// Writes a value set by code: BeforeCellUpdate, the DataRow, AfterCellUpdate.
		/// </summary>
		internal void SetCellValue(UltraGridCell cell, object value)
		{
			this.UpdateCell(cell, ConvertValue(cell.Column, value));
		}

		/// <summary>
		/// Raises BeforeCellUpdate, writes <paramref name="newValue"/>, raises AfterCellUpdate and
		/// computes the summaries again. False when BeforeCellUpdate cancelled.
		/// </summary>
		private bool UpdateCell(UltraGridCell cell, object newValue)
		{
			if (this.eventManager.AllEventsEnabled && this.BeforeCellUpdate != null)
			{
				BeforeCellUpdateEventArgs args = new BeforeCellUpdateEventArgs(cell, newValue);
				this.BeforeCellUpdate(this, args);
				if (args.Cancel)
					return false;
			}

			UltraGridColumn column = cell.Column;
			if (column.DataColumn == null)
			{
				cell.UnboundValue = newValue;
			}
			else
			{
				this.writingCell = true;
				try
				{
					cell.Row.DataRow[column.DataColumn] = newValue;
				}
				finally
				{
					this.writingCell = false;
				}
			}

			if (column.SortIndicator != SortIndicator.None)
			{
				if (column.Band == this.Band0)
					this.InvalidateRows();
				else
					this.InvalidateChildRows();
			}
			else
				this.RequestRefresh();

			if (this.eventManager.AllEventsEnabled && this.AfterCellUpdate != null)
				this.AfterCellUpdate(this, new CellEventArgs(cell));
			this.RecalculateSummaries();
			return true;
		}

		/// <summary>
		/// <paramref name="value"/> as a value of the column's type (DBNull for none).
		/// </summary>
		private static object ConvertValue(UltraGridColumn column, object value)
		{
			if (value == null || value == DBNull.Value)
				return column.DataColumn == null ? value : DBNull.Value;
			Type type = column.DataType;
			if (type == typeof(object) || type.IsInstanceOfType(value))
				return value;
			string text = value as string;
			if (text != null && text.Length == 0)
				return DBNull.Value;
			return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The text of a cell: the edited text while it is being edited, else its formatted value.
		/// </summary>
		internal string GetCellText(UltraGridCell cell)
		{
			if (cell == this.editCell)
			{
				string text = this.GetEditText();
				if (text != null)
					return text;
			}
			return this.FormatValue(cell.Column, cell, cell.Value);
		}

		/// <summary>
		/// The shown text of <paramref name="value"/>: the display text of the cell's list item,
		/// else the value in the column's Format.
		/// </summary>
		private string FormatValue(UltraGridColumn column, UltraGridCell cell, object value)
		{
			if (value == null || value == DBNull.Value)
				return string.Empty;
			if (cell != null && cell.ValueList != null)
			{
				foreach (ValueListItem item in cell.ValueList.ValueListItems)
				{
					if (object.Equals(item.DataValue, value))
						return item.DisplayText;
				}
			}
			string format = column.Format;
			IFormattable formattable = value as IFormattable;
			if (format != null && format.Length > 0 && formattable != null)
				return formattable.ToString(format, CultureInfo.CurrentCulture);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The text an edit of <paramref name="cell"/> starts with: the plain value.
		/// </summary>
		private string GetEditStartText(UltraGridCell cell)
		{
			object value = cell.Value;
			if (cell.ValueList != null || value == null || value == DBNull.Value)
				return this.FormatValue(cell.Column, cell, value);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Reads a value of the cell's column from an edited text: a list item's value, a number
		/// the numeric editor accepts, or the text converted to the column's type within its
		/// MinValue and MaxValue. False when the text is no such value.
		/// </summary>
		private bool ParseEditText(UltraGridCell cell, string text, out object value)
		{
			UltraGridColumn column = cell.Column;
			value = null;
			if (cell.ValueList != null)
			{
				foreach (ValueListItem item in cell.ValueList.ValueListItems)
				{
					if (item.DisplayText == text)
					{
						value = ConvertValue(column, item.DataValue);
						return true;
					}
				}
			}

			UltraNumericEditor numericEditor = cell.Editor as UltraNumericEditor;
			try
			{
				if (numericEditor != null && cell.ValueList == null)
				{
					object number;
					if (!numericEditor.TryParseText(text, out number))
						return false;
					value = ConvertValue(column, number);
				}
				else
				{
					value = ConvertValue(column, text);
				}
			}
			catch (FormatException)
			{
				return false;
			}
			catch (InvalidCastException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}

			if (value is IConvertible && !(value is string) && !(value is bool) && value != DBNull.Value)
			{
				double number = Convert.ToDouble(value, CultureInfo.CurrentCulture);
				if (column.MinValue != null && number < Convert.ToDouble(column.MinValue, CultureInfo.CurrentCulture))
					return false;
				if (column.MaxValue != null && number > Convert.ToDouble(column.MaxValue, CultureInfo.CurrentCulture))
					return false;
			}
			return true;
		}

		#endregion

		#region Editing

		/// <summary>
		/// Starts the model side of an edit of <paramref name="cell"/>; returns the text to edit.
		/// </summary>
		private string BeginEditCell(UltraGridCell cell)
		{
			this.editCell = cell;
			this.editStartText = this.GetEditStartText(cell);
			return this.editStartText;
		}

		/// <summary>
		/// Writes the pending edit: CellDataError when the text is no value, else BeforeCellUpdate,
		/// the DataRow and AfterCellUpdate. A refused edit is dropped (the cell shows its value
		/// again when the edit ends). False when the edit was refused.
		/// </summary>
		private bool CommitEdit()
		{
			UltraGridCell cell = this.editCell;
			if (cell == null)
				return true;
			string text = this.GetEditText();
			if (text == null || text == this.editStartText)
				return true;
			this.editStartText = text;

			object newValue;
			if (!this.ParseEditText(cell, text, out newValue))
			{
				if (this.eventManager.AllEventsEnabled && this.CellDataError != null)
					this.CellDataError(this, new CellDataErrorEventArgs());
				return false;
			}
			return this.UpdateCell(cell, newValue);
		}

		/// <summary>
		/// Writes the pending edit to the data (the cell stays in edit mode).
		/// </summary>
		public void UpdateData()
		{
			this.CommitEdit();
		}

		/// <summary>
		/// Raises CellChange for the cell being edited.
		/// </summary>
		private void OnCellChange()
		{
			if (this.editCell != null && this.eventManager.AllEventsEnabled && this.CellChange != null)
				this.CellChange(this, new CellEventArgs(this.editCell));
		}

		private void OnAfterCellListCloseUp()
		{
			if (this.editCell != null && this.eventManager.AllEventsEnabled && this.AfterCellListCloseUp != null)
				this.AfterCellListCloseUp(this, new CellEventArgs(this.editCell));
		}

		/// <summary>
		/// Raises BeforeSortChange; true when it was cancelled.
		/// </summary>
		private bool OnBeforeSortChange()
		{
			if (!this.eventManager.AllEventsEnabled || this.BeforeSortChange == null)
				return false;
			BeforeSortChangeEventArgs args = new BeforeSortChangeEventArgs();
			this.BeforeSortChange(this, args);
			return args.Cancel;
		}

		/// <summary>
		/// Whether the person may edit <paramref name="cell"/>: the band allows updates, clicks do not
		/// select whole rows, and neither column nor cell restricts activation.
		/// </summary>
		private bool IsCellEditable(UltraGridCell cell)
		{
			UltraGridBand band = cell.Row.Band;
			if (cell.Column.IsChaptered || cell.Row.DataRow == null)
				return false;
			DefaultableBoolean allowUpdate = band.Override.AllowUpdate;
			if (allowUpdate == DefaultableBoolean.Default)
				allowUpdate = this.layout.Override.AllowUpdate;
			if (allowUpdate == DefaultableBoolean.False)
				return false;
			if (this.ResolveCellClickAction(band) == CellClickAction.RowSelect)
				return false;
			return EffectiveActivation(cell) == Activation.AllowEdit;
		}

		/// <summary>
		/// The most restrictive of the column's and the cell's activation.
		/// </summary>
		private static Activation EffectiveActivation(UltraGridCell cell)
		{
			Activation columnActivation = cell.Column.CellActivation;
			return cell.Activation > columnActivation ? cell.Activation : columnActivation;
		}

		private CellClickAction ResolveCellClickAction(UltraGridBand band)
		{
			CellClickAction action = band == null ? CellClickAction.Default : band.Override.CellClickAction;
			if (action == CellClickAction.Default)
				action = this.layout.Override.CellClickAction;
			return action;
		}

		private bool ShowsDataErrors(UltraGridBand band)
		{
			return band.Override.SupportDataErrorInfo == SupportDataErrorInfo.CellsOnly
				|| this.layout.Override.SupportDataErrorInfo == SupportDataErrorInfo.CellsOnly;
		}

		#endregion

		#region Summaries

		/// <summary>
		/// Computes every summary of the bands for each rows collection: band 0's rows, each
		/// group-by row's rows, each parent row's child rows.
		/// </summary>
		private void RecalculateSummaries()
		{
			UltraGridBand band0 = this.Band0;
			UltraGridBand band1 = this.Band1;
			if (this.table == null || band0 == null || this.calculatingSummaries)
				return;
			if (band0.Summaries.Items.Count == 0 && (band1 == null || band1.Summaries.Items.Count == 0))
				return;

			this.calculatingSummaries = true;
			try
			{
				this.CalculateSummaries(this.EnsureRows());
			}
			finally
			{
				this.calculatingSummaries = false;
			}
			this.RequestRefresh();
		}

		private void CalculateSummaries(RowsCollection collection)
		{
			if (collection.Band != null)
			{
				foreach (SummarySettings summary in collection.Band.Summaries.Items)
					collection.SummaryValues[summary] = summary.Calculate(collection);
			}
			foreach (UltraGridRow row in collection)
			{
				RowsCollection inner = row.GroupRows != null ? row.GroupRows : this.GetChildRows(row);
				if (inner != null)
					this.CalculateSummaries(inner);
			}
		}

		#endregion

		#region Measuring

		/// <summary>
		/// The width that fits the column's header and cell texts.
		/// </summary>
		internal int MeasureColumn(UltraGridColumn column, PerformAutoSizeType autoSizeType, bool includeHeader)
		{
			Font font = this.Font;
			int width = 0;
			if (includeHeader)
				width = TextRenderer.MeasureText(column.Header.Caption, font).Width;
			if (autoSizeType != PerformAutoSizeType.None)
			{
				foreach (UltraGridRow row in this.GetBandDataRows(column.Band))
				{
					if (autoSizeType == PerformAutoSizeType.VisibleRows
						&& (row.Hidden || !row.Band.ColumnFilters.Passes(row)))
						continue;
					int textWidth = TextRenderer.MeasureText(this.GetCellText(row.Cells[column]), font).Width;
					if (textWidth > width)
						width = textWidth;
				}
			}
			return width + 12;
		}

		#endregion
	}
}
