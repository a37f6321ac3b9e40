// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): the event arguments and delegates
// of the grid events that 002_WizardForm handles.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	#region Delegates

	/// <summary>
	/// Handles an event about a cell.
	/// </summary>
	public delegate void CellEventHandler(object sender, CellEventArgs e);

	/// <summary>
	/// Handles the event raised before a cell's value is written.
	/// </summary>
	public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

	/// <summary>
	/// Handles the event raised when an edited text cannot become the cell's value.
	/// </summary>
	public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);

	/// <summary>
	/// Handles the event raised when the grid is bound to its data.
	/// </summary>
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

	/// <summary>
	/// Handles the event raised when a group-by row is made.
	/// </summary>
	public delegate void InitializeGroupByRowEventHandler(object sender, InitializeGroupByRowEventArgs e);

	/// <summary>
	/// Handles the event raised before a click on a header sorts the rows.
	/// </summary>
	public delegate void BeforeSortChangeEventHandler(object sender, BeforeSortChangeEventArgs e);

	#endregion

	#region Event arguments

	/// <summary>
	/// Arguments naming a cell.
	/// </summary>
	public class CellEventArgs : EventArgs
	{
		private UltraGridCell cell;

		internal CellEventArgs(UltraGridCell cell)
		{
			this.cell = cell;
		}

		/// <summary>
		/// The cell.
		/// </summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}

	/// <summary>
	/// Arguments of BeforeCellUpdate: the cell (still holding its old value) and the new value.
	/// </summary>
	public class BeforeCellUpdateEventArgs : CancelEventArgs
	{
		private UltraGridCell cell;
		private object newValue;

		internal BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue)
		{
			this.cell = cell;
			this.newValue = newValue;
		}

		/// <summary>
		/// The cell; its Value is still the old value.
		/// </summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}

		/// <summary>
		/// The value about to be written, of the column's data type (DBNull for none).
		/// </summary>
		public object NewValue
		{
			get { return this.newValue; }
		}
	}

	/// <summary>
	/// Arguments of CellDataError; the edit is dropped after the event.
	/// </summary>
	public class CellDataErrorEventArgs : EventArgs
	{
		internal CellDataErrorEventArgs()
		{
		}
	}

	/// <summary>
	/// Arguments of InitializeLayout.
	/// </summary>
	public class InitializeLayoutEventArgs : EventArgs
	{
		private UltraGridLayout layout;

		internal InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		/// <summary>
		/// The grid's layout.
		/// </summary>
		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}
	}

	/// <summary>
	/// Arguments of InitializeGroupByRow.
	/// </summary>
	public class InitializeGroupByRowEventArgs : EventArgs
	{
		private UltraGridGroupByRow row;

		internal InitializeGroupByRowEventArgs(UltraGridGroupByRow row)
		{
			this.row = row;
		}

		/// <summary>
		/// The group-by row, its Description freshly made.
		/// </summary>
		public UltraGridGroupByRow Row
		{
			get { return this.row; }
		}
	}

	/// <summary>
	/// Arguments of BeforeSortChange; Cancel keeps the current order.
	/// </summary>
	public class BeforeSortChangeEventArgs : CancelEventArgs
	{
		internal BeforeSortChangeEventArgs()
		{
		}
	}

	#endregion
}
