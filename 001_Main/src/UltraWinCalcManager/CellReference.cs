/*
 * Links one DataGridView cell to the calc engine, taking its formula from the owning
 * ColumnReference and reading or writing the cell's value. The Value getter returns the stored
 * calculated result only when the column has formula text; otherwise it converts the live cell
 * value through the DataGridViewReferenceManager. The setter stores the result, raises the
 * formula-error event for error values and writes into the cell while GridReference.inCellValueSet
 * is raised. ResolveReference and its helpers turn column references into this row's cell, another
 * row's cell, the whole column or the grid, depending on tuple scope and marking.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;

using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// A calculation reference to a single grid cell.
	/// </summary>
	internal	class	CellReference : DataGridViewRefBase, IDisposable
	{
		/// <summary>
		/// Builds "&lt;grid absolute name&gt;(&lt;row&gt;)/&lt;column name&gt;"; for example, a
		/// grid named X, row 3 and column Amount give "X(3)/Amount". When the cell's RowIndex is
		/// -1, the last index seen is used instead, so the name stays stable. If no index has ever
		/// been seen, the name holds -1.
		/// </summary>
		public		override	string			AbsoluteName
			{
			get 
				{
				if (Cell.RowIndex			!= -1)
					{
					lastValidIndex			= Cell.RowIndex;
					}
				return string.Format("{0}({1})/{2}",
					this.ColumnReference.GridReference.AbsoluteName,
					lastValidIndex,
					ElementName);
				}
			}
		/// <summary>
		/// Holds the row index from the last AbsoluteName call in which the cell had one, and stays
		/// at -1 until such a call.
		/// </summary>
		private		int						lastValidIndex				= -1;
		/// <summary>
		/// Returns null when the column, or the grid it belongs to, is missing; otherwise it asks
		/// the manager for the grid's reference.
		/// </summary>
		public override RefBase	BaseParent
			{
			get 
				{
				if (Column			== null)
					{
					return null;
					}
				if (Column.DataGridView			== null)
					{
					return null;
					}
				return calcManager.DataGridViewReferenceManager
							.GetGridReference(Column.DataGridView);
				}
			}

		public		override	string			ElementName
			{
			get {return Column.Name;}
			}
		/// <summary>
		/// Two references are equal if they point to the same cell.
		/// </summary>
		/// <param name="obj">A reference object.</param>
		/// <returns>Returns true if they  are the same.</returns>
		public override bool Equals(object obj)
			{
			// Equality with an unanchored wrapper is decided by the wrapper itself.
			if (obj				is RefUnAnchored)
				{
				return			obj.Equals(this);
				}
			CellReference		other			= obj as CellReference;
			return (other != null) && (this.Cell == other.Cell);
			}

		public override int GetHashCode()
		{
			// Hashes on the cell, matching the Cell identity test in Equals.
			return this.Cell.GetHashCode();
		}


		/// <summary>
		/// Returns a formula related to this reference or null if no formula exists for this reference.
		/// </summary>
		public		override	IUltraCalcFormula		Formula
			{
			// Every cell of a column shares that column's formula object.
			get {return this.ColumnReference.Formula;}
			}
		/// <summary>
		/// Always returns true because references of this type always refer to data.
		/// </summary>
		public override		bool					IsDataReference
			{
			get {return true;}
			}
		
		
		
		
		/// <summary>
		/// Gets and sets the flag indicating whether the 
		/// column's formula should be recalculated if this cell is marked dirty.
		/// </summary>
		/// <value><b>Default</b>: if the Cell is Displayed, returns True.  Otherwise False.<BR></BR> 
		/// If set to True, then the Column's Formula will be recalced if this cell is dirty.<BR></BR> 
		/// If set to False, then the Column's Formula will <u>not</u> be recalced if this cell is dirty.</value>
		public		override	bool					RecalcVisible
			{
			get 
				{
				// Until the setter runs, this follows whether the cell is currently displayed.
				// Afterwards the base's stored value is used, because the flag is never cleared.
				return this.isRecalcVisibleSet ? base.RecalcVisible : Cell.Displayed;
				}
			set 
				{
				base.RecalcVisible = value;
				this.isRecalcVisibleSet = true;
				}
			}
		/// <summary>
		/// Resolves the given reference relative to this cell.
		/// </summary>
		public override IUltraCalcReference ResolveReference(	IUltraCalcReference				inReference, 
																Infragistics.Win.CalcEngine.ResolveReferenceType	referenceType)
			{
			// Only non-range RefBase inputs are resolved here; anything else falls through and is
			// returned unchanged.
			RefBase				refb	= inReference as RefBase;
			if ((refb != null) && (refb.IsRange == false))
				{
				try
					{
					DataGridViewColumn			column;
					column					= null;
					RefUnAnchored				unAnchored;
					unAnchored				= refb as RefUnAnchored;
					if (unAnchored != null)
						{
						refb				= unAnchored.WrappedReference;
						}
					if (refb				is ColumnReference)
						{
						column				= ((ColumnReference)refb).Column;
						}
					if (column != null)
						{
						RefParser			parsedReference;
						if (unAnchored != null)
							{
							parsedReference = unAnchored.ParsedReference;
							}
						else
							{
							parsedReference = refb.ParsedReference;
							}
						// A plain column name with no index, no mark and a scope other than All
						// resolves to that column's cell in this row. For example, row 5 referring
						// to Price gets row 5's Price cell.
						if ((parsedReference == null) ||
							parsedReference.TupleCount			<= 0	||
							(( !parsedReference.HasRelativeIndex ) && 
							( !parsedReference.HasAbsoluteIndex ) &&
							( !parsedReference.LastTuple.Marked ) && 
							( RefTuple.RefScope.All != parsedReference.LastTuple.Scope )))
							{
							return calcManager.DataGridViewReferenceManager.GetCellReference(column, Cell.RowIndex);
							}
						}
					}
				catch (Exception	e)
					{
					// Any exception during this lookup becomes a reference error named after the
					// input.
					return new UltraCalcReferenceError(refb.AbsoluteName, e.Message);
					}
				// Indexed, relative, marked or All-scoped forms go to the helper, and a null
				// result leaves the input as it is.
				IUltraCalcReference		resolvedReference	= 
					ResolveReferenceHelper(inReference, referenceType);
				if (resolvedReference != null)
					{
					return resolvedReference;
					}
				}
			return inReference;
			}
		/// <summary>
		/// Returns the value of the reference.
		/// </summary>
		public override UltraCalcValue	Value
			{
			get 
				{
				// baseValue is filled only by the setter, so before a calculation the live cell
				// value is used.
				UltraCalcValue		cv			= baseValue;
				if ((cv != null))
					{
					if (HasFormula)
						{
						return cv;
						}
					}
				// Used when the column has no formula or no result has been stored yet.
				return CalcManager.DataGridViewReferenceManager.GetCalcValue(Cell.Value, Column);
				}
			set 
				{
				this.baseValue				= value;
				this.formulaEvaluationResult	= value;
				// Records which column dirty count this stored result belongs to.
				verifiedValueDirtyCounter	= ColumnReference.valueDirtyCounter;

				// Clears the previous error details before any new error event is raised.
				formulaCalculationErrorDisplayText	= null;
				formulaCalculationErrorValue	= null;
					
				if (value != null && value.IsError)
					{
					// If the handler sets the text, that is returned.
					FormulaCalculationErrorEventArgs formResult = this.iUltraCalcManager.RaiseFormulaError(this, 
						null, 
                        value.ToErrorValue(), 
						null);

                    if (formResult != null)
                    {
                        this.formulaCalculationErrorValue = formResult.ErrorValue;
                        this.formulaCalculationErrorDisplayText = formResult.ErrorDisplayText;

                        // An empty display text is treated as none, so the cell's ErrorText ends
                        // up cleared.
                        if ("" == this.formulaCalculationErrorDisplayText)
                            this.formulaCalculationErrorDisplayText = null;
                    }
					}
				
				bool isError;
				// Converts with the column's format provider; isError reports a failed conversion.
				object cellValue				= CalcManager.DataGridViewReferenceManager.GetValueFromCalcValue(value, Column.InheritedStyle.FormatProvider, out isError, Column);
				
				// Raises the grid's inCellValueSet flag during the write and restores its prior
				// value in finally, so a nested set leaves the flag as the outer caller had it.
				bool wasInCellValueSet = this.GridReference.inCellValueSet;
				this.GridReference.inCellValueSet = true;
				try
				{
					if (isError)
					{
						// A failed conversion writes the column setting's ErrorValueResolved
						// instead of the value.
						cellValue = CalcSettings.ErrorValueResolved;
					}

					this.Cell.Value				= cellValue;
					Cell.ErrorText				= formulaCalculationErrorDisplayText;
				}
				finally
				{
					this.GridReference.inCellValueSet = wasInCellValueSet;
				}
				}
			}
		public					DataGridViewCell	Cell
			{
			// The context given to the base constructor is the cell itself.
			get {return Context as DataGridViewCell;}
			}

		public DataGridViewColumn Column
			{
			get 
				{
				// The column is cached on first use, so the cell must be attached to a grid at
				// that moment.
				if (column == null)
					{
					column		= Cell.DataGridView.Columns[Cell.ColumnIndex];
					}
				return column;
				}
			}

		/// <see cref="ResolveReference(IUltraCalcReference, ResolveReferenceType)"/>
		internal IUltraCalcReference	ResolveReferenceHelper(	IUltraCalcReference				inReference, 
																ResolveReferenceType			referenceType)
			{
			if (inReference			== this)
				{
				return this;
				}
			RefUnAnchored			unAnchored	= inReference as RefUnAnchored;
			ColumnReference			columnRef;
			if (unAnchored != null)
				{
				columnRef			= unAnchored.WrappedReference as ColumnReference;
				}
			else 
				{
				columnRef			= inReference as ColumnReference;
				}
			// For unanchored input the relative parse is its RelativeReference; otherwise it is
			// the column reference's own parse.
			RefParser				relativeReference = unAnchored != null 
															? unAnchored.RelativeReference 
															: (columnRef != null 
																? columnRef.ParsedReference
																: null);
			RefTuple				lastTuple	= relativeReference != null ? relativeReference.LastTuple : null;
			try
				{
				if ((lastTuple != null) && (columnRef != null))
					{
					DataGridView			dgv		= columnRef.Grid;
					if (dgv				!= Cell.DataGridView)
						{
						// If the cell and column references are from different grids, 
						// return null.
						return null;
						}
					// For All or Any scope with a relative parse, the leading Cell-type tuples are
					// walked. A second such tuple yields the grid reference; fewer than two yields
					// an invalid-reference error.
					if ((RefTuple.RefScope.All == lastTuple.Scope)		||
						(lastTuple.Scope			== RefTuple.RefScope.Any))
						{
						if (relativeReference != null && relativeReference.IsRelative == true)
							{
							bool			firstTupleSeen			= false;
							foreach (RefTuple tuple in relativeReference)
								{
								if (tuple.Type != RefTuple.RefType.Cell)
									{
									break;
									}
								if (!firstTupleSeen)
									{
									firstTupleSeen		= true;
									}
								else
									{
									return ColumnReference.GridReference;
									}
								}
							return new UltraCalcReferenceError(relativeReference.ToString(), "Invalid reference.");
							}
						}
					// A helper error is rewrapped using the relative reference's text.
					IUltraCalcReference	resolvedReference	= 
						ResolveReferenceHelperHelper(lastTuple, columnRef, referenceType);
					if (resolvedReference	is UltraCalcReferenceError)
						{
						return new UltraCalcReferenceError(relativeReference.ToString(),((UltraCalcReferenceError)resolvedReference).Message);
						}
					return resolvedReference;
					}
				}
			catch (Exception)
				{
				// This also catches the NotImplementedException thrown for Identifier scope.
				return new UltraCalcReferenceError(relativeReference.ToString(), "Invalid reference.");
				}
			// Null makes ResolveReference return its input unchanged.
			return null;
			}
		private		IUltraCalcReference	ResolveReferenceHelperHelper(	RefTuple				referenceTuple,
																		DataGridViewRefBase		reference,	
																		ResolveReferenceType			resolveReferenceType)
			{
			// The reference counts as marked if this tuple is marked or any tuple of the
			// reference's own parse is.
			bool					referenceIsMarked	= referenceTuple.Marked;
			if (!referenceIsMarked)
				{
				foreach (RefTuple					t in reference.ParsedReference)
					{
					if (t.Marked)
						{
						referenceIsMarked			= true;
						break;
						}
					}
				}
			// If another tuple is marked but this one is not, and the resolve type is Default, the
			// column reference is kept as is.
			if ((referenceIsMarked) && 
				(referenceTuple.Marked == false) && 
				(resolveReferenceType == ResolveReferenceType.Default))
				{
				return reference;
				}
			// Safe as a cast here because ResolveReferenceHelper passes only a non-null
			// ColumnReference.
			ColumnReference			columnReference		= (ColumnReference)reference;
			DataGridViewColumn		column				= columnReference.Column;
			IUltraCalcReference		resolvedReference	= null;
			// Marked Default resolution widens to the whole column; otherwise the tuple's own
			// scope applies.
			RefTuple.RefScope		scope				= (resolveReferenceType == ResolveReferenceType.Default && 
															   referenceIsMarked != false)
															? RefTuple.RefScope.All 
															: referenceTuple.Scope;
			switch (scope)
				{
				// Any gives the named column's cell in this row, and All gives the named column.
				// RelativeIndex offsets from this row, so row 4 with ScopeIndex -1 gives row 3.
				// Index is an absolute row. Any other scope leaves null.
				case RefTuple.RefScope.Any:
					resolvedReference = GridReference.GetColumnReference(Grid.Columns[referenceTuple.Name]).GetCellReference(Cell.RowIndex);
					break;
				case RefTuple.RefScope.All:
					resolvedReference = GridReference.GetColumnReference(Grid.Columns[referenceTuple.Name]);
					break;
				case RefTuple.RefScope.RelativeIndex:
					// we do not need to worry about resolving to a column or another row.
					// we know this is a CellReference
					resolvedReference = calcManager.DataGridViewReferenceManager.GetCellReference(column, Cell.RowIndex + referenceTuple.ScopeIndex);
					break;
				case RefTuple.RefScope.Index:
					resolvedReference = calcManager.DataGridViewReferenceManager.GetCellReference(column, referenceTuple.ScopeIndex);
					break;
				case RefTuple.RefScope.Identifier:
					throw new NotImplementedException();
				}
			
			return resolvedReference;
			}
		#region internal properties etc

		internal	UltraCalcManager			CalcManager
			{
			get {return calcManager;}
			}
		internal	bool						HasFormula
			{
			// True when the column has non-blank formula text.
			get {return ColumnReference.HasFormulaString;}
			}
		internal	Infragistics.Win.CalcEngine.IUltraCalcManager	iUltraCalcManager
			{
			get {return calcManager;}
			}
        internal DataGridViewColumnCalcSettings CalcSettings
        {
            get { return calcManager.GetColumnCalcSettings(this.Column); }
        }
			
		internal	ColumnReference				ColumnReference
			{
			get {return columnReference;}
			}


		private		DataGridView				Grid
			{
			get {return GridReference.Grid;}
			}

		private		GridReference				GridReference
			{
			get 
				{
				return ColumnReference.GridReference;
				}
			}

		private		UltraCalcManager	calcManager;
		protected	UltraCalcValue		formulaEvaluationResult;
		internal	string				formulaCalculationErrorDisplayText;
		internal	object				formulaCalculationErrorValue;
		private		ColumnReference		columnReference;
		private		DataGridViewColumn	column;
		/// <summary>
		/// Stays at -1 until the Value setter copies the column's valueDirtyCounter.
		/// </summary>
		internal	int					verifiedValueDirtyCounter	= -1;
		internal	int					verifiedRecalcVisibleVersion		= -1;
		/// <summary>
		/// Set once RecalcVisible has been assigned explicitly.
		/// </summary>
		private		bool				isRecalcVisibleSet;
		private		UltraCalcValue		baseValue;
		#endregion internal properties etc

		#region IDisposable Members

		/// <summary>
		/// Dispose - called when the reference is being removed from the application.  Called by UltraCalcManager.RemoveReference
		/// </summary>
		public void Dispose()
		{
			// Removes this reference from the column's table and from the manager's row
			// references.
			this.ColumnReference.RemoveCellReference(this);
		}

		#endregion
		internal CellReference(UltraCalcManager calcManager, DataGridViewCell cell)
			: base(cell)
		{
			if (calcManager			== null)
			{
				throw new ArgumentNullException("calcManager");
			}
			this.calcManager			= calcManager;
			// calcManager must be assigned first, because CalcSettings reads it through the Column
			// found from the cell.
			columnReference = CalcSettings.ColumnReference;
		}
	}
}
