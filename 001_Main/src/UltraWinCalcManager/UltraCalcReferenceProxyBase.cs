using System;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCalcManager
{

	/// <summary>
	/// Base for any reference proxy classes
	/// </summary>
	internal abstract class UltraCalcReferenceProxyBase : FormulaRefBase
	{
		#region Member vars

		/// <summary>
		/// Never null after construction, since the constructor rejects null and nothing else
		/// assigns this field.
		/// </summary>
		private IUltraCalcManager calcManager;

		#endregion // Member vars

		#region Constructor

		internal UltraCalcReferenceProxyBase( IUltraCalcManager calcManager )
		{
			if ( null == calcManager )
				throw new ArgumentNullException( SR.GetString( "LE_Exception_20" ) );

            this.calcManager = calcManager;
		}

		#endregion // Constructor

		#region Overrides

		#region FindItem

		/// <summary>
		/// A proxy has no child items, so this always returns null.
		/// </summary>
		/// <param name="name">The name of the item.</param>
		/// <param name="index">The index of the item.</param>
		/// <param name="isRelative">Whether the index is relative.</param>
		/// <returns>Always null.</returns>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			// A proxy is a leaf. Every lookup in this region returns null whatever the name or
			// index.
			return null;
		}

		/// <summary>
		/// A proxy has no child items, so this always returns null.
		/// </summary>
		/// <param name="name">The name of the item.</param>
		/// <param name="index">The index of the item.</param>
		/// <returns>Always null.</returns>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			return null;
		}


		/// <summary>
		/// Returns the reference by the specified name.
		/// </summary>
		/// <param name="name">The name of the reference.</param>
		/// <returns>The reference or null, if this reference does not have a reference with such a name.</returns>
		public override IUltraCalcReference FindItem( string name )
		{
			return null;
		}

		/// <summary>
		/// Returns the reference by the specified name.
		/// </summary>
		/// <param name="name">The name of the reference.</param>
		/// <returns>The reference or null, if this reference does not have a reference with such a name.</returns>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return null;
		}

		/// <summary>
		/// Returns the reference by the specified name.
		/// </summary>
		/// <param name="name">The name of the reference.</param>
		/// <returns>The reference or null, if this reference does not have a reference with such a name.</returns>
		public override IUltraCalcReference FindAll( string name )
		{
			return null;
		}

		#endregion // FindItem

		#region BaseParent/AbsoluteName

		/// <summary>
		/// Returns reference's base parent. Level up the parent hierarchy until the parent is null.
		/// </summary>
		public override RefBase BaseParent
		{
			get
			{
				// With no parent, FindRoot returns this proxy itself.
				return null;
			}
		}
		#endregion // BaseParent/AbsoluteName

		#region ElementName

		/// <summary>
		/// AbsoluteName
		/// </summary>
		public override string AbsoluteName
		{
			get
			{
				// A proxy is always addressed from the root. For example, ElementName "Total"
				// gives "//Total".
				return "//" + this.ElementName;
			}
		}

		#endregion // ElementName

		#endregion // Overrides

		#region Virtual Overrides

		#region FindRoot

		/// <summary>
		/// Finds the root by traversing the BaseParent hierarchy until the
		/// parent is null.
		/// </summary>
		/// <returns>This reference, since a proxy has no parent.</returns>
		protected override RefBase FindRoot( )
		{
			return this;
		}

		#endregion // FindRoot
		
		#region CreateReference

		/// <summary>
		/// Creates and returns a new reference by parsing the provided reference.
		/// </summary>
		/// <param name="inReference">The reference to parse in order to create a new reference.</param>
		/// <returns>Reference created by parsing the provided reference.</returns>
		public override IUltraCalcReference CreateReference( string inReference )
		{
			UltraRefParser rp = UltraRefParser.ParseReference( inReference );
			// When the first part names this proxy (ignoring case), the proxy itself is returned
			// and the manager is not consulted.
			if ( string.Compare( ElementName, rp.RootName, true ) == 0 )
				return this;

			// Any other name is looked up through the manager. A miss yields an
			// UltraCalcReferenceError carrying the text instead of null, so callers always get a
			// reference back.
			IUltraCalcReference reference = this.calcManager.GetReference( inReference );
			if ( null == reference )
				return new UltraCalcReferenceError( inReference, "Could not find Reference" );

			return reference;
		}

		/// <summary>
		/// Builds a reference represented by the given RefParser object.
		/// </summary>
		/// <param name="buildRP">RefParser for which to build and return a reference.</param>
		/// <param name="forceDataRef">A reference could at compile-time turn out to be either a formula reference or a data reference. In this case if a formula reference is requested, Value calculation of formulas would end up causing ciruclar references and system running out of memory. This flag provides a work around that.</param>
		/// <returns>This reference if the first name in the path is this proxy's name; otherwise the reference built by the base class.</returns>
		protected override IUltraCalcReference BuildReference( RefParser buildRP, bool forceDataRef )
		{
			// Indexing part 0 assumes the parser produced at least one part. This uses the same
			// case-insensitive self-match as CreateReference; anything else goes to the base
			// class.
			if ( string.Compare( buildRP[0].Name, ElementName, true ) == 0 )
				return this;

			return base.BuildReference( buildRP, forceDataRef );
		}

		#endregion // CreateReference

		#region ResolveReference

		/// <summary>
		/// Resolves the specified reference and returns a new reference.
		/// </summary>
		/// <param name="reference">The reference being resolved.</param>
		/// <param name="referenceType">The type of reference being resolved.</param>
		/// <returns>The resolved reference.</returns>
		public override IUltraCalcReference ResolveReference( IUltraCalcReference reference, ResolveReferenceType referenceType )
		{
			// No resolution is done. The argument comes back unchanged for every referenceType.
			return reference;
		}

		#endregion // ResolveReference

		#endregion // Virtual Overrides

	}
}
