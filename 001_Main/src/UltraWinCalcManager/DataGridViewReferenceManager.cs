/*
 * Links DataGridView controls to calc-engine references for an UltraCalcManager and converts
 * values between grid cells and UltraCalcValue. GetGridReference creates at most one GridReference
 * per grid, caches it in a hashtable keyed by the grid and registers it with the calc manager.
 * Column and cell lookups go through that cached grid reference. Dispose disposes every cached
 * reference.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using static Infragistics.Win.CalcEngine.RefParser;
using Infragistics.Win.CalcEngine;


namespace Infragistics.Win.UltraWinCalcManager
{
	internal class DataGridViewReferenceManager : IDisposable
	{
		UltraCalcManager		calcManager;
		Hashtable				gridReferencesHashtable;

		internal DataGridViewReferenceManager( UltraCalcManager calcManager )
		{
			if ( null == calcManager )
				throw new ArgumentNullException( "calcManager" );

			this.calcManager = calcManager;
		}

		internal	UltraCalcManager	CalcManager
		{
			get
			{
				return this.calcManager;
			}
		}

		internal IUltraCalcManager iUltraCalcManager
		{
			get
			{
				return calcManager;
			}
		}

		/// <summary>
		/// The table is created on first access. The removal methods read the field directly, so
		/// they do nothing if no grid was ever registered.
		/// </summary>
		internal Hashtable  GridReferencesHashtable
		{
			get
			{
				if ( null == gridReferencesHashtable )
					gridReferencesHashtable = new Hashtable( );

				return gridReferencesHashtable;
			}
		}

		/// <summary>
		/// Returns null for a null grid or for a grid the calc manager does not use. Otherwise the
		/// first call creates the reference and adds it to the calc manager, and later calls for
		/// the same grid return that same cached instance.
		/// </summary>
		internal GridReference GetGridReference( DataGridView grid )
		{
			if ( null == grid )
				return null;

			if ( ! CalcManager.GetUseInCalcManager( grid ) )
				return null;

			GridReference gridReference = GridReferencesHashtable[grid] as GridReference;
			if ( null == gridReference )
			{
				gridReference = new GridReference( calcManager, grid );
				GridReferencesHashtable[grid] = gridReference;
				
				iUltraCalcManager.AddReference( gridReference );
			}

			return gridReference;
		}
		
		/// <summary>
		/// This overload only disposes the cached reference. It neither removes the hashtable entry
		/// nor calls RemoveReference on the calc manager.
		/// </summary>
		internal void RemoveGridReference( DataGridView grid )
		{
			if ( null == grid )
				return;

			if ( null != gridReferencesHashtable )
			{
				GridReference gridReference = gridReferencesHashtable[grid] as GridReference;
				if ( null != gridReference )
					gridReference.Dispose();
			}
		}

		internal void RemoveGridReference( GridReference gridReference )
		{
			if ( null == gridReference )
				return;

			// ContainsValue keeps this from unregistering a reference this manager does not hold.
			// The entry is then removed by the reference's Grid key.
			if ( null != gridReferencesHashtable && gridReferencesHashtable.ContainsValue( gridReference ) )
			{
				iUltraCalcManager.RemoveReference( gridReference );
				this.GridReferencesHashtable.Remove( gridReference.Grid );
			}
		}

		private void RemoveAllGridReferences(  )
		{
			if ( null == gridReferencesHashtable )
				return;

			// Copying the values first keeps the loop valid even if disposing a reference changes
			// the table.
			GridReference[] gridReferences = new GridReference[gridReferencesHashtable.Count];
			gridReferencesHashtable.Values.CopyTo( gridReferences, 0 );

			foreach ( GridReference gridReference in gridReferences )
				gridReference.Dispose(  );
		}

		internal ColumnReference GetColumnReference( DataGridViewColumn column )
		{
			if ( null == column || null == column.DataGridView )
				return null;

			GridReference gridReference = GetGridReference( column.DataGridView );
			if ( null == gridReference )
				return null;

			return gridReference.GetColumnReference( column );
		}

		internal IUltraCalcReference GetCellReference( DataGridViewColumn column,  int rowIndex )
		{
			ColumnReference cref = GetColumnReference( column );

			DataGridView grid = column.DataGridView;
			// A column that cannot be resolved, or a row outside 0 to Rows.Count - 1, yields an
			// error reference named after the column instead of null. For example, rowIndex 5 on a
			// grid with 5 rows gives an error.
			if ( null == cref || rowIndex < 0 || rowIndex >= grid.Rows.Count )
				return new UltraCalcReferenceError( column.Name, "Invalid reference." );

			DataGridViewCell cell = grid.Rows[rowIndex].Cells[column.Name] ;
			return cref.GetCellReference( cell );
		}

		/// <summary>
		/// Every pair must match for the row to match, so an empty array returns true.
		/// </summary>
		internal static bool DoesRowMatchCriteria( DataGridViewRow row, NameValuePair[] nameValuePairs )
		{
			foreach ( NameValuePair nameValuePair in nameValuePairs )
			{
				DataGridViewColumn column = row.DataGridView.Columns[ nameValuePair.Name ];

				if ( ! EqualValue( row, column, nameValuePair.Value ) )
					return false;
			}

			return true;
		}

		internal static bool EqualValue( DataGridViewRow row, DataGridViewColumn column, string testVal )
		{
			// Convert.ToString turns a null cell value into an empty string. The comparison
			// ignores case, so "ABC" equals "abc".
			string cellVal = Convert.ToString( row.Cells[column.Name].Value );

			return 0 == string.Compare( cellVal, testVal, true); // This method is called only in case insensitive comparison.
		}
		
		internal static DataGridViewColumn GetColumnContext(DataGridViewRefBase reference)
		{

			ColumnReference cr = reference as ColumnReference;
			if ( null != cr )
				return cr.Column;

			CellReference celRef = reference as CellReference;
			if ( null != celRef )
				return celRef.Column;

			return null;
		}




		/// <summary>
		/// Only a RefUnAnchored wrapper is unwrapped, and only one level deep. Any other reference
		/// is returned unchanged.
		/// </summary>
		internal static IUltraCalcReference GetUnderlyingReference( IUltraCalcReference reference )
		{
			RefUnAnchored refUnAnchored = reference as RefUnAnchored;
			return null == refUnAnchored ? reference : refUnAnchored.WrappedReference;
		}



		internal UltraCalcValue GetCalcValue( object val, DataGridViewColumn column )
		{
			DataGridViewColumnCalcSettings columnCalcSettings = CalcManager.GetColumnCalcSettingsHelper( column, false );
			if ( null == columnCalcSettings )
				return new UltraCalcValue( val );

			IFormulaValueConverter fvc = columnCalcSettings.FormulaValueConverter;
			if ( null != fvc )
				return fvc.ConvertToUltraCalcValue( val, column );

			return new UltraCalcValue( val );
		}

		/// <summary>
		/// Checks run in this order: errors become text with isErrorValue set, before any converter
		/// runs. Next comes the column's converter, then null becomes DBNull. References are then
		/// followed, and only known types are returned as objects; anything else becomes a
		/// formatted string.
		/// </summary>
		internal object GetValueFromCalcValue( UltraCalcValue ultraCalcValue, IFormatProvider formatProvider, out bool isErrorValue, DataGridViewColumn column )
		{
			isErrorValue = false;
			if ( ultraCalcValue.IsError )
			{
				isErrorValue = true;
				return ultraCalcValue.ToString( formatProvider );
			}

			DataGridViewColumnCalcSettings columnCalcSettings = CalcManager.GetColumnCalcSettingsHelper( column, false );
			if ( null != columnCalcSettings )
			{
				IFormulaValueConverter fvc = columnCalcSettings.FormulaValueConverter;
				if ( null != fvc )
					return fvc.ConvertFromUltraCalcValue( ultraCalcValue, column );
			}

			// The DataGridView expects DBNull values rather than nulls.
			//
			if ( ultraCalcValue.IsNull )
				return System.DBNull.Value;

			// Follows chains of references, such as a reference whose value is itself a reference.
			// The loop stops at the first non-reference value or returns text if a reference
			// cannot be obtained.
			while ( ultraCalcValue.IsReference )
			{
				IUltraCalcReference reference = ultraCalcValue.ToReference( );
				if ( null == reference )
					return ultraCalcValue.ToString( formatProvider );

				ultraCalcValue = reference.Value;
			}

			object val = ultraCalcValue.Value;

			// Primitive types are automatically supported by Windows.Forms so just return them.
			if ( null != val && DataBindingUtils.IsKnownType( val.GetType( ) ) )
				return val;

			return ultraCalcValue.ToString( formatProvider );
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Dispose all the references in the cache.
			RemoveAllGridReferences();
		}

		#endregion
	}
}
