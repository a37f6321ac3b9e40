// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): the grid's enumerations, with the
// values that 002_WizardForm uses (and a zero value where a setting can be left unset).
using System;

namespace Infragistics.Win.UltraWinGrid
{
	#region Actions and keys

	/// <summary>
	/// Actions a grid performs on request (PerformAction) or for a mapped key.
	/// </summary>
	public enum UltraGridAction
	{
		AboveCell,
		AppendText,
		BelowCell,
		CommitRow,
		EnterEditMode,
		ExitEditMode,
		FirstCellInGrid,
		FirstRowInGrid,
		NextCell,
		NextRow,
		PrevCell,
		PrevRow
	}

	/// <summary>
	/// States of the grid a key mapping may require or exclude.
	/// </summary>
	[Flags]
	public enum UltraGridState
	{
		None = 0,
		InEdit = 1
	}

	/// <summary>
	/// Modifier keys a key mapping may require or exclude.
	/// </summary>
	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Shift = 1,
		Ctrl = 2,
		Alt = 4
	}

	/// <summary>
	/// How a row scroll region scrolls.
	/// </summary>
	public enum RowScrollAction
	{
		FirstRow
	}

	/// <summary>
	/// When a cell's edit is written to the data source.
	/// </summary>
	public enum UpdateMode
	{
		OnRowChangeOrLostFocus,
		OnCellChange
	}

	#endregion

	#region Summaries

	/// <summary>
	/// What a summary computes.
	/// </summary>
	public enum SummaryType
	{
		Sum,
		Custom,
		Formula
	}

	/// <summary>
	/// Where a summary's value is placed.
	/// </summary>
	public enum SummaryPosition
	{
		UseSummaryPositionColumn
	}

	/// <summary>
	/// Where summaries are shown; Default shows them below the rows.
	/// </summary>
	[Flags]
	public enum SummaryDisplayAreas
	{
		Default = 0,
		Top = 1,
		BottomFixed = 2,
		InGroupByRows = 4
	}

	/// <summary>
	/// How summaries are shown in group-by rows.
	/// </summary>
	public enum GroupBySummaryDisplayStyle
	{
		Default,
		Text
	}

	#endregion

	#region Sorting and filtering

	/// <summary>
	/// Sort direction of a column.
	/// </summary>
	public enum SortIndicator
	{
		None,
		Ascending,
		Descending
	}

	/// <summary>
	/// Which rows the column filters apply to.
	/// </summary>
	public enum RowFilterMode
	{
		Default,
		AllRowsInBand
	}

	/// <summary>
	/// How the conditions of a column filter combine.
	/// </summary>
	public enum FilterLogicalOperator
	{
		And,
		Or
	}

	/// <summary>
	/// Comparison of a filter condition (the vendor's spelling).
	/// </summary>
	public enum FilterComparisionOperator
	{
		Equals,
		NotEquals
	}

	#endregion

	#region Editing

	/// <summary>
	/// Whether a cell can be edited; the most restrictive of grid, column and cell wins.
	/// </summary>
	public enum Activation
	{
		AllowEdit,
		NoEdit,
		Disabled
	}

	/// <summary>
	/// What a click on a cell does.
	/// </summary>
	public enum CellClickAction
	{
		Default,
		CellSelect,
		EditAndSelectText,
		RowSelect
	}

	/// <summary>
	/// Whether data errors of the rows (DataRow column errors) are shown.
	/// </summary>
	public enum SupportDataErrorInfo
	{
		None,
		CellsOnly
	}

	/// <summary>
	/// When a cell's editor button is shown.
	/// </summary>
	public enum ButtonDisplayStyle
	{
		Default,
		Always
	}

	/// <summary>
	/// Whether the person can add rows.
	/// </summary>
	public enum AllowAddNew
	{
		Default,
		No
	}

	/// <summary>
	/// What a click on a column header does.
	/// </summary>
	public enum HeaderClickAction
	{
		Default,
		Select,
		SortMulti,
		SortSingle
	}

	#endregion

	#region Sizing and looks

	/// <summary>
	/// Which rows a column's automatic width is measured over.
	/// </summary>
	public enum PerformAutoSizeType
	{
		None,
		VisibleRows,
		AllRowsInBand
	}

	/// <summary>
	/// Whether only band 0 (SingleBand) or the child bands as well are shown.
	/// </summary>
	public enum ViewStyle
	{
		MultiBand,
		SingleBand
	}

	/// <summary>
	/// Arrangement of the bands.
	/// </summary>
	public enum ViewStyleBand
	{
		Vertical,
		Horizontal,
		OutlookGroupBy
	}

	/// <summary>
	/// How columns are fitted to the grid's width.
	/// </summary>
	public enum AutoFitStyle
	{
		None,
		ResizeAllColumns,
		ExtendLastColumn
	}

	/// <summary>
	/// Scroll bars of the grid.
	/// </summary>
	public enum Scrollbars
	{
		Default,
		None
	}

	/// <summary>
	/// Where a column's label is placed in a row layout.
	/// </summary>
	public enum LabelPosition
	{
		Default,
		Bottom,
		LabelOnly,
		Left
	}

	/// <summary>
	/// How cells and labels of a row layout may be resized.
	/// </summary>
	public enum RowLayoutSizing
	{
		None,
		Horizontal
	}

	/// <summary>
	/// Whether equal neighbouring cells are merged.
	/// </summary>
	public enum MergedCellStyle
	{
		Default,
		Never
	}

	/// <summary>
	/// Whether columns can be moved.
	/// </summary>
	public enum AllowColMoving
	{
		Default,
		NotAllowed,
		WithinGroup
	}

	/// <summary>
	/// Whether columns can be swapped.
	/// </summary>
	public enum AllowColSwapping
	{
		Default,
		NotAllowed
	}

	/// <summary>
	/// Area from which a column can be resized.
	/// </summary>
	public enum ColumnSizingArea
	{
		Default,
		CellsOnly,
		EntireColumn
	}

	/// <summary>
	/// The indicator for fixing a header.
	/// </summary>
	public enum FixedHeaderIndicator
	{
		Default,
		Button,
		None
	}

	/// <summary>
	/// Lines connecting rows of a hierarchy.
	/// </summary>
	public enum RowConnectorStyle
	{
		Default,
		Dotted,
		None
	}

	/// <summary>
	/// Whether rows can be resized.
	/// </summary>
	public enum RowSizing
	{
		Default,
		Fixed
	}

	/// <summary>
	/// How far the grid scrolls.
	/// </summary>
	public enum ScrollBounds
	{
		ScrollToLastItem,
		ScrollToFill
	}

	/// <summary>
	/// When scrolling redraws.
	/// </summary>
	public enum ScrollStyle
	{
		Default,
		Immediate
	}

	/// <summary>
	/// How many items can be selected.
	/// </summary>
	public enum SelectType
	{
		Default,
		None,
		Single
	}

	/// <summary>
	/// When a row shows its expansion indicator.
	/// </summary>
	public enum ShowExpansionIndicator
	{
		Default,
		CheckOnExpand,
		Never
	}

	#endregion
}
