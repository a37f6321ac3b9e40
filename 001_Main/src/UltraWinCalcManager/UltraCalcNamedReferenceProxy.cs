using Infragistics.Win.CalcEngine;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Name reference proxy
	/// </summary>
	internal class UltraCalcNamedReferenceProxy : UltraCalcReferenceProxyBase
	{
		#region Member vars

		private NamedReference namedReference;
		private UltraCalcValue calcValue;

		#endregion // Member vars

		#region Constructor

		/// <summary>
		/// Base constructor
		/// </summary>
        /// <param name="calcManager">The CalcManager hosting the NamedReference</param> 
        /// <param name="namedReference">The owning NamedReference</param>
		public UltraCalcNamedReferenceProxy( IUltraCalcManager calcManager, NamedReference namedReference ) : base( calcManager )
		{
			// base.Value runs the base getter, not the override below, so the stored result starts
			// as whatever the base proxy holds.
			this.calcValue = base.Value;
			this.namedReference = namedReference;
		}

		#endregion // Constructor

		#region Overrides

		#region ElementName

		public override string ElementName
		{
			get
			{
				// The element name is the reference's Key, so changing the Key changes the name
				// the proxy reports.
				return this.namedReference.Key;
			}
		}

		#endregion // ElementName

		#region Value

		public override UltraCalcValue Value
        {
            get

            {
				// A formula that does not compile has no result but its syntax error.
				if ( this.HasFormulaSyntaxError )
					return new UltraCalcValue( new UltraCalcErrorValue( UltraCalcErrorCode.Value, this.Formula.SyntaxError ) );

				// A syntax error only masks the stored value. The stored value itself is kept and
				// shows again once the formula compiles.
				return this.calcValue;
            }
            set
            {
				if ( null != value )
				{
					UltraCalcErrorValue errVal = value.Value as UltraCalcErrorValue;
               
					// Error values are reported on every set, even when unchanged, but only when
					// the reference belongs to a collection.
					if ( errVal != null && null != this.namedReference.ParentCollection )
					{
						// Use the overload that takes a display icon so that the manager
						// is not queried for it.
						//
						this.namedReference.ParentCollection.CalcManager.RaiseFormulaError( this, null, errVal, null);
					}
				}
 
				// if we have a namedReference and it's value is different, raise the event
				//
                if (this.calcValue != value)
				{
                    // set the value
                    this.calcValue = value;

                    // raise the event 
                    if ( null != this.namedReference.ParentCollection )
                    {
						// Only an UltraCalcManager raises the change event. With any other manager
						// the new value is still stored, but no event is raised.
						UltraCalcManager calcManager = this.namedReference.ParentCollection.CalcManager as UltraCalcManager;
						if(null != calcManager)
						{
							calcManager.RaiseNamedReferenceResultChanged(this.namedReference);
						}
                    }
                }
            }
        }

		#endregion // Value

		#region IsFormulaReference
		
		internal bool IsFormulaReference 
		{ 
			get 
			{ 
				// True whenever a formula is assigned, even one with a syntax error.
				return !( null == this.Formula );
			}
		}

		#endregion // IsFormulaReference

		#region Context

		/// <summary>
		/// Context
		/// </summary>
        public override object Context
		{
			get
			{
				// The owning NamedReference is the context that appears in ValueDirtiedEventArgs
				// for named references.
				return this.namedReference;
			}
		}

		#endregion // Context

		#endregion // Overrides
	}
}
