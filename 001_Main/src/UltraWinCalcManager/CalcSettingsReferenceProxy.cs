using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Infragistics.Win.UltraWinCalcManager
{
 
    /// <summary>
    /// CalcSettings Reference Proxy
    /// </summary>
	internal class CalcSettingsReferenceProxy : UltraCalcReferenceProxyBase, 
	                                            IDisposable
	{

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="calcManager">The CalcManager hosting the CalcSettings</param>
		/// <param name="control">The containing Control</param>
		/// <param name="calcSettings">The owning CalcSettings</param>
		public CalcSettingsReferenceProxy(IUltraCalcManager calcManager, 
		                                  Control control,
		                                  CalcSettings calcSettings) : base( calcManager )
		{
			// While a formula is set, the getter returns calcValue, so it must start from the base
			// value until the first set replaces it.
			this.calcValue = base.Value;
            this.calcSettings = calcSettings;
			// The alias is captured only here. ElementName keeps returning it even if the
			// settings' alias changes later.
			this.lastValidAliasResolved = this.calcSettings.AliasResolved;
		}

		#endregion // Constructor

		#region Overrides

		#region ElementName

		public override string ElementName
		{
			get
			{
				// we do this because our  key really isn't the same as the displayed name or the alias
				return this.lastValidAliasResolved;
			}
		}

		#endregion // ElementName

		#region Value

		public override UltraCalcValue Value
		{
			get
			{
				// A missing property short-circuits everything. The cached error value is
				// returned, and it can predate this call when the manager is not an
				// UltraCalcManager.
				if ( this.VerifyPropertyExists() == false )
				{
					// return the last error value
					return new UltraCalcValue( this.lastUltraCalcErrorValue );
				}
				// if we don't have a formula, we need to retrieve the value from the property
				else if ( null == this.calcSettings.Formula || this.calcSettings.Formula.Length == 0 )
				{
					// retreive the value
					//
					object propValue = this.GetPropertyValue();

					// if we have an owning calcmanager, raise an event so that the property value
					// can be converted to a numeric or whatever is necessary
					//
					if ( null != this.calcSettings )
					{
						UltraCalcManager calcManager = this.calcSettings.CalcManager as UltraCalcManager;

						if ( null != calcManager )
						{
							// raise the parseValue event
							//
							ParseValueEventArgs e = new ParseValueEventArgs( this.calcSettings.Control, propValue );
							// A ParseValue handler that sets Handled supplies the value itself,
							// and the TreatAsType conversion is skipped.
							calcManager.FireEvent(CalcManagerEventIds.ParseValue, e );

							// if the value was set, use it
							//
							if (e.Handled)
							{
								propValue = e.Value;
							}
							else
							{
								// if the treatAsType is defined, try to convert the value
								try
								{
									// A failed conversion becomes a Data error that carries the
									// exception message. It is raised as a formula error and shown
									// through the error provider instead of being thrown to the
									// caller.
									propValue = this.ConvertToTreatAsType( propValue );
								}
								catch ( Exception ex )
								{
									// make sure we have a manager
									if ( null != calcSettings.CalcManager )
									{
										// Use the exception as the error text
										string exStr = ex.Message;

										// create the source of the error value
										this.lastUltraCalcErrorValue = new UltraCalcErrorValue( UltraCalcErrorCode.Data,
																										exStr);

										// set the other strings
                                        FormulaCalculationErrorEventArgs computeErrorArgs = 
                                            this.calcSettings.CalcManager.RaiseFormulaError( 
                                                this, 
                                                this.calcSettings.ErrorValue,
                                                this.lastUltraCalcErrorValue, this.GetDefaultErrorIcon());

										this.lastErrorMessage = computeErrorArgs.ErrorDisplayText;
										this.lastErrorIcon = computeErrorArgs.ErrorDisplayIcon;

										// verify the error provider
										this.VerifyErrorProvider();

										// return the lastUltraCalcErrorValue
										return new UltraCalcValue( this.lastUltraCalcErrorValue );
									}

								}

							}

						}

					}
                
					// make sure the error provider is okay
					this.VerifyErrorProvider();

					// return the value
					return new UltraCalcValue( propValue );
				}
				else 
				{
					// return the value
					return this.calcValue;
				}

			}

			set
			{
				// Restoring the saved flag instead of writing false keeps it true for an outer
				// call when sets nest.
				bool oldInSetValue = this.isInSetValue;

				this.isInSetValue = true;

				try
				{
					// reset the backing store
					this.calcValue = value;

					// use the property setter to initialize everything
					//
					this.SetPropertyValue( this.calcValue );
				}
				finally
				{
					this.isInSetValue = oldInSetValue;
				}

			}
		}

		#endregion // Value

		#region Context

		/// <summary>
		/// Context
		/// </summary>
        public override object Context
		{
			// Requires calcSettings to be non-null. The constructor stores it without checking.
			get
			{
				// when we have a calcSettings, we want to return the control
                return this.calcSettings.control;
			}
		}

		#endregion // Context

		#endregion // Overrides

		#region Private/Internal

        #region Private Variables

		private UltraCalcErrorValue lastUltraCalcErrorValue;

        private CalcSettings calcSettings;
        private ErrorProvider calcErrorProvider;

		internal string lastErrorMessage;

        private Icon lastErrorIcon;

		private UltraCalcValue calcValue;

		private string lastValidAliasResolved;

		private bool isInSetValue ;

        #endregion // Private Variables

        #region Properties

        #region CalcErrorProvider

        /// <summary>
        /// Created lazily the first time an error is displayed, and released in Dispose.
        /// </summary>
        private ErrorProvider CalcErrorProvider
        {
            get
            {
                if ( null == this.calcErrorProvider )
                {
                    this.calcErrorProvider = new ErrorProvider();
                }
                return this.calcErrorProvider;
            }
        }

        #endregion // CalcErrorProvider

		#region IsInSetValue

		internal bool IsInSetValue
		{
			get
			{
				return this.isInSetValue;
			}
		}

		#endregion // IsInSetValue

		#endregion // Properties

        #region Methods

        #region GetPropertyValue

        /// <summary>
        /// Precondition: PropertyName must name an existing property. An unknown name gives a null
        /// descriptor, and GetValue would throw a NullReferenceException, which is why the Value
        /// getter calls VerifyPropertyExists first.
        /// </summary>
        private object GetPropertyValue( )
        {
            // clear all the error properties
            //
            this.lastErrorMessage = null;

			// Get the properties dynamically so any newly added controls are validated.
			//
			PropertyDescriptorCollection propCollection = TypeDescriptor.GetProperties( this.calcSettings.control );			
			
			// get the property descriptor based on the propertyName
            PropertyDescriptor propertyDescriptor = propCollection[ this.calcSettings.PropertyName ];

            // retrieve the value
            return propertyDescriptor.GetValue( this.calcSettings.Control );
        } 

        #endregion // GetPropertyValue
	
        #region SetPropertyValue

		// Internal because it is needed in the CalcSettings class.
		internal void SetPropertyValue( UltraCalcValue newCalcValue )
		{
			// first, make sure that we still have a valid property before
			// attempting to assign
			if ( this.VerifyPropertyExists() == false )
				return;

			// this is the value that will get assigned
			object valueToAssign = newCalcValue.Value;

			// if it is an error value, we need to negotiate with the manager
			// to determine what we assign
			if ( valueToAssign is UltraCalcErrorValue )
			{
				// set the internal variable jsut to make things easier
				this.lastUltraCalcErrorValue = (UltraCalcErrorValue)valueToAssign;

				// raise the error event off the ref proxy
                FormulaCalculationErrorEventArgs computeErrorArgs = 
                    this.calcSettings.CalcManager.RaiseFormulaError( 
                        this, 
                        this.calcSettings.ErrorValue, 
                        this.lastUltraCalcErrorValue,
                        this.GetDefaultErrorIcon());

				// now get the error message
				//  
				this.lastErrorMessage = computeErrorArgs.ErrorDisplayText;
				this.lastErrorIcon = computeErrorArgs.ErrorDisplayIcon;


				// we'll assign our valueToAssign to whatever the errorArg retured
               valueToAssign = computeErrorArgs.ErrorValue;
			}
			else
			{
				// A pending formula syntax error keeps its message. Only a good value with no
				// syntax error clears it.
				if (!this.HasFormulaSyntaxError)
				{
					this.lastErrorMessage = null;
				}

				// make sure we don't hold on to a stale errVal
				this.lastUltraCalcErrorValue = null;
			}

			// make sure our error provider is all set...
			this.VerifyErrorProvider();

			// before assigning, we need to check the manager to see if this valueToAssign should be
			// formatted.
			// retrieve the propertyDescriptor from the controlType
            PropertyDescriptorCollection propCollection = TypeDescriptor.GetProperties( this.calcSettings.control );
            PropertyDescriptor propertyDescriptor = propCollection[ this.calcSettings.PropertyName ];

            UltraCalcManager calcManager = this.calcSettings.CalcManager as UltraCalcManager;
            if (null != calcManager)
            {
                FormatValueEventArgs e = new FormatValueEventArgs(this.calcSettings.control ,
																    valueToAssign ,
																    propertyDescriptor.PropertyType ,
																    newCalcValue);

				// FormatValue fires for every assignment, error or not. Handlers see the target
				// property type and the original calc value, and e.Value replaces what is
				// assigned.
				calcManager.FireEvent(CalcManagerEventIds.FormatValue, e);

                // store the value
                //
                valueToAssign = e.Value;
            }
            
            
			// now assign the value
			// 

			// Wrap in try/catch blocks and ignore any errors, since these errors are thrown
			// in a timer thread and cannot naturally be handled 
			// Note that the errors are most likely caused by using properties of objects
			// where the type is specified as object (e.g. SelectedItem which is of
			// DateTimeItem etc.)
			try
			{
				// if it is already an object, just assign
				if ( propertyDescriptor.PropertyType == typeof(object) )
				{
					// never can throw an exception because it's already an object
					propertyDescriptor.SetValue(this.calcSettings.Control, valueToAssign);
					return;
				}
			}
			catch{}

			object propValue = null;
            try
            {
				// Use TypeConverter to test to see if can convert and to do the conversion.
				//
					TypeConverter converter = propertyDescriptor.Converter;
					// A null valueToAssign throws here and the exception is swallowed. The
					// IConvertible step is skipped for null, so null reaches the final raw
					// SetValue.
					if ( converter.CanConvertFrom( valueToAssign.GetType( ) ) )
					{
						propValue = converter.ConvertFrom( valueToAssign );
				
						// If the converter returns an equal value, nothing is assigned here.
						// Control falls through to ChangeType and then to raw assignment.
						if ( ! Object.Equals( valueToAssign, propValue ) )
						{
							propertyDescriptor.SetValue(this.calcSettings.Control, propValue);
							return;
						}
					}
            }
            catch{}

            // just set the value
			if ( valueToAssign is IConvertible )
			{
				try
				{
					// Convert.ChangeType rounds to even, so a double 2.5 going into an Int32
					// property becomes 2 and 3.5 becomes 4.
					propValue = Convert.ChangeType( valueToAssign, propertyDescriptor.PropertyType );

					if ( ! Object.Equals( valueToAssign, propValue ) )
					{
						propertyDescriptor.SetValue(this.calcSettings.Control, propValue);
						return;
					}
				}
				catch
				{
				}
			}

            try
            {
				// Last resort: assign the unconverted value. Any failure is swallowed, so the
				// property silently keeps its old value.
				if ( propertyDescriptor.PropertyType != typeof(object) )
				{
					// if there was a problem, just set the value
					propertyDescriptor.SetValue(this.calcSettings.Control, valueToAssign);
					return;
				}
            }
            catch{}
        }
			
        #endregion // SetPropertyValue

        #region VerifyErrorProvider

        internal void VerifyErrorProvider( )
        {
			// The provider is cleared when alignment is None, when there is no current error, or
			// when the error handlers returned no icon.
			bool disableErrorProvider = CalcErrorIconAlignment.None == this.calcSettings.ErrorIconAlignmentResolved;
			bool hasError = null != this.lastUltraCalcErrorValue;
			if ( disableErrorProvider || !hasError || null == this.lastErrorIcon )
			{
				this.ClearErrorProvider();
				return;
			}

			// Any alignment not mapped below falls back to MiddleRight.
			System.Windows.Forms.ErrorIconAlignment errorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;

			switch ( this.calcSettings.ErrorIconAlignmentResolved )
			{
				case CalcErrorIconAlignment.BottomLeft:
					errorIconAlignment = System.Windows.Forms.ErrorIconAlignment.BottomLeft;
					break;

				case CalcErrorIconAlignment.BottomRight:
					errorIconAlignment = System.Windows.Forms.ErrorIconAlignment.BottomRight;
					break;

				case CalcErrorIconAlignment.MiddleLeft:
					errorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
					break;

				case CalcErrorIconAlignment.MiddleRight:
					errorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
					break;

				case CalcErrorIconAlignment.TopLeft:
					errorIconAlignment = System.Windows.Forms.ErrorIconAlignment.TopLeft;
					break;

				case CalcErrorIconAlignment.TopRight:
					errorIconAlignment = System.Windows.Forms.ErrorIconAlignment.TopRight;
					break;
			}

			// now associate the error
			// 
			// Only update the Icon if it differs from the current icon, because the
			// ErrorProvider gives the same icon a new handle when it is assigned.
			//
			if ( this.calcSettings.CalcManager is UltraCalcManager )
			{
				if ( this.CalcErrorProvider.Icon != this.lastErrorIcon )
					this.CalcErrorProvider.Icon = this.lastErrorIcon;
			}

			// assign the last error message
			//
			this.CalcErrorProvider.SetIconAlignment(this.calcSettings.control, errorIconAlignment);
			this.CalcErrorProvider.SetError(this.calcSettings.control, this.lastErrorMessage);

        }        

        #endregion // VerifyErrorProvider

        #region ClearErrorProvider

        private void ClearErrorProvider()
        {
            // Only an already created provider is cleared, so clearing never allocates an
            // ErrorProvider through the lazy getter.
            if (null != this.calcErrorProvider)
                this.calcErrorProvider.SetError( this.calcSettings.control, null);
        }

        #endregion // ClearErrorProvider

		#region GetDefaultErrorIcon

		private Icon GetDefaultErrorIcon( )
		{
			Icon defaultIcon = null;

			// The ErrorIcon property lives on the CalcManager component.
			//
			if ( null != this.calcSettings && null != this.calcSettings.CalcManager &&
				this.calcSettings.CalcManager is UltraCalcManager )
			{
				defaultIcon = ((UltraCalcManager)this.calcSettings.CalcManager).ErrorIcon;
			}

			return defaultIcon;
		}

		#endregion // GetDefaultErrorIcon

		#region VerifyPropertyExists

		/// <summary>
		/// For managers other than UltraCalcManager this returns false without recording any error,
		/// so the cached error value is left as it was.
		/// </summary>
		private bool VerifyPropertyExists()
        {
			// first, check to see if the properties propname is set
			if ( !this.calcSettings.DoesPropertyExist( this.calcSettings.PropertyName ) )
			{
				// if the problem is that we don't have a propname, we need to set the errorValue
				if (this.calcSettings. CalcManager is UltraCalcManager )
 				{
					// set up an error value
					string errMsg = SR.GetString("CalcSettingsPropertyName_Not_Set");
                    
					// clear out any old error stuff
					this.lastUltraCalcErrorValue = new UltraCalcErrorValue( UltraCalcErrorCode.Data,
																				errMsg );

					// raise the error off the manager
					FormulaCalculationErrorEventArgs computeErrorArgs = 
                        this.calcSettings.CalcManager.RaiseFormulaError( this, 
																				this.calcSettings.ErrorValue,
																				this.lastUltraCalcErrorValue,
																				this.GetDefaultErrorIcon());

					// store away the error message and icon
					//
					this.lastErrorMessage = computeErrorArgs.ErrorDisplayText;
					this.lastErrorIcon = computeErrorArgs.ErrorDisplayIcon;

					// clear and update any errormessages
					this.VerifyErrorProvider();
				}            
			
				// we do not have a property
				return false;
			}

			return true;

        }        

        #endregion // VerifyPropertyExists

		#region ConvertToTreatAsType

		private object ConvertToTreatAsType( object originalValue )
		{
			Type treatAsType = this.calcSettings.TreatAsType;
            // No conversion is done for a null or object TreatAsType, a null value, or a value
            // that already has that type. Conversion uses the current culture, and its exceptions
            // propagate to the caller.
            if (treatAsType == null || treatAsType == typeof(object) || originalValue == null || originalValue.GetType() == treatAsType)
                return originalValue;
   
           
            // just use the Convert.ChangeType
            return Convert.ChangeType(originalValue, treatAsType, CultureInfo.CurrentCulture);
		}

		#endregion // ConvertToTreatAsType

		#region Dispose
		//
		// IDisposable Implementation to allow clients to explicitly Dispose the reference proxy, cleaning
		// up the error provider.
		//
		/// <summary>
		/// Explicitly cleans up resources for the calcsettings-reference proxy. Must be done explicitly because
		/// the proxy is alive as long as the CalcManager, meaning that we would have to wait for the CalcManager
		/// to be disposed before finalizing/relasing resources -- logically this is too late.
		/// </summary>
		public void Dispose()
		{
			// Safe to call twice, because the second call finds the provider already null.
			if (null != this.calcErrorProvider)
			{
				this.ClearErrorProvider();
				
				this.calcErrorProvider.Dispose();
				this.calcErrorProvider = null;
			}
		}

		#endregion Dispose
        
        #endregion // Methods

		#endregion // Private/Internal
	}
}
