namespace Infragistics.Win.UltraWinCalcManager
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Win.CalcEngine;
    using Infragistics.Shared;

	/// <summary>
	/// Base for references into a DataGridView. It holds the context object, and every name-based
	/// lookup answers with an error reference wrapping NotSupportedException unless a derived class
	/// overrides it.
	/// </summary>
	internal abstract class DataGridViewRefBase : RefBase
	{
		private object context;

		internal DataGridViewRefBase( object context)
		{
			this.context = context;
		}

		#region RefBase Overrides

		/// <summary>
		///  Determines if the specified reference points elements
		///  referenced by this instance.
		/// </summary>
		/// <param name="inReference">the reference to test</param>
		/// <returns>true if the reference is a superset of
		///  this reference.</returns>
		public override bool ContainsReference(IUltraCalcReference inReference)
		{
			return this.ContainsReferenceHelper( inReference, false );
		}
		#endregion // RefBase Overrides

		#region PerformSubstitution
		public override IUltraCalcReference FindItem(string name)
		{
			return new UltraCalcReferenceError( name, new NotSupportedException() );
		}
		public override IUltraCalcReference FindAll(string name)
		{
			return new UltraCalcReferenceError( name, new NotSupportedException() );
		}
		public override IUltraCalcReference FindItem(string name, string index)
		{
			return new UltraCalcReferenceError( name, new NotSupportedException() );
		}
		public override IUltraCalcReference FindItem(string name, int index,bool isRelative)
		{
			return new UltraCalcReferenceError( name, new NotSupportedException() );
		}
		public override IUltraCalcReference FindSummaryItem(string name)
		{
			return new UltraCalcReferenceError( name, new NotSupportedException() );
		}
		#endregion

		#region Miscellaneous
		public override object		Context
		{
			get { return this.context; }
		}

		#endregion

		#region Base Class Overrides

		public override IUltraCalcReference CreateRange( string fromReference, string toReference )
		{
			throw new Exception( "The method or operation is not implemented." );
		}

		#endregion // Base Class Overrides

		#region Utility Methods

		/// <summary>
		/// isProperSubset selects IsSubset on the first tuples instead of Contains. A reference
		/// that is not a RefBase, or whose underlying reference is not a DataGridViewRefBase, goes
		/// straight to the base comparison.
		/// </summary>
		protected virtual bool ContainsReferenceHelper( IUltraCalcReference inReference, bool isProperSubset )
		{
			RefBase otherRef = inReference as RefBase;

			bool isDataGridViewReferenceOrUnAnchored = DataGridViewReferenceManager.GetUnderlyingReference( otherRef ) is DataGridViewRefBase;

			// If either of the references provided are data grid view references, we need to do some additional 
			//checks in addition to the base implementation.
			if ( otherRef != null )
			{
				if ( isDataGridViewReferenceOrUnAnchored )
				{
					// We can only short circuit the base implementation if we know the references are 
					// comparable. If one of the references are, we can still compare a cell to a column 
					// by checking that they are of the expected types and that the column is the column of the cell.
					if ( otherRef is CellReference && this is ColumnReference )
						return ( (CellReference)otherRef ).Column == ( (ColumnReference)this ).Column;

					// Only the first tuple, which names the grid, is compared here; everything
					// after it is left to the base implementation.
					RefParser thisParsedRef = this.ParsedReference;
					RefParser otherParsedRef = otherRef.ParsedReference;

					// If we know that they are fully qualified or start at the root, we know that they are comparable to each other.
					// For example, we would know that //MyGrid[ 0 ][ "MyColumn" ] and //MyGrid[ "MyColumn" ] are fully qualified and 
					// respresent the same grid, so we can compare them.  We would also know that //MyColumn is in the same grid.  
					// However, we would not know that with the reference 'MyColumn', so we don't even need to bother comparing 
					// these references since they cannot be compared.
					if ( ( ( !thisParsedRef.IsFullyQualified && !thisParsedRef.IsRoot ) ||
						( !otherParsedRef.IsFullyQualified && !otherParsedRef.IsRoot ) )
						||
						( thisParsedRef.TupleCount <= 0 ||
						otherParsedRef.TupleCount <= 0 ) )

						return false;

					bool theseReferenceKindsContainTheOtherReference =
						isProperSubset
						// If it is a proper subset check, we will make sure the thisRefTuple is a proper subset of the otherRefTuple
						? thisParsedRef[ 0 ].IsSubset( otherParsedRef[ 0 ] )
						// Otherwise, just make sure it is a subset.
						: thisParsedRef[ 0 ].Contains( otherParsedRef[ 0 ] );
						

					// If the references don't refer to the same grid, then they are considered unrelated and the otherRef cannot be
					// contained in this ref.
					if ( theseReferenceKindsContainTheOtherReference == false )
						return false;
				}
			}

			// Also reached when both references name the same grid, so matching grids must still
			// pass the base check.
			return base.ContainsReference( inReference );
		}

		#endregion // Utility Methods
	}

	/// <summary>
	/// Class for a grid reference
	/// </summary>
	internal class GridReference : DataGridViewRefBase, IDisposable
	{
		private string			gridName;
		private UltraCalcManager		calcManager;
		private Hashtable		columnReferencesHashtable;

		// Added a flag to indeicate whether the current value is changing already. If it is, we should not raise the CellValueChanged event.
		internal bool inCellValueSet;

		/// <summary>
		/// The site name takes precedence over Control.Name when the grid is sited. It is escaped
		/// once here, and ElementName, AbsoluteName and the grid-name match in BuildReferenceHelper
		/// all use the escaped form.
		/// </summary>
		internal GridReference(UltraCalcManager calcManager, DataGridView grid) 
			: base( grid )
		{
			if(calcManager == null)
				throw new ArgumentNullException("calcManager");
						
			this.calcManager = calcManager;

			ISite site = grid.Site;
			this.gridName = site == null ? grid.Name : site.Name;
			
			this.gridName = RefParser.EscapeString( this.gridName, false );
			
			// Subscribing to the grid's events makes the grid hold this reference until
			// UnHookGridEvents runs.
			this.HookGridEvents();
		}

		#region RefBase Overrides

		/// <summary>
		/// Returns the absolute name of the grid.
		/// </summary>
		public override string AbsoluteName
		{
			get 
			{
				// For example, a grid whose escaped name is MyGrid gives //MyGrid.
				return @"//" + this.ElementName;
			}
		}

		/// <summary>
		/// Returns null
		/// </summary>
		public override RefBase BaseParent
		{
			// Null marks the grid as the top of the reference tree; FindRoot returns this
			// instance.
			get { return null; }
		}
		
		protected override IUltraCalcReference BuildReference( RefParser buildRP, bool forceDataRef )
		{
			bool discardedBool;
			return this.BuildReferenceHelper( buildRP, forceDataRef, out discardedBool );
		}
		
		/// <summary>
		/// Any exception while parsing or building becomes an error reference carrying its message,
		/// so callers always get a reference back rather than an exception.
		/// </summary>
		public override IUltraCalcReference CreateReference(string inReference)
		{
			RefParser newRefParser;

			try
			{
				newRefParser = new RefParser( inReference );

				// No tuples? Bogus! This can happen if a reference consists of nothing but hash marks.
				if ( newRefParser.TupleCount == 0 )
					return new UltraCalcReferenceError( inReference, SR.GetString("LER_Calc_InvalidReference", inReference ) );

				bool returnedRefFromThisGrid;
				IUltraCalcReference returnRefBase = this.BuildReferenceHelper( newRefParser, false, out returnedRefFromThisGrid );

				// References resolved through another grid, including errors, come back untouched
				// and without RelativeReference set.
				if ( returnedRefFromThisGrid == false )
					return returnRefBase;

				if ( returnRefBase is UltraCalcReferenceError )
					return returnRefBase;

				if ( returnRefBase is RefBase ) // this would effectively rule out the UltraCalcReferenceError as well as any reference types
				{
					bool wasAnchored = ( (RefBase)returnRefBase ).IsAnchored;
					RefBase refBaseToReturn = (RefBase) returnRefBase;

					// Anchored results are wrapped in RefUnAnchored. Both wrapped and unwrapped
					// results carry the parsed reference as RelativeReference.
					if ( wasAnchored == true )
					{
						// This effectively returns the RefBase as it was returned, but the RefBase is no longer anchored.
						refBaseToReturn = new RefUnAnchored( refBaseToReturn );
					}

					refBaseToReturn.RelativeReference = newRefParser;
					return refBaseToReturn;
				}

				return returnRefBase;
			}
			catch ( Exception ex)
			{
				return new UltraCalcReferenceError( inReference, ex.Message );
			}
		}
		/// <summary>
		/// Name is the sitename of the object
		/// </summary>	
		public override string ElementName
		{
			get { return this.gridName; }
		}
		public override IUltraCalcReference FindItem(string name)
		{
			// This should be the name of the column and should be case insensitive much in the same way as
			// we are looking up the grid itself.
            if (!Grid.Columns.Contains(name))
				return new UltraCalcReferenceError( name, SR.GetString("LER_Calc_ColumnNotFound", this.gridName, name) );

			DataGridViewColumn column = Grid.Columns[name];
			return this.GetColumnReference(column);
		}
		
		/// <summary>
		/// A null column, or one not in the grid, gives null from GetColumnReference and is
		/// reported as an invalid reference.
		/// </summary>
		public override IUltraCalcReference FindItem(string name, string index)
		{			
			ColumnReference columnRef = this.GetColumnReference(Grid.Columns[name]);
			
			if (columnRef == null)
				return new UltraCalcReferenceError( name, SR.GetString("LER_Calc_InvalidReference", name) );

			CellReference cellRef = columnRef.GetCellReference( index );

			if ( cellRef == null )
				return new UltraCalcReferenceError( name, SR.GetString("LER_Calc_InvalidReference", name) );

			return cellRef;
		}
		
		/// <summary>
		/// When isRelative is true the index is ignored and the whole column is returned.
		/// </summary>
		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			if (isRelative)
				return this.FindItem(name);

			ColumnReference columnRef = this.GetColumnReference(Grid.Columns[name]);
			
			if (columnRef == null)
				return new UltraCalcReferenceError( name, SR.GetString("LER_Calc_InvalidReference", name) );

			CellReference cellRef = columnRef.GetCellReference( index );

			if (cellRef == null)
				return new UltraCalcReferenceError( name, SR.GetString("LER_Calc_InvalidReference", name) );

			return cellRef;
		}
		/// <summary>
		/// The grid is its own root.
		/// </summary>
		protected override RefBase FindRoot()
		{
			return this;		
		}
		#endregion //RefBase Overrides

		#region Public Properties

		/// <summary>
		/// Provides for access to the DataGridView associated with this reference.
		/// </summary>
		public DataGridView Grid
		{
			get { return this.Context as DataGridView; }
		}
		#endregion // Public Properties	

		#region Internal Properties

		internal Hashtable ColumnReferencesHashtable
		{
			get 
			{
				// Create the hastable on demand becaue it saves memory.
				if ( this.columnReferencesHashtable == null )
					this.columnReferencesHashtable = new Hashtable();

				return this.columnReferencesHashtable;
			}
		}


		internal UltraCalcManager CalcManager
		{
			get
			{
				return this.calcManager;
			}
		}
		internal IUltraCalcManager iUltraCalcManager
		{
			get{ return this.calcManager; }
		}
		#endregion // Internal Properties

		#region Miscellaneous

		/// <summary>
		/// returnedRefFromThisGrid becomes true only when RefLoop walks the remaining tuples from
		/// this grid. It stays false for errors, for index- or name-scoped element tuples, and for
		/// references handed to another grid.
		/// </summary>
		private IUltraCalcReference BuildReferenceHelper( RefParser newRef, bool forceDataRef, out bool returnedRefFromThisGrid )
		{
			// We need to set this to false so we can set to true when we return a reference from this grid.
			returnedRefFromThisGrid = false;

			// The enumerator is created before the qualified check, so RefLoop starts after the
			// grid tuple when one was consumed, or at the first tuple otherwise.
			IEnumerator tupleEnumerator = newRef.GetEnumerator();
			if ( newRef.IsFullyQualified )
			{
				// Get the first tuple, this should be the ref for the grid we are working for or more likely a differnet grid
				// These tuples come from a different enumerator so dont move onto the next tuple just yet
				if (! tupleEnumerator.MoveNext() )
					return new UltraCalcReferenceError( newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString() ) );

				RefTuple refTuple = (RefTuple)tupleEnumerator.Current;

				// If the reference does not start with a tuple we have an unanchored request to process.
				if ( refTuple.Type != RefTuple.RefType.Element )
					return new UltraCalcReferenceError( newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString() ) );

				// Here we have a fully qualified notation that starts with //ElementType[@]		
				// that is to say that we do not hit all elements of a princular element
				// e.g. //Grid //Grid1[2]
				// This leads to all grids with :
				// index[2] and siteName[Grid1], or :
				// name[2] and siteName[Grid1]
				if ( refTuple.Scope != RefTuple.RefScope.SiteName )
				{
					int index;
					if ( refTuple.Type == RefTuple.RefType.Element )
					{
						RefTuple containerTuple = null;
						switch ( refTuple.Scope )
						{
							// The next tuple names the column, and the element's scope index picks
							// the row through the absolute FindItem overload.
							case RefTuple.RefScope.Index :
								index = refTuple.ScopeIndex;
								if ( !  tupleEnumerator.MoveNext() )					
									return new UltraCalcReferenceError( newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString() ) );

								containerTuple  = (RefTuple)tupleEnumerator.Current;
								return this.FindItem( containerTuple.ToString(), index , false );

							// With name scope, ScopeID is passed as the string index of the cell.
							case RefTuple.RefScope.Name :
								if ( ! tupleEnumerator.MoveNext() )
									return new UltraCalcReferenceError( newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString() ) );

								containerTuple = (RefTuple)tupleEnumerator.Current;
								return this.FindItem(  containerTuple.ToString(), refTuple.ScopeID );

							case RefTuple.RefScope.ID :
							default :
								return new UltraCalcReferenceError( newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString() ) );
						}
					}
					return new UltraCalcReferenceError( newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString() ) );
				}
				// Grid names are compared case-insensitively. A different grid is resolved through
				// the calc manager, and returnedRefFromThisGrid stays false.
				if ( string.Compare( this.ElementName , refTuple.Name, true ) != 0 )
				{
					// if we are here then the grid we are working on does not match the reference in the reference passed in
					// so just call the calcManager to get the corrext reference
					return (RefBase)this.iUltraCalcManager.GetReference( newRef.ToString() );
				}
			}

			returnedRefFromThisGrid = true;

			// Assume workgroup is wroking on and proceed down to the next level tuple type sheet
			return this.RefLoop( this, tupleEnumerator, forceDataRef );
		}

		/// <summary>
		/// Gets the column reference object for the given column.
		/// </summary>
		/// <param name="column">Column associated with the reference that is to be returned.</param>
		/// <remarks>Will return null if the column does not exist in the grid.</remarks>
		internal ColumnReference GetColumnReference(DataGridViewColumn column)
		{
			// Creates the column's reference if it is missing.
			return this.GetColumnReference( column, true );
		}

		/// <summary>
		/// Gets the column reference object for the given column.
		/// </summary>
		/// <param name="column">Column associated with the reference that is to be returned.</param>
		/// <param name="createIfNeeded">True if column reference should be created, if it doesn't already exist..</param>
		internal ColumnReference GetColumnReference( 
			DataGridViewColumn column,
			bool createIfNeeded )
		{
			if (null == column)
				return null;

			// The cache is keyed by the column object, so each column has at most one
			// ColumnReference.
			ColumnReference columnReference = this.ColumnReferencesHashtable[ column ] as ColumnReference;		

			if ( null == columnReference )
			{
				if (createIfNeeded)
				{
					// Don't create a reference for a column that is not a part of the grid
					if ( !Grid.Columns.Contains( column ) )
						return null;


					// It is stored in the cache before AddReference and formula compilation. A
					// lookup made during either step then finds this reference instead of creating
					// a second one.
					columnReference = new ColumnReference( this.calcManager, column );

					this.ColumnReferencesHashtable[ column ] = columnReference;

					// Add reference causes a notification to be broadcast to anyone interested in tracking changes to the
					// contents of the calcManager.References collection.
					this.iUltraCalcManager.AddReference( columnReference );

					// Only columns whose calc settings hold a formula get one compiled; other
					// columns stay value-only.
					DataGridViewColumnCalcSettings calcSetting = calcManager.GetColumnCalcSettingsHelper(column, false);
					if ( null != calcSetting && calcSetting.HasFormula )
					{
						// Setting the formula will trigger IUtraCalcManager.GenerateReferenceList() to be called.
						columnReference.SetAndCompileFormula(calcSetting.Formula);
					}
				}
			}

			return columnReference;
		}
		
		/// <summary>
		/// This reads columnReferencesHashtable directly, so a grid with no cached references never
		/// allocates the table.
		/// </summary>
		internal void RemoveColumnReference(DataGridViewColumn column)
		{
			if (null == column)
				return;

			if ( null != this.columnReferencesHashtable )
			{
				ColumnReference columnReference = this.ColumnReferencesHashtable[column] as ColumnReference;
				if (null != columnReference)
					columnReference.Dispose();
			}
		}

		internal void RemoveColumnReference( ColumnReference columnReference ) 
		{
			if (null == columnReference)
				return;

			if ( null != this.columnReferencesHashtable
				&& this.columnReferencesHashtable.ContainsValue( columnReference ) )
			{
				// First we need to remove the reference first and then remove it from our
				// collection of references. This is because while Remove call to ultra
				// calc manager is processed, the ultra calc manage has no way of determining
				// who the reference belongs to. 
				// 
				columnReference.SetAndCompileFormula( null );
				this.iUltraCalcManager.RemoveReference( columnReference );

				this.ColumnReferencesHashtable.Remove( columnReference.Column );
			}
		}

		/// <summary>
		/// Clears the cache.
		/// </summary>
		private void RemoveAllColumnReferences()
		{
			if ( null == this.columnReferencesHashtable )
				return;

			// Values are copied to an array before disposing. A Hashtable cannot be modified while
			// its Values collection is being enumerated.
			ColumnReference[] columnReferences = new ColumnReference[ this.columnReferencesHashtable.Count ];
			this.columnReferencesHashtable.Values.CopyTo( columnReferences, 0 );

			foreach (ColumnReference columnReference in columnReferences)
				columnReference.Dispose();
		}
		/// <summary>
		/// Creates any missing column references, then reports to the manager only the columns
		/// whose recalculation was deferred.
		/// </summary>
		private void RowsCollectionVisibilityChanged()
		{
			foreach ( DataGridViewColumn column in Grid.Columns )
			{
				ColumnReference columnReference = this.GetColumnReference( column );
				if ( columnReference.RecalcDeferred )
					this.iUltraCalcManager.RowsCollectionVisibilityChanged( columnReference );
			}
		}
		#endregion // Miscellaneous

		#region DataGridView Event Glue

		/// <summary>
		/// Every handler added here must be removed in UnHookGridEvents with the same method, or
		/// the grid keeps this reference alive.
		/// </summary>
		internal void HookGridEvents()
		{
			this.Grid.Disposed += new EventHandler(grid_Disposed);

			this.Grid.ColumnAdded		+=new DataGridViewColumnEventHandler( grid_ColumnAdded );
			this.Grid.ColumnRemoved		+=new DataGridViewColumnEventHandler( Grid_ColumnRemoved );
			this.Grid.Rows.CollectionChanged	+=new CollectionChangeEventHandler( grid_rows_CollectionChanged );
			this.Grid.Sorted					+=new EventHandler( grid_Sorted );
			this.Grid.CellValueChanged			+=new DataGridViewCellEventHandler( Grid_CellValueChanged );
			this.Grid.RowStateChanged			+=new DataGridViewRowStateChangedEventHandler( Grid_RowStateChanged );
			this.Grid.ColumnStateChanged		+=new DataGridViewColumnStateChangedEventHandler( Grid_ColumnStateChanged );

		}

		internal void UnHookGridEvents()
		{
			this.Grid.Disposed -= new EventHandler(grid_Disposed);

			this.Grid.ColumnAdded		-= new DataGridViewColumnEventHandler( grid_ColumnAdded );
			this.Grid.ColumnRemoved		-= new DataGridViewColumnEventHandler( Grid_ColumnRemoved );
			this.Grid.Rows.CollectionChanged	-= new CollectionChangeEventHandler( grid_rows_CollectionChanged );
			this.Grid.Sorted					-= new EventHandler( grid_Sorted );
			this.Grid.CellValueChanged			-= new DataGridViewCellEventHandler( Grid_CellValueChanged );
			this.Grid.RowStateChanged			-= new DataGridViewRowStateChangedEventHandler( Grid_RowStateChanged );
			this.Grid.ColumnStateChanged		-= new DataGridViewColumnStateChangedEventHandler( Grid_ColumnStateChanged );
		}

		private void grid_ColumnAdded( object sender, DataGridViewColumnEventArgs e )
		{
			// GetColumnReference creates the column's reference and adds it to the calc manager.
			this.GetColumnReference( e.Column );
		}

		/// <summary>
		/// Passing createIfNeeded false keeps a removed column from getting a fresh reference just
		/// so it can be disposed.
		/// </summary>
		private void Grid_ColumnRemoved( object sender, DataGridViewColumnEventArgs e )
		{
			ColumnReference columnReference = this.GetColumnReference( e.Column, false );
			if ( null == columnReference )
				return;

			columnReference.Dispose( );
		}
		
		/// <summary>
		/// Disposing the grid tears down this reference and all of its column references.
		/// </summary>
		private void grid_Disposed(object sender, EventArgs e)
		{
			this.Dispose();
		}

		/// <summary>
		/// Sorting is reported column by column, creating references for columns that have none
		/// yet.
		/// </summary>
		private void grid_Sorted( object sender, EventArgs e )
		{
			foreach ( DataGridViewColumn column in this.Grid.Columns )
			{
				ColumnReference columnReference = this.GetColumnReference( column );
				this.iUltraCalcManager.RowsCollectionReferenceSorted( columnReference );
			}
		}

		private void grid_rows_CollectionChanged( object sender, CollectionChangeEventArgs e )
		{
			switch ( e.Action )
			{
				case CollectionChangeAction.Add:
					{
						// For a new row, every column gets a cell reference at row.Index, and each
						// one is announced to the manager.
						DataGridViewRow row = e.Element as DataGridViewRow;
						foreach ( DataGridViewColumn column in this.Grid.Columns )
						{
							ColumnReference columnReference = this.GetColumnReference( column );
							CellReference cellReference = columnReference.GetCellReference( row.Index );
							this.iUltraCalcManager.AddRowReference( cellReference );
						}
						break;
					}
				case CollectionChangeAction.Remove:
					{
						// Cell references are looked up without being created; only those that
						// already exist are disposed.
						DataGridViewRow row = e.Element as DataGridViewRow;
						foreach ( DataGridViewCell cell in row.Cells )
						{
							// The cell's position within the row is used as the column index.
							DataGridViewColumn column = this.Grid.Columns[ row.Cells.IndexOf( cell ) ];
							ColumnReference columnReference = this.GetColumnReference( column );
							CellReference cellReference = columnReference.GetCellReference( cell, false );
							if ( null != cellReference )
								cellReference.Dispose();
						}
						break;
					}
				case CollectionChangeAction.Refresh:
					{
						// Refresh is reported as a resynch of the whole grid rather than row by
						// row.
						this.iUltraCalcManager.RowsCollectionReferenceResynched( this );
						break;
					}
			}
		}

		private void Grid_CellValueChanged( object sender, DataGridViewCellEventArgs e )
		{
			// inCellValueSet suppresses the notification while a value is already being set. An
			// index of -1 means a header cell, which holds no data value.
			if ( this.inCellValueSet || e.RowIndex == -1 || e.ColumnIndex == -1 )
				return;

			DataGridViewColumn column = this.Grid.Columns[ e.ColumnIndex ];
			ColumnReference columnReference = this.GetColumnReference( column );

			CellReference cellReference = columnReference.GetCellReference( e.RowIndex );
			this.iUltraCalcManager.NotifyValueChanged( cellReference );
		}
		private void Grid_ColumnStateChanged( object sender, DataGridViewColumnStateChangedEventArgs e )
		{
			// Only changes to the Displayed state matter; other state changes such as Selected are
			// ignored.
			if ( ( e.StateChanged & DataGridViewElementStates.Displayed ) == 0 )
				return;

			this.RowsCollectionVisibilityChanged();
		}
		private void Grid_RowStateChanged( object sender, DataGridViewRowStateChangedEventArgs e )
		{
			if ( ( e.StateChanged & DataGridViewElementStates.Displayed ) == 0 )
				return;

			this.RowsCollectionVisibilityChanged();
		}
		#endregion	//DataGridView Event Glue

		#region IDisposable Implementation

		/// <summary>
		/// The order is fixed: stop listening to the grid, dispose every column reference, then
		/// remove this grid from the DataGridViewReferenceManager.
		/// </summary>
		public void Dispose() 
		{ 
			if ( null == this.calcManager )
				return;

			this.UnHookGridEvents();

			// Removing a grid reference means clearing all of its column reference too.
			this.RemoveAllColumnReferences();

			this.CalcManager.DataGridViewReferenceManager.RemoveGridReference( this );
		}
		#endregion
	}
}
