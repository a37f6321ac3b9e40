namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Indicates what caused a cell or named reference to become dirtied. 
	/// </summary>
	/// <remarks>
	/// <p class="body">The member of the <b>ValueDirtiedAction</b> enumeration are accessed through the <see cref="ValueDirtiedEventArgs"/> object in handling the <see cref="UltraCalcManager.ValueDirtied" target="_blank">ValueDirtied</see> event.</p>
	/// </remarks>
	public enum ValueDirtiedAction
	{
		/// <summary>
		/// Specifies the dirtying was caused by the addition of a new reference.
		/// </summary>
		ReferenceAdded,
		
		/// <summary>
		/// Specifies the dirtying was caused by the removal of an existing reference.
		/// </summary>
		ReferenceRemoved,
		
		/// <summary>
		/// Specifies the dirtying was caused by the addition of a new reference in the <see cref="UltraCalcManager"/> Rows collection.
		/// </summary>
		RowReferenceAdded,
		
		/// <summary>
		/// Specifies the dirtying was caused by the removal of an existing reference in the <b>UltraCalcManager</b> Rows collection.
		/// </summary>
		RowReferenceRemoved,
		
		/// <summary>
		/// Specifies the dirtying was caused by the resynchronization of references in the <b>UltraCalcManager</b> Rows collection. 
		/// </summary>
		RowsCollectionReferenceResynched,
		
		/// <summary>
		/// Specifies the dirtying was caused by the sorting of references in the <b>UltraCalcManager</b> Rows collection.
		/// </summary>
		RowsCollectionReferenceSorted,
		
		/// <summary>
		/// Specifies the dirtying was caused by a change in the visibility of references in the <b>UltraCalcManager</b> Rows collection.
		/// </summary>
        RowsCollectionVisibilityChanged,
        
        /// <summary>
        /// Values are implicit: this member is 7, FormulaRemoved is 8 and ValueChanged is 9. Adding
        /// a member above here renumbers every later one.
        /// </summary>
        FormulaAdded,

        /// <summary>
        /// Code that stores or compares these as integers depends on that order. A new member
        /// placed after ValueChanged keeps the existing numbers.
        /// </summary>
        FormulaRemoved,

		/// <summary>
		/// Specifies the value of a reference was changed.
		/// </summary>
		ValueChanged

	}
}
