using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Component that derives from this class can be added to the calcmanagers components collection 
    /// and when you set its CalcManager property, the library can provide functionality to the 
    /// calcmanager calculations like registering functions. You would have to implement methods 
    /// like ExecuteMethod in your derived class to create functions and return their result objects 
    /// to be evaluated in a formula calculation.
	/// </summary>
	[ToolboxItemFilter( "System.Windows.Forms", ToolboxItemFilterType.Allow ), ToolboxBitmap( typeof( UltraCalcManager ), "ToolboxBitmaps.CLR2.UltraCalcUserDefinedLibraryBase.bmp" )]
	public abstract class UltraCalcUserDefinedLibraryBase : System.ComponentModel.Component
	{
		/// <summary>
		/// Protected constructor
		/// </summary>
		protected UltraCalcUserDefinedLibraryBase( ) : base( )
		{
		}

		private Infragistics.Win.CalcEngine.IUltraCalcManager calcManager;

		/// <summary>
		/// UltraCalcManager
		/// </summary>
        [Browsable(false)]
        [DefaultValue( null )]
		public Infragistics.Win.CalcEngine.IUltraCalcManager CalcManager
		{
            get
            {
				return this.calcManager;
            }
            set
            {
                // Assigning the same manager again does nothing, so it is neither registered twice
                // nor subscribed to Disposed twice.
                if ( this.calcManager != value )
                {
                    // unhook the manager
                    //
					if ( null != this.ConcreteCalcManager )
                        this.ConcreteCalcManager.Disposed -= new EventHandler(OnCalcManagerDisposed);

                    // The old manager's handler must be removed before this assignment, because
                    // ConcreteCalcManager reads this field. Swapping the order would unhook the
                    // new manager instead.
                    this.calcManager = value;

                    // Register the library with the new manager so that it is hooked
                    // even when the library was added through code.
					if ( null != this.ConcreteCalcManager )
					{
						// Only a concrete UltraCalcManager is registered and watched. Any other
						// IUltraCalcManager is stored but never registered. The assembly passed is
						// the derived type's.
						this.ConcreteCalcManager.RegisterUserDefinedFunctionLibrary(this.GetType().Assembly);

						this.ConcreteCalcManager.Disposed += new EventHandler(OnCalcManagerDisposed);
					}
                }

            }
        }

        /// <summary>
        /// OnManagerDisposed
        /// </summary>
        private void OnCalcManagerDisposed(object sender, EventArgs e)
        {
            if (null != this.ConcreteCalcManager)
            {
                this.ConcreteCalcManager.Disposed -= new EventHandler(OnCalcManagerDisposed);
                // Drops the disposed manager, so the CalcManager getter returns null afterwards.
                this.calcManager = null;
            }
        }

        private UltraCalcManager ConcreteCalcManager
        {
            get
            {
                // Null both when no manager is set and when the manager is another
                // IUltraCalcManager implementation.
                return this.calcManager as UltraCalcManager;
            }
        }
	}

}
