using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.CalcEngine;



namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// A calculation reference to a grid column.
	/// </summary>
	internal	class	ColumnReference : DataGridViewRefBase, IDisposable
	{
		/// <summary>
		/// An index past the last row returns null. A negative index throws from the Rows indexer.
		/// </summary>
		internal	CellReference	GetCellReference(	int			index)
			{
				if (index >= Grid.Rows.Count)
					{
					return null;
					}
				return			GetCellReference(	Grid.Rows[index].Cells[Column.Name]);
			}
		/// <summary>
		/// The index is a list of name=value pairs. The cell comes from the first row that matches
		/// all pairs. The result is null on a parse error, on a name that is not a column of the
		/// grid, or when no row matches.
		/// </summary>
		internal	CellReference	GetCellReference(	string		index)
			{
				string				errorText;
				RefParser.NameValuePair[]	nameValuePairs	= 	RefParser.ParseNameValuePairs(index, out errorText);
				if (errorText			!= null)
					{
					return null;
					}
				foreach (RefParser.NameValuePair nameValuePair in nameValuePairs)
					{
					if (!Grid.Columns.Contains(nameValuePair.Name))
						{
						return null;
						}
					}
				foreach (DataGridViewRow		row		in Grid.Rows)
					{
					if (DataGridViewReferenceManager.DoesRowMatchCriteria(row, nameValuePairs))
						{
						return GetCellReference(row.Cells[	Column.Name]);
						}
					}
				return null;
			}
		internal	CellReference	GetCellReference(	DataGridViewCell		cell)
			{
			return GetCellReference(cell, true);
			}
		/// <summary>
		/// References are created lazily and cached per cell, so the same cell always maps to the
		/// same CellReference until it is removed.
		/// </summary>
		internal	CellReference	GetCellReference(	DataGridViewCell	cell, bool	createIfNeeded)
			{
			if (cell == null)
				{
				return null;
				}
			CellReference			reference	= CellReferencesHashtable[cell] as CellReference;
			if (reference			== null)
				{
				if (createIfNeeded)
					{
					reference				= new CellReference(calcManager, cell);
					CellReferencesHashtable[cell] = reference;
					}
				}
			return reference;
			}
		/// <summary>
		/// Dispose calls back into RemoveCellReference(CellReference), which is what actually
		/// removes the entry.
		/// </summary>
		internal	void	RemoveCellReference(	DataGridViewCell		cell)
			{
			if (cell == null)
				{
				return;
				}
			if (cellReferencesHashtable != null)
				{
				CellReference			reference	= CellReferencesHashtable[cell] as CellReference;
				if (reference			!= null)
					{
					reference.Dispose();
					}
				}
			}
		internal	void	RemoveCellReference(	CellReference		cellReference)
			{
			if (cellReference			== null)
				{
				return;
				}
			// Only references held in this column's table are removed. ContainsValue scans the
			// whole table. The calc manager is told before the entry is dropped.
			if ((cellReferencesHashtable != null) &&
				(cellReferencesHashtable.ContainsValue(cellReference)))
				{
				iUltraCalcManager.RemoveRowReference(cellReference);
				CellReferencesHashtable.Remove(cellReference.Cell);
				}
			}
		private		void	RemoveAllCellReferences()
			{
			if (cellReferencesHashtable == null)
				{
				return;
				}
			// The values are copied first because each Dispose removes its entry, and removing
			// entries while enumerating the Hashtable itself would fail.
			CellReference[]		references	= new CellReference[cellReferencesHashtable.Count];
			cellReferencesHashtable.Values.CopyTo(references, 0);
			foreach (CellReference reference in references)
				{
				reference.Dispose();
				}
			}
		private		void	RemoveFormula()
			{
			if (formula				!= null)
				{
				iUltraCalcManager.RemoveFormula(formula);
				formula					= null;
				}
			}
		internal	void	SetAndCompileFormula(	string		formula)
			{
			// The old formula is removed before compiling. A new formula with a syntax error
			// leaves the column with no formula, while FormulaString still holds the new text.
			RemoveFormula();
			this.FormulaString			= formula;
			if (HasFormulaString)
				{
				IUltraCalcFormula	newFormula	= iUltraCalcManager.CompileFormula(this, formula);
				
				// a formula with a syntax error is not added to the calc manager.
				if (!newFormula.HasSyntaxError)
					{
					this.formula			= newFormula;
					iUltraCalcManager.AddFormula(newFormula);
					}
				}
			}

		#region public overrides

		/// <summary>
		/// Builds a new Accessor
		/// </summary>
		protected override IUltraCalcReference BuildReference(	RefParser	buildRP, 
																bool		forceDataRef )
			{
			// we don't really care about this but the method requires it.
			bool					returnedRefFromThisColumn;
			return BuildReferenceHelper(buildRP, forceDataRef, out returnedRefFromThisColumn);
			}
		/// <summary>
		/// Attempts to parse and return a reference of the given string. The method should not cache 
		/// the parser object created because it is up to the developer to cache that object.
		/// </summary>
		/// <param name="inReference">[in] A <i>reference string</i> to parse and return a reference object for.</param>
		/// <returns>If the string could be parsed <i>and</i> resolved a reference it returns the reference, 
		/// otherwise it returns an <see cref="UltraCalcReferenceError"/> which can then later be resolved.</returns>
		public override IUltraCalcReference CreateReference(	string			inReference)
			{
			try
				{
				RefParser					parser		= new RefParser(inReference);
				// An empty reference string gives an error reference instead of a column
				// reference.
				if (parser.TupleCount			== 0)
					{
					return	new				UltraCalcReferenceError(inReference, SR.GetString(						"LER_Calc_InvalidReference", 
																													new object[] {inReference}));
					}
				bool						returnedRefFromThisColumn;
				IUltraCalcReference			reference	= BuildReferenceHelper(parser, false, out returnedRefFromThisColumn);
				// A reference that the calc manager built for another grid is returned as is. Only
				// references built against this column are wrapped below.
				if (!returnedRefFromThisColumn)
					{
					return					reference;
					}
				if (reference			is UltraCalcReferenceError)
					{
					return					reference;
					}
				if (!(reference			is RefBase))
					{
					return					reference;		
					}
				RefBase						refBase		= (RefBase)reference;
				// An anchored reference is wrapped, so the relative parser is stored on the
				// wrapper and not on the anchored reference.
				if (refBase.IsAnchored)
					{
					refBase					= new RefUnAnchored(refBase);
					}
				refBase.RelativeReference	= parser;
				return refBase;
				}
			catch (Exception e)
				{
				return new UltraCalcReferenceError(inReference, e.Message);
				}
			}
		public override string	ElementName
			{
			get{return Column.Name;}
			}
		/// <summary>
		/// Returns the item of the parent with the name <paramref name="name"/>.
		/// </summary>
		public override IUltraCalcReference	FindAll(		string		name)
			{
			return BaseParent.FindItem(name);
			}
		/// <summary>
		/// Returns the item of the parent with the name <paramref name="name"/>.
		/// </summary>
		public override IUltraCalcReference FindItem(			string		name)
			{
			return BaseParent.FindItem(name);
			}
		/// <summary>
		/// Returns the item of the parent with the name <paramref name="name"/>; the index is ignored.
		/// </summary>
		public override IUltraCalcReference FindItem(			string		name, 
																string		index)
			{
			return FindItem(name);
			}
		/// <summary>
		/// Returns the item of the parent with the name <paramref name="name"/>; the index is ignored.
		/// </summary>
		public override IUltraCalcReference FindItem(			string		name, 
																int			index,
																bool		isRelative)
			{
			return FindItem(name);
			}
		/// <summary>
		/// Returns a formula related to this reference or null if no formula exists for this reference.
		/// </summary>
		public override IUltraCalcFormula	Formula
			{
			get {return formula;}
			}
		/// <summary>
		/// Returns if true this reference is enumerable.
		/// </summary>
		public override bool IsEnumerable
			{
			get {return true;}
			}
		/// <summary>
		/// Returns true if the given reference is a column reference of the same grid.
		/// </summary>
		public override bool IsSiblingReference(IUltraCalcReference reference)
			{
			IUltraCalcReference			underlyingReference;
			underlyingReference		= DataGridViewReferenceManager.GetUnderlyingReference(reference);
			if (underlyingReference is ColumnReference)
				{
				if ((Grid != null) && (((ColumnReference)underlyingReference).Grid == Grid))
					{
					return true;
					}
				}
			return false;
			}
		/// <summary>
		/// Returns true if this reference is a subset of <paramref name="inReference"/>.
		/// </summary>
		public override bool IsSubsetReference( IUltraCalcReference			inReference)
			{
			return ContainsReferenceHelper(inReference, true);
			}
		/// <summary>
		/// If references are enumerable this returns a collection of the references. If the reference is scalar (not enumerable) an empty collection is always returned.
		/// </summary>
		public override IUltraCalcReferenceCollection	References
			{
			get {return new CellReferencesCollection(this, null);}
			}
		/// <summary>
		/// Returns <paramref name="inReference"/> unchanged if it refers to this column or one of its cells,
		/// otherwise resolves it through the base implementation.
		/// </summary>
		/// <param name="inReference">[in] A <i>reference</i> to resolve.</param>
		/// <param name="referenceType">[in] A <see cref="ResolveReferenceType"/> indicating the type of the reference(s) passed in and what is desired to be returned.</param>
		/// <returns>A <i>reference</i>.</returns>
		public override IUltraCalcReference	ResolveReference(		IUltraCalcReference		inReference, 
																	Infragistics.Win.CalcEngine.ResolveReferenceType	referenceType)
			{
			IUltraCalcReference			underlyingReference;
			underlyingReference		= DataGridViewReferenceManager.GetUnderlyingReference(inReference);
			if (underlyingReference is CellReference)
				{
				CellReference			cellReference			= (CellReference)underlyingReference;
				if (cellReference.Column == Column)
					{
					// this is so that cell relative references are not
					// changed to column level references.
					return inReference;
					}
				}
			else if (underlyingReference is ColumnReference)
				{
				ColumnReference			columnReference			= (ColumnReference)underlyingReference;
				if (columnReference.Column == Column)
					{
					// this is so that cell relative references are not
					// changed to column level references.
					return inReference;
					}
				}
			return base.ResolveReference (inReference, referenceType);
			}
		public override IUltraCalcReferenceCollection	ScopedReferences(RefParser scopeRP)
			{
			return					new CellReferencesCollection(this, scopeRP);
			}
		#endregion public overrides

		#region internal properties etc




		internal	UltraCalcManager			CalcManager
			{
			get {return calcManager;}
			}
		internal	Infragistics.Win.CalcEngine.IUltraCalcManager	iUltraCalcManager
			{
			get {return calcManager;}
			}
		private		DataGridViewColumnCalcSettings	CalcSettings
			{
			get {return CalcManager.GetColumnCalcSettingsHelper(Column, false);}
			}
		internal	DataGridViewColumn			Column
			{
			get {return Context as DataGridViewColumn;}
			}

		internal	DataGridView				Grid
			{
			get 
				{
				if (Column				== null)
					{
					return null;
					}
				return Column.DataGridView;
				}
			}
		internal	GridReference				GridReference
			{
			get {return gridReference;}
			}
		/// <summary>
		/// Maps the cells of this column to their CellReferences.
		/// </summary>
		internal	Hashtable					CellReferencesHashtable
			{
			get 
				{
				if (cellReferencesHashtable == null)
					{
					cellReferencesHashtable	= new Hashtable();
					}
				return cellReferencesHashtable;
				}
			}
		internal	string						FormulaString
			{
			get {return formulaString;}
			set 
				{
				if (value != null)
					{
					// The text is trimmed when stored. A null or whitespace-only value counts as
					// no formula.
					value				= value.Trim();
					}
				formulaString		= value;
				}
			}
		internal	bool						HasFormulaString
			{
			get 
				{
				return (FormulaString != null && FormulaString.Trim().Length > 0);
				}
			}

		private		IUltraCalcReference	BuildReferenceHelper(	RefParser	newRef, 
																	bool		forceDataRef, 
																	out bool	returnedRefFromThisColumn)
			{
			returnedRefFromThisColumn	= false;
			IEnumerator				tupleEnumerator				= newRef.GetEnumerator();

			if (newRef.IsFullyQualified)
				{
				// A fully qualified reference must start with an element tuple whose scope is
				// SiteName; anything else is an error.
				if (!(tupleEnumerator.MoveNext()))
					{
					return	new				UltraCalcReferenceError(newRef.ToString(), SR.GetString(										"LER_Calc_InvalidReference", 
																														new object[] {newRef.ToString()}));
					}
				RefTuple					t		= (RefTuple)tupleEnumerator.Current;
				if (t.Type					!= RefTuple.RefType.Element)
					{
					return	new				UltraCalcReferenceError(newRef.ToString(), SR.GetString(										"LER_Calc_InvalidReference", 
																														new object[] {newRef.ToString()}));
					}
				if (t.Scope					!= RefTuple.RefScope.SiteName)
					{
					return	new				UltraCalcReferenceError(newRef.ToString(), SR.GetString(										"LER_Calc_InvalidReference", 
																														new object[] {newRef.ToString()}));
					}

				// The site name is compared case-insensitively with the grid's name. On a mismatch
				// the calc manager builds the reference, and returnedRefFromThisColumn stays
				// false.
				if (String.Compare(GridReference.ElementName, t.Name, true) != 0)
					{
					// let the calc manager build the reference if this column is not the right one
					return iUltraCalcManager.GetReference(newRef.ToString());
					}
				}
			returnedRefFromThisColumn	= true;
			return RefLoop(this, tupleEnumerator, forceDataRef);
			}
		protected
			override 	bool	ContainsReferenceHelper(	IUltraCalcReference			inReference,	
															bool						isProperSubset	)
			{
			DataGridViewRefBase		refb				= 
				DataGridViewReferenceManager.GetUnderlyingReference(inReference) as DataGridViewRefBase;
			DataGridViewColumn		column				= 
				DataGridViewReferenceManager.GetColumnContext(refb);
			// True when the underlying reference's column context is this column, which covers
			// both this column and any of its cells.
			return((refb != null) && (Column == column));
			}
		private	UltraCalcManager				calcManager;
		private		IUltraCalcFormula			formula;
		private		Hashtable					cellReferencesHashtable;
		private		string						formulaString;
		private		GridReference				gridReference;
		#endregion internal properties etc
		#region IDisposable Members

		/// <summary>
		/// Dispose - called when the reference is being removed from the application.  Called by UltraCalcManager.RemoveReference
		/// </summary>
		public void Dispose()
		{
			// The column is detached from its grid reference first, then every cached cell
			// reference is disposed.
			this.GridReference.RemoveColumnReference(this);
			this.RemoveAllCellReferences();
		}

		#endregion

		/// <summary>
		/// Cells copy this counter into verifiedValueDirtyCounter whenever their value is set.
		/// </summary>
		internal	int		valueDirtyCounter;
		internal	ColumnReference(UltraCalcManager calcManager, DataGridViewColumn column) 
			: base(column)
			{
			if (calcManager			== null)
				{
				throw new ArgumentNullException("calcManager");
				}
			this.calcManager			= calcManager;
			// The grid reference is looked up once, from the grid the column belongs to at
			// construction.
			this.gridReference			= this.calcManager.DataGridViewReferenceManager.GetGridReference(Grid);
			}
		/// <summary>
		/// Returns a parent whose name will be used in the absolute reference to this calculation element.
		/// </summary>
		public override RefBase	BaseParent
			{
			get {return this.GridReference;}
			}
	}
}
