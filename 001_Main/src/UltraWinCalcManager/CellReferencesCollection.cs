/*
 * Enumerates the CellReferences of one column's visible rows, getting each from the
 * ColumnReference, which creates it on demand. When the column's RecalcDeferred is set, row
 * positions count only displayed rows; otherwise they are grid row indexes. The scope comes from
 * the first tuple of the scope parser, and a null or empty parser means All. Any and All accept
 * every visible row, Index and Identifier throw NotImplementedException, and other scopes throw
 * UltraCalcException.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Enumerates the cell references of a column.
	/// </summary>
	internal	class CellReferencesCollection : IUltraCalcReferenceCollection, IEnumerable
	{
		private		ColumnReference		columnReference;

		internal	DataGridViewColumn	Column
			{
			get {return columnReference.Column;}
			}
		internal	DataGridView		Grid
			{
			get {return columnReference.Column.DataGridView;}
			}
		/// <summary>
		/// Null when created through ColumnReference.References.
		/// </summary>
		internal	RefParser			scopeRP;
		internal	RefParser			ScopeRP
			{
			get {return scopeRP;}
			}
		private		class	RefCellCollectionEnumerator : IEnumerator
		{
			private		CellReferencesCollection	collection;
			private		DataGridViewCell			cell;

			/// <summary>
			/// Stays true until a first cell is found.
			/// </summary>
			private		bool						firstTime		= true;

			/// <summary>
			/// Holds the last position passed to GetCell in deferred mode. This is a position among
			/// displayed rows, not a grid index, so GetNextCell resumes after it rather than after
			/// cell.RowIndex.
			/// </summary>
			private		int							lastVisibleIndex = -1;

			private		DataGridViewColumn			Column
				{
				get{return collection.Column;}
				}
			private		ColumnReference				ColumnReference
				{
				get {return collection.columnReference;}
				}
			private		DataGridView				Grid
				{
				get{return collection.Grid;}
				}
			private		RefParser					ScopeRP
				{
				get{return collection.ScopeRP;}
				}

			private		RefTuple.RefScope			ScopeResolved
				{
				get 
					{
					if (ScopeTuple			== null)
						{
						return RefTuple.RefScope.All;
						}
					return ScopeTuple.Scope;
					}
				}

			private		RefTuple					ScopeTuple
				{
				get
					{
					if ( ( ScopeRP == null ) || ScopeRP.TupleCount == 0 )
						return null;
					return this.ScopeRP[0];
					}
				}
			internal	RefCellCollectionEnumerator(	CellReferencesCollection	collection, RefParser	scopeRP)
				{
				this.collection				= collection;
				}
			public		object						Current 
				{
				get
					{
					// Throws before the first successful MoveNext and after the end is reached.
					if ( null == cell )
						{
						throw new InvalidOperationException();
						}
					return collection.columnReference.GetCellReference(cell);
					}
				}
			public		bool						MoveNext()
				{
				if ( firstTime )
					// if this is the first time thru we treat it specially, the current cell is the first cell
					cell							= GetFirstCell();
				else
					// otherwise we get a new current cell			
					cell							= GetNextCell();
				// In an empty column firstTime is never cleared, so each later MoveNext retries
				// GetFirstCell.
				if ( firstTime &&
					 null != cell	)
					{
					firstTime						= false;
					}
				return (null != cell);
				}
			public		void						Reset()
				{
				this.firstTime						= true;
				this.cell							= null;
				}

			private		DataGridViewCell			GetFirstCell()
				{
				if ( this.Grid.Rows.Count <= 0 )
					return null;
				RefTuple.RefScope			scopeResolved	= ScopeResolved;
				DataGridViewCell			cell;

				// position the cell pointer on the first row
				cell							= GetCell(0);
				if (cell						== null)
					{
					return null;
					}
				if (MeetsCriteria(cell, scopeResolved ))
					return cell;

				// this row did not make it, get the next good one
				return GetNextCell();
				}
			private		DataGridViewCell			GetNextCell()
				{
				if ( null == this.cell )
					throw new InvalidOperationException();
				// take the next good cell, driven by row definitions order
				int					rowCount		= Grid.Rows.Count;
				int					lastRowIndex	= -1;
				// For example, with displayed rows at grid indexes 2, 5 and 9, deferred position 1
				// maps to row 5 and the next position tried is 2.
				if (ColumnReference.RecalcDeferred)
					{
					lastRowIndex			= lastVisibleIndex + 1;
					}
				else
					{
					lastRowIndex			= cell.RowIndex + 1;
					}
				RefTuple.RefScope	scopeResolved	= ScopeResolved;
				for (; lastRowIndex	< rowCount; lastRowIndex++)
					{
					DataGridViewCell		nextCell;
					nextCell				= GetCell(lastRowIndex);
					// A missing cell ends enumeration, even if later rows exist.
					if (nextCell			== null)
						{
						return null;
						}
					if (MeetsCriteria(nextCell, scopeResolved))
						return nextCell;
					}
				return null;
				}

			private		DataGridViewCell		GetCell(int		rowIndex)
				{
				if (ColumnReference.RecalcDeferred)
					{
					lastVisibleIndex			= rowIndex;
					// Steps over displayed rows rowIndex times; with displayed rows 2, 5 and 9,
					// rowIndex 2 lands on 9, and rowIndex 3 runs out and returns null.
					int						visibleIndex	= Grid.Rows.GetFirstRow(DataGridViewElementStates.Displayed);
					for (int i = 0; visibleIndex != -1 && i < rowIndex; 
						visibleIndex = Grid.Rows.GetNextRow(visibleIndex, DataGridViewElementStates.Displayed), i++)
						{
						}
					if (visibleIndex		== -1)
						{
						return null;
						}
					return Grid.Rows[visibleIndex].Cells[Column.Name];
					}
				if (Grid.Rows.Count <= rowIndex)
					{
					return null;
					}
				return Grid.Rows[rowIndex].Cells[Column.Name];
				}

			private		bool					IsRowVisible(	DataGridViewCell	cell)
				{
				if (cell == null)
					{
					return false;
					}
				if (cell.RowIndex == -1)
					{
					return false;
					}
				// Hidden rows are skipped in either mode.
				if (cell.DataGridView.Rows[cell.RowIndex].Visible == false)
					{
					return false;
					}
				return true;
				}
			private		bool					MeetsCriteria(	DataGridViewCell		cell, 
																RefTuple.RefScope		scopeResolved)
				{
				if (!IsRowVisible(cell))
					{
					return false;
					}
				switch (scopeResolved)
					{
					case RefTuple.RefScope.Any:
					case RefTuple.RefScope.All:
						return				true;
					case RefTuple.RefScope.Identifier: 
					case RefTuple.RefScope.Index:
						throw new NotImplementedException();
					case RefTuple.RefScope.SummaryValue:
					default:
						// SummaryValue and any unknown scope are rejected with the scope tuple's
						// text.
						throw new UltraCalcException(SR.GetString(
							"LER_Calc_InvalidReference_InvalidScope", 
							new object[]{ScopeTuple.ToString()}));
					}
				}
			}

		System.Collections.IEnumerator	System.Collections.IEnumerable.GetEnumerator()
		{
			return new RefCellCollectionEnumerator(this, scopeRP);
		}

		internal CellReferencesCollection(ColumnReference columnReference, RefParser scopeRP)
		{
			this.columnReference = columnReference;
			this.scopeRP = scopeRP;
		}
	}
}
