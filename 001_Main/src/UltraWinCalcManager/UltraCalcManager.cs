using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using CalcEngine=Infragistics.Win.CalcEngine;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCalcManager
{
	#region UltraCalcManager

	/// <summary>
	/// Provides integrated calculation services to enable editable cells, grouping of cells into summaries, and named calculations of formulas.
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow), 
	Designer(typeof(UltraCalcManagerDesigner)), 
	ProvideProperty("CalcSettings",typeof(Control)),
	ProvideProperty("ColumnCalcSettings",typeof(DataGridViewColumn)), 
	ProvideProperty("UseInCalcManager",typeof(DataGridView)),
	Infragistics.Shared.UltraLicense("UltraCalcManager"),
	DefaultEvent("ValueDirtied"), 
	DefaultProperty("CalcFrequency"),
	ToolboxBitmap(typeof(UltraCalcManager), "ToolboxBitmaps.CLR2.UltraCalcManager.bmp"), 
	LocalizedDescription("LD_UltraCalcManager")]
	public class UltraCalcManager : UltraComponentBase, IExtenderProvider, CalcEngine.IUltraCalcManager, ISupportInitialize, Infragistics.Win.UltraWinCalcManager.FormulaBuilder.IFormulaBuilderInfo, IUltraLicensedComponent
	{
		#region Private Vars

		// License validator
		private UltraLicense license = null;

		// Custom event manager to support local and global events routing
		private CalcManagerEventManager eventManager = null;

		/// <summary>
		/// This is true between BeginInit and EndInit. Meanwhile VerifyReCalc does nothing and
		/// NamedReferencesCollection.Insert skips engine registration.
		/// </summary>
		internal bool initializing = false;
		internal bool isDisposing = false;

		// The container that is registered with the calc manager.
		//
		private ContainerControl containingControl = null;

		// Controls whether calculations are performed synchronously or asynchronously.
		//
		private CalcFrequency calcFrequency = CalcFrequency.Asynchronous;

		// Collection of NamedReferences added by the customer.
		//
		private NamedReferencesCollection namedReferences = null;
		
		// Tracks whether calculations are suspended. The count is incremented for
		// each request to suspend, and decremented for each request to resume
		// calculations. Calculations are resumed only if this value reaches zero.
		//
		private int calcSuspended = 0;
		
		// Contains objects that store the "calculation settings" for controls
		// on the form.
		//
		private System.Collections.Hashtable calcSettingsHashTable = null;

		// The underlying calculation engine. Lazily created.
		//
		private CalcEngine.UltraCalcEngine calcEngine = null;
		
		// Collection of IUltraCalcParticipants that have been added by the customer (the non-extender
		// provider style).
		//
		private System.Collections.Hashtable calcParticipants = null;

		// Indicates whether the current calculations are dirty (i.e. whether source
		// points have changed and calcs needs to be recomputed).
		private bool isCalcDirty = true;

		// Timer instance for handling timed calculations
		//
		private System.Windows.Forms.Timer timer = null;

		private CalcErrorIconAlignment errorIconAlignment = CalcErrorIconAlignment.Default;
		/// <summary>
		/// The stream stays open for the life of the manager and is closed in Dispose.
		/// </summary>
		private System.IO.Stream defaultIconStream = null;
		private System.Drawing.Icon DEFAULT_ErrorIcon = null;
		private System.Drawing.Icon errorIcon = null;

		// Default values for the asynchronous calc interval and duration.
		//
		private const int DEFAULT_AsynchronousCalcInterval = 10;
		/// <summary>
		/// Both defaults are in milliseconds and also feed the DefaultValue attributes of their
		/// properties.
		/// </summary>
		private const int DEFAULT_AsynchronousCalcDuration = 50;

		// Specifies the time between ticks for asynchronous calculations.
		//
		private int asynchronousCalcInterval = UltraCalcManager.DEFAULT_AsynchronousCalcInterval;

		// Specifies the length of each asynchronous recalcuation, in milliseconds.
		//
		private int asynchronousCalcDuration = UltraCalcManager.DEFAULT_AsynchronousCalcDuration;

		// Last time we ticked the timer
		//
		private long lastTickTime = -1;

		// The comparer, used to sort the nodes of the reference tree
		//
		private RefNodeComparer refNodeComparer = null;

		// The comparer, used to sort the function descriptors
		//
		private FunctionComparer functionComparer = null;

		// Hashtable of the formulas that give us circularity to prevent showing the msg box for each circularity for
		// the same formula
		//
		private System.Collections.Hashtable circularityFormulasTable = null;

		// sub object prop change notifications
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		// Cached invalid characters for use with named references.
		//
		private static char[] invalidReferenceNameCharacters = null;

		/// <summary>
		/// calc event ids
		/// </summary>
		static private readonly object EVENT_CALCULATIONSCOMPLETED					= new object();
		/// <summary>
		/// Each key is used by a public event's accessors and by the matching On method, so the two
		/// must use the same key.
		/// </summary>
		static private readonly object EVENT_FORMULASYNTAXERROR						= new object();
		static private readonly object EVENT_FORMULAREFERENCEERROR					= new object();
		static private readonly object EVENT_FORMULACALCULATIONERROR				= new object();
		static private readonly object EVENT_FORMULACIRCULARITYERROR					= new object();
		static private readonly object EVENT_VALUEDIRTIED							= new object();
		static private readonly object EVENT_CALCENGINEDIRTYVALUE					= new object();
		static private readonly object EVENT_CALCENGINERECALCVALUE					= new object();
		static private readonly object EVENT_FORMATVALUE							= new object();
		static private readonly object EVENT_PARSEVALUE								= new object();
		static private readonly object EVENT_NAMEDREFERENCERESULTCHANGED			= new object();

		// A quick way to extract milliseconds from the difference of two dates
		//
		private static readonly int DEFAULT_TicksPerMilli = 10000;
		
		// Constants for the NamedReferences common categories
		//
		private static readonly string NamedReferencesAllCategoryName = SR.GetString("NamedReference_Category_All");
		/// <summary>
		/// These are the localized names of the special All and Unassigned folders.
		/// GetNamedReferenceNodes recognizes them by exact comparison.
		/// </summary>
		private static readonly string NamedReferencesUnassignedCategoryName = SR.GetString("NamedReference_Category_Unassigned");

		// List of named references and CalcSettings that were added to the collection and still do not
		// have an assigned CalcReferenceProxy. The underlying formula compilation is deferred until
		// the EndInit() time.
		//
		private System.Collections.ArrayList referencesForDeferredFormulaCompilation = null;

		// Prevents re-entrant recalculations.
		private bool reCalcInProgress = false;

		// Hashtable to hold DataGridViewColumnCalcSettings.
		private System.Collections.Hashtable dataGridViewCalcSettingsHashTable = null;
	
		// DataGridViewReferenceManager. Lazily instantiate it.
		private DataGridViewReferenceManager dataGridViewReferenceManager = null;

		// Whether each grid is used in the calc manager, by grid; a grid not in it is used.
		private System.Collections.Hashtable useInCalcManager = new System.Collections.Hashtable();

		#endregion Private Vars

		#region InnerClass

		// Event handler delegates for delayed creation of the calc reference proxies.
		// 
		private delegate void DelayCreateCalcReferenceProxyEventHandler( CalcSettings calcSettings );
		/// <summary>
		/// In design mode these delegates are used with BeginInvoke, so the proxy or column
		/// reference is created after the current message.
		/// </summary>
		private delegate void DelayCreateColumnCalcReferenceProxyEventHandler( DataGridViewColumnCalcSettings calcSettings );

		#endregion InnerClass

		#region Constructor

		/// <summary>
		/// This runs once, before the first manager is used, so the parser's messages come from the
		/// customizable resources.
		/// </summary>
		static UltraCalcManager()
		{
			// Route the parser's string resources through the customizable resources.
			//
			PerCederberg.Grammatica.Parser.Resources.SR.ResourceCustomizer = new PerCederberg.Grammatica.Parser.Resources.SR.StringResourceCallback( GetCustomizedResource );
		}

		/// <summary>
		/// Initializes a new UltraCalcManager.
		/// </summary>
		public UltraCalcManager()
		{
			// Validate the license
			//
			try
			{
				// Without a license file the error is ignored and license stays null.
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraCalcManager), this) as Infragistics.Shared.UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
			}

			// Set up the default error icon.
			//
			this.InitializeErrorIcon( );
		}

		/// <summary>
		/// Initializes a new UltraCalcManager.
		/// </summary>
		public UltraCalcManager( System.ComponentModel.IContainer container ) : this()
		{
			// A null container is allowed, and the manager then belongs to no container.
			if ( container != null )
				container.Add(this);
		}
		#endregion
				
		#region Dispose

		/// <summary>
		/// Disposes of all resources used for this UltraCalcManager. Typically called when the manager is removed from the form. 
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// This must be set before the references below are removed. Each removal dirties the
			// calculations and would otherwise start a recalculation, which ReCalcInternal skips
			// while isDisposing is true.
			this.isDisposing = true;

			// Unhook the sub object events from the collections as well.
			//
			if ( null != this.namedReferences )
				this.namedReferences.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// assure all the controls are not being hooked anymore
			if (this.calcSettingsHashTable != null)
			{
				// The keys are copied first because SetCalcSettings(control, null) removes entries
				// from the table being enumerated.
				ICollection keys	= this.calcSettingsHashTable.Keys;

				ArrayList tempControls = new ArrayList( );

				foreach (Control control in keys)
					tempControls.Add(control);

				foreach (Control control in tempControls)
					SetCalcSettings(control, null);
			}

			// Remove all locally added CalcParticipants
			//
			if ( this.calcParticipants != null )
			{
				ICollection keys				= this.calcParticipants.Keys;
				
				// The names are copied before detaching, so the loop never enumerates the live
				// table while participants are released.
				ArrayList tempParticipantList = new ArrayList( );

				foreach (string name in keys )
					tempParticipantList.Add( name );

				foreach (string name in tempParticipantList )
					((CalcEngine.IUltraCalcParticipant)(this.calcParticipants[name])).CalcManager			= null;
			}

			this.DisposeDataGridViewReferenceManager( );

			if ( null != this.defaultIconStream )
				this.defaultIconStream.Close( );

			// The engine itself is kept. Only its event handlers are removed.
			this.DisposeCalcEngine( );
			this.DisposeTimer( );
			this.DisposeErrorIcon( );

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Properties

		#region Private Properties

		internal Hashtable CalcSettingsHashTable
		{
			get 
			{
				if (this.calcSettingsHashTable == null)
					this.calcSettingsHashTable = new Hashtable();

				return this.calcSettingsHashTable;
			}
		}

		/// <summary>
		/// Provides most of the functionality of the UltraCalcManager component.
		/// </summary>
		[Browsable(false),EditorBrowsable( EditorBrowsableState.Never)]
		private CalcEngine.UltraCalcEngine CalcEngine 
		{
			get 
			{
				// The engine is created on first use of this property. Code that must not create
				// it reads the field instead.
				if (this.calcEngine == null)
					this.CreateCalcEngine();

				return this.calcEngine;
			}
		}
        
        /// <summary>
        /// Returns the DesignerHost for this component.
        /// </summary>
		internal IDesignerHost DesignerHost
        {
            get
            {
                return this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            }
        }

		internal Hashtable CalcParticipants
		{
			get
			{
				if ( this.calcParticipants == null )
					this.calcParticipants = new Hashtable( );
				
				return this.calcParticipants;
			}
		}

		private System.Windows.Forms.Timer Timer
		{
			// The timer is lazily created.
			//
			get
			{
				if ( this.timer == null )
					this.CreateTimer( );
				
				return this.timer;
			}
		}

		internal ArrayList ReferencesForDeferredFormulaCompilation
		{
			get
			{
				if ( null == this.referencesForDeferredFormulaCompilation )
					this.referencesForDeferredFormulaCompilation = new ArrayList( );

				return this.referencesForDeferredFormulaCompilation;
			}
		}

		internal bool IsInDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		/// <summary>
		/// Comparer for ReferenceNodes
		/// </summary>
		private RefNodeComparer RefNodeComparer
		{
			get
			{
				if (this.refNodeComparer == null)
					this.refNodeComparer = new RefNodeComparer();

				return this.refNodeComparer;
			} 
		}

		/// <summary>
		/// Comparer for FunctionDescriptors
		/// </summary>
		private FunctionComparer FuncDescriptorComparer
		{
			get
			{
				if (this.functionComparer == null)
					this.functionComparer = new FunctionComparer();

				return this.functionComparer;
			} 
		}

		/// <summary>
		/// Returns the Hashtable that holds all the formulas resulting in circular calcualations
		/// </summary>
		private Hashtable CircularityFormulasTable
		{
			get
			{
				if (this.circularityFormulasTable == null)
					this.circularityFormulasTable = new Hashtable();

				return this.circularityFormulasTable;	
			} 
		}

		/// <summary>
		/// Returns whether or not calculation are suspended
		/// </summary>
		private bool IsCalcSuspended
		{
			get
			{
				// This stays true while any SuspendCalc call is unmatched: two suspends and one
				// resume still leave calculations suspended.
				return (this.calcSuspended > 0);
			}
		}

		/// <summary>
		/// Returns whether or not notification processing are suspended
		/// </summary>
		private bool IsNotificationProcessingSuspended
		{
			get
			{
				// This reads the field so the query never creates the engine. Without an engine,
				// nothing is suspended.
				if ( this.calcEngine == null )
					return false;

				return this.calcEngine.IsNotificationProcessingSuspended;
			} 
		}

		/// <summary>
		/// Cached invalid characters for use with named references.
		/// </summary>
		private static char[] InvalidReferenceNameCharacters
		{
			get
			{
				if (invalidReferenceNameCharacters == null)
				{
					// These are the characters a reference name may not contain. The array is
					// built once and shared by all managers.
					invalidReferenceNameCharacters = new char[]{'(', ')', '.', '=', 
						'>', '<', '!', '&', '+', '-', '*', '/', '\\', '^', '%', 
						',', '\'', '\"', '[', ']', '#', ':', '\t', '\n', '\r'};

				}

				return invalidReferenceNameCharacters;
			}
		}

		/// <summary>
		/// Returns the string representation of the invalid caharcters for the reference name. This is mainly
		/// used for generating an exception messages.
		/// </summary>
		internal static string InvalidReferenceCharactersString
		{
			get
			{
				// This is display text for error messages and must be kept in step with
				// InvalidReferenceNameCharacters by hand.
				return  "( ) . = > < ! & + - * / \\ ^ % ', \" [ ] # : (tab) (return) (line feed)";
			}
		}

		#endregion Private Properties

		#region Public Properties

		#region NamedReferences

		/// <summary>
		/// Collection of named references.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_P_NamedReferences")]
		[LocalizedCategory("LC_Behavior")]
		[Editor(typeof(NamedReferencesCollection.NamedReferencesCollectionEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NamedReferencesCollection NamedReferences
		{
			get
			{
				// The collection is created on first access and hooked, so its property changes
				// reach this manager. Dispose removes the same handler.
				if ( this.namedReferences == null )
				{
					this.namedReferences = new NamedReferencesCollection( this );

					this.namedReferences.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			
				return this.namedReferences;
			}
		}

		/// <summary>
		/// Determines whether the property should be serialized by the code serialization.
		/// </summary>
		protected bool ShouldSerializeNamedReferences()
		{
			// Checking the field first avoids creating the collection just to ask whether it is
			// empty.
			return null != this.namedReferences && this.NamedReferences.Count > 0;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
        public void ResetNamedReferences()
		{
			if ( this.ShouldSerializeNamedReferences() )
				this.NamedReferences.Clear();
		}

		#endregion NamedReferences
		
		#region ContainingControl

		/// <summary>
		/// Specifies the container that is registered with the UltraCalcManager.
		/// </summary>
		[ Browsable(false),
		  EditorBrowsable(EditorBrowsableState.Never) ]
		public ContainerControl ContainingControl
		{
			get
			{
				return this.containingControl;
			}
			set
			{
				if ( this.containingControl != value )
				{
					this.containingControl = value;
				}
			}
		}

		/// <summary>
		/// Determines whether the property should be serialized by the code serialization.
		/// </summary>
		protected bool ShouldSerializeContainingControl()
		{
			return this.containingControl != null;
		}
		#endregion

		#region CalcFrequency

		/// <summary>
		/// Determines whether the automatic recalculations are synchronously or asynchronously.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_P_CalcFrequency")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(CalcFrequency.Asynchronous)]
		public CalcFrequency CalcFrequency
		{
			get { return this.calcFrequency; }
			
			set
			{
				// VerifyReCalc acts on the new value: Synchronous recalculates now, Asynchronous
				// starts the timer and Manual does nothing.
				this.calcFrequency = value;

				// if we set to async, or changed from async, then call 
				// verifyreclac which will handle syncing up the calc if
				// needed or starting the timer
				//
				this.VerifyReCalc( );

				// send a prop change notification so that the grid will be updated
				this.NotifyPropChange( PropertyIds.CalcFrequency );
			}
		}

		#endregion

		#region EventManager

		/// <summary>
		/// Returns an instance of the CalcManagerEventManager class that is used for managing the way events are firing.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CalcManagerEventManager EventManager
		{
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new CalcManagerEventManager( this );

				return this.eventManager;
			}
		}
		#endregion EventManager

		#region ErrorIcon, ErrorIconAlignment

		/// <summary>
		/// Gets or sets the position of the error icon for controls that support displaying of error icon such as controls that have an associated UltraValidator. Also see <b>ErrorIcon</b> property.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalcManager_P_ErrorIconAlignment")]
		[DefaultValue( CalcErrorIconAlignment.Default )]
		public CalcErrorIconAlignment ErrorIconAlignment
		{
			get
			{
				return this.errorIconAlignment;
			}
			set
			{
				if ( this.errorIconAlignment != value )
				{
					this.errorIconAlignment = value;

					// Update the control with the new error icon alignment and the new icon.
					//
					if ( null != this.calcSettingsHashTable )
					{
						// Every control with calc settings refreshes its error provider, so the
						// new alignment appears at once.
						foreach ( CalcSettings cs in this.calcSettingsHashTable.Values )
							cs.VerifyErrorProvider( );
					}

					this.NotifyPropChange( PropertyIds.ErrorIconAlignment );
				}
			}
		}

		/// <summary>
		/// Gets or sets the error icon on the controls that support displaying of error icon such as controls that have an associated UltraValidator. Also see <b>ErrorIconAlignment</b> property.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalcManager_P_ErrorIcon")]
		public System.Drawing.Icon ErrorIcon
		{
			get
			{
				return this.errorIcon;
			}
			set
			{
				if ( this.errorIcon != value )
				{
					this.errorIcon = value;

					// Update the controls with the new icon.
					//
					if ( null != this.calcSettingsHashTable )
					{
						foreach ( CalcSettings cs in this.calcSettingsHashTable.Values )
							cs.VerifyErrorProvider( );
					}

					this.NotifyPropChange( PropertyIds.ErrorIcon );
				}
			}
		}

		/// <summary>
		/// Determines whether the property should be serialized by the code serialization.
		/// </summary>
		public bool ShouldSerializeErrorIcon()
		{
			// Icons are compared by reference, so assigning a different Icon is serialized even if
			// its image is identical.
			return this.errorIcon != this.DEFAULT_ErrorIcon;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetErrorIcon()
		{
			if ( this.errorIcon != this.DEFAULT_ErrorIcon )
				this.ErrorIcon = this.DEFAULT_ErrorIcon;
		}

		#endregion ErrorIcon, ErrorIconAlignment

		#region AsynchronousCalcDuration

		/// <summary>
		/// Determines the length of each asynchronous recalculation (in milliseconds). 
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_P_AsynchronousCalcDuration")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DEFAULT_AsynchronousCalcDuration)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int AsynchronousCalcDuration
		{
			get { return this.asynchronousCalcDuration; }
			
			set
			{
				// A value of -1 is accepted. The timer passes it on to ReCalc, so each tick then
				// runs to completion. Anything below -1 throws.
				if ( this.asynchronousCalcDuration != value )
				{
					// Throw an exception if negative
					//
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( SR.GetString( "LE_Exception_2" ), SR.GetString( "LE_Exception_3" ) );
					
					this.asynchronousCalcDuration				= value;

					// send a prop change notification so that the grid will be updated
					this.NotifyPropChange( PropertyIds.AsynchronousCalcDuration );
				}
			}
		}

		#endregion

		#region AsynchronousCalcInterval

		/// <summary>
		/// Determines the time between successive asynchronous calculations (in milliseconds). 
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_P_AsynchronousCalcInterval")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DEFAULT_AsynchronousCalcInterval)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int AsynchronousCalcInterval
		{
			get { return this.asynchronousCalcInterval; }
			
			set
			{
				// Zero is accepted and negative values throw. A running timer takes the new
				// interval at once, and a timer created later reads the field in CreateTimer.
				if ( this.asynchronousCalcInterval != value )
				{
					// Throw an exception if negative
					//
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString( "LE_Exception_4" ), SR.GetString( "LE_Exception_5" ) );

					this.asynchronousCalcInterval				= value;

					// Update the interval of an existing timer.
					if ( this.timer != null )
					{
						this.timer.Interval			= this.asynchronousCalcInterval;
					}
					
					// send a prop change notification so that the grid will be updated
					this.NotifyPropChange( PropertyIds.AsynchronousCalcInterval );

				}
			}
		}

		#endregion

		#region DeferredCalculationsEnabled

		/// <summary>
		/// Indicates whether the CalcEngine should provided deferred calculation services.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_P_DeferredCalculationsEnabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool  DeferredCalculationsEnabled
		{
			// Reading or setting this property creates the calculation engine if it doesn't exist
			// yet.
			get { return this.CalcEngine.EnableMarkedColumns; }
			
			set 
			{ 
				if (this.CalcEngine.EnableMarkedColumns != value)
				{
					this.CalcEngine.EnableMarkedColumns	= value;
				}
			}
		}

		#endregion

		/// <summary>
		/// Specifies an instance of the internal private event handler that should be used when hooking
		/// the sub objects (NamedReferences, PropertyScopes, participants, CalcSettings).
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// One cached delegate is used for every hook, so each matching -= removes that
				// same handler.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#region Site

		/// <summary>
		/// This component's site, if it has been sited.
		/// </summary>
		public override System.ComponentModel.ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;
							
				if ( value != null && value.DesignMode )
				{
					// In the designer, the containing control is the root component of the design
					// surface. Otherwise it keeps whatever was serialized or set by code.
					this.containingControl = this.GetContainingControl( );
				}
			}
		}


		#endregion Site

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		/// <summary>
		/// Suspends the calculations until a matching call to <b>ResumeCalc</b> is made.
		/// </summary>
		public void SuspendCalc( )
		{
			this.calcSuspended++;
		}

		/// <summary>
		/// Resumes the calculations suspended by <b>SuspendCalc</b>.
		/// </summary>
		public void ResumeCalc( )
		{
			this.calcSuspended--;

			// An unmatched ResumeCalc would otherwise leave the count negative. A later
			// SuspendCalc would then only bring it back to 0 and suspend nothing.
			if ( this.calcSuspended < 0 )
				this.calcSuspended = 0;

			// Resuming always re-runs VerifyReCalc, even when other suspensions remain. The later
			// steps check IsCalcSuspended themselves.
			this.VerifyReCalc( );
		}

		/// <summary>
		/// Suspends the processing of notifications by the calculation engine and suspends the calculations.
		/// </summary>
		public void SuspendNotificationProcessing( )
		{
			// This property creates the engine, so a suspend always has an engine to act on. The
			// matching resume reads the field and does nothing if the engine was never created.
			if ( this.CalcEngine != null )
			{
				this.CalcEngine.SuspendNotificationProcessing( );
				this.SuspendCalc( );
			}
		}

		/// <summary>
		/// Resumes the processing of notifications by the calculation engine and resumes the calculations.
		/// </summary>
		/// <param name="dirtyAllFormulas">Whether all formulas should be dirtied.</param>
		public void ResumeNotificationProcessing( bool dirtyAllFormulas )
		{
			if ( this.calcEngine != null )
			{
				this.calcEngine.ResumeNotificationProcessing( dirtyAllFormulas );
				this.ResumeCalc( );
			}
		}

		/// <summary>
		/// Marks all formulas dirty so that they are recalculated.
		/// </summary>
		public void DirtyAllFormulas( )
		{
			if ( this.calcEngine != null )
				this.calcEngine.DirtyAllFormulas( );
		}

		/// <summary>
		/// Recalculates all dirty formulas to completion.
		/// </summary>
		/// <returns>True if there are still dirty formulas.</returns>
		public bool ReCalc( )
		{
			// A value of -1 runs to completion, and the result is stored as the current dirty
			// state.
			this.isCalcDirty = this.ReCalc( -1 );
			return this.isCalcDirty;
		}

		/// <summary>
		/// Recalculates the dirty formulas for at most the specified number of milliseconds.
		/// </summary>
		/// <param name="millis">The maximum duration in milliseconds, or -1 to run to completion.</param>
		/// <returns>True if there are still dirty formulas.</returns>
		public bool ReCalc( long millis )
		{
			// A value of -1 is passed to the engine unchanged and means there is no time limit.
			long ticks = -1;

			if ( millis < -1 )
				throw new ArgumentOutOfRangeException( SR.GetString( "LE_Exception_6" ), millis, SR.GetString( "LE_Exception_32" ) );

			if ( millis >= 0 )
			{
				try
				{
					// DateTime ticks are 100 ns, so 50 ms becomes 50 * 10,000 = 500,000 ticks.
					ticks = millis * UltraCalcManager.DEFAULT_TicksPerMilli;
				}
				catch ( OverflowException )
				{
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_Exception_6" ), millis, SR.GetString( "LE_Exception_33" ) );
				}
			}

			// While calculations are suspended, nothing runs and the last known dirty state is
			// returned.
			if ( ! this.IsCalcSuspended )
				this.isCalcDirty = this.ReCalcInternal( ticks );

			return this.isCalcDirty;
		}

		/// <summary>
		/// Registers all the user defined functions in the specified assembly.
		/// </summary>
		/// <param name="assembly">The assembly containing the functions.</param>
		/// <returns>True if the library was added.</returns>
		public bool RegisterUserDefinedFunctionLibrary( System.Reflection.Assembly assembly )
		{
			return this.CalcEngine.AddFunctionLibrary( assembly );
		}

		/// <summary>
		/// Registers the specified user defined function.
		/// </summary>
		/// <param name="userDefinedFunction">The function to register.</param>
		/// <returns>True if the function was added.</returns>
		public bool RegisterUserDefinedFunction( CalcEngine.UltraCalcFunction userDefinedFunction )
		{
			return this.CalcEngine.AddFunction( userDefinedFunction );
		}

		/// <summary>
		/// Notifies the calc manager that the value of the specified control has changed.
		/// </summary>
		/// <param name="control">The control whose value changed.</param>
		public void NotifyValueChanged( Control control )
		{
			// Only controls that already have calc settings can be notified. Any other control
			// throws ArgumentException.
			CalcSettings calcSettings = (CalcSettings)this.CalcSettingsHashTable[ control ];

			if ( calcSettings == null )
				throw new ArgumentException( SR.GetString( "LE_Exception_7" ), SR.GetString( "LE_Exception_8" ) );

			CalcEngine.IUltraCalcReference reference = calcSettings.CalcReferenceProxy;
			( (CalcEngine.IUltraCalcManager)this ).NotifyValueChanged( reference );
		}

		/// <summary>
		/// Calculates the specified formula and returns the result.
		/// </summary>
		/// <param name="formula">The formula to calculate.</param>
		/// <returns>The result of the calculation.</returns>
		public CalcEngine.UltraCalcValue Calculate( string formula )
		{
			return this.CalcEngine.CalculateFormula( this, formula );
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the change.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.NotifyPropChange( propChangeInfo.PropId, propChangeInfo );
		}

		/// <summary>
		/// Performs the recalculation for the specified number of ticks.
		/// </summary>
		private bool ReCalcInternal( long ticks )
		{
			// A recalculation started from inside another one, such as by an event handler,
			// returns the current dirty state without recalculating.
			if ( this.reCalcInProgress )
				return this.isCalcDirty;

			this.reCalcInProgress = true;

			try
			{
				// Once the containing control is being disposed, no recalculation runs at all.
				if ( this.containingControl != null && this.containingControl.Disposing )
					return this.isCalcDirty;

				// Nothing is calculated in design mode, during disposal or while suspended, and
				// isCalcDirty then keeps its old value.
				if ( ! this.IsInDesignMode && ! this.isDisposing && ! this.IsCalcSuspended )
				{
					this.isCalcDirty = this.CalcEngine.Recalc( ticks );

					// CalculationsCompleted is raised only when the engine reports nothing left
					// dirty, not after a time-limited pass that stopped early.
					if ( ! this.isCalcDirty )
						this.FireEvent( CalcManagerEventIds.CalculationsCompleted, new EventArgs( ) );
				}
			}
			finally
			{
				this.reCalcInProgress = false;
			}

			return this.isCalcDirty;
		}

		/// <summary>
		/// Creates the error icon to be displayed next to the control that has error.
		/// </summary>
		private void InitializeErrorIcon( )
		{
			// Save the icon so we don't need to load it from the resources everytime.
			this.defaultIconStream	= typeof( UltraCalcManager ).Module.Assembly.GetManifestResourceStream( typeof( UltraCalcManager ), "DefaultErrorIcon.ico" );
			this.DEFAULT_ErrorIcon	= new System.Drawing.Icon( defaultIconStream );
			// The current icon starts as the same instance as the default.
			// ShouldSerializeErrorIcon and ResetErrorIcon rely on this to detect the default.
			this.errorIcon			= this.DEFAULT_ErrorIcon;
		}

		/// <summary>
		/// Creates the underlying CalcEngine
		/// </summary>
		private void CreateCalcEngine( )
		{
			this.calcEngine = new CalcEngine.UltraCalcEngine( );
			// The engine's three events are routed to this manager, and DisposeCalcEngine removes
			// the same three.
			this.calcEngine.Circularity += new CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcEngineCircularity );
			this.calcEngine.DirtyValue += new CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcEngineDirtyValue );
			this.calcEngine.RecalcValue += new CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcEngineRecalcValue );
		}

		/// <summary>
		/// Cleans up the underlying CalcEngine.
		/// </summary>
		private void DisposeCalcEngine( )
		{
			if ( this.calcEngine == null )
				return;

			// A new delegate with the same target and method equals the one that was added, so -=
			// removes the original handler.
			this.calcEngine.Circularity -= new CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcEngineCircularity );
			this.calcEngine.DirtyValue -= new CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcEngineDirtyValue );
			this.calcEngine.RecalcValue -= new CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcEngineRecalcValue );
		}

		/// <summary>
		/// Gets the root container of the designer.
		/// </summary>
		private ContainerControl GetContainingControl( )
		{
			IDesignerHost host					= this.DesignerHost;
			// The root component is the first one in the designer container. If it is not a
			// ContainerControl, null is returned.
			if ( null != host && null != host.Container && host.Container.Components.Count > 0 )
				return host.Container.Components[ 0 ] as ContainerControl;
			return null;
		}

		/// <summary>
		/// Create timer
		/// </summary>
		private void CreateTimer( )
		{
			// If we've already created a timer, dispose it first.
			if ( this.timer != null )
				this.DisposeTimer();

			// Any earlier timer has been disposed above, so only one timer ever ticks into
			// onTimerTick.
			this.timer = Utilities.CreateTimer( );
			this.timer.Interval = this.asynchronousCalcInterval;

			// Wire up the timer
			//
			this.timer.Tick += new EventHandler( this.onTimerTick );
		}

		/// <summary>
		/// Marks the calculations dirty, raises the ValueDirtied event and schedules a recalculation.
		/// </summary>
		private void DirtyCalc( Infragistics.Win.CalcEngine.IUltraCalcReference reference, ValueDirtiedAction action )
		{
			// we mark the calc data dirty so if we find out later that we didn't
			// recalc successfully, we will know that we should try again later
			this.isCalcDirty = true;

			// Pass in the reference's context so the listeners can determine what caused the event.
			// 
			this.FireEvent( CalcManagerEventIds.ValueDirtied, new ValueDirtiedEventArgs( reference.Context, action ) );

			// re-calculate after the value changes. This does it async or synchronously
			// depending on how the CalcFrequency property is set.
			this.VerifyReCalc( );
		}

		/// <summary>
		/// Cleans up the error icon.
		/// </summary>
		private void DisposeErrorIcon( )
		{
			if (errorIcon != null)
				errorIcon.Dispose( );

			if (DEFAULT_ErrorIcon != null)
				DEFAULT_ErrorIcon.Dispose( );
		}


		/// <summary>
		/// Clean up the timer.
		/// </summary>
		private void DisposeTimer()
		{
			// Stopping and unhooking before Dispose means no further Tick reaches onTimerTick.
			if ( this.timer != null )
			{
				// Stop the timer if it is running
				this.timer.Stop();

				// Unhook the tick event
				this.timer.Tick -= new EventHandler(this.onTimerTick);

				// Dispose of the timer and null it out
				this.timer.Dispose();
				this.timer = null;
			}
		}

		/// <summary>
		/// Determines whether a auto recalculation should be scheduled, and prepares to do so.
		/// </summary>
		private void VerifyReCalc()
		{
			// Don't recalculate until we're initialized
			if (this.initializing)
				return;

			// Asynchronous only starts the timer, and the work happens in onTimerTick. Synchronous
			// recalculates to completion before returning.
			switch (this.calcFrequency)
			{
				// if the auto recalc property is async, then start the
				// timer to kick off the recalc
				case CalcFrequency.Asynchronous:
					
					// StartTimer checks these same conditions again.
					if ( ! this.IsInDesignMode && ! this.IsCalcSuspended && ! this.initializing  )
						this.StartTimer( );
					
					break;
				
				// if the calc is to be done synchronously, call recalc
				case CalcFrequency.Synchronous:
					this.isCalcDirty = this.ReCalcSynchronous( );
					break;
			
				// if this is manual, we don't need to do anything
				case CalcFrequency.Manual:
					return;
				default:
					break;
			}
		}


		/// <summary>
		/// Recalculates synchronously if the calculations are dirty.
		/// </summary>
		private bool ReCalcSynchronous()
		{
			// Nothing happens unless the calculations are dirty, the frequency is still
			// Synchronous and the manager is not in design mode. Then everything is recalculated
			// to completion.
			if (this.isCalcDirty && this.calcFrequency == CalcFrequency.Synchronous && ! this.IsInDesignMode)
			{
				// recalc to completion
				this.isCalcDirty = this.ReCalc();
			}

			return this.isCalcDirty;
		}

		/// <summary>
		/// Starts the timer controlling when the grid is recalculated.
		/// </summary>
		private void StartTimer( )
		{
			if ( ! this.IsInDesignMode && ! this.IsCalcSuspended && ! this.initializing  )
			{
				// Starting records the time, so a later call can tell whether ticks have stopped
				// arriving.
				if ( ! this.Timer.Enabled )
				{
					this.Timer.Start( );
					this.lastTickTime = DateTime.Now.Ticks;
				}
				else
				{
					// With the default 10 ms interval the limit is (10 + 1000) * 10,000 =
					// 10,100,000 ticks. The timer counts as stalled after about 1.01 s without a
					// tick and is then restarted.
					long maxTickWait = ( this.asynchronousCalcInterval + 1000L ) * UltraCalcManager.DEFAULT_TicksPerMilli;
					if ( DateTime.Now.Ticks - this.lastTickTime > maxTickWait )
					{
						// something went wrong with the timer, so stop and restart it.
						this.timer.Stop( );
						this.timer.Start( );
						this.lastTickTime = DateTime.Now.Ticks;
					}
				}
			}
		}

		/// <summary>
		/// Stops the timer controlling when the grid is recalculated.
		/// </summary>
		private void StopTimer()
		{
			// The timer is never created just to stop it.
			if ( this.timer != null && this.IsInDesignMode == false && this.timer.Enabled )
				this.timer.Stop();
		}

		private Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs BuildFormulaCalculationErrorArgs( Infragistics.Win.CalcEngine.IUltraCalcReference reference, object errorValue, Infragistics.Win.CalcEngine.UltraCalcErrorValue errorInfo, System.Drawing.Icon errorIcon )
		{
			return new Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs( reference.Context, errorInfo.Message, errorValue, errorInfo, errorIcon );
		}

		internal static bool IsValidReferenceName( string referenceName )
		{
			// Null is invalid. Any other name is valid when it contains none of the characters in
			// InvalidReferenceNameCharacters.
			return ( referenceName != null && referenceName.IndexOfAny( InvalidReferenceNameCharacters ) == -1 );
		}

		/// <summary>
		/// Called by the parser library to get the specified string resource.
		/// </summary>
		private static string GetCustomizedResource( string resourceName )
		{
			return Resources.Customizer.GetCustomizedString( resourceName );
		}

		#endregion Private Methods

		#region Internal Methods

		/// <summary>
		/// Events that the EventManager won't fire are dropped. The arguments must be of the type
		/// each case casts to, or InvalidCastException is thrown. Ids without a case do nothing.
		/// </summary>
		internal void FireEvent( CalcManagerEventIds id, System.EventArgs e )
		{	
			//	don't do anything if we can't fire the event
			if (!this.EventManager.CanFireEvent(id))
				return;

			// The in-progress count is paired with DecrementInProgress in the finally block, so it
			// stays balanced when a handler throws.
			this.EventManager.IncrementInProgress(id);

			try
			{
				switch ( id )
				{
					case CalcManagerEventIds.CalculationsCompleted:
						this.OnCalculationsCompleted( e );
						break;
					case CalcManagerEventIds.FormulaSyntaxError:
						this.OnFormulaSyntaxError( (FormulaSyntaxErrorEventArgs)e );
						break;
					case CalcManagerEventIds.FormulaCircularityError:
						this.OnFormulaCircularityError( (FormulaCircularityErrorEventArgs)e );
						break;
					case CalcManagerEventIds.FormulaReferenceError:
						this.OnFormulaReferenceError( (Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs)e );
						break;
					case CalcManagerEventIds.FormulaCalculationError:
						this.OnFormulaCalculationError( (Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs)e );
						break;
					case CalcManagerEventIds.ValueDirtied:
						this.OnValueDirtied( (ValueDirtiedEventArgs)e );
						break;
					case CalcManagerEventIds.ParseValue:
						this.OnParseValue( (ParseValueEventArgs)e );
						break;
					case CalcManagerEventIds.FormatValue:
						this.OnFormatValue( (FormatValueEventArgs)e );
						break;
					case CalcManagerEventIds.NamedReferenceResultChanged:
						this.OnNamedReferenceResultChanged( (NamedReferenceResultChangedEventArgs)e );
						break;
				}

			}finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}

		/// <summary>
		/// Finds the root reference with the specified name.
		/// </summary>
		internal CalcEngine.IUltraCalcReference FindRootReference( string rootName )
		{
			// The lookup order sets precedence: a named reference hides a control alias,
			// participant or grid that has the same root name.
			CalcEngine.IUltraCalcReference reference = FindNamedReference( rootName );
			if ( reference != null )
				return reference;

			reference = FindCalcSettingsReference( rootName );
			if ( reference != null )
				return reference;

			reference = FindParticipantReference( rootName );
			if ( reference != null )
				return reference;

			reference = this.FindDataGridViewReference( rootName );
			if ( reference != null )
				return reference;

			return null;
		}

		/// <summary>
		/// Finds the named reference with the specified name.
		/// </summary>
		internal CalcEngine.IUltraCalcReference FindNamedReference( string rootName )
		{
			if ( this.namedReferences != null && this.namedReferences.Exists( rootName ) )
				return this.NamedReferences[ rootName ].CalcReferenceProxy;

			return null;
		}

		/// <summary>
		/// Finds the reference of the CalcSettings with the specified alias.
		/// </summary>
		internal CalcEngine.IUltraCalcReference FindCalcSettingsReference( string rootName )
		{
			if ( this.calcSettingsHashTable != null )
			{
				foreach ( CalcSettings cs in this.calcSettingsHashTable.Values )
				{
					// Aliases match regardless of case.
					if ( string.Compare( cs.AliasResolved, rootName, true ) == 0 )
						return cs.CalcReferenceProxy;
				}
			}

			return null;
		}

		/// <summary>
		/// Finds the root reference of the participant with the specified name.
		/// </summary>
		internal CalcEngine.IUltraCalcReference FindParticipantReference( string rootName )
		{
			// Participant names are Hashtable keys, so this lookup is case-sensitive, unlike the
			// alias and grid lookups.
			if ( this.calcParticipants != null && this.calcParticipants.ContainsKey( rootName ) )
				return ( (CalcEngine.IUltraCalcParticipant)this.calcParticipants[ rootName ] ).RootReference;
			
			return null;
		}

		/// <summary>
		/// Raises the FormulaSyntaxError event
		/// </summary>
		internal FormulaSyntaxErrorEventArgs RaiseFormulaSyntaxError( CalcEngine.IUltraCalcReference reference, string errorMessage )
		{
			string errorDisplayText = SR.GetString( "FormulaSyntaxError_Default_Message", reference.AbsoluteName, errorMessage );
			
			// raise the event and return the overall cancel state from the user
			FormulaSyntaxErrorEventArgs e = new FormulaSyntaxErrorEventArgs( reference.Context, errorDisplayText, true );

			// The message box is off by default in design mode and during initialization, but a
			// handler can still turn it back on.
			if ( IsInDesignMode || this.initializing )
				e.DisplayErrorMessage = false;

			this.FireEvent( CalcManagerEventIds.FormulaSyntaxError, e );

			// This runs after the event, so handlers decide through DisplayErrorMessage whether
			// the box appears.
			if ( e.DisplayErrorMessage )
				MessageBox.Show( this.containingControl, e.ErrorDisplayText, SR.GetString( "FormulaSyntaxError_Message_Title" ) );

			return e;
		}

		internal NamedReferenceResultChangedEventArgs RaiseNamedReferenceResultChanged( NamedReference namedReference )
		{
			NamedReferenceResultChangedEventArgs e = new NamedReferenceResultChangedEventArgs( namedReference );
			
			this.FireEvent( CalcManagerEventIds.NamedReferenceResultChanged, e );

			return e;
		}

		/// <summary>
		/// Returns a sorted list of all non-null and non-empty Categories in the specified NamedReferencesCollection.
		/// </summary>
		/// <param name="namedReferences">NamedReferences for which to retrieve the Categories.</param>
		/// <returns>Sorted list of Categories</returns>
		internal static string[] GetUniqueCategories(NamedReferencesCollection namedReferences)
		{
			ArrayList uniqueCategoriesList = new ArrayList();
			string namedReferenceCategory;

			foreach (NamedReference namedReference in namedReferences)
			{
				// The comparison is case-sensitive, so categories that differ only in case are
				// listed separately.
				namedReferenceCategory = namedReference.Category;

				// If the NamedReference has a category, and the category is not already in the 
				// list, add it.
				//
				if (namedReferenceCategory != null && 
					(namedReferenceCategory.Length > 0) &&
					uniqueCategoriesList.Contains(namedReferenceCategory) == false)
				{

					uniqueCategoriesList.Add(namedReferenceCategory);
				}
			}
			
			// Sort the list and return the unique categories.
			//
			uniqueCategoriesList.Sort();
			// The list is sorted with the default comparer, which gives culture-sensitive string
			// order.
			return (string[])uniqueCategoriesList.ToArray(typeof(string));
		}

		/// <summary>
		/// Returns a sorted list of all non-null and non-empty Categories in the specified FunctionFactory.
		/// </summary>
		/// <param name="funcFactory">FunctionFactory for which to retrieve the Categories.</param>
		/// <returns>Sorted list of Categories.</returns>
		internal static string[] GetUniqueCategories(Infragistics.Win.CalcEngine.UltraCalcFunctionFactory funcFactory)
		{
			ArrayList uniqueCategoriesList = new ArrayList();
			string functionCategory;

			foreach (Infragistics.Win.CalcEngine.UltraCalcFunction descriptor in funcFactory)
			{
				functionCategory = descriptor.Category;

				// If the function has a category, and the category is not already in the 
				// list, add it.
				//
				if (functionCategory != null && 
					(functionCategory.Length > 0) &&
					uniqueCategoriesList.Contains(functionCategory) == false)
				{

					uniqueCategoriesList.Add(functionCategory);
				}
			}
			
			// Sort the list and return the unique categories.
			//
			uniqueCategoriesList.Sort();
			return (string[])uniqueCategoriesList.ToArray(typeof(string));
		}

		#endregion Internal Methods

		#region Protected Methods

		/// <summary>
		/// Raises the CalculationsCompleted event, which occurs after the calculations have completed. Also see <see cref="T:Infragistics.Win.UltraWinCalcManager.CalcFrequency"/> enumeration to find out when calculations are performed.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:System.EventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnCalculationsCompleted(System.EventArgs e)
		{
			// fire the event if it exists.
			System.EventHandler handler = (System.EventHandler)this.Events[EVENT_CALCULATIONSCOMPLETED];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the ValueDirtied event, which occurs when an editable cell changes value because of either user input or recalculation (see CalcType).
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.ValueDirtiedEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnValueDirtied(ValueDirtiedEventArgs e)
		{
			// fire the event if it exists.
			ValueDirtiedEventHandler handler = (ValueDirtiedEventHandler)this.Events[EVENT_VALUEDIRTIED];
			if (handler != null)
				handler(this, e);
		}


		/// <summary>
		/// Raises the ParseValue event, which is called in response to the CalcEngine requesting that a string be parsed into a value.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.ParseValueEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnParseValue(ParseValueEventArgs e)
		{
			// fire the event if it exists.
			ParseValueEventHandler handler = (ParseValueEventHandler)this.Events[EVENT_PARSEVALUE];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the FormatValue event, which is called in response to the CalcEngine requesting that a value be formatted into a string for presentation.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.FormatValueEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnFormatValue(FormatValueEventArgs e)
		{
			// fire the event if it exists.
			FormatValueEventHandler handler = (FormatValueEventHandler)this.Events[EVENT_FORMATVALUE];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the NamedReferenceResultChanged event, which occurs when the result of a named reference changes.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.NamedReferenceResultChangedEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnNamedReferenceResultChanged(NamedReferenceResultChangedEventArgs e)
		{
			// fire the event if it exists.
			NamedReferenceResultChangedEventHandler handler = (NamedReferenceResultChangedEventHandler)this.Events[EVENT_NAMEDREFERENCERESULTCHANGED];
			if (handler != null)
				handler(this, e);
		}
		
		/// <summary>
		/// Raises the FormulaSyntaxError event, which occurs when a formula is incorrect or unrecognized when calculations are being performed.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.FormulaSyntaxErrorEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnFormulaSyntaxError(FormulaSyntaxErrorEventArgs e)
		{
			// fire the event if it exists.
			FormulaSyntaxErrorEventHandler handler = (FormulaSyntaxErrorEventHandler)this.Events[EVENT_FORMULASYNTAXERROR];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the FormulaCircularityError event, which occurs when a formula causes infinite calculation.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.FormulaCircularityErrorEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnFormulaCircularityError(FormulaCircularityErrorEventArgs e)
		{
			// fire the event if it exists.
			FormulaCircularityErrorEventHandler handler = (FormulaCircularityErrorEventHandler)this.Events[EVENT_FORMULACIRCULARITYERROR];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the FormulaReferenceError event, which occurs when referential integrity is violated, such as when a referenced cell is removed.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.FormulaCalculationErrorEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnFormulaReferenceError(Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs e)
		{
			// fire the event if it exists.
			FormulaCalculationErrorEventHandler handler = (FormulaCalculationErrorEventHandler)this.Events[EVENT_FORMULAREFERENCEERROR];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the FormulaCalculationError event, which occurs when a formula results in a calculation or math error.
		/// </summary>
		/// <param name="e">
		/// An instance of <see cref="T:Infragistics.Win.UltraWinCalcManager.FormulaCalculationErrorEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnFormulaCalculationError(Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs e)
		{
			// fire the event if it exists.
			FormulaCalculationErrorEventHandler handler = (FormulaCalculationErrorEventHandler)this.Events[EVENT_FORMULACALCULATIONERROR];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Called after the value of the reference has changed.
		/// </summary>
		/// <param name="e">The <b>UltraCalcReferenceEventArgs</b> instance containing the event data.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnCalcEngineDirtyValue(CalcEngine.UltraCalcReferenceEventArgs e)
		{
			// fire the event if it exists.
			CalcEngine.UltraCalcReferenceEventHandler handler = (CalcEngine.UltraCalcReferenceEventHandler)this.Events[EVENT_CALCENGINEDIRTYVALUE];
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Called after the value of the reference has been recalculated.
		/// </summary>
		/// <param name="e">The <b>UltraCalcReferenceEventArgs</b> instance containing the event data.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnCalcEngineRecalcValue(CalcEngine.UltraCalcReferenceEventArgs e)
		{
			// fire the event if it exists.
			CalcEngine.UltraCalcReferenceEventHandler handler = (CalcEngine.UltraCalcReferenceEventHandler)this.Events[EVENT_CALCENGINERECALCVALUE];
			if ( handler != null )
				handler( this, e );
		}

		#endregion Protected Methods

		#region Events
		// 
		/// <summary>
		/// Occurs after the calculations have completed. Also see <see cref="T:Infragistics.Win.UltraWinCalcManager.CalcFrequency"/> enumeration to find out when calculations are performed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_CalculationsCompleted")]
		public event EventHandler CalculationsCompleted
		{
			add{ this.Events.AddHandler(EVENT_CALCULATIONSCOMPLETED, value); }
			remove{ this.Events.RemoveHandler(EVENT_CALCULATIONSCOMPLETED, value); }
		}

		/// <summary>
		/// Occurs when an editable cell changes value because of either user input or recalculation (see CalcType).
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_ValueDirtied")]
		public event ValueDirtiedEventHandler ValueDirtied
		{
			add{ this.Events.AddHandler(EVENT_VALUEDIRTIED, value); }
			remove{ this.Events.RemoveHandler(EVENT_VALUEDIRTIED, value); }
		}
		
		/// <summary>
		/// Occurs when a formula is incorrect or unrecognized when calculations are being performed. This event is frequently raised indirectly when a user inputs a formula. You can use this event to perform actions that cancel the user-input or 
		/// display a customized error message.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_FormulaSyntaxError")]
		[LocalizedCategory("LC_Error")]
		public event FormulaSyntaxErrorEventHandler FormulaSyntaxError
		{
			add{ this.Events.AddHandler(EVENT_FORMULASYNTAXERROR, value); }
			remove{ this.Events.RemoveHandler(EVENT_FORMULASYNTAXERROR, value); }
		}

		/// <summary>
		/// Occurs when a formula causes a circular reference (that is, infinite calculation).
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_FormulaCircularityError")]
		[LocalizedCategory("LC_Error")]
		public event FormulaCircularityErrorEventHandler FormulaCircularityError
		{
			add{ this.Events.AddHandler(EVENT_FORMULACIRCULARITYERROR, value); }
			remove{ this.Events.RemoveHandler(EVENT_FORMULACIRCULARITYERROR, value); }
		}		

		/// <summary>
		/// Occurs when referential integrity is violated, such as when a referenced cell is removed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_FormulaReferenceError")]
		[LocalizedCategory("LC_Error")]
		public event FormulaCalculationErrorEventHandler FormulaReferenceError
		{
			add{ this.Events.AddHandler(EVENT_FORMULAREFERENCEERROR, value); }
			remove{ this.Events.RemoveHandler(EVENT_FORMULAREFERENCEERROR, value); }
		}

		/// <summary>
		/// Occurs when a formula results in a calculation or math error.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_FormulaCalculationError")]
		[LocalizedCategory("LC_Error")]
		public event FormulaCalculationErrorEventHandler FormulaCalculationError
		{
			add{ this.Events.AddHandler(EVENT_FORMULACALCULATIONERROR, value); }
			remove{ this.Events.RemoveHandler(EVENT_FORMULACALCULATIONERROR, value); }
		}

		/// <summary>
		/// Occurs when the CalcEngine requests that a string be parsed into a value.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_ParseValue")]
		public event ParseValueEventHandler ParseValue
		{
			add{ this.Events.AddHandler(EVENT_PARSEVALUE, value); }
			remove{ this.Events.RemoveHandler(EVENT_PARSEVALUE, value); }
		}

		/// <summary>
		/// Occurs when the CalcEngine requests that a value be formatted into a string for presentation.
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_FormatValue")]
		public event FormatValueEventHandler FormatValue
		{
			add{ this.Events.AddHandler(EVENT_FORMATVALUE, value); }
			remove{ this.Events.RemoveHandler(EVENT_FORMATVALUE, value); }
		}

		/// <summary>
		/// Occurs when a named reference is resolved (that is, whenever the result of an expression changes). 
		/// </summary>
		[LocalizedDescription("LD_UltraCalcManager_E_NamedReferenceResultChanged")]
		public event NamedReferenceResultChangedEventHandler NamedReferenceResultChanged
		{
			add{ this.Events.AddHandler(EVENT_NAMEDREFERENCERESULTCHANGED, value); }
			remove{ this.Events.RemoveHandler(EVENT_NAMEDREFERENCERESULTCHANGED, value); }
		}

		#endregion Events

		/// <summary>
		/// Invoked when the timer fires.
		/// </summary>
		/// <param name="sender">The originator of the event.</param>
		/// <param name="e">An <see cref="EventArgs"/> instance containing the event data.</param>
		private void onTimerTick(object sender, EventArgs e)
		{
			// A tick that arrives while the timer is being enabled only refreshes lastTickTime.
			// This keeps StartTimer from treating the timer as stalled.
			if (Utilities.InWinTimerSetEnabled)
			{
				// Update the last tick time
				this.lastTickTime = DateTime.Now.Ticks;

				return;
			}

			// recalc for the asynchronous calc duration
			this.isCalcDirty = this.ReCalc( this.asynchronousCalcDuration );

			// Stop the timer once everything is calculated. Otherwise keep it running.
			if (! this.isCalcDirty )
			{
				// Stop the timer
				this.StopTimer();
			}
			else
			{
				// While work remains, the tick time is refreshed for the stall check in
				// StartTimer.
				this.lastTickTime			= DateTime.Now.Ticks;
			}
		}

		/// <summary>
		/// Occurs after a reference's value is dirtied.
		/// </summary>
		/// <param name="sender">The originator of the event.</param>
		/// <param name="e">An <see cref="CalcEngine.UltraCalcReferenceEventArgs"/> instance containing the event data.</param>
		private void OnCalcEngineDirtyValue(object sender, CalcEngine.UltraCalcReferenceEventArgs e)
		{
			this.OnCalcEngineDirtyValue( e );
		}

		/// <summary>
		/// Occurs after a reference's value is recalculated.
		/// </summary>
		/// <param name="sender">The originator of the event.</param>
		/// <param name="e">An <see cref="CalcEngine.UltraCalcReferenceEventArgs"/> instance containing the event data.</param>
		private void OnCalcEngineRecalcValue(object sender, CalcEngine.UltraCalcReferenceEventArgs e)
		{
			this.OnCalcEngineRecalcValue( e );
		}		

		/// <summary>
		/// Occurs when a formula causes a cricularity error.
		/// </summary>
		/// <param name="sender">The originator of the event.</param>
		/// <param name="e">An <see cref="CalcEngine.UltraCalcReferenceEventArgs"/> instance containing the event data.</param>
		private void OnCalcEngineCircularity(object sender, CalcEngine.UltraCalcReferenceEventArgs e)
		{
			if (e.Reference == null)
				return;

			string formulaStr = e.Reference.Formula.FormulaString;

			// if we already have shown a message box for this formula, don't show it again
			//
			if (this.CircularityFormulasTable.ContainsKey(formulaStr))
				return;

			string errorMessage = SR.GetString( "FormulaCircularityError_Default_Message",
				e.Reference.AbsoluteName, formulaStr );

			FormulaCircularityErrorEventArgs fcea = new FormulaCircularityErrorEventArgs( e.Reference.Context,	errorMessage, true );

			// As for syntax errors, the message box starts off in design mode or during
			// initialization, and handlers may change that.
			if ( IsInDesignMode || this.initializing )
				fcea.DisplayErrorMessage = false;

			// The formula is recorded before the event fires, so each formula text is reported
			// only once. Nothing here removes entries, and identical formula text on different
			// references shares a single report.
			this.CircularityFormulasTable.Add(formulaStr, null);
			this.FireEvent( CalcManagerEventIds.FormulaCircularityError, fcea );

			if ( fcea.DisplayErrorMessage )
				MessageBox.Show( this.containingControl, fcea.ErrorDisplayText, SR.GetString("FormulaCircularityError_Message_Title" ) );
		}
		
		private void OnControlDisposed( object sender, EventArgs e )
		{
			// Clearing the settings also removes the engine reference and the control's Disposed
			// hook.
			this.SetCalcSettings( (Control)sender, null );
		}

		private void OnColumnDisposed( object sender, EventArgs e )
		{
			this.SetColumnCalcSettings( ( DataGridViewColumn ) sender, null );
		}

		#region IExtenderProvider Members
		
		/// <summary>
		/// Columns always qualify. Among other objects only controls do, except controls that are
		/// references themselves or participants that suppress calc settings.
		/// </summary>
		bool IExtenderProvider.CanExtend (object extendee)
		{
			// Grid columns get column calc settings.
			if ( extendee is DataGridViewColumn )
				return true;

			if ( ! ( extendee is Control ) )
				return false;

			// References take part in the calculations on their own.
			if ( extendee is CalcEngine.IUltraCalcReference )
				return false;

			CalcEngine.IUltraCalcParticipant participant = extendee as CalcEngine.IUltraCalcParticipant;
			if ( participant != null && participant.SuppressCalcSettings )
				return false;

			return true;
		}

		#endregion // IExtenderProvider Members

		#region CalcSettings

		/// <summary>
		/// Returns the CalcSettings object for the Control indicated.
		/// </summary>
		/// <param name='control'>The participant whose CalcSettings are returned.</param>
		/// <returns>A new CalcSettings object for the Control passed in.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CalcSettings GetCalcSettings(Control control)
		{
			if ( ! ( (IExtenderProvider)this ).CanExtend( control ) )
				throw new ArgumentException( SR.GetString("LE_Exception_8") );

			// Settings are created on the first request. Unlike SetCalcSettings, the proxy is
			// created immediately, even in design mode.
			if (!this.CalcSettingsHashTable.Contains(control))
			{
				CalcSettings calcSettings = new CalcSettings();
				calcSettings.control = control;
				calcSettings.CalcManager = this;
				calcSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				calcSettings.CreateCalcReferenceProxy();
				
				this.CalcSettingsHashTable.Add(control, calcSettings);
				
				// Add the control is disposed handler so we can remove this CalcSettings
				control.Disposed += new EventHandler( this.OnControlDisposed );
				
			}

			return (CalcSettings)this.CalcSettingsHashTable[control];
		}
		
		/// <summary>
		/// Sets the CalcSettings object for the Control indicated.
		/// </summary>
		/// <param name='control'>The Control whose CalcSettings are set.</param>
		/// <param name='calcSettings'>The CalcSettings object to set.</param>
		public void SetCalcSettings(Control control, CalcSettings calcSettings)
		{
			if ( control == null )
				throw new ArgumentNullException( "control" );

			if ( ! ( (IExtenderProvider)this ).CanExtend( control ) )
				throw new ArgumentException( SR.GetString("LE_Exception_8") );

			// Existing settings are fully detached first: engine reference, property change hook,
			// table entry, control property hook and Disposed hook. Passing null removes them, and
			// passing new settings replaces them.
			if ( this.CalcSettingsHashTable.ContainsKey( control ) )
			{
				CalcSettings cs = (CalcSettings)this.CalcSettingsHashTable[control];

				// remove the reference since its going away or changing
				if ( cs.HasReference )
					( (CalcEngine.IUltraCalcManager)this ).RemoveReference( cs.CalcReferenceProxy );
				
				cs.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.CalcSettingsHashTable.Remove( control );

				cs.UnHookPropertyChanged( );

				// Remove the Disposed event hook
				control.Disposed -= new EventHandler( this.OnControlDisposed );
				
			}
			if ( calcSettings != null )
			{
				calcSettings.Control = control;
				calcSettings.CalcManager = this;
				calcSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// In design mode, delay the creation of the reference proxy until
				// everything is loaded.
				//
				if ( ! this.IsInDesignMode )
					calcSettings.CreateCalcReferenceProxy( );
				else
				{
					// This needs containingControl, which the Site setter assigns in design mode.
					// The proxy is created only after the current message has been processed.
					this.containingControl.BeginInvoke( 
						new DelayCreateCalcReferenceProxyEventHandler( this.DelayCreateCalcReferenceProxy ), new object[]{ calcSettings } );
				}

				this.CalcSettingsHashTable.Add( control, calcSettings );
				
				// Add the handler for the control
				control.Disposed += new EventHandler( this.OnControlDisposed );
			}
            
            // The control's property changes are hooked only at run time, and only when a property
            // name is set.
            if ( calcSettings != null )
            {
                // Hook the property changed notifications of the control.
                //
                if ( ! this.IsInDesignMode && calcSettings.PropertyName != null && calcSettings.PropertyName.Length > 0 )
                    calcSettings.HookPropertyChanged( );
            }
		}

		private void DelayCreateCalcReferenceProxy( CalcSettings calcSettings )
		{
			calcSettings.CreateCalcReferenceProxy( );
		}

		/// <summary>
		/// Determines whether the specified control's CalcSetting should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeCalcSettings(Control control)
		{
			// A missing or null entry means there is nothing to serialize.
			if ( control == null )
				return false;

			if ( ! this.CalcSettingsHashTable.Contains( control ) )
				return false;

			CalcSettings calcSettings = (CalcSettings)this.CalcSettingsHashTable[ control ];

			if ( calcSettings == null )
				return false;

			return calcSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the specified control's CalcSetting to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCalcSettings(Control control)
		{
			if ( control == null )
				return;

			if ( ! this.CalcSettingsHashTable.Contains( control ) )
				return;

			CalcSettings calcSettings = (CalcSettings)this.CalcSettingsHashTable[ control ];

			if ( calcSettings == null )
				return;

			calcSettings.Reset( );
		}

		#endregion // CalcSettings

		#endregion // Methods

		#region IUltraCalcManager Members

		void CalcEngine.IUltraCalcManager.AddParticipant( CalcEngine.IUltraCalcParticipant participant )
		{
			if ( participant == null )
				throw new ArgumentNullException( "participant" );
			
			CalcEngine.IUltraCalcReference rootRef = participant.RootReference;
			if ( rootRef == null )
				throw new ArgumentNullException( SR.GetString( "LE_Exception_15" ) );

			// The root reference must be a root. Its root name becomes the key that
			// FindParticipantReference looks up.
			UltraRefParser refParser = UltraRefParser.ParseReference(rootRef.AbsoluteName);
			if (refParser.IsRoot == false)
				throw new ArgumentException(SR.GetString( "LE_Exception_16" ), SR.GetString( "LE_Exception_11" ) );

			string name	= refParser.RootName;

			// Adding the same participant again does nothing. A different participant under the
			// same root name throws.
			if ( this.CalcParticipants.ContainsKey( name ) )
			{
				if ( this.CalcParticipants[ name ] != participant )
					throw new ArgumentException( "A participant named " + name + " already exists in the collection.", "participant" );
			}
			else
				this.CalcParticipants.Add( name, participant );
		}
        
		void CalcEngine.IUltraCalcManager.RemoveParticipant( CalcEngine.IUltraCalcParticipant participant )
		{
			if ( participant == null )
				throw new ArgumentNullException( "participant" );

			// Removing a participant that was never added throws rather than being ignored.
			if ( ! this.CalcParticipants.ContainsValue( participant ) )
				throw new ArgumentException( SR.GetString( "LE_Exception_14" ), SR.GetString( "LE_Exception_11" ) );

			foreach ( string name in this.calcParticipants.Keys )
			{
				// The method returns right after the removal, so the key enumeration never
				// continues over the changed table.
				if ( this.calcParticipants[ name ] == participant )
				{
					this.calcParticipants.Remove( name );
					return;
				}
			}
		}

		void CalcEngine.IUltraCalcManager.AddReference( CalcEngine.IUltraCalcReference reference )
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			// Each topology change first informs the engine, then DirtyCalc raises ValueDirtied
			// and schedules a recalculation according to CalcFrequency.
			this.CalcEngine.NotifyTopologicalChange( reference, Infragistics.Win.CalcEngine.ReferenceActionCode.Create);

			this.DirtyCalc(reference, ValueDirtiedAction.ReferenceAdded);
		}

		void CalcEngine.IUltraCalcManager.RemoveReference( CalcEngine.IUltraCalcReference reference )
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			this.CalcEngine.NotifyTopologicalChange( reference, Infragistics.Win.CalcEngine.ReferenceActionCode.Remove);

			this.DirtyCalc(reference, ValueDirtiedAction.ReferenceRemoved);
		}

		void CalcEngine.IUltraCalcManager.AddRowReference( CalcEngine.IUltraCalcReference reference )
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			this.CalcEngine.NotifyTopologicalChange( reference, Infragistics.Win.CalcEngine.ReferenceActionCode.Insert );

			this.DirtyCalc(reference, ValueDirtiedAction.RowReferenceAdded);
		}

		void CalcEngine.IUltraCalcManager.RemoveRowReference( CalcEngine.IUltraCalcReference reference )
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			this.CalcEngine.NotifyTopologicalChange( reference, Infragistics.Win.CalcEngine.ReferenceActionCode.Delete );

			this.DirtyCalc(reference, ValueDirtiedAction.RowReferenceRemoved);
		}

		void CalcEngine.IUltraCalcManager.RowsCollectionReferenceResynched(CalcEngine.IUltraCalcReference reference) 
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			this.CalcEngine.NotifyTopologicalChange( reference, Infragistics.Win.CalcEngine.ReferenceActionCode.Resync );

			this.DirtyCalc(reference, ValueDirtiedAction.RowsCollectionReferenceResynched);
		}

		void CalcEngine.IUltraCalcManager.RowsCollectionReferenceSorted( CalcEngine.IUltraCalcReference reference )
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			this.CalcEngine.NotifyTopologicalChange( reference, Infragistics.Win.CalcEngine.ReferenceActionCode.Sort );

			this.DirtyCalc(reference, ValueDirtiedAction.RowsCollectionReferenceSorted);
		}

		void CalcEngine.IUltraCalcManager.RowsCollectionVisibilityChanged( CalcEngine.IUltraCalcReference reference )
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			this.CalcEngine.NotifyTopologicalChange( reference, Infragistics.Win.CalcEngine.ReferenceActionCode.Visible );

			this.DirtyCalc(reference, ValueDirtiedAction.RowsCollectionVisibilityChanged);
		}

		object CalcEngine.IUltraCalcManager.PerformAction ( CalcEngine.UltraCalcAction action, object data )
		{
			switch( action )
			{
				// call recalc, the duration is sent in the data parameter
				case Infragistics.Win.CalcEngine.UltraCalcAction.Recalc:
					// Data must be a boxed long. A boxed int fails to unbox and throws
					// InvalidCastException. The boxed bool returned is the remaining dirty state.
					return this.ReCalc((long)data);

				default:
					return this.CalcEngine.PerformActionPartial( action, data );
			}
		}

		void CalcEngine.IUltraCalcManager.AddFormula( CalcEngine.IUltraCalcFormula formula )
		{
			if (formula == null)
				throw new ArgumentNullException("formula");

			this.CalcEngine.AddFormula( formula );

			this.DirtyCalc(formula.BaseReference, ValueDirtiedAction.FormulaAdded);
		}

		void CalcEngine.IUltraCalcManager.RemoveFormula( CalcEngine.IUltraCalcFormula formula )
		{
			if (formula == null)
				throw new ArgumentNullException("formula");

			this.CalcEngine.DeleteFormula( formula );

			this.DirtyCalc(formula.BaseReference, ValueDirtiedAction.FormulaRemoved);
		}

		CalcEngine.IUltraCalcFormula CalcEngine.IUltraCalcManager.CompileFormula( CalcEngine.IUltraCalcReference baseReference, string formula )
		{
			return ( (CalcEngine.IUltraCalcManager)this ).CompileFormula( baseReference, formula, false );
		}

		CalcEngine.IUltraCalcFormula CalcEngine.IUltraCalcManager.CompileFormula( CalcEngine.IUltraCalcReference baseReference, string formula, bool suppressSyntaxErrorEvent )
		{
			if (baseReference == null)
				throw new ArgumentNullException("baseReference");

			if (formula == null)
				throw new ArgumentNullException("formula");

			// The formula is returned even when it has a syntax error. The event is only raised,
			// and callers check HasSyntaxError themselves.
			CalcEngine.UltraCalcFormula f = new CalcEngine.UltraCalcFormula( baseReference, formula, this.CalcEngine.FunctionFactory );

			if ( f.HasSyntaxError && ! suppressSyntaxErrorEvent )
				RaiseFormulaSyntaxError( baseReference, f.SyntaxError );

			return f;
		}

		void CalcEngine.IUltraCalcManager.NotifyValueChanged( CalcEngine.IUltraCalcReference reference )
		{
			if (reference == null)
				throw new ArgumentNullException("reference");

			this.CalcEngine.NotifyValueChanged(reference);

			this.DirtyCalc(reference, ValueDirtiedAction.ValueChanged);
		}

		CalcEngine.IUltraCalcReference CalcEngine.IUltraCalcManager.GetReference(string name)
		{
			CalcEngine.IUltraCalcReference reference = null;

			// Only the root part of the name selects the owning reference. That owner then creates
			// the reference for the full name.
			UltraRefParser refParser = UltraRefParser.ParseReference( name );
			string rootName = refParser.RootName;
			reference = FindRootReference( rootName );

			if ( reference == null )
				return null;

			return reference.CreateReference( name );
		}

		CalcEngine.FormulaCalculationErrorEventArgs CalcEngine.IUltraCalcManager.RaiseFormulaError( CalcEngine.IUltraCalcReference reference, object errorValue, CalcEngine.UltraCalcErrorValue errorInfo, System.Drawing.Icon errorIcon )
		{
			CalcEngine.FormulaCalculationErrorEventArgs e = BuildFormulaCalculationErrorArgs( reference, errorValue, errorInfo, errorIcon );

			// Errors with the Reference code go to FormulaReferenceError, and every other code
			// goes to FormulaCalculationError.
			if ( errorInfo.Code != Infragistics.Win.CalcEngine.UltraCalcErrorCode.Reference )
				this.FireEvent( CalcManagerEventIds.FormulaCalculationError, e );
			else
				this.FireEvent( CalcManagerEventIds.FormulaReferenceError, e );

			return e;
		}

		#region CalcEngineDirtyValue / CalcEngineRecalcValue events

		/// <summary>
		/// Occurs after a formula's value is dirtied.
		/// </summary>
		event CalcEngine.UltraCalcReferenceEventHandler CalcEngine.IUltraCalcManager.CalcEngineDirtyValue
		{
			add{ this.Events.AddHandler( EVENT_CALCENGINEDIRTYVALUE, value ); }
			remove{ this.Events.RemoveHandler(EVENT_CALCENGINEDIRTYVALUE, value ); }
		}

		/// <summary>
		/// Occurs after a formula's value is calculated.
		/// </summary>
		event CalcEngine.UltraCalcReferenceEventHandler CalcEngine.IUltraCalcManager.CalcEngineRecalcValue
		{
			add{ this.Events.AddHandler( EVENT_CALCENGINERECALCVALUE, value ); }
			remove{ this.Events.RemoveHandler(EVENT_CALCENGINERECALCVALUE, value ); }
		}

		#endregion //CalcEngineDirtyValue / CalcEngineRecalcValue events

		bool CalcEngine.IUltraCalcManager.EnsureCalculated( CalcEngine.IUltraCalcReference reference, bool wait )
		{
			// This returns the engine's IsDirty result for the reference.
			return this.CalcEngine.IsDirty( reference, wait );
		}

		#endregion

		#region ISupportInitialize Members


		void ISupportInitialize.BeginInit()
		{
			this.initializing		= true;
		}

		void ISupportInitialize.EndInit()
		{
			// Initializing is cleared first. Calculations stay suspended while the deferred items
			// are processed, and the ResumeCalc in the finally block runs VerifyReCalc once for
			// all of them.
			this.initializing		= false;

			this.SuspendCalc( );

			// Go through the list of named references and calc settings that were added and still don't 
			// have a calc reference proxy and create the underlying formula for the reference.
			//
			try
			{
				if ( null != this.referencesForDeferredFormulaCompilation )
				{
					foreach ( object o in this.referencesForDeferredFormulaCompilation )
					{
						if ( o is NamedReference )
							( (NamedReference)o ).CreateCalcReferenceProxy( );
						else if ( o is CalcSettings )
							( (CalcSettings)o ).CreateCalcReferenceProxy( );
						else if ( o is DataGridViewColumnCalcSettings )
							( (DataGridViewColumnCalcSettings)o ).CreateColumnReference( );
					}
					// The list is cleared only after every item has been processed, so each
					// deferred item is handled once.
					this.referencesForDeferredFormulaCompilation.Clear( );
				}
			}
			finally
			{
				this.ResumeCalc( );
			}
		}

		#endregion

		#region IFormulaBuilderInfo Members

		CalcEngine.ReferenceNode[] FormulaBuilder.IFormulaBuilderInfo.GetReferenceTree( )
		{		
			ArrayList rootList					= new ArrayList( );
			CalcEngine.ReferenceNode categoryNode			= null;
			CalcEngine.IFormulaProvider fp					= null;


			// Add named references node and it's children
			//================================================
			CalcEngine.ReferenceNode namedReferencesNode	= new CalcEngine.ReferenceNode( null, null, false, SR.GetString("Operand_Category_NamedReferences"), Infragistics.Win.CalcEngine.ReferenceNodeType.NamedReferenceRoot );
			ArrayList namedReferenceRootChildrenList		= new ArrayList( );
			rootList.Add( namedReferencesNode );


			// Add controls node and it's children
			//=======================================
			CalcEngine.ReferenceNode controlsNode			= new CalcEngine.ReferenceNode( null, null, false, SR.GetString("Operand_Category_Controls"), Infragistics.Win.CalcEngine.ReferenceNodeType.ObjectRoot );
			ArrayList controlsNodeList						= new ArrayList( );
			rootList.Add( controlsNode );


			// Now build the named references node and children. The Top most "All" folder children
			// are simply a collection of all named references. Then build the other categories of 
			// named references. If there are Uncategorized named references, then add an "Unassigned"
			// folder and add the named references that do not have a category specified.
			//
			if ( this.namedReferences != null )
			{
				// The "all" category
				//
				CalcEngine.ReferenceNode allCategoryNode = new CalcEngine.ReferenceNode(null, null, false, NamedReferencesAllCategoryName, Infragistics.Win.CalcEngine.ReferenceNodeType.AllCategory);
				namedReferenceRootChildrenList.Add( allCategoryNode );
				// The All folder lists every named reference, whatever its category.
				allCategoryNode.ChildReferences = GetNamedReferenceNodes(NamedReferencesAllCategoryName);


				// The "unassigned" category
				//
				CalcEngine.ReferenceNode[] unassignedNodes = GetNamedReferenceNodes(NamedReferencesUnassignedCategoryName);
				// The Unassigned folder appears only when some reference has no category or a
				// blank one.
				if (unassignedNodes.Length > 0)
				{
					CalcEngine.ReferenceNode unassignedCategoryNode = new CalcEngine.ReferenceNode(null, null, false, NamedReferencesUnassignedCategoryName, Infragistics.Win.CalcEngine.ReferenceNodeType.UnassignedCategory);
					namedReferenceRootChildrenList.Add( unassignedCategoryNode );
					unassignedCategoryNode.ChildReferences = unassignedNodes;
				}

				
				// Get all the unique categories and add them as nodes.
				//
				string[] categories = GetUniqueCategories(namedReferences);

				// Each distinct category becomes a folder. Its members are matched regardless of
				// case.
				foreach(string category in categories)
				{
					categoryNode = new CalcEngine.ReferenceNode(null, null, false, category, Infragistics.Win.CalcEngine.ReferenceNodeType.Category);
					namedReferenceRootChildrenList.Add( categoryNode );
					categoryNode.ChildReferences = GetNamedReferenceNodes(category);
				}
			}

			// The named references root always exists, and it is empty when the collection was
			// never created.
			namedReferencesNode.ChildReferences				= (CalcEngine.ReferenceNode[])namedReferenceRootChildrenList.ToArray( typeof ( CalcEngine.ReferenceNode ) );


			// Now get the calc settings and create nodes from those refs
			if ( this.calcSettingsHashTable != null )
			{
				// Only settings that have a reference and a non-blank property name are listed,
				// shown as Alias.Property.
				foreach ( CalcSettings calcSetting in this.calcSettingsHashTable.Values )
				{
					// Only list those references that have a property set.
					if ( calcSetting.HasReference && calcSetting.PropertyName != null && calcSetting.PropertyName.Trim( ).Length > 0 )
					{
						CalcEngine.ReferenceNode referenceNode = new CalcEngine.ReferenceNode( calcSetting.CalcReferenceProxy, null, true, calcSetting.AliasResolved + "." + calcSetting.PropertyName );

						controlsNodeList.Add( referenceNode );
					}
				}
			}

			this.AddColumnCalcSettingsToReferenceTree( controlsNodeList );

			// Now get the calc participants that explicitly called IUltraCalcManager.AddParticipant
			// and create nodes from those refs
			//
			if ( this.calcParticipants != null )
			{
				CalcEngine.ReferenceNode referenceNode;

				foreach ( CalcEngine.IUltraCalcParticipant participant in this.calcParticipants.Values )
				{
					// fp is null here, so every participant receives a null formula provider.
					referenceNode = participant.GetDesignerReferences( fp );

					if ( referenceNode != null )
						controlsNodeList.Add( referenceNode );
				}
			}

			controlsNode.ChildReferences			= (CalcEngine.ReferenceNode[])controlsNodeList.ToArray( typeof( CalcEngine.ReferenceNode ) );

			// Create an array out of the root ArrayList and return it
            CalcEngine.ReferenceNode[] nodes		= (CalcEngine.ReferenceNode[])rootList.ToArray( typeof( CalcEngine.ReferenceNode ) );

			// Sort the nodes (don't sort them during the creation because it turns out that the sorting is actually a performance problem).
			// We can do the sorting after all the nodes are added.
			this.SortReferences( nodes );
			
			return nodes;
        }


		// Recursive method that goes through the reference nodes tree and sorts each 
		// node's ChildReferences
		// 
		private void SortReferences(CalcEngine.ReferenceNode[] referenceNodes)
		{
			// The recursion stops at null or empty child arrays.
			if (referenceNodes == null || referenceNodes.Length == 0)
				return;

			// Sort the list items (child references) using the comparer
			//
			Array.Sort(referenceNodes, this.RefNodeComparer);


			foreach (CalcEngine.ReferenceNode childNode in referenceNodes)
			{
				if (childNode.ChildReferences != null && childNode.ChildReferences.Length > 0)
					SortReferences(childNode.ChildReferences);
			}
		}

		/// <summary>
		/// Creates a node array from the named references in the NamedReferencesCollection.
		/// </summary>
		/// <param name="category">The category of the named references to include.</param>
		/// <returns>The nodes of the named references in the category.</returns>
		private CalcEngine.ReferenceNode[] GetNamedReferenceNodes(string category)
		{
			// This returns null rather than an empty array when there is no collection.
			// GetReferenceTree calls it only when the collection exists.
			if (this.namedReferences == null)
				return null;

			ArrayList childList = new ArrayList();

			bool namedRefIsUncategorized, 
				searchingUnassignedCategory, 
				searchingAllCategories, 
				refCategoryMatches;

			CalcEngine.ReferenceNode namedReferenceNode;

			foreach(NamedReference namedReference in namedReferences)
			{
				// A category made only of whitespace counts as no category.
				namedRefIsUncategorized = (namedReference.Category == null || namedReference.Category.Trim().Length == 0);
				// The special folder names are compared exactly, while ordinary categories are
				// matched regardless of case.
				searchingUnassignedCategory = (category == NamedReferencesUnassignedCategoryName);
				searchingAllCategories = (category == NamedReferencesAllCategoryName);
				refCategoryMatches = ((namedRefIsUncategorized == false) && (String.Compare(category, namedReference.Category, true) == 0));
	
				
				if (searchingAllCategories || refCategoryMatches ||
					(searchingUnassignedCategory && (namedRefIsUncategorized == true)))
				{
					namedReferenceNode = new CalcEngine.ReferenceNode(namedReference.CalcReferenceProxy, null, true, null, Infragistics.Win.CalcEngine.ReferenceNodeType.NamedReference);
					childList.Add(namedReferenceNode);
				}
			}

			return (CalcEngine.ReferenceNode[])childList.ToArray(typeof(CalcEngine.ReferenceNode));
		}

		Infragistics.Win.CalcEngine.IUltraCalcReference FormulaBuilder.IFormulaBuilderInfo.GetUltraCalcReference( NamedReference namedReference )
		{
			// here we simply need to return the proxy that was created for the named reference
			return namedReference.CalcReferenceProxy;
		}

		Infragistics.Win.CalcEngine.IUltraCalcReference FormulaBuilder.IFormulaBuilderInfo.GetUltraCalcReference( CalcSettings calcSettings )
		{
			// here we simply need to return the proxy that was created in response to the SetCalcSettings call
			return calcSettings.CalcReferenceProxy;
		}

		string[] FormulaBuilder.IFormulaBuilderInfo.GetUniqueFunctionCategories()
		{
			return GetUniqueCategories(this.CalcEngine.FunctionFactory);
		}

		Infragistics.Win.CalcEngine.UltraCalcFunction[] FormulaBuilder.IFormulaBuilderInfo.GetAllFunctions()
		{
			ArrayList returnList = new ArrayList();

			Infragistics.Win.CalcEngine.UltraCalcFunctionFactory funcFactory = this.CalcEngine.FunctionFactory;

			foreach(Infragistics.Win.CalcEngine.UltraCalcFunction descriptor in funcFactory)
			{
				returnList.Add(descriptor);
			}

			// Sort using the compare object
			//
			returnList.Sort(this.FuncDescriptorComparer);

			return (Infragistics.Win.CalcEngine.UltraCalcFunction[])returnList.ToArray(typeof(Infragistics.Win.CalcEngine.UltraCalcFunction));
		}

		Infragistics.Win.CalcEngine.UltraCalcFunction[] FormulaBuilder.IFormulaBuilderInfo.GetUnassignedFunctions()
		{
			ArrayList returnList = new ArrayList();

			Infragistics.Win.CalcEngine.UltraCalcFunctionFactory funcFactory = this.CalcEngine.FunctionFactory;

			foreach(Infragistics.Win.CalcEngine.UltraCalcFunction descriptor in funcFactory)
			{
				// Functions whose category is null or empty count as unassigned.
				if (descriptor.Category == null || descriptor.Category.Length == 0)
					returnList.Add(descriptor);
			}

			// Sort using the compare object
			//
			returnList.Sort(this.FuncDescriptorComparer);

			return (Infragistics.Win.CalcEngine.UltraCalcFunction[])returnList.ToArray(typeof(Infragistics.Win.CalcEngine.UltraCalcFunction));
		}

		Infragistics.Win.CalcEngine.UltraCalcFunction[] FormulaBuilder.IFormulaBuilderInfo.GetFunctions(string category)
		{
			ArrayList returnList = new ArrayList();

			Infragistics.Win.CalcEngine.UltraCalcFunctionFactory funcFactory = this.CalcEngine.FunctionFactory;

			foreach(Infragistics.Win.CalcEngine.UltraCalcFunction descriptor in funcFactory)
			{
				// The match is exact and case-sensitive. A null category matches only functions
				// whose category is null.
				if (descriptor.Category == category)
					returnList.Add(descriptor);
			}

			// Sort using the compare object
			//
			returnList.Sort(this.FuncDescriptorComparer);

			return (Infragistics.Win.CalcEngine.UltraCalcFunction[])returnList.ToArray(typeof(Infragistics.Win.CalcEngine.UltraCalcFunction));
		}


		#endregion IFormulaBuilderInfo Members

		#region IUltraLicensedComponent Members

		/// <summary>
		/// Provides the component's license information
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraCalcManager_P_About")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true)]
		public object About { get { return null; } }

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion

		#region DataGridView Calcing

		#region GetColumnCalcSettings

		/// <summary>
		/// Returns the DataGridViewColumnCalcSettings object for the DataGridViewColumn indicated.
		/// </summary>
		/// <param name='column'>The column whose DataGridViewColumnCalcSettings are returned.</param>
		/// <returns>A new DataGridViewColumnCalcSettings object for the column passed in.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DataGridViewColumnCalcSettings GetColumnCalcSettings(DataGridViewColumn column)
		{
			return this.GetColumnCalcSettingsHelper( column, true );
		}

		#region GetColumnCalcSettingsHelper

		internal DataGridViewColumnCalcSettings GetColumnCalcSettingsHelper(DataGridViewColumn column, bool createIfNeccessary)
		{
			if ( ! ( (IExtenderProvider)this ).CanExtend( column ) )
				throw new ArgumentException( SR.GetString( "LE_Exception_34" ) );
			
			if ( !this.DataGridViewCalcSettingsHashTable.Contains(column) )
			{
				// With createIfNeccessary false, a missing column yields null. Creating the
				// settings here does not create a column reference, unlike SetColumnCalcSettings.
				if ( createIfNeccessary )
				{
					DataGridViewColumnCalcSettings calcSettings = new DataGridViewColumnCalcSettings();
					calcSettings.column = column;
					calcSettings.calcManager = this;
					calcSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				
					this.DataGridViewCalcSettingsHashTable.Add(column, calcSettings);
				
					column.Disposed += new EventHandler( this.OnColumnDisposed );
				}
			}

			return (DataGridViewColumnCalcSettings)this.DataGridViewCalcSettingsHashTable[column];
		}

		#endregion // GetColumnCalcSettingsHelper

		#endregion // GetColumnCalcSettings

		#region SetColumnCalcSettings

		/// <summary>
		/// Sets the DataGridViewColumnCalcSettings object for the DataGridViewColumn indicated.
		/// </summary>
		/// <param name='column'>The DataGridViewColumn whose DataGridViewColumnCalcSettings are set.</param>
		/// <param name='calcSettings'>The DataGridViewColumnCalcSettings object to set.</param>
		public void SetColumnCalcSettings(DataGridViewColumn column, DataGridViewColumnCalcSettings calcSettings)
		{
			if ( column == null )
				throw new ArgumentNullException( "column" );

			if ( ! ( (IExtenderProvider)this ).CanExtend( column ) )
				throw new ArgumentException( SR.GetString( "LE_Exception_34" ) );

			// An existing entry is detached before the new one is attached, so a column never
			// holds two settings or two Disposed hooks.
			if ( DataGridViewCalcSettingsHashTable.ContainsKey( column ) )
			{
				DataGridViewColumnCalcSettings cs = (DataGridViewColumnCalcSettings)DataGridViewCalcSettingsHashTable[column];

				// remove the reference since its going away or changing
				if ( cs.HasReference )
					( (CalcEngine.IUltraCalcManager)this ).RemoveReference( cs.ColumnReference );
				
				cs.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				DataGridViewCalcSettingsHashTable.Remove( column );

				column.Disposed -= new EventHandler( this.OnColumnDisposed );
			}

			if ( calcSettings != null )
			{
				calcSettings.Column = column;
				calcSettings.calcManager = this;
				calcSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// Unlike SetCalcSettings, the settings are in the table before the column
				// reference is created.
				DataGridViewCalcSettingsHashTable.Add( column, calcSettings );

				// In design mode, delay the creation of the column reference until
				// everything is loaded.
				//
				if ( ! this.IsInDesignMode )
					calcSettings.CreateColumnReference( );
				else
				{
					// The column reference is created through the UI thread's message queue once
					// the designer has finished the current message, which again needs
					// containingControl.
					this.containingControl.BeginInvoke( 
						new DelayCreateColumnCalcReferenceProxyEventHandler( this.DelayCreateCalcReferenceProxy ), new object[]{ calcSettings } );
				}

				column.Disposed += new EventHandler( this.OnColumnDisposed );
			}
		}

		#endregion // SetColumnCalcSettings

		#region ShouldSerialize and Reset

		/// <summary>
		/// Determines whether the specified column's DataGridViewColumnCalcSettings should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeColumnCalcSettings(DataGridViewColumn column)
		{
			if ( column == null )
				return false;

			if ( !this.DataGridViewCalcSettingsHashTable.Contains( column ) )
				return false;

			DataGridViewColumnCalcSettings calcSettings = (DataGridViewColumnCalcSettings)this.DataGridViewCalcSettingsHashTable[ column ];

			if ( calcSettings == null )
				return false;

			return calcSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the specified columns DataGridViewColumnCalcSettings to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetDataGridViewCalcSettings(DataGridViewColumn column)
		{
			if ( column == null )
				return;

			if ( !this.DataGridViewCalcSettingsHashTable.Contains( column ) )
				return;

			DataGridViewColumnCalcSettings calcSettings = (DataGridViewColumnCalcSettings)this.DataGridViewCalcSettingsHashTable[ column ];

			if ( calcSettings == null )
				return;

			calcSettings.Reset( );
		}

		private void DelayCreateCalcReferenceProxy( DataGridViewColumnCalcSettings calcSettings )
		{
			calcSettings.CreateColumnReference( );
		}

		#endregion // ShouldSerialize and Reset

		#region GetUseInCalcManager

		/// <summary>
		/// Returns whether the Calcmanager will be handling summary calculations for grids.  Specify this setting to prevent a grid from being used in calc mgr when no summary calculations exist.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool GetUseInCalcManager(DataGridView grid)
		{
			if ( ! ( (IExtenderProvider)this ).CanExtend( grid ) )
				throw new ArgumentException( SR.GetString( "LE_Exception_35" ) );

			// A grid that was never set has no entry, and the lookup gives null. Only a stored
			// false counts, so the default is true.
			return ! false.Equals( this.useInCalcManager[ grid ] );
		}

		#endregion // GetUseInCalcManager

		#region SetUseInCalcmanager

		/// <summary>
		/// Sets the calcmanager to be used for grid summary calculations.
		/// </summary>
		/// <param name="grid">The DataGridView.</param>
		/// <param name="useInCalcManager">Whether the CalcManager will handle grid calculations.</param>
		public void SetUseInCalcManager(DataGridView grid, bool useInCalcManager)
		{
			if ( grid == null )
				throw new ArgumentNullException("grid");

			if ( ! ( (IExtenderProvider)this ).CanExtend( grid ) )
				throw new ArgumentException( SR.GetString( "LE_Exception_35" ) );
				
			// The setting is stored first. The grid is then added to or removed from the grid
			// references only when its current presence differs from the requested value.
			this.useInCalcManager[ grid ] = useInCalcManager;
			bool currentlyInCalcMgr = this.DataGridViewReferenceManager.GridReferencesHashtable.ContainsKey( grid ); 
			if ( currentlyInCalcMgr != useInCalcManager )
			{
				// If the control is set to be in the calc manager and it isn't already there, then
				// add it.
				if ( useInCalcManager )
				{
					this.DataGridViewReferenceManager.GetGridReference( grid );
				}
					// Otherwise, if the control is set to not be in the calc manager and it
					// already was, remove it.
				else
				{
					this.DataGridViewReferenceManager.RemoveGridReference( grid );
				}
			}
		}

		#endregion // SetUseInCalcmanager

		#region ShouldSerialize, Reset

		/// <summary>
		/// Determines whether the specified grids UseInCalcManager setting should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeUseInCalcManager(DataGridView grid)
		{
			// The setting is always serialized, even at its default of true.
			return true;
		}

		#endregion // ShouldSerialize, Reset

		#region ResetDataGridViewCalcSettings

		/// <summary>
		/// Resets the specified grids values to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetDataGridViewCalcSettings(DataGridView grid)
		{
			// The default is true, so resetting puts the grid back into the calc manager.
			this.SetUseInCalcManager( grid, true );
		}

		#endregion // ResetDataGridViewCalcSettings

		#region AddColumnCalcSettingsToReferenceTree

		private void AddColumnCalcSettingsToReferenceTree( ArrayList controlsNodeList )
		{
			// Grids are listed only once a column calc settings table exists. Each grid gets one
			// node per column, in column order.
			if ( this.dataGridViewCalcSettingsHashTable != null )
			{
				foreach ( GridReference grid in this.DataGridViewReferenceManager.GridReferencesHashtable.Values )
				{
					int columnCount = grid.Grid.Columns.Count;
					CalcEngine.ReferenceNode[] childReferences = new CalcEngine.ReferenceNode[ columnCount ];
					for ( int i = 0; i < columnCount; i++ )
					{
						DataGridViewColumn column = grid.Grid.Columns[ i ];
						ColumnReference columnRef = grid.GetColumnReference( column );
						childReferences[ i ] = new CalcEngine.ReferenceNode( columnRef, null, true );
					}
					CalcEngine.ReferenceNode gridReferenceNode = new CalcEngine.ReferenceNode( grid, childReferences, false );
					controlsNodeList.Add( gridReferenceNode );
				}
			}
		}

		#endregion // AddColumnCalcSettingsToReferenceTree

		#region DataGridViewReferenceManager Stuff

		#region DisposeDataGridViewReferenceManager

		private void DisposeDataGridViewReferenceManager( )
		{
			if ( null != this.dataGridViewReferenceManager )
				this.dataGridViewReferenceManager.Dispose( );
		}

		#endregion // DisposeDataGridViewReferenceManager

		#region FindDataGridViewReference

		internal CalcEngine.IUltraCalcReference FindDataGridViewReference( string rootName )
		{
			// Grid names match regardless of case. The first call creates the DataGridView
			// reference manager.
			foreach ( GridReference grid in this.DataGridViewReferenceManager.GridReferencesHashtable.Values )
			{
				if ( string.Compare( grid.ElementName, rootName, true ) == 0 )
					return grid;
			}
			return null;
		}

		#endregion // FindDataGridViewReference

		#region DataGridViewReferenceManager

		internal DataGridViewReferenceManager DataGridViewReferenceManager
		{
			get 
			{
				if ( null == this.dataGridViewReferenceManager )
					this.dataGridViewReferenceManager = new DataGridViewReferenceManager( this );

				return this.dataGridViewReferenceManager;
			}
		}

		#endregion // DataGridViewReferenceManager

		#region DataGridViewCalcSettingsHashTable

		internal Hashtable DataGridViewCalcSettingsHashTable
		{
			get 
			{
				if (this.dataGridViewCalcSettingsHashTable == null)
					this.dataGridViewCalcSettingsHashTable = new Hashtable();

				return this.dataGridViewCalcSettingsHashTable;
			}
		}

		#endregion // DataGridViewCalcSettingsHashTable

		#endregion // DataGridViewReferenceManager Stuff

		#endregion // DataGridView Calcing
	}

	#endregion UltraCalcManager
}
