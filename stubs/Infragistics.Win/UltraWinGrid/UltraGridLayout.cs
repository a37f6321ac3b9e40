// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): the grid's layout (its bands and
// the settings that apply to all of them), the override settings of the layout and of each band,
// and the group-by box and row scroll region parts. Visual settings are only stored.
using System;
using System.Collections;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridLayout

	/// <summary>
	/// The bands of a grid and the settings shared by them.
	/// </summary>
	public class UltraGridLayout
	{
		#region Member Variables

		private UltraGrid grid;
		private BandsCollection bands;
		private UltraGridOverride overrideSettings;
		private GroupByBox groupByBox;
		private RowScrollRegionsCollection rowScrollRegions;
		private AutoFitStyle autoFitStyle;
		private ViewStyle viewStyle;
		private ViewStyleBand viewStyleBand;
		private Appearance appearance;
		private UIElementBorderStyle borderStyle;
		private DefaultableBoolean captionVisible;
		private int maxColScrollRegions;
		private int maxRowScrollRegions;
		private RowConnectorStyle rowConnectorStyle;
		private ScrollBounds scrollBounds;
		private ScrollStyle scrollStyle;
		private Scrollbars scrollbars;
		private bool useFixedHeaders;

		#endregion

		#region Constructor

		internal UltraGridLayout(UltraGrid grid)
		{
			this.grid = grid;
			this.bands = new BandsCollection(this);
			this.overrideSettings = new UltraGridOverride(this, null);
			this.groupByBox = new GroupByBox();
			this.rowScrollRegions = new RowScrollRegionsCollection(grid);
		}

		#endregion

		#region Properties

		internal UltraGrid Grid
		{
			get { return this.grid; }
		}

		/// <summary>
		/// The bands: band 0 the bound table, band 1 its child relation.
		/// </summary>
		public BandsCollection Bands
		{
			get { return this.bands; }
		}

		/// <summary>
		/// The bands as the designer adds them (the same collection as Bands).
		/// </summary>
		public BandsCollection BandsSerializer
		{
			get { return this.bands; }
		}

		/// <summary>
		/// Settings for all bands; a band's own Override wins where it is set.
		/// </summary>
		public UltraGridOverride Override
		{
			get { return this.overrideSettings; }
		}

		/// <summary>
		/// The group-by box (not shown by this grid).
		/// </summary>
		public GroupByBox GroupByBox
		{
			get { return this.groupByBox; }
		}

		/// <summary>
		/// The row scroll regions (one).
		/// </summary>
		public RowScrollRegionsCollection RowScrollRegions
		{
			get { return this.rowScrollRegions; }
		}

		/// <summary>
		/// The grid's main UI element, for hit testing at the point of a mouse event.
		/// </summary>
		public UIElement UIElement
		{
			get { return this.grid.CreateUIElement(); }
		}

		/// <summary>
		/// How the columns are fitted to the grid's width.
		/// </summary>
		public AutoFitStyle AutoFitStyle
		{
			get { return this.autoFitStyle; }
			set { this.autoFitStyle = value; this.grid.RequestRebuild(); }
		}

		/// <summary>
		/// SingleBand shows only the rows of band 0.
		/// </summary>
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { this.viewStyle = value; this.grid.RequestRebuild(); }
		}

		/// <summary>
		/// Arrangement of the bands: Horizontal shows band 1 beside band 0 (grouping follows SortedColumns).
		/// </summary>
		public ViewStyleBand ViewStyleBand
		{
			get { return this.viewStyleBand; }
			set { this.viewStyleBand = value; }
		}

		/// <summary>Appearance of the grid (stored only).</summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value; }
		}

		/// <summary>Border style of the grid (stored only).</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		/// <summary>Whether the caption is shown (stored only).</summary>
		public DefaultableBoolean CaptionVisible
		{
			get { return this.captionVisible; }
			set { this.captionVisible = value; }
		}

		/// <summary>Maximum number of column scroll regions (stored only).</summary>
		public int MaxColScrollRegions
		{
			get { return this.maxColScrollRegions; }
			set { this.maxColScrollRegions = value; }
		}

		/// <summary>Maximum number of row scroll regions (stored only).</summary>
		public int MaxRowScrollRegions
		{
			get { return this.maxRowScrollRegions; }
			set { this.maxRowScrollRegions = value; }
		}

		/// <summary>Lines between rows of a hierarchy (stored only).</summary>
		public RowConnectorStyle RowConnectorStyle
		{
			get { return this.rowConnectorStyle; }
			set { this.rowConnectorStyle = value; }
		}

		/// <summary>How far the grid scrolls (stored only).</summary>
		public ScrollBounds ScrollBounds
		{
			get { return this.scrollBounds; }
			set { this.scrollBounds = value; }
		}

		/// <summary>When scrolling redraws (stored only).</summary>
		public ScrollStyle ScrollStyle
		{
			get { return this.scrollStyle; }
			set { this.scrollStyle = value; }
		}

		/// <summary>Scroll bars: None shows none.</summary>
		public Scrollbars Scrollbars
		{
			get { return this.scrollbars; }
			set { this.scrollbars = value; }
		}

		/// <summary>Whether headers can be fixed (stored only).</summary>
		public bool UseFixedHeaders
		{
			get { return this.useFixedHeaders; }
			set { this.useFixedHeaders = value; }
		}

		#endregion
	}

	#endregion

	#region UltraGridOverride

	/// <summary>
	/// Settings of the layout or of one band. The behavioural ones are applied by the grid
	/// (a band's setting wins over the layout's when it is not left at its default); the
	/// visual ones are stored.
	/// </summary>
	public class UltraGridOverride
	{
		#region Member Variables

		private UltraGridLayout layout;
		private UltraGridBand band;

		private DefaultableBoolean allowUpdate;
		private CellClickAction cellClickAction;
		private HeaderClickAction headerClickAction;
		private SupportDataErrorInfo supportDataErrorInfo;
		private Appearance dataErrorCellAppearance;
		private RowFilterMode rowFilterMode;
		private GroupBySummaryDisplayStyle groupBySummaryDisplayStyle;
		private AllowAddNew allowAddNew;
		private DefaultableBoolean allowDelete;
		private DefaultableBoolean allowRowFiltering;
		private AllowColMoving allowColMoving;
		private AllowColSwapping allowColSwapping;
		private SelectType selectTypeCell;
		private SelectType selectTypeCol;
		private SelectType selectTypeRow;
		private int maxSelectedRows;

		private Appearance activeCellAppearance;
		private Appearance activeRowAppearance;
		private Appearance cardAreaAppearance;
		private Appearance cellAppearance;
		private Appearance groupByRowAppearance;
		private Appearance headerAppearance;
		private Appearance rowAlternateAppearance;
		private Appearance rowAppearance;
		private Appearance rowSelectorAppearance;
		private Appearance selectedRowAppearance;
		private Appearance summaryFooterAppearance;
		private Appearance summaryValueAppearance;
		private Appearance templateAddRowAppearance;
		private UIElementBorderStyle borderStyleCell;
		private UIElementBorderStyle borderStyleRow;
		private int cellPadding;
		private ColumnSizingArea columnSizingArea;
		private ShowExpansionIndicator expansionIndicator;
		private FixedHeaderIndicator fixedHeaderIndicator;
		private HeaderStyle headerStyle;
		private DefaultableBoolean rowSelectors;
		private RowSizing rowSizing;
		private DefaultableBoolean summaryFooterCaptionVisible;
		private RowLayoutSizing allowRowLayoutCellSizing;
		private RowLayoutSizing allowRowLayoutLabelSizing;
		private GridBagLayoutAllowSpanSizing allowRowLayoutCellSpanSizing;
		private GridBagLayoutAllowSpanSizing allowRowLayoutLabelSpanSizing;
		private GridBagLayoutAllowMoving allowRowLayoutColMoving;

		#endregion

		#region Constructor

		internal UltraGridOverride(UltraGridLayout layout, UltraGridBand band)
		{
			this.layout = layout;
			this.band = band;
		}

		#endregion

		#region Behavioural settings

		/// <summary>
		/// Whether cells may be edited at all.
		/// </summary>
		public DefaultableBoolean AllowUpdate
		{
			get { return this.allowUpdate; }
			set { this.allowUpdate = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// What a click on a cell does (RowSelect: select the row, no editing).
		/// </summary>
		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction; }
			set { this.cellClickAction = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// What a click on a column header does (SortSingle, SortMulti: sort by the column).
		/// </summary>
		public HeaderClickAction HeaderClickAction
		{
			get { return this.headerClickAction; }
			set { this.headerClickAction = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// CellsOnly shows the column errors of the DataRows in the cells.
		/// </summary>
		public SupportDataErrorInfo SupportDataErrorInfo
		{
			get { return this.supportDataErrorInfo; }
			set { this.supportDataErrorInfo = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Look of cells with a data error.
		/// </summary>
		public Appearance DataErrorCellAppearance
		{
			get
			{
				if (this.dataErrorCellAppearance == null)
					this.dataErrorCellAppearance = new Appearance();
				return this.dataErrorCellAppearance;
			}
		}

		/// <summary>
		/// Which rows the column filters apply to.
		/// </summary>
		public RowFilterMode RowFilterMode
		{
			get { return this.rowFilterMode; }
			set { this.rowFilterMode = value; }
		}

		/// <summary>
		/// How summaries are shown in group-by rows.
		/// </summary>
		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle
		{
			get { return this.groupBySummaryDisplayStyle; }
			set { this.groupBySummaryDisplayStyle = value; }
		}

		/// <summary>Whether rows can be added (this grid never adds rows).</summary>
		public AllowAddNew AllowAddNew
		{
			get { return this.allowAddNew; }
			set { this.allowAddNew = value; }
		}

		/// <summary>Whether rows can be deleted (this grid never deletes rows).</summary>
		public DefaultableBoolean AllowDelete
		{
			get { return this.allowDelete; }
			set { this.allowDelete = value; }
		}

		/// <summary>Whether the person can filter rows (stored only).</summary>
		public DefaultableBoolean AllowRowFiltering
		{
			get { return this.allowRowFiltering; }
			set { this.allowRowFiltering = value; }
		}

		/// <summary>Whether columns can be moved (stored only).</summary>
		public AllowColMoving AllowColMoving
		{
			get { return this.allowColMoving; }
			set { this.allowColMoving = value; }
		}

		/// <summary>Whether columns can be swapped (stored only).</summary>
		public AllowColSwapping AllowColSwapping
		{
			get { return this.allowColSwapping; }
			set { this.allowColSwapping = value; }
		}

		/// <summary>Cell selection (stored only).</summary>
		public SelectType SelectTypeCell
		{
			get { return this.selectTypeCell; }
			set { this.selectTypeCell = value; }
		}

		/// <summary>Column selection (stored only).</summary>
		public SelectType SelectTypeCol
		{
			get { return this.selectTypeCol; }
			set { this.selectTypeCol = value; }
		}

		/// <summary>Row selection (stored only).</summary>
		public SelectType SelectTypeRow
		{
			get { return this.selectTypeRow; }
			set { this.selectTypeRow = value; }
		}

		/// <summary>Maximum number of selected rows (stored only).</summary>
		public int MaxSelectedRows
		{
			get { return this.maxSelectedRows; }
			set { this.maxSelectedRows = value; }
		}

		#endregion

		#region Visual settings (stored only)

		/// <summary>Look of the active cell.</summary>
		public Appearance ActiveCellAppearance
		{
			get { return this.activeCellAppearance; }
			set { this.activeCellAppearance = value; }
		}

		/// <summary>Look of the active row.</summary>
		public Appearance ActiveRowAppearance
		{
			get { return this.activeRowAppearance; }
			set { this.activeRowAppearance = value; }
		}

		/// <summary>Look of the card area.</summary>
		public Appearance CardAreaAppearance
		{
			get { return this.cardAreaAppearance; }
			set { this.cardAreaAppearance = value; }
		}

		/// <summary>Look of cells.</summary>
		public Appearance CellAppearance
		{
			get { return this.cellAppearance; }
			set { this.cellAppearance = value; }
		}

		/// <summary>Look of group-by rows.</summary>
		public Appearance GroupByRowAppearance
		{
			get { return this.groupByRowAppearance; }
			set { this.groupByRowAppearance = value; }
		}

		/// <summary>Look of headers.</summary>
		public Appearance HeaderAppearance
		{
			get { return this.headerAppearance; }
			set { this.headerAppearance = value; }
		}

		/// <summary>Look of every other row.</summary>
		public Appearance RowAlternateAppearance
		{
			get { return this.rowAlternateAppearance; }
			set { this.rowAlternateAppearance = value; }
		}

		/// <summary>Look of rows.</summary>
		public Appearance RowAppearance
		{
			get { return this.rowAppearance; }
			set { this.rowAppearance = value; }
		}

		/// <summary>Look of row selectors.</summary>
		public Appearance RowSelectorAppearance
		{
			get { return this.rowSelectorAppearance; }
			set { this.rowSelectorAppearance = value; }
		}

		/// <summary>Look of selected rows.</summary>
		public Appearance SelectedRowAppearance
		{
			get { return this.selectedRowAppearance; }
			set { this.selectedRowAppearance = value; }
		}

		/// <summary>Look of summary footers.</summary>
		public Appearance SummaryFooterAppearance
		{
			get { return this.summaryFooterAppearance; }
			set { this.summaryFooterAppearance = value; }
		}

		/// <summary>Look of summary values.</summary>
		public Appearance SummaryValueAppearance
		{
			get { return this.summaryValueAppearance; }
			set { this.summaryValueAppearance = value; }
		}

		/// <summary>Look of the add-row template.</summary>
		public Appearance TemplateAddRowAppearance
		{
			get { return this.templateAddRowAppearance; }
			set { this.templateAddRowAppearance = value; }
		}

		/// <summary>Border style of cells.</summary>
		public UIElementBorderStyle BorderStyleCell
		{
			get { return this.borderStyleCell; }
			set { this.borderStyleCell = value; }
		}

		/// <summary>Border style of rows.</summary>
		public UIElementBorderStyle BorderStyleRow
		{
			get { return this.borderStyleRow; }
			set { this.borderStyleRow = value; }
		}

		/// <summary>Padding inside cells.</summary>
		public int CellPadding
		{
			get { return this.cellPadding; }
			set { this.cellPadding = value; }
		}

		/// <summary>Area from which columns are resized.</summary>
		public ColumnSizingArea ColumnSizingArea
		{
			get { return this.columnSizingArea; }
			set { this.columnSizingArea = value; }
		}

		/// <summary>When the expansion indicator shows.</summary>
		public ShowExpansionIndicator ExpansionIndicator
		{
			get { return this.expansionIndicator; }
			set { this.expansionIndicator = value; }
		}

		/// <summary>The indicator for fixing headers.</summary>
		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get { return this.fixedHeaderIndicator; }
			set { this.fixedHeaderIndicator = value; }
		}

		/// <summary>Look of headers.</summary>
		public HeaderStyle HeaderStyle
		{
			get { return this.headerStyle; }
			set { this.headerStyle = value; }
		}

		/// <summary>Whether row selectors are shown.</summary>
		public DefaultableBoolean RowSelectors
		{
			get { return this.rowSelectors; }
			set { this.rowSelectors = value; }
		}

		/// <summary>Whether rows can be resized.</summary>
		public RowSizing RowSizing
		{
			get { return this.rowSizing; }
			set { this.rowSizing = value; }
		}

		/// <summary>Whether summary footers have a caption.</summary>
		public DefaultableBoolean SummaryFooterCaptionVisible
		{
			get { return this.summaryFooterCaptionVisible; }
			set { this.summaryFooterCaptionVisible = value; }
		}

		/// <summary>Resizing of row-layout cells.</summary>
		public RowLayoutSizing AllowRowLayoutCellSizing
		{
			get { return this.allowRowLayoutCellSizing; }
			set { this.allowRowLayoutCellSizing = value; }
		}

		/// <summary>Resizing of row-layout labels.</summary>
		public RowLayoutSizing AllowRowLayoutLabelSizing
		{
			get { return this.allowRowLayoutLabelSizing; }
			set { this.allowRowLayoutLabelSizing = value; }
		}

		/// <summary>Span sizing of row-layout cells.</summary>
		public GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing
		{
			get { return this.allowRowLayoutCellSpanSizing; }
			set { this.allowRowLayoutCellSpanSizing = value; }
		}

		/// <summary>Span sizing of row-layout labels.</summary>
		public GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing
		{
			get { return this.allowRowLayoutLabelSpanSizing; }
			set { this.allowRowLayoutLabelSpanSizing = value; }
		}

		/// <summary>Moving of row-layout columns.</summary>
		public GridBagLayoutAllowMoving AllowRowLayoutColMoving
		{
			get { return this.allowRowLayoutColMoving; }
			set { this.allowRowLayoutColMoving = value; }
		}

		#endregion

		#region Methods

		private void NotifyChanged()
		{
			UltraGridLayout owner = this.layout;
			if (owner == null && this.band != null)
				owner = this.band.Layout;
			if (owner != null)
				owner.Grid.RequestRebuild();
		}

		#endregion
	}

	#endregion

	#region BandsCollection

	/// <summary>
	/// The bands of a layout.
	/// </summary>
	public class BandsCollection : IEnumerable
	{
		private UltraGridLayout layout;
		private ArrayList bands;

		internal BandsCollection(UltraGridLayout layout)
		{
			this.layout = layout;
			this.bands = new ArrayList();
		}

		/// <summary>
		/// The band at <paramref name="index"/>.
		/// </summary>
		public UltraGridBand this[int index]
		{
			get { return (UltraGridBand)this.bands[index]; }
		}

		/// <summary>
		/// Number of bands.
		/// </summary>
		public int Count
		{
			get { return this.bands.Count; }
		}

		/// <summary>
		/// Adds a band made by the designer; binding keeps its columns and settings by key.
		/// </summary>
		public void Add(UltraGridBand band)
		{
			band.Layout = this.layout;
			this.bands.Add(band);
		}

		/// <summary>
		/// Enumerates the bands.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.bands.GetEnumerator();
		}

		internal void SetBands(UltraGridBand band0, UltraGridBand band1)
		{
			this.bands.Clear();
			this.Add(band0);
			if (band1 != null)
				this.Add(band1);
		}

		/// <summary>
		/// The band with <paramref name="key"/>, else the first band with the parent band index, else null.
		/// </summary>
		internal UltraGridBand Find(string key, int parentIndex)
		{
			foreach (UltraGridBand band in this.bands)
			{
				if (band.Key == key)
					return band;
			}
			foreach (UltraGridBand band in this.bands)
			{
				if (band.ParentIndex == parentIndex)
					return band;
			}
			return null;
		}
	}

	#endregion

	#region GroupByBox

	/// <summary>
	/// The group-by box (stored only; this grid shows none).
	/// </summary>
	public class GroupByBox
	{
		private bool hidden;
		private Appearance appearance;
		private Appearance bandLabelAppearance;
		private Appearance promptAppearance;
		private UIElementBorderStyle borderStyle;

		internal GroupByBox()
		{
		}

		/// <summary>Whether the box is hidden.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		/// <summary>Look of the box.</summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value; }
		}

		/// <summary>Look of band labels in the box.</summary>
		public Appearance BandLabelAppearance
		{
			get { return this.bandLabelAppearance; }
			set { this.bandLabelAppearance = value; }
		}

		/// <summary>Look of the prompt in the box.</summary>
		public Appearance PromptAppearance
		{
			get { return this.promptAppearance; }
			set { this.promptAppearance = value; }
		}

		/// <summary>Border style of the box.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}
	}

	#endregion

	#region Row scroll regions

	/// <summary>
	/// The row scroll regions of a grid (this grid has one).
	/// </summary>
	public class RowScrollRegionsCollection
	{
		private RowScrollRegion region;

		internal RowScrollRegionsCollection(UltraGrid grid)
		{
			this.region = new RowScrollRegion(grid);
		}

		/// <summary>
		/// The region at <paramref name="index"/> (0).
		/// </summary>
		public RowScrollRegion this[int index]
		{
			get
			{
				if (index != 0)
					throw new ArgumentOutOfRangeException("index");
				return this.region;
			}
		}
	}

	/// <summary>
	/// A vertically scrolling part of the grid.
	/// </summary>
	public class RowScrollRegion
	{
		private UltraGrid grid;

		internal RowScrollRegion(UltraGrid grid)
		{
			this.grid = grid;
		}

		/// <summary>
		/// Scrolls the rows (FirstRow: to the top).
		/// </summary>
		public void Scroll(RowScrollAction action)
		{
			this.grid.ScrollToFirstRow();
		}
	}

	#endregion
}
