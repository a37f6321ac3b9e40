// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): the part of UltraGrid that shows its
// rows in a hosted DataGridView. The DataGridView is unbound and is rebuilt from the grid's model
// (band 0 rows, group-by rows, expanded child rows, summary lines) whenever the structure changes; its
// editing, key, mouse and sorting events are turned into the grid's events and actions. With the
// horizontal band view style band 1's columns stand right of band 0's and a parent row's first child
// shares its line.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGrid
	{
		#region Member Variables

		private GridView gridView;
		private int updateCount;
		private bool rebuildPending;
		private bool refreshPending;
		private bool posted;
		private bool rebuilding;
		// Depth of DataGridView events being handled; the display is not rebuilt meanwhile.
		private int eventDepth;
		// Depth of editor control events (text, list choice) being handled.
		private int editorEventDepth;
		private Control editingControl;
		private string lastEditText;

		#endregion

		#region Display rows

		/// <summary>
		/// What a DataGridView row shows: a data or group-by row, or a line of summaries.
		/// </summary>
		private class DisplayRow
		{
			public UltraGridRow Row;
			// The first child row, shown beside its parent (horizontal band view style).
			public UltraGridRow Child;
			public RowsCollection Rows;
			public Hashtable Summaries;
			public int Level;

			public DisplayRow(UltraGridRow row, RowsCollection rows, int level)
			{
				this.Row = row;
				this.Rows = rows;
				this.Level = level;
				this.Summaries = new Hashtable();
			}
		}

		/// <summary>
		/// The hosted DataGridView; keys reach the grid's KeyDown and key mappings first.
		/// </summary>
		private class GridView : DataGridView
		{
			private UltraGrid owner;

			public GridView(UltraGrid owner)
			{
				this.owner = owner;
				this.HorizontalScrollBar.Scroll += new ScrollEventHandler(this.HandleHorizontalScroll);
			}

			/// <summary>
			/// Mono's DataGridView starts at the column under the scroll bar's value, so it never scrolls
			/// past a first column wider than the part that does not fit: there the bar's range is spread
			/// over the columns that can scroll off.
			/// </summary>
			private void HandleHorizontalScroll(object sender, ScrollEventArgs e)
			{
				FieldInfo firstColumn = typeof(DataGridView).GetField("first_col_index", BindingFlags.Instance | BindingFlags.NonPublic);
				int range = this.HorizontalScrollBar.Maximum - this.HorizontalScrollBar.LargeChange + 1;
				if (firstColumn == null || range <= 0)
					return;
				int fits = this.ClientSize.Width - (this.VerticalScrollBar.Visible ? this.VerticalScrollBar.Width : 0);
				int last = this.Columns.Count;
				while (last > 0 && fits >= this.Columns[last - 1].Width)
					fits -= this.Columns[--last].Width;
				firstColumn.SetValue(this, Math.Min(last, (int)Math.Round((double)e.NewValue * last / range)));
				this.Invalidate();
			}

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				if (this.owner.ProcessGridKey(keyData))
					return true;
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		#endregion

		#region Setup

		private void InitializeDisplay()
		{
			this.gridView = new GridView(this);
			// Its own binding context: Mono's DataGridView ends the current edit when the
			// context of the form is made (which a drop-down cell's first use does).
			this.gridView.BindingContext = new BindingContext();
			this.gridView.Dock = DockStyle.Fill;
			this.gridView.AllowUserToAddRows = false;
			this.gridView.AllowUserToDeleteRows = false;
			this.gridView.AllowUserToResizeRows = false;
			this.gridView.RowHeadersVisible = false;
			this.gridView.MultiSelect = false;
			this.gridView.BackgroundColor = SystemColors.Window;
			this.gridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.HandleCellBeginEdit);
			this.gridView.CellEndEdit += new DataGridViewCellEventHandler(this.HandleCellEndEdit);
			this.gridView.CellValidating += new DataGridViewCellValidatingEventHandler(this.HandleCellValidating);
			this.gridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.HandleEditingControlShowing);
			this.gridView.CellContentClick += new DataGridViewCellEventHandler(this.HandleCellContentClick);
			this.gridView.KeyUp += new KeyEventHandler(this.HandleGridKeyUp);
			this.gridView.CurrentCellChanged += new EventHandler(this.HandleCurrentCellChanged);
			this.gridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.HandleColumnHeaderMouseClick);
			this.gridView.CellDoubleClick += new DataGridViewCellEventHandler(this.HandleCellDoubleClick);
			this.gridView.DataError += new DataGridViewDataErrorEventHandler(this.HandleDataError);
			this.gridView.Leave += new EventHandler(this.HandleGridLeave);
			this.gridView.MouseDown += new MouseEventHandler(this.HandleGridMouseDown);
			this.gridView.KeyPress += new KeyPressEventHandler(this.HandleGridKeyPress);
			this.gridView.CellPainting += new DataGridViewCellPaintingEventHandler(this.HandleCellPainting);
			this.Controls.Add(this.gridView);
		}

		#endregion

		#region Rebuilding and refreshing

		/// <summary>
		/// Stops showing changes until EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>
		/// Shows the changes made since BeginUpdate.
		/// </summary>
		public void EndUpdate()
		{
			if (this.updateCount > 0)
				this.updateCount--;
			if (this.updateCount == 0)
				this.Post();
		}

		/// <summary>
		/// Shows the current values (data errors included) and redraws.
		/// </summary>
		public override void Refresh()
		{
			if (!this.rebuildPending && !this.rebuilding)
				this.RefreshValues();
			base.Refresh();
		}

		/// <summary>
		/// The shown rows or columns must be made again.
		/// </summary>
		internal void RequestRebuild()
		{
			this.rebuildPending = true;
			this.Post();
		}

		/// <summary>
		/// The shown values must be read again.
		/// </summary>
		internal void RequestRefresh()
		{
			this.refreshPending = true;
			this.Post();
		}

		private void Post()
		{
			if (this.posted || (!this.rebuildPending && !this.refreshPending) || this.eventDepth > 0)
				return;
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing)
				return;
			this.posted = true;
			this.BeginInvoke(new MethodInvoker(this.ProcessPending));
		}

		private void ProcessPending()
		{
			this.posted = false;
			this.EnsureDisplay();
		}

		private void EndEvent()
		{
			this.eventDepth--;
			if (this.eventDepth == 0)
				this.Post();
		}

		/// <summary>
		/// Brings the shown rows up to date unless an update or a DataGridView event is under way.
		/// </summary>
		private void EnsureDisplay()
		{
			if (this.updateCount > 0 || this.eventDepth > 0 || this.rebuilding || this.IsDisposed)
				return;
			if (this.rebuildPending)
				this.Rebuild();
			else if (this.refreshPending)
				this.RefreshValues();
		}

		/// <summary>
		/// Makes the DataGridView's columns and rows again from the model.
		/// </summary>
		private void Rebuild()
		{
			if (this.gridView.IsCurrentCellInEditMode)
			{
				this.CommitEdit();
				this.editCell = null;
				this.gridView.EndEdit();
			}
			// Summaries are computed again whenever a shown grid is drawn anew.
			if (this.Visible && this.IsHandleCreated)
				this.RecalculateSummaries();

			this.rebuildPending = false;
			this.refreshPending = false;
			int firstShownRow = this.gridView.FirstDisplayedScrollingRowIndex;
			this.rebuilding = true;
			try
			{
				this.gridView.Rows.Clear();
				this.gridView.Columns.Clear();
				this.ApplyGridSettings();
				this.BuildColumns();
				if (this.gridView.Columns.Count > 0)
					this.AddRows(this.EnsureRows(), 0, true, null);
				this.RestoreActiveCell();
				if (firstShownRow > 0 && firstShownRow < this.gridView.Rows.Count && this.IsHandleCreated)
					this.gridView.FirstDisplayedScrollingRowIndex = firstShownRow;
			}
			finally
			{
				this.rebuilding = false;
			}
		}

		private void ApplyGridSettings()
		{
			CellClickAction action = this.ResolveCellClickAction(this.Band0);
			this.gridView.SelectionMode = action == CellClickAction.RowSelect
				? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
			this.gridView.EditMode = action == CellClickAction.CellSelect || action == CellClickAction.RowSelect
				? DataGridViewEditMode.EditOnKeystrokeOrF2 : DataGridViewEditMode.EditOnEnter;
			this.gridView.AutoSizeColumnsMode = this.layout.AutoFitStyle == AutoFitStyle.ResizeAllColumns
				? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			this.gridView.ScrollBars = this.layout.Scrollbars == Scrollbars.None ? ScrollBars.None : ScrollBars.Both;
		}

		/// <summary>
		/// Whether band 1 is shown beside band 0 (horizontal band view style) rather than under it.
		/// </summary>
		private bool BandsBeside
		{
			get { return this.layout.ViewStyleBand == ViewStyleBand.Horizontal && this.layout.ViewStyle != ViewStyle.SingleBand; }
		}

		/// <summary>
		/// One DataGridView column per shown column key: band 0's shown columns in visible order,
		/// then band 1's columns whose keys band 0 does not show (all of them when the bands stand
		/// beside each other). The header line shows the column captions of a band whose column
		/// headers are visible, else the caption of a band whose header is visible (see HandleCellPainting).
		/// A row-layout column placed above others is no column of its own: its caption stands over
		/// theirs, on a second header line.
		/// </summary>
		private void BuildColumns()
		{
			UltraGridBand band0 = this.Band0;
			if (band0 == null)
				return;
			ArrayList shown = new ArrayList();
			AddShownColumns(band0, shown, false);
			if (this.Band1 != null && this.layout.ViewStyle != ViewStyle.SingleBand)
				AddShownColumns(this.Band1, shown, this.BandsBeside);
			Hashtable captions = new Hashtable();
			foreach (UltraGridColumn column in shown)
			{
				UltraGridColumn caption = CaptionAbove(column);
				if (caption != null)
					captions[caption] = caption;
			}

			bool headers = false;
			foreach (UltraGridColumn column in shown)
			{
				if (captions.Contains(column))
					continue;
				DataGridViewColumn gridColumn;
				if (column.DataType == typeof(bool))
					gridColumn = new DataGridViewCheckBoxColumn();
				else
					gridColumn = new DataGridViewTextBoxColumn();
				gridColumn.Name = column.Key;
				gridColumn.HeaderText = column.Band.ColHeadersVisible ? column.Header.Caption : string.Empty;
				headers = headers || column.Band.ColHeadersVisible || column.Band.HeaderVisible;
				gridColumn.Tag = column;
				int width = column.Width;
				if (column.MinWidth > 0 && width < column.MinWidth)
					width = column.MinWidth;
				if (column.MaxWidth > 0 && width > column.MaxWidth)
					width = column.MaxWidth;
				gridColumn.Width = Math.Max(width, 5);
				gridColumn.FillWeight = Math.Max(width, 1);
				HeaderClickAction click = column.Band.Override.HeaderClickAction;
				if (click == HeaderClickAction.Default)
					click = this.layout.Override.HeaderClickAction;
				bool sortable = click == HeaderClickAction.SortSingle || click == HeaderClickAction.SortMulti;
				gridColumn.SortMode = sortable ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
				this.gridView.Columns.Add(gridColumn);
				if (sortable && column.SortIndicator != SortIndicator.None)
					gridColumn.HeaderCell.SortGlyphDirection = column.SortIndicator == SortIndicator.Ascending
						? SortOrder.Ascending : SortOrder.Descending;
			}
			this.gridView.ColumnHeadersVisible = headers;
			if (captions.Count > 0)
				this.gridView.ColumnHeadersHeight = 2 * (this.gridView.Font.Height + 8);
		}

		/// <summary>
		/// In a row-layout band, the shown column in the top line whose span holds the place of
		/// <paramref name="column"/> below it, else null.
		/// </summary>
		private static UltraGridColumn CaptionAbove(UltraGridColumn column)
		{
			RowLayoutColumnInfo place = column.RowLayoutColumnInfo;
			if (!column.Band.UseRowLayout || place.OriginY == 0)
				return null;
			foreach (UltraGridColumn other in column.Band.Columns)
			{
				RowLayoutColumnInfo span = other.RowLayoutColumnInfo;
				if (!other.Hidden && !other.IsChaptered && span.OriginY == 0
					&& place.OriginX >= span.OriginX && place.OriginX < span.OriginX + span.SpanX)
					return other;
			}
			return null;
		}

		private static void AddShownColumns(UltraGridBand band, ArrayList shown, bool beside)
		{
			foreach (UltraGridColumn column in band.Columns.GetOrderedColumns())
			{
				if (column.Hidden || column.IsChaptered)
					continue;
				bool present = false;
				foreach (UltraGridColumn other in shown)
				{
					if (other.Key == column.Key && !beside)
						present = true;
				}
				if (!present)
					shown.Add(column);
			}
		}

		/// <summary>
		/// Adds the shown rows of <paramref name="collection"/> with its summary lines, and the rows of
		/// expanded group-by and parent rows under them (but <paramref name="beside"/>, the child row
		/// already shown on its parent's line).
		/// </summary>
		private void AddRows(RowsCollection collection, int level, bool isRoot, UltraGridRow beside)
		{
			this.AddSummaryLines(collection, level, true, isRoot);
			foreach (UltraGridRow row in collection)
			{
				if (row.Hidden || row == beside)
					continue;
				if (row.GroupRows != null)
				{
					this.AddRow(new DisplayRow(row, null, level), true);
					if (row.Expanded)
						this.AddRows(row.GroupRows, level + 1, false, null);
					continue;
				}
				if (!row.Band.ColumnFilters.Passes(row))
					continue;
				DisplayRow display = new DisplayRow(row, null, level);
				RowsCollection childRows = null;
				if (row.Expanded && this.layout.ViewStyle != ViewStyle.SingleBand)
					childRows = this.GetChildRows(row);
				if (childRows != null && this.BandsBeside)
				{
					foreach (UltraGridRow child in childRows)
					{
						if (display.Child == null && !child.Hidden && child.Band.ColumnFilters.Passes(child))
							display.Child = child;
					}
				}
				this.AddRow(display, false);
				if (childRows != null && childRows.Count > 0)
					this.AddRows(childRows, level + 1, false, display.Child);
			}
			this.AddSummaryLines(collection, level, false, isRoot);
		}

		/// <summary>
		/// Adds the lines of the collection's summaries shown at the top (Top) or at the bottom
		/// (Default; BottomFixed only under the root rows and child rows). Summaries of the same
		/// position column go on separate lines.
		/// </summary>
		private void AddSummaryLines(RowsCollection collection, int level, bool top, bool isRoot)
		{
			if (collection.Band == null)
				return;
			ArrayList lines = new ArrayList();
			foreach (SummarySettings summary in collection.Band.Summaries.Items)
			{
				SummaryDisplayAreas area = summary.SummaryDisplayArea;
				bool show;
				if (top)
					show = (area & SummaryDisplayAreas.Top) != 0;
				else
					show = area == SummaryDisplayAreas.Default
						|| ((area & SummaryDisplayAreas.BottomFixed) != 0 && (isRoot || collection.Band != this.Band0));
				// Like its column's cells, a summary under a hidden column is not shown.
				if (!show || (summary.PositionColumn != null && summary.PositionColumn.Hidden))
					continue;

				string key = this.ShownKey(summary.PositionColumn);
				DisplayRow line = null;
				foreach (DisplayRow candidate in lines)
				{
					if (!candidate.Summaries.Contains(key))
					{
						line = candidate;
						break;
					}
				}
				if (line == null)
				{
					line = new DisplayRow(null, collection, level);
					lines.Add(line);
				}
				line.Summaries[key] = summary;
			}
			foreach (DisplayRow line in lines)
				this.AddRow(line, true);
		}

		/// <summary>
		/// The key of the shown column a summary goes under: its position column, else the first one.
		/// </summary>
		private string ShownKey(UltraGridColumn column)
		{
			if (column != null)
			{
				foreach (DataGridViewColumn gridColumn in this.gridView.Columns)
				{
					if (gridColumn.Name == column.Key)
						return column.Key;
				}
			}
			return this.gridView.Columns[0].Name;
		}

		private void AddRow(DisplayRow display, bool textOnly)
		{
			// The cells are made one by one: a check box for a bool cell, a combo box for a cell
			// with a value list, else a text box (group-by rows and summary lines: text only).
			DataGridViewRow gridRow = new DataGridViewRow();
			for (int i = 0; i < this.gridView.Columns.Count; i++)
			{
				UltraGridCell cell = textOnly ? null : this.CellOf(display, i);
				if (cell != null && cell.ValueList != null)
				{
					DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
					foreach (ValueListItem item in cell.ValueList.ValueListItems)
						combo.Items.Add(item.DisplayText);
					gridRow.Cells.Add(combo);
				}
				else if (cell != null && cell.Column.DataType == typeof(bool))
					gridRow.Cells.Add(new DataGridViewCheckBoxCell());
				else
					gridRow.Cells.Add(new DataGridViewTextBoxCell());
			}
			gridRow.Tag = display;
			this.ApplyRow(gridRow);
			this.gridView.Rows.Add(gridRow);
		}

		/// <summary>
		/// Reads every shown value again (not the one being edited).
		/// </summary>
		private void RefreshValues()
		{
			this.refreshPending = false;
			for (int i = 0; i < this.gridView.Rows.Count; i++)
				this.ApplyRow(this.gridView.Rows[i]);
		}

		private void ApplyRow(DataGridViewRow gridRow)
		{
			DisplayRow display = (DisplayRow)gridRow.Tag;
			if (display.Row == null)
				this.ApplySummaryLine(gridRow, display);
			else if (display.Row.GroupRows != null)
				this.ApplyGroupByRow(gridRow, display);
			else
				this.ApplyDataRow(gridRow, display);
		}

		private void ApplyDataRow(DataGridViewRow gridRow, DisplayRow display)
		{
			for (int i = 0; i < gridRow.Cells.Count; i++)
			{
				DataGridViewCell gridCell = gridRow.Cells[i];
				if (gridCell == this.gridView.CurrentCell && this.gridView.IsCurrentCellInEditMode)
					continue;
				UltraGridCell cell = this.CellOf(display, i);
				if (cell == null)
				{
					gridCell.Value = null;
					gridCell.ReadOnly = true;
					continue;
				}

				object value = cell.Value;
				if (gridCell is DataGridViewCheckBoxCell)
				{
					gridCell.Value = value is bool ? value : (object)false;
				}
				else
				{
					string text = this.FormatValue(cell.Column, cell, value);
					gridCell.Value = text.Length == 0 && gridCell is DataGridViewComboBoxCell ? null : text;
				}
				gridCell.ReadOnly = !this.IsCellEditable(cell);
				gridCell.ToolTipText = cell.ToolTipText == null ? string.Empty : cell.ToolTipText;

				string error = string.Empty;
				if (cell.Column.DataColumn != null && this.ShowsDataErrors(cell.Row.Band))
					error = cell.Row.DataRow.GetColumnError(cell.Column.DataColumn);
				gridCell.ErrorText = error;
				this.ApplyStyle(gridCell, cell, error.Length > 0, i == 0 ? display.Level : 0);
			}
		}

		/// <summary>
		/// Colours, alignment and font of the cell's, row's and column's appearances.
		/// </summary>
		private void ApplyStyle(DataGridViewCell gridCell, UltraGridCell cell, bool hasError, int level)
		{
			Appearance cellAppearance = cell.AppearanceIfSet;
			Appearance rowAppearance = cell.Row.AppearanceIfSet;
			Appearance columnAppearance = cell.Column.CellAppearanceIfSet;
			DataGridViewCellStyle style = gridCell.Style;

			Color back = Color.Empty;
			Color fore = Color.Empty;
			HAlign align = HAlign.Default;
			Font font = null;
			bool transparentText = false;
			Appearance[] appearances = new Appearance[] { cellAppearance, rowAppearance, columnAppearance };
			foreach (Appearance appearance in appearances)
			{
				if (appearance == null)
					continue;
				if (appearance.ForegroundAlpha == Alpha.Transparent)
					transparentText = true;
				if (back.IsEmpty && appearance.BackColor.A == 255)
					back = appearance.BackColor;
				if (fore.IsEmpty)
					fore = appearance.ForeColor;
				if (align == HAlign.Default)
					align = appearance.TextHAlign;
				if (font == null && appearance != columnAppearance)
				{
					Font appearanceFont = appearance.GetFont(this.Font);
					if (appearanceFont != this.Font)
						font = appearanceFont;
				}
			}
			if (EffectiveActivation(cell) == Activation.Disabled)
			{
				Color disabled = cellAppearance == null ? Color.Empty : cellAppearance.ForeColorDisabled;
				fore = disabled.IsEmpty ? SystemColors.GrayText : disabled;
			}
			if (hasError && !this.layout.Override.DataErrorCellAppearance.ForeColor.IsEmpty)
				fore = this.layout.Override.DataErrorCellAppearance.ForeColor;
			if (transparentText)
				fore = Color.Transparent;

			style.BackColor = back;
			style.ForeColor = fore;
			style.Font = font;
			if (align == HAlign.Left)
				style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			else if (align == HAlign.Center)
				style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			else if (align == HAlign.Right)
				style.Alignment = DataGridViewContentAlignment.MiddleRight;
			else
				style.Alignment = DataGridViewContentAlignment.NotSet;
			style.Padding = new Padding(level * 16, 0, 0, 0);
		}

		private void ApplyGroupByRow(DataGridViewRow gridRow, DisplayRow display)
		{
			UltraGridGroupByRow row = (UltraGridGroupByRow)display.Row;
			for (int i = 0; i < gridRow.Cells.Count; i++)
			{
				gridRow.Cells[i].Value = null;
				gridRow.Cells[i].ReadOnly = true;
				gridRow.Cells[i].Style.BackColor = SystemColors.Control;
			}
			string description = row.Description;
			RowsCollection groupRows = row.GroupRows;
			foreach (SummarySettings summary in groupRows.Band.Summaries.Items)
			{
				if ((summary.SummaryDisplayArea & SummaryDisplayAreas.InGroupByRows) == 0)
					continue;
				string text = summary.FormatValue(this.SummaryValue(summary, groupRows));
				int index = this.gridView.Columns[this.ShownKey(summary.PositionColumn)].Index;
				if (index == 0)
					description += " " + text;
				else
					gridRow.Cells[index].Value = text;
			}
			gridRow.Cells[0].Value = description;
			gridRow.Cells[0].Style.Padding = new Padding(display.Level * 16, 0, 0, 0);
		}

		private void ApplySummaryLine(DataGridViewRow gridRow, DisplayRow display)
		{
			for (int i = 0; i < gridRow.Cells.Count; i++)
			{
				DataGridViewCell gridCell = gridRow.Cells[i];
				SummarySettings summary = (SummarySettings)display.Summaries[this.gridView.Columns[i].Name];
				if (this.BandsBeside && ((UltraGridColumn)this.gridView.Columns[i].Tag).Band != display.Rows.Band)
					summary = null;
				gridCell.Value = summary == null ? null : summary.FormatValue(this.SummaryValue(summary, display.Rows));
				gridCell.ReadOnly = true;
				gridCell.Style.BackColor = Color.WhiteSmoke;
			}
		}

		/// <summary>
		/// A custom summary's last computed value; Sum and Formula are computed when shown.
		/// </summary>
		private object SummaryValue(SummarySettings summary, RowsCollection collection)
		{
			if (summary.IsCustom)
				return collection.SummaryValues[summary];
			return summary.Calculate(collection);
		}

		/// <summary>
		/// Puts the active cell (or row) back after a rebuild, and the selection.
		/// </summary>
		private void RestoreActiveCell()
		{
			UltraGridRow row = this.activeCell != null ? this.activeCell.Row : this.activeRow;
			int rowIndex = row == null ? -1 : this.FindDisplayIndex(row);
			int columnIndex = 0;
			if (this.activeCell != null)
			{
				for (int i = 0; i < this.gridView.Columns.Count; i++)
				{
					if (this.CellAt(rowIndex, i) == this.activeCell)
						columnIndex = i;
				}
			}
			if (rowIndex >= 0)
				this.gridView.CurrentCell = this.gridView[columnIndex, rowIndex];
			else
				this.gridView.CurrentCell = null;

			for (int i = 0; i < this.gridView.Rows.Count; i++)
			{
				DisplayRow display = (DisplayRow)this.gridView.Rows[i].Tag;
				if (display.Row == null || !display.Row.Selected)
					continue;
				if (this.gridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
					this.gridView.Rows[i].Selected = true;
				else
					this.gridView.Rows[i].Cells[0].Selected = true;
			}
		}

		#endregion

		#region Mapping between the DataGridView and the model

		/// <summary>
		/// The cell a DataGridView cell shows: of the line's row, or (bands beside each other) of the
		/// line's row of the column's band.
		/// </summary>
		private UltraGridCell CellOf(DisplayRow display, int columnIndex)
		{
			UltraGridRow row = display.Row;
			if (this.BandsBeside && row != null && ((UltraGridColumn)this.gridView.Columns[columnIndex].Tag).Band != row.Band)
				row = display.Child;
			if (row == null || row.Cells == null)
				return null;
			UltraGridColumn column = row.Band.Columns.Find(this.gridView.Columns[columnIndex].Name);
			return column == null ? null : row.Cells[column];
		}

		private UltraGridCell CellAt(int rowIndex, int columnIndex)
		{
			if (rowIndex < 0 || columnIndex < 0 || rowIndex >= this.gridView.Rows.Count
				|| columnIndex >= this.gridView.Columns.Count)
				return null;
			return this.CellOf((DisplayRow)this.gridView.Rows[rowIndex].Tag, columnIndex);
		}

		private UltraGridRow RowAt(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= this.gridView.Rows.Count)
				return null;
			return ((DisplayRow)this.gridView.Rows[rowIndex].Tag).Row;
		}

		private int FindDisplayIndex(UltraGridRow row)
		{
			for (int i = 0; i < this.gridView.Rows.Count; i++)
			{
				DisplayRow display = (DisplayRow)this.gridView.Rows[i].Tag;
				if (display.Row == row || display.Child == row)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The text of the cell being edited as the editor shows it, or null.
		/// </summary>
		private string GetEditText()
		{
			if (this.editCell == null)
				return null;
			Point address = this.gridView.CurrentCellAddress;
			if (this.CellAt(address.Y, address.X) != this.editCell)
				return null;
			if (this.gridView.IsCurrentCellInEditMode && (this.editingControl is TextBox || this.editingControl is ComboBox))
				return this.editingControl.Text;
			if (this.gridView.CurrentCell is DataGridViewCheckBoxCell)
				return Convert.ToString(this.gridView.CurrentCell.EditedFormattedValue, CultureInfo.InvariantCulture);
			return null;
		}

		#endregion

		#region DataGridView events

		private void HandleCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			this.eventDepth++;
			try
			{
				UltraGridCell cell = this.CellAt(e.RowIndex, e.ColumnIndex);
				if (cell == null || !this.IsCellEditable(cell))
				{
					e.Cancel = true;
					return;
				}
				string text = this.BeginEditCell(cell);
				DataGridViewCell gridCell = this.gridView[e.ColumnIndex, e.RowIndex];
				if (gridCell is DataGridViewTextBoxCell)
					gridCell.Value = text;
				else
					this.editStartText = Convert.ToString(gridCell.FormattedValue, CultureInfo.InvariantCulture);
				this.lastEditText = this.editStartText;
			}
			finally
			{
				this.EndEvent();
			}
		}

		private void HandleEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			this.UnhookEditingControl();
			if (e.Control == null)
				return;
			this.editingControl = e.Control;
			e.Control.KeyPress += new KeyPressEventHandler(this.HandleEditorKeyPress);
			ComboBox combo = e.Control as ComboBox;
			if (combo != null)
			{
				combo.SelectedIndexChanged += new EventHandler(this.HandleEditorTextChanged);
				combo.DropDownClosed += new EventHandler(this.HandleEditorDropDownClosed);
			}
			else
				e.Control.TextChanged += new EventHandler(this.HandleEditorTextChanged);
		}

		private void UnhookEditingControl()
		{
			if (this.editingControl == null)
				return;
			this.editingControl.KeyPress -= new KeyPressEventHandler(this.HandleEditorKeyPress);
			this.editingControl.TextChanged -= new EventHandler(this.HandleEditorTextChanged);
			ComboBox combo = this.editingControl as ComboBox;
			if (combo != null)
			{
				combo.SelectedIndexChanged -= new EventHandler(this.HandleEditorTextChanged);
				combo.DropDownClosed -= new EventHandler(this.HandleEditorDropDownClosed);
			}
			this.editingControl = null;
		}

		/// <summary>
		/// The editor's text or choice changed: CellChange.
		/// </summary>
		private void HandleEditorTextChanged(object sender, EventArgs e)
		{
			string text = this.GetEditText();
			if (text == null || text == this.lastEditText)
				return;
			this.lastEditText = text;
			this.RaiseEditorEvent(false);
		}

		private void HandleEditorDropDownClosed(object sender, EventArgs e)
		{
			this.RaiseEditorEvent(true);
		}

		private void RaiseEditorEvent(bool listCloseUp)
		{
			this.eventDepth++;
			this.editorEventDepth++;
			try
			{
				if (listCloseUp)
					this.OnAfterCellListCloseUp();
				else
					this.OnCellChange();
			}
			finally
			{
				this.editorEventDepth--;
				this.EndEvent();
			}
		}

		/// <summary>
		/// A check box was clicked (or toggled with the space bar): CellChange.
		/// </summary>
		private void HandleCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			this.CheckBoxToggled();
		}

		private void HandleGridKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
				this.CheckBoxToggled();
		}

		private void CheckBoxToggled()
		{
			if (this.rebuilding || !(this.gridView.CurrentCell is DataGridViewCheckBoxCell))
				return;
			Point address = this.gridView.CurrentCellAddress;
			UltraGridCell cell = this.CellAt(address.Y, address.X);
			if (cell == null || !this.IsCellEditable(cell))
				return;
			if (this.editCell != cell)
			{
				this.BeginEditCell(cell);
				this.editStartText = Convert.ToString(cell.Value is bool ? cell.Value : (object)false, CultureInfo.InvariantCulture);
				this.lastEditText = this.editStartText;
			}
			this.HandleEditorTextChanged(this, EventArgs.Empty);
		}

		private void HandleCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (this.rebuilding)
				return;
			this.eventDepth++;
			try
			{
				if (this.editCell != null && this.CellAt(e.RowIndex, e.ColumnIndex) == this.editCell)
					this.CommitEdit();
			}
			finally
			{
				this.EndEvent();
			}
		}

		private void HandleCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			this.eventDepth++;
			try
			{
				if (this.CellAt(e.RowIndex, e.ColumnIndex) == this.editCell)
					this.editCell = null;
				this.UnhookEditingControl();
				if (!this.rebuilding && e.RowIndex >= 0 && e.RowIndex < this.gridView.Rows.Count)
					this.ApplyRow(this.gridView.Rows[e.RowIndex]);
			}
			finally
			{
				this.EndEvent();
			}
		}

		private void HandleCurrentCellChanged(object sender, EventArgs e)
		{
			if (this.rebuilding)
				return;
			this.eventDepth++;
			try
			{
				Point address = this.gridView.CurrentCellAddress;
				this.activeCell = this.CellAt(address.Y, address.X);
				this.activeRow = this.activeCell != null ? this.activeCell.Row : this.RowAt(address.Y);
				if (this.editCell != null && this.editCell != this.activeCell)
					this.editCell = null;
			}
			finally
			{
				this.EndEvent();
			}
		}

		/// <summary>
		/// The grid loses the focus: the pending edit is written.
		/// </summary>
		private void HandleGridLeave(object sender, EventArgs e)
		{
			this.eventDepth++;
			try
			{
				this.CommitEdit();
				this.editCell = null;
				if (this.gridView.IsCurrentCellInEditMode)
					this.gridView.EndEdit();
			}
			finally
			{
				this.EndEvent();
			}
		}

		/// <summary>
		/// A click on a sortable header: BeforeSortChange, then the rows are sorted by the column.
		/// </summary>
		private void HandleColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.ColumnIndex < 0)
				return;
			DataGridViewColumn gridColumn = this.gridView.Columns[e.ColumnIndex];
			if (gridColumn.SortMode != DataGridViewColumnSortMode.Programmatic)
				return;
			this.eventDepth++;
			try
			{
				if (this.OnBeforeSortChange())
					return;
				UltraGridColumn column = (UltraGridColumn)gridColumn.Tag;
				SortIndicator direction = column.SortIndicator == SortIndicator.Ascending
					? SortIndicator.Descending : SortIndicator.Ascending;
				HeaderClickAction click = column.Band.Override.HeaderClickAction;
				if (click == HeaderClickAction.Default)
					click = this.layout.Override.HeaderClickAction;
				if (click == HeaderClickAction.SortMulti && (Control.ModifierKeys & Keys.Control) != 0)
					column.Band.SortedColumns.SetColumn(column, direction);
				else
					column.Band.SortedColumns.SetSingleColumn(column, direction);
			}
			finally
			{
				this.EndEvent();
			}
		}

		/// <summary>
		/// A double click on a group-by row, or on the first cell of a parent row, expands or collapses it.
		/// </summary>
		private void HandleCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			UltraGridRow row = this.RowAt(e.RowIndex);
			if (row == null || (row.GroupRows == null && (e.ColumnIndex != 0 || !row.HasChild())))
				return;
			row.Expanded = !row.Expanded;
			this.RequestRebuild();
		}

		/// <summary>
		/// The caption of a band whose header is shown (and its column captions not) spans the header
		/// cells of the band's columns: each draws its background and its part of the caption. So does
		/// the caption of a row-layout column over the columns beneath it, in the upper half of their
		/// header cells, which show their own captions in the lower half.
		/// </summary>
		private void HandleCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex != -1 || e.ColumnIndex < 0)
				return;
			object spanned = this.SpannedBy(e.ColumnIndex);
			if (spanned == null)
				return;
			int left = e.CellBounds.X;
			for (int i = e.ColumnIndex - 1; i >= 0 && this.SpannedBy(i) == spanned; i--)
				left -= this.gridView.Columns[i].Width;
			bool last = e.ColumnIndex == this.gridView.Columns.Count - 1 || this.SpannedBy(e.ColumnIndex + 1) != spanned;
			Rectangle captionBounds = new Rectangle(left, e.CellBounds.Y, e.CellBounds.Right - left, e.CellBounds.Height);
			UltraGridColumn caption = spanned as UltraGridColumn;
			if (caption != null)
			{
				// The column's own caption and sort glyph, moved down to the middle of the lower half.
				captionBounds.Height /= 2;
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
				using (Brush back = new SolidBrush(e.CellStyle.BackColor))
					e.Graphics.FillRectangle(back, e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - (last ? 1 : 0), captionBounds.Height);
				e.Graphics.SetClip(new Rectangle(e.CellBounds.X, captionBounds.Bottom, e.CellBounds.Width, e.CellBounds.Height - captionBounds.Height));
				e.Graphics.TranslateTransform(0, e.CellBounds.Height / 4);
				e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentForeground);
				e.Graphics.ResetTransform();
			}
			else
				e.Paint(e.ClipBounds, last ? DataGridViewPaintParts.Background | DataGridViewPaintParts.Border : DataGridViewPaintParts.Background);
			e.Graphics.SetClip(e.CellBounds);
			TextRenderer.DrawText(e.Graphics, caption != null ? caption.Header.Caption : ((UltraGridBand)spanned).Header.Caption,
				e.CellStyle.Font, captionBounds, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			e.Graphics.ResetClip();
			e.Handled = true;
		}

		/// <summary>
		/// What the header cell of the column at <paramref name="index"/> shares with its neighbours:
		/// the row-layout column above it, else the band whose caption it shows, else null.
		/// </summary>
		private object SpannedBy(int index)
		{
			UltraGridColumn column = (UltraGridColumn)this.gridView.Columns[index].Tag;
			UltraGridColumn caption = CaptionAbove(column);
			if (caption != null)
				return caption;
			if (column.Band.ColHeadersVisible || !column.Band.HeaderVisible)
				return null;
			return column.Band;
		}

		private void HandleDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
		}

		private void HandleGridMouseDown(object sender, MouseEventArgs e)
		{
			this.OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + this.gridView.Left, e.Y + this.gridView.Top, e.Delta));
		}

		private void HandleGridKeyPress(object sender, KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
		}

		/// <summary>
		/// A key typed into a cell editor: the grid's KeyPress, then (for a numeric editor) only the
		/// characters of a number get through.
		/// </summary>
		private void HandleEditorKeyPress(object sender, KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
			if (e.Handled || this.editCell == null || this.editCell.ValueList != null
				|| !(this.editCell.Editor is UltraNumericEditor) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
				return;
			NumberFormatInfo info = CultureInfo.CurrentCulture.NumberFormat;
			string key = e.KeyChar.ToString();
			if (key != info.NumberDecimalSeparator && key != info.NumberGroupSeparator && key != info.NegativeSign)
				e.Handled = true;
		}

		/// <summary>
		/// A key pressed in the grid or its cell editor: the grid's KeyDown, then the key mappings.
		/// True when the key was dealt with.
		/// </summary>
		internal bool ProcessGridKey(Keys keyData)
		{
			KeyEventArgs args = new KeyEventArgs(keyData);
			this.OnKeyDown(args);
			if (args.Handled)
				return true;
			GridKeyActionMapping mapping = this.keyActionMappings.Find(keyData,
				this.editCell != null ? UltraGridState.InEdit : UltraGridState.None);
			if (mapping == null)
				return false;
			this.PerformAction(mapping.ActionCode);
			return true;
		}

		#endregion

		#region Control overrides

		/// <summary>
		/// Gives the focus to the hosted DataGridView.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.gridView.Focus();
		}

		/// <summary>
		/// Shows the rows once the handle exists.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.Post();
		}

		/// <summary>
		/// A grid being shown is drawn anew (its summaries computed again).
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
				this.RequestRebuild();
		}

		/// <summary>
		/// The context menu also opens over the hosted DataGridView.
		/// </summary>
		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			this.gridView.ContextMenuStrip = this.ContextMenuStrip;
		}

		#endregion

		#region Actions

		/// <summary>
		/// Performs <paramref name="action"/> on the shown rows.
		/// </summary>
		public void PerformAction(UltraGridAction action)
		{
			this.EnsureDisplay();
			switch (action)
			{
				case UltraGridAction.ExitEditMode:
					this.ExitEditMode();
					break;
				case UltraGridAction.EnterEditMode:
					if (this.gridView.CurrentCell != null && !this.gridView.IsCurrentCellInEditMode)
						this.gridView.BeginEdit(true);
					break;
				case UltraGridAction.AppendText:
					TextBox textBox = this.gridView.EditingControl as TextBox;
					if (textBox != null)
					{
						textBox.SelectionStart = textBox.Text.Length;
						textBox.SelectionLength = 0;
					}
					break;
				case UltraGridAction.CommitRow:
					this.CommitEdit();
					break;
				case UltraGridAction.AboveCell:
				case UltraGridAction.PrevRow:
					this.MoveVertical(-1);
					break;
				case UltraGridAction.BelowCell:
				case UltraGridAction.NextRow:
					this.MoveVertical(1);
					break;
				case UltraGridAction.NextCell:
					this.MoveHorizontal(this.CurrentPosition(), 1);
					break;
				case UltraGridAction.PrevCell:
					this.MoveHorizontal(this.CurrentPosition(), -1);
					break;
				case UltraGridAction.FirstCellInGrid:
					this.MoveHorizontal(-1, 1);
					break;
				case UltraGridAction.FirstRowInGrid:
					this.MoveToFirstRow();
					break;
			}
		}

		/// <summary>
		/// Writes the pending edit and leaves edit mode (after the editor's event when called from one).
		/// </summary>
		private void ExitEditMode()
		{
			this.CommitEdit();
			this.editCell = null;
			if (!this.gridView.IsCurrentCellInEditMode)
				return;
			if (this.editorEventDepth > 0 && this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(this.EndGridEdit));
			else
				this.EndGridEdit();
		}

		private void EndGridEdit()
		{
			if (this.gridView.IsCurrentCellInEditMode)
				this.gridView.EndEdit();
		}

		private int CurrentPosition()
		{
			Point address = this.gridView.CurrentCellAddress;
			if (address.Y < 0 || address.X < 0)
				return -1;
			return address.Y * this.gridView.Columns.Count + address.X;
		}

		/// <summary>
		/// Moves to the next cell (row by row) after <paramref name="position"/> in
		/// <paramref name="direction"/> that Tab stops at and that is not disabled.
		/// </summary>
		private void MoveHorizontal(int position, int direction)
		{
			int columnCount = this.gridView.Columns.Count;
			int total = columnCount * this.gridView.Rows.Count;
			for (int p = position + direction; p >= 0 && p < total; p += direction)
			{
				UltraGridCell cell = this.CellAt(p / columnCount, p % columnCount);
				if (cell != null && cell.Column.TabStop && EffectiveActivation(cell) != Activation.Disabled)
				{
					this.MoveTo(p / columnCount, p % columnCount);
					return;
				}
			}
		}

		/// <summary>
		/// Moves to the cell of the same column in the previous or next data row.
		/// </summary>
		private void MoveVertical(int direction)
		{
			Point address = this.gridView.CurrentCellAddress;
			if (address.X < 0)
				return;
			for (int r = address.Y + direction; r >= 0 && r < this.gridView.Rows.Count; r += direction)
			{
				if (this.CellAt(r, address.X) != null)
				{
					this.MoveTo(r, address.X);
					return;
				}
			}
		}

		private void MoveToFirstRow()
		{
			for (int r = 0; r < this.gridView.Rows.Count; r++)
			{
				UltraGridRow row = this.RowAt(r);
				if (row == null || row.Cells == null)
					continue;
				for (int c = 0; c < this.gridView.Columns.Count; c++)
				{
					UltraGridCell cell = this.CellAt(r, c);
					if (cell != null && cell.Column.TabStop && EffectiveActivation(cell) != Activation.Disabled)
					{
						this.MoveTo(r, c);
						return;
					}
				}
				this.MoveTo(r, 0);
				return;
			}
		}

		private void MoveTo(int rowIndex, int columnIndex)
		{
			this.gridView.CurrentCell = this.gridView[columnIndex, rowIndex];
			this.activeCell = this.CellAt(rowIndex, columnIndex);
			this.activeRow = this.activeCell != null ? this.activeCell.Row : this.RowAt(rowIndex);
		}

		/// <summary>
		/// Makes <paramref name="row"/> the active row (shown as the current row).
		/// </summary>
		internal void ActivateRow(UltraGridRow row)
		{
			this.activeRow = row;
			this.activeCell = null;
			if (this.rebuildPending || this.rebuilding || this.gridView.Columns.Count == 0)
				return;
			int index = this.FindDisplayIndex(row);
			if (index >= 0)
			{
				this.gridView.CurrentCell = this.gridView[0, index];
				this.activeCell = this.CellAt(index, 0);
				this.activeRow = row;
			}
		}

		/// <summary>
		/// Scrolls to the first row.
		/// </summary>
		internal void ScrollToFirstRow()
		{
			if (!this.rebuildPending && this.IsHandleCreated && this.gridView.Rows.Count > 0)
				this.gridView.FirstDisplayedScrollingRowIndex = 0;
		}

		#endregion

		#region Hit testing

		/// <summary>
		/// The grid's element with the elements of the shown headers, cells and group-by rows.
		/// </summary>
		internal UIElement CreateUIElement()
		{
			UIElement root = new UIElement(null, this.ClientRectangle);
			Point offset = this.gridView.Location;
			for (int c = 0; c < this.gridView.Columns.Count; c++)
			{
				Rectangle rect = this.gridView.GetCellDisplayRectangle(c, -1, false);
				if (rect.Width <= 0 || rect.Height <= 0)
					continue;
				rect.Offset(offset);
				UltraGridColumn column = (UltraGridColumn)this.gridView.Columns[c].Tag;
				new HeaderUIElement(root, rect, column.Header);
				UltraGridColumn caption = CaptionAbove(column);
				if (caption != null)
					new HeaderUIElement(root, new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2), caption.Header);
			}

			int first = this.gridView.FirstDisplayedScrollingRowIndex;
			if (first < 0)
				return root;
			int last = Math.Min(this.gridView.Rows.Count - 1, first + this.gridView.DisplayedRowCount(true));
			for (int r = first; r <= last; r++)
			{
				DisplayRow display = (DisplayRow)this.gridView.Rows[r].Tag;
				if (display.Row == null)
					continue;
				if (display.Row.GroupRows != null)
				{
					Rectangle rowRect = this.gridView.GetRowDisplayRectangle(r, false);
					rowRect.Offset(offset);
					new GroupByRowDescriptionUIElement(root, rowRect, ((UltraGridGroupByRow)display.Row).Description);
					continue;
				}
				for (int c = 0; c < this.gridView.Columns.Count; c++)
				{
					UltraGridCell cell = this.CellOf(display, c);
					Rectangle rect = this.gridView.GetCellDisplayRectangle(c, r, false);
					if (cell == null || rect.Width <= 0 || rect.Height <= 0)
						continue;
					rect.Offset(offset);
					new CellUIElement(root, rect, cell.Column);
				}
			}
			return root;
		}

		#endregion
	}
}
