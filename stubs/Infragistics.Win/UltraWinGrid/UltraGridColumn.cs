// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): a column of a band with its header
// and row-layout settings. A column is bound to a DataColumn, chaptered (a child relation) or unbound.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridColumn

	/// <summary>
	/// A column of a band.
	/// </summary>
	public class UltraGridColumn
	{
		#region Member Variables

		private string key;
		private UltraGridBand band;
		private DataColumn dataColumn;
		private bool isChaptered;
		private bool isUnboundByDesign;
		private int groupId = -1;
		private bool isGroupByColumn;
		private ColumnHeader header;
		private RowLayoutColumnInfo rowLayoutColumnInfo;
		private bool hidden;
		private int width = 100;
		private int minWidth;
		private int maxWidth;
		private Activation cellActivation;
		private Appearance cellAppearance;
		private Control editorControl;
		private string format;
		private object maxValue;
		private object minValue;
		private SortIndicator sortIndicator;
		private bool tabStop = true;
		private bool autoEdit = true;
		private ButtonDisplayStyle buttonDisplayStyle;
		private MergedCellStyle mergedCellStyle;
		private Appearance mergedCellAppearance;
		private bool proportionalResize;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a column bound to the data column <paramref name="key"/>.
		/// </summary>
		public UltraGridColumn(string key)
		{
			this.key = key;
			this.header = new ColumnHeader(this);
		}

		/// <summary>
		/// Creates a column; an <paramref name="index"/> of 0 or more makes an unbound column.
		/// </summary>
		public UltraGridColumn(string key, int index)
			: this(key)
		{
			this.isUnboundByDesign = index >= 0;
		}

		/// <summary>
		/// Creates a column in the column group <paramref name="groupId"/>.
		/// </summary>
		public UltraGridColumn(string key, int index, object valueList, int groupId, int level, int visiblePositionInGroup)
			: this(key, index)
		{
			this.groupId = groupId;
		}

		/// <summary>
		/// Creates a column in the column group <paramref name="groupId"/>, sorted and hidden as given.
		/// </summary>
		public UltraGridColumn(string key, int index, object valueList, int groupId, int level, int visiblePositionInGroup,
			int spanY, SortIndicator sortIndicator, bool hidden)
			: this(key, index, valueList, groupId, level, visiblePositionInGroup)
		{
			this.sortIndicator = sortIndicator;
			this.hidden = hidden;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The key: the data column's name for a bound column.
		/// </summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>
		/// The column header.
		/// </summary>
		public ColumnHeader Header
		{
			get { return this.header; }
		}

		/// <summary>
		/// Whether the column is hidden.
		/// </summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if (this.hidden == value)
					return;
				this.hidden = value;
				this.RequestRebuild();
			}
		}

		/// <summary>
		/// Width in pixels (kept between MinWidth and MaxWidth when shown).
		/// </summary>
		public int Width
		{
			get { return this.width; }
			set { this.width = value; this.RequestRebuild(); }
		}

		/// <summary>
		/// Smallest width (0: none).
		/// </summary>
		public int MinWidth
		{
			get { return this.minWidth; }
			set { this.minWidth = value; this.RequestRebuild(); }
		}

		/// <summary>
		/// Largest width (0: none).
		/// </summary>
		public int MaxWidth
		{
			get { return this.maxWidth; }
			set { this.maxWidth = value; this.RequestRebuild(); }
		}

		/// <summary>
		/// Whether the cells of the column can be edited (the cell's and the band's settings also count).
		/// </summary>
		public Activation CellActivation
		{
			get { return this.cellActivation; }
			set { this.cellActivation = value; this.RequestRebuild(); }
		}

		/// <summary>
		/// Look of the column's cells (colours and alignment are shown).
		/// </summary>
		public Appearance CellAppearance
		{
			get
			{
				if (this.cellAppearance == null)
					this.cellAppearance = new Appearance();
				this.RequestRebuild();
				return this.cellAppearance;
			}
			set { this.cellAppearance = value; this.RequestRebuild(); }
		}

		/// <summary>
		/// The editor of the column's cells: an UltraNumericEditor lets only numbers be typed
		/// and checks them against its MinValue and MaxValue.
		/// </summary>
		public Control EditorControl
		{
			get { return this.editorControl; }
			set { this.editorControl = value; }
		}

		/// <summary>
		/// .NET format string of the shown values.
		/// </summary>
		public string Format
		{
			get { return this.format; }
			set { this.format = value; this.RequestRebuild(); }
		}

		/// <summary>
		/// Largest value accepted from an edit (null: none).
		/// </summary>
		public object MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		/// <summary>
		/// Smallest value accepted from an edit (null: none).
		/// </summary>
		public object MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		/// <summary>
		/// Sort direction; setting it sorts the band's rows by this column.
		/// </summary>
		public SortIndicator SortIndicator
		{
			get { return this.sortIndicator; }
			set
			{
				if (this.band == null)
					this.sortIndicator = value;
				else
					this.band.SortedColumns.SetColumn(this, value);
			}
		}

		/// <summary>
		/// Whether the column is bound to a data column (or is a child relation).
		/// </summary>
		public bool IsBound
		{
			get { return this.dataColumn != null || this.isChaptered; }
		}

		/// <summary>
		/// Whether the column stands for a child relation.
		/// </summary>
		public bool IsChaptered
		{
			get { return this.isChaptered; }
		}

		/// <summary>
		/// Whether Tab and the cell navigation actions stop at the column's cells.
		/// </summary>
		public bool TabStop
		{
			get { return this.tabStop; }
			set { this.tabStop = value; }
		}

		/// <summary>Whether typing completes values (stored only).</summary>
		public bool AutoEdit
		{
			get { return this.autoEdit; }
			set { this.autoEdit = value; }
		}

		/// <summary>When the editor button shows (stored only).</summary>
		public ButtonDisplayStyle ButtonDisplayStyle
		{
			get { return this.buttonDisplayStyle; }
			set { this.buttonDisplayStyle = value; }
		}

		/// <summary>Whether equal cells merge (stored only).</summary>
		public MergedCellStyle MergedCellStyle
		{
			get { return this.mergedCellStyle; }
			set { this.mergedCellStyle = value; }
		}

		/// <summary>Look of merged cells (stored only).</summary>
		public Appearance MergedCellAppearance
		{
			get { return this.mergedCellAppearance; }
			set { this.mergedCellAppearance = value; }
		}

		/// <summary>Whether the column resizes proportionally (stored only).</summary>
		public bool ProportionalResize
		{
			get { return this.proportionalResize; }
			set { this.proportionalResize = value; }
		}

		/// <summary>
		/// Placement in a row layout (only the origins and the horizontal span are used).
		/// </summary>
		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				if (this.rowLayoutColumnInfo == null)
					this.rowLayoutColumnInfo = new RowLayoutColumnInfo();
				return this.rowLayoutColumnInfo;
			}
		}

		internal UltraGridBand Band
		{
			get { return this.band; }
			set { this.band = value; }
		}

		internal DataColumn DataColumn
		{
			get { return this.dataColumn; }
		}

		internal bool IsUnboundByDesign
		{
			get { return this.isUnboundByDesign; }
		}

		internal int GroupId
		{
			get { return this.groupId; }
		}

		internal bool IsGroupByColumn
		{
			get { return this.isGroupByColumn; }
			set { this.isGroupByColumn = value; }
		}

		/// <summary>
		/// The type of the column's values (object for unbound columns).
		/// </summary>
		internal Type DataType
		{
			get { return this.dataColumn == null ? typeof(object) : this.dataColumn.DataType; }
		}

		/// <summary>
		/// The cell appearance if one was made, else null (no side effects).
		/// </summary>
		internal Appearance CellAppearanceIfSet
		{
			get { return this.cellAppearance; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Forgets the largest width.
		/// </summary>
		public void ResetMaxWidth()
		{
			this.MaxWidth = 0;
		}

		/// <summary>
		/// The width that fits the header caption (when <paramref name="includeHeader"/>) and the
		/// texts of the cells (all rows for AllRowsInBand, shown rows for VisibleRows, none for None).
		/// </summary>
		public int CalculateAutoResizeWidth(PerformAutoSizeType autoSizeType, bool includeHeader)
		{
			UltraGrid grid = this.band == null ? null : this.band.Grid;
			if (grid == null)
				return this.width;
			return grid.MeasureColumn(this, autoSizeType, includeHeader);
		}

		internal void Bind(DataColumn boundColumn, bool chaptered)
		{
			this.dataColumn = boundColumn;
			this.isChaptered = chaptered;
		}

		internal void SetSortIndicator(SortIndicator direction)
		{
			this.sortIndicator = direction;
		}

		internal void RequestRebuild()
		{
			UltraGrid grid = this.band == null ? null : this.band.Grid;
			if (grid != null)
				grid.RequestRebuild();
		}

		#endregion
	}

	#endregion

	#region ColumnHeader

	/// <summary>
	/// The header of a column.
	/// </summary>
	public class ColumnHeader
	{
		private UltraGridColumn column;
		private string caption;
		private bool isFixed;
		private int visiblePosition;
		private bool hasPosition;

		internal ColumnHeader(UltraGridColumn column)
		{
			this.column = column;
		}

		/// <summary>
		/// The caption; by default the data column's caption (or the key).
		/// </summary>
		public string Caption
		{
			get
			{
				if (this.caption != null)
					return this.caption;
				if (this.column.DataColumn != null)
					return this.column.DataColumn.Caption;
				return this.column.Key;
			}
			set
			{
				this.caption = value;
				this.column.RequestRebuild();
			}
		}

		/// <summary>Whether the header stays in place when scrolling (stored only).</summary>
		public bool Fixed
		{
			get { return this.isFixed; }
			set { this.isFixed = value; }
		}

		/// <summary>
		/// Place of the column among the band's columns (0 is the first); setting it moves the
		/// column and shifts the others.
		/// </summary>
		public int VisiblePosition
		{
			get { return this.visiblePosition; }
			set
			{
				if (this.column.Band == null)
					this.SetPosition(value);
				else
					this.column.Band.Columns.MoveColumn(this.column, value);
			}
		}

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		internal bool HasPosition
		{
			get { return this.hasPosition; }
		}

		internal void SetPosition(int position)
		{
			this.visiblePosition = position;
			this.hasPosition = true;
		}
	}

	#endregion

	#region RowLayoutColumnInfo

	/// <summary>
	/// Placement of a column in a row layout (only the origins and the horizontal span are used).
	/// </summary>
	public class RowLayoutColumnInfo
	{
		private RowLayoutSizing allowCellSizing;
		private RowLayoutSizing allowLabelSizing;
		private LabelPosition labelPosition;
		private int originX;
		private int originY;
		private int spanX;
		private int spanY;
		private Size preferredCellSize;
		private Size preferredLabelSize;

		internal RowLayoutColumnInfo()
		{
		}

		/// <summary>Resizing of the cell.</summary>
		public RowLayoutSizing AllowCellSizing
		{
			get { return this.allowCellSizing; }
			set { this.allowCellSizing = value; }
		}

		/// <summary>Resizing of the label.</summary>
		public RowLayoutSizing AllowLabelSizing
		{
			get { return this.allowLabelSizing; }
			set { this.allowLabelSizing = value; }
		}

		/// <summary>Where the label is.</summary>
		public LabelPosition LabelPosition
		{
			get { return this.labelPosition; }
			set { this.labelPosition = value; }
		}

		/// <summary>Column of the layout grid.</summary>
		public int OriginX
		{
			get { return this.originX; }
			set { this.originX = value; }
		}

		/// <summary>Row of the layout grid.</summary>
		public int OriginY
		{
			get { return this.originY; }
			set { this.originY = value; }
		}

		/// <summary>Columns spanned.</summary>
		public int SpanX
		{
			get { return this.spanX; }
			set { this.spanX = value; }
		}

		/// <summary>Rows spanned.</summary>
		public int SpanY
		{
			get { return this.spanY; }
			set { this.spanY = value; }
		}

		/// <summary>Preferred size of the cell.</summary>
		public Size PreferredCellSize
		{
			get { return this.preferredCellSize; }
			set { this.preferredCellSize = value; }
		}

		/// <summary>Preferred size of the label.</summary>
		public Size PreferredLabelSize
		{
			get { return this.preferredLabelSize; }
			set { this.preferredLabelSize = value; }
		}
	}

	#endregion
}
