using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;
using static Infragistics.Win.CalcEngine.RefParser;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Globalization;
using System.Reflection;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Class to hold extender provider settings.
	/// </summary>
	[TypeConverter( typeof( CalcSettingsConverter ) )]
	public class CalcSettings : SubObjectBase, IFormulaProvider
	{
		/// <summary>
		/// These defaults feed the DefaultValue attributes and Reset, so they must agree with what
		/// the parameterless constructor passes.
		/// </summary>
		private const string DEFAULT_formula = null;
		private const string DEFAULT_propertyName = null;
		private const string DEFAULT_alias = null;
		private const object DEFAULT_errorValue = null;
		private const CalcErrorIconAlignment DEFAULT_errorIconAlignment = CalcErrorIconAlignment.Default;
		private const Type DEFAULT_treatAsType = null;

		private string formula;
		private string propertyName;
		private string alias;
		private object errorValue;
		private CalcSettingsReferenceProxy calcReferenceProxy;
		internal Control control;
		internal IUltraCalcManager calcManager;
		private CalcErrorIconAlignment errorIconAlignment;
		internal bool isPropertyChangeHooked = false;
		private Type						treatAsType;

		/// <summary>
		/// Initializes a new instance of the <see cref="CalcSettings"/> class.
		/// </summary>
		public CalcSettings() : this( null, null, null, null, CalcErrorIconAlignment.Default, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CalcSettings"/> class.
		/// </summary>
		/// <param name="alias">The reference in <see cref="UltraCalcManager.Formulas"/> that applies to this control at
		/// runtime. Intended to be used in formulas.</param>
		/// <param name="errorValue">The value to set the control when there is an error in the cell.</param>
		/// <param name="formula">An expression for calculating the property value.</param>
		/// <param name="propertyName">The control's property to assign the <see cref="FormulaResult"/> value.</param>
		/// <param name="errorIconAlignment">Sets the <see cref="ErrorIconAlignment"/>.</param>
		public CalcSettings( string alias, object errorValue, string formula, string propertyName, CalcErrorIconAlignment errorIconAlignment ) : this( alias, errorValue, formula, propertyName, errorIconAlignment, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CalcSettings"/> class.
		/// </summary>
		/// <param name="alias">The reference in <see cref="UltraCalcManager.Formulas"/> that applies to this control at
		/// runtime. Intended to be used in formulas.</param>
		/// <param name="errorValue">The value to set the control when there is an error in the cell.</param>
		/// <param name="formula">An expression for calculating the property value.</param>
		/// <param name="propertyName">The control's property to assign the <see cref="FormulaResult"/> value.</param>
		/// <param name="errorIconAlignment">Sets the <see cref="ErrorIconAlignment"/>.</param>
		/// <param name="treatAsType">Identifies the pritimive type to convert the calcualted value to.</param>
		public CalcSettings( string alias, object errorValue, string formula, string propertyName, CalcErrorIconAlignment errorIconAlignment, Type treatAsType )
		{
			this.alias = alias;
			this.errorValue = errorValue;
			this.formula = formula;
			this.propertyName = propertyName;
			this.errorIconAlignment = errorIconAlignment;
			this.treatAsType = treatAsType;
		}

		/// <summary>
		/// The formula that is used to calculate <see cref="FormulaResult"/>. If Formula is null or "" then no formula is applied.
		/// </summary>
		/// <remarks>
		/// <seealso cref="PropertyName"/>
		/// <seealso cref="FormulaResult"/>
		/// </remarks>
		[LocalizedDescription( "LD_CalcSettings_P_Formula" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( DEFAULT_formula )]
		[MergableProperty( false )]
		[Editor( "Infragistics.Win.UltraWinCalcManager.FormulaBuilder.FormulaUITypeEditor, " + AssemblyRef.FormulaBuilder, typeof( System.Drawing.Design.UITypeEditor ) )]
		public string Formula
		{
			get
			{
				return this.formula;
			}
			set
			{
				// Trimming before the comparison means a change that only adds surrounding
				// whitespace is not treated as a new formula.
				if ( value != null )
					value = value.Trim();

				if ( this.formula != value )
				{
					// Emptiness of the old formula is captured before it is overwritten; it is
					// what tells a first-time formula apart from an edited one.
					bool isFormulaEmpty    = null == this.formula || 0 == this.formula.Trim().Length;
					
					this.formula = value;

					// The formula must be stored first, because the proxy is built from and
					// compiled against the current field.
					CreateCalcReferenceProxy();
				
					NotifyPropChange( PropertyIds.Formula );

					// If the formula is appearing for the first time then if PropertyName
					// is not specified then set it to the convenient value.
					// 
					bool isNewFormulaEmpty = null == this.formula || 0 == this.formula.Trim().Length;
					// Whitespace-only counts as empty here, so "  " still gets a default property.
					bool isPropertyNameEmpty = null == this.propertyName || 0 == this.propertyName.Trim().Length;

					if ( isFormulaEmpty && ! isNewFormulaEmpty )
					{
						// If no property is specified then choose a default property.
						// 
						if ( isPropertyNameEmpty )
						{
							// Pick order is Value, then Text, then the first name of the sorted
							// bindable list. Nothing is set when the control has no bindable
							// properties.
							ArrayList propertyList = PropertyNameUITypeEditor.GetCommonPropertyList( this );
							if ( propertyList.Contains( "Value" ) )
								this.PropertyName = "Value"; // If the control has Value property choose that.
							else if ( propertyList.Contains( "Text" ) )
								this.PropertyName = "Text"; // If Value property does not exists then see if it has Text property and choose that as default.
							else if ( propertyList.Count > 0 )
								this.PropertyName = propertyList[0].ToString( ); // Else choose the first property.
						}

					}

					// A control without a formula is a source: its property changes notify the calc manager.
					if ( isNewFormulaEmpty )
						this.HookPropertyChanged( );
					else if ( isFormulaEmpty )
						this.UnHookPropertyChanged( );

					
				}
			}
		}

		/// <summary>
		/// Determines which property is set to <see cref="FormulaResult"/> value.
		/// </summary>
		[LocalizedDescription("LD_CalcSettings_P_PropertyName")]
		[Editor( typeof( PropertyNameUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[DefaultValue( DEFAULT_propertyName )]
		[LocalizedCategory( "LC_Behavior" )]
		public string PropertyName
		{
			get
			{
				return this.propertyName;
			}
			set
			{
				if ( this.propertyName != value )
				{
					// In design time designer does not allow the user to alter PropertyName
					// unless the control is added to the CalcManager.
					// 
					bool isReset = null == value || value.Length == 0;

					if ( null != this.calcManager )
					{
						// The existence check only runs once a calc manager is attached, so names
						// assigned before that are never checked here.
						if ( !isReset && !DoesPropertyExist( value ) )
							throw new ArgumentException( SR.GetString( "LE_Exception_0" ) );

						// Unhooking has to happen before the field changes, since the handler is
						// found by the old PropertyName + "Changed" event name.
						this.UnHookPropertyChanged();
					}

					this.propertyName = value;

					// Hooks the Changed event of the new property. This is skipped on reset and
					// when no manager is attached.
					if ( ! isReset && null != this.calcManager )
						this.HookPropertyChanged();

					// Reset the error provider on the control.
					this.CreateCalcReferenceProxy();

					NotifyPropChange( PropertyIds.PropertyName );
				}
			}
		}

		/// <summary>
		/// The alias of the control as it is referenced in <see cref="Formula"/>. If not specified then the Control.Site.Name or Control.Name is used.
		/// </summary>
		[LocalizedDescription("LD_CalcSettings_P_Alias")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( DEFAULT_alias )]
		public string Alias
		{
			get
			{
				return this.alias;
			}
			set
			{
				// Null or "" is always accepted and means fall back to AliasResolved. Anything
				// else must pass IsValidReferenceName.
				if ( null != value && value.Length > 0 && ! UltraCalcManager.IsValidReferenceName( value ) )
					throw new InvalidOperationException( 
						SR.GetString( "LE_InvalidReferenceName", UltraCalcManager.InvalidReferenceCharactersString ) );

				if ( this.alias != value )
				{
					// The old reference is removed while the old alias is still in place, before
					// the new name is applied.
					this.RemoveReference();
					this.alias = value;
					this.CreateCalcReferenceProxy();
					NotifyPropChange( PropertyIds.Alias );
				}
			}
		}

		/// <summary>
		/// Resolved alias. This is set to <see cref="Alias"/> value. If not set, then ifs set to <see cref="Control.Site">Control.Site.Name</see>
		/// or <see cref="Control.Name"/>.
		/// </summary>
		[Browsable( false )]
		public string AliasResolved
		{
			get
			{
				// Fallback order: explicit alias, then the designer site name, then Control.Name.
				// The result is null when no control is attached.
				if ( null != this.alias && this.alias.Length > 0 )
					return this.alias;

				if ( null != this.control )
				{
					if ( null != this.control.Site )
						return this.control.Site.Name;

					return this.control.Name;
				}

				return null;
			}
		}

		/// <summary>
		/// The error icon <see cref="Alignment"/>.
		/// </summary>
		[LocalizedDescription("LD_CalcSettings_P_ErrorIconAlignment")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( DEFAULT_errorIconAlignment )]
		public CalcErrorIconAlignment ErrorIconAlignment
		{
			get
			{
				return this.errorIconAlignment;
			}
			set
			{
				if ( errorIconAlignment != value )
				{
					errorIconAlignment = value;

					if ( null != calcReferenceProxy )
						calcReferenceProxy.VerifyErrorProvider();
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="ErrorIconAlignment"/> resolved by looking at the UltraCalcManager's value if this control
		/// has not explicitly set a value.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public CalcErrorIconAlignment ErrorIconAlignmentResolved
		{
			get
			{
				// Resolution order: this setting, then the manager's setting, then MiddleRight
				// when both are Default.
				if ( CalcErrorIconAlignment.Default != errorIconAlignment )
					return errorIconAlignment;

				if ( calcManager is UltraCalcManager )
				{
					UltraCalcManager calcManager =  this.calcManager as UltraCalcManager;					
					if ( CalcErrorIconAlignment.Default != calcManager.ErrorIconAlignment )
						return calcManager.ErrorIconAlignment;
				}

				return CalcErrorIconAlignment.MiddleRight;
			}
		}

		/// <summary>
		/// The value to set control to if <see cref="Formula"/> has an unresolvable error. If not specified then
		/// no value is set to the control.
		/// </summary>
		[LocalizedDescription("LD_CalcSettings_P_ErrorValue")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( DEFAULT_errorValue )]
		[Editor(typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
		public object ErrorValue
		{
			get
			{
				return this.errorValue;
			}
			set
			{
				if ( this.errorValue != value )
				{
					this.errorValue = value;
					NotifyPropChange( PropertyIds.ErrorValue );
				}
			}
		}

		/// <summary>
		/// The result of executing <see cref="Formula"/>.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraCalcValue FormulaResult
		{
			get
			{
				// The proxy is created lazily. It stays null while no manager is attached or no
				// alias resolves.
				return this.CalcReferenceProxy.Value;
			}
		}

		/// <summary>
		/// Converts the <see cref="UltraCalcValue"/> to the specified type and assigns to the value to the control.
		/// </summary>
		[LocalizedDescription("LD_CalcSettings_P_TreatAsType")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( DEFAULT_treatAsType )]
		[Editor(typeof(ConvertibleTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Type TreatAsType
		{
			get
			{
				return this.treatAsType;
			}
			set
			{
				if ( this.treatAsType != value )
				{
					this.treatAsType = value;
					NotifyPropChange( PropertyIds.TreatAsType );
				}
			}
		}


		internal CalcSettingsReferenceProxy CalcReferenceProxy
		{
			get
			{
				// May still return null after the create attempt, for the same reasons
				// CreateCalcReferenceProxy returns early.
				if ( null == this.calcReferenceProxy )
					CreateCalcReferenceProxy();
				return this.calcReferenceProxy;
			}
			set
			{
				this.calcReferenceProxy = value;
			}
		}

		internal IUltraCalcManager CalcManager
		{
			get
			{
				return this.calcManager;
			}
			set
			{
				// This gets set by UltraCalcManager
				this.calcManager = value;
			}
		}

		internal Control Control
		{
			get
			{
				return this.control;
			}
			set
			{

				if ( this.control != value )
				{
					// The handler was attached to the old control instance, so it is detached
					// before the field is replaced.
					if ( null != this.control )
						UnHookPropertyChanged( );

					this.control = value;
				}
			}
		}

		internal bool HasReference
		{
			get
			{
				return null != this.calcReferenceProxy;
			}
		}

		internal void RemoveReference()
		{
			// Nothing is removed unless both the proxy and the manager exist. Afterwards
			// HasReference is false.
			if ( null != calcReferenceProxy && null != calcManager )
			{
				CalcManager.RemoveReference( calcReferenceProxy );
				calcReferenceProxy.Dispose( );
				this.calcReferenceProxy = null;
			}
		}

		internal void CreateCalcReferenceProxy()
		{ 
			if ( null == calcManager ) 
				return; 
			
			// We need to defer the compilation of formulas and resolution of references
			// until after all the objects in the container are loaded. This is because
			// a formula may refer to a control that's not been deserialized yet. Also
			// we need to resolve the forward references because of the same reason.
			// 
			if ( ((UltraCalcManager)calcManager).initializing )
			{
				((UltraCalcManager)calcManager).ReferencesForDeferredFormulaCompilation.Add( this );
				// Queued settings are left without a proxy until the deferred list is processed.
				return;
			}

			// Remove the reference from CalcManager's list, if any.
			// 
			RemoveReference( );

			// First thing is to check if Alias is set to an acceptible value. If not then
			// we should not create a reference to it.
			// 
			if ( null == AliasResolved || 0 == AliasResolved.Length )
				return;

			this.calcReferenceProxy = new CalcSettingsReferenceProxy( calcManager, control, this );

			// Add the reference.
			// 
			this.CalcManager.AddReference( calcReferenceProxy );
			
			// With no formula, only the error provider is refreshed, for example to clear an icon
			// left by a removed formula.
			if ( null != this.formula && this.formula.Length > 0 )
				CompileFormula( );
			else
				VerifyErrorProvider( );
		}

		internal void CompileFormula( )
		{
			// Set the formula.
			// 
			this.CalcReferenceProxy.SetFormula( this.CalcManager.CompileFormula( calcReferenceProxy, this.formula ) );

			// A formula with a syntax error is never handed to the manager; only its message is
			// kept on the proxy.
			if ( ! this.CalcReferenceProxy.Formula.HasSyntaxError )
				this.CalcManager.AddFormula( this.CalcReferenceProxy.Formula );
			else
				this.CalcReferenceProxy.lastErrorMessage = this.CalcReferenceProxy.Formula.SyntaxError;
		}

		internal bool DoesPropertyExist( string propertyName )
		{
			if ( null == control || null == propertyName || propertyName.Length == 0 )
				return false;
			// Type.GetProperty looks for a public property and is case-sensitive, so "text" does
			// not match Text.
			PropertyInfo propertyInfo = control.GetType().GetProperty( propertyName );
			if ( null == propertyInfo )
				return false;
			return true;		
		}

		
		internal void HookPropertyChanged( )
		{
			// The flag guards against attaching the same handler twice.
			if ( isPropertyChangeHooked )
				return;

			isPropertyChangeHooked = false;

			if ( null == control )
				return;

			EventDescriptorCollection events = TypeDescriptor.GetEvents( control );
			// For example, PropertyName "Value" needs an event named "ValueChanged" declared with
			// the plain EventHandler type; otherwise nothing is hooked.
			EventDescriptor eventDescriptor = events[ propertyName + "Changed" ];
			if ( null == eventDescriptor )
				return;

			if ( eventDescriptor.EventType != typeof( EventHandler ) )
				return;


			// Don't hook the Changed event in case the formula is set.
			if ( null != formula && formula.Trim().Length > 0 )
				return;
			
			eventDescriptor.AddEventHandler( control, new EventHandler( OnPropertyChanged ) );
			isPropertyChangeHooked = true;
		}

		internal void UnHookPropertyChanged( )
		{
			if ( ! isPropertyChangeHooked )
				return;
			if ( null == control )
				return;

			EventDescriptorCollection events = TypeDescriptor.GetEvents( control );
			EventDescriptor eventDescriptor = events[ propertyName + "Changed" ];
			if ( null == eventDescriptor )
				return;

			// A freshly created delegate removes the earlier one because delegates with the same
			// target and method compare equal.
			eventDescriptor.RemoveEventHandler( control, new EventHandler( OnPropertyChanged ) );
			isPropertyChangeHooked = false;
		}

		internal void VerifyErrorProvider( )
		{
			if ( null == this.calcReferenceProxy )
				return;

			this.calcReferenceProxy.VerifyErrorProvider( );
		}

		private void VerifyPropertyChangedHook( string newPropertyName )
		{ 
		}

		#region ShouldSerialize
		/// <summary>
		/// Returns true if there is data in the control's CalcSettings.
		/// </summary>
		/// <returns>True if any of the settings differs from its default value.</returns>
		public bool ShouldSerialize( )
		{ return null != this.Alias || null != this.ErrorValue || null != this.PropertyName || null != this.Formula || null != this.TreatAsType || ! ( this.ErrorIconAlignment == CalcErrorIconAlignment.Default ); }
		#endregion

		#region Reset
		/// <summary>
		/// Resets the CalcSettings back to the default value.
		/// </summary>
		public void Reset( )
		{
			// Each assignment goes through its property setter, so references and hooks are
			// updated as they would be by a user.
			this.Alias = DEFAULT_alias;
			this.ErrorValue = DEFAULT_errorValue;
			this.PropertyName = DEFAULT_propertyName;
			this.Formula = DEFAULT_formula;
			this.ErrorIconAlignment = DEFAULT_errorIconAlignment;
		}
		#endregion

		private void OnPropertyChanged( object sender, System.EventArgs e )
		{
			// IsInSetValue is true while the proxy writes a result into the control. Skipping that
			// case keeps the control's own Changed event from reporting the computed value back as
			// a new input.
			if ( null != this.calcManager && null != this.calcReferenceProxy && ! this.CalcReferenceProxy.IsInSetValue )
				this.calcManager.NotifyValueChanged( this.calcReferenceProxy );
		}

		/// <summary>
		/// Overriden.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string propertyNameString = propertyName == null ? string.Empty : propertyName; 
			string formulaString = formula == null ? string.Empty : formula ;
			return string.Format( "PropertyName: [{0}] Formula: [{1}]", propertyNameString, formulaString );
		}

		#region IFormulaProvider Members

		#region Reference
		IUltraCalcReference IFormulaProvider.Reference
		{
			get
			{
				return this.CalcReferenceProxy;
			}
		}
		#endregion
		#region Participant
		IUltraCalcParticipant IFormulaProvider.Participant
		{
			get
			{
				// Settings on a plain control have no participant; only the reference is exposed.
				return null;
			}
		}
		#endregion
		#region CalcManager
		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get
			{
				return this.calcManager;
			}
		}
		#endregion

		#endregion
	}

	/// <summary>
	/// Converts <see cref="CalcSettings"/> for property grid use.
	/// </summary>
	public sealed class CalcSettingsConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Explicit conversion.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="destinationType">The type to convert to.</param>
		/// <returns>True if <paramref name="destinationType"/> == <see cref="InstanceDescriptor"/>.</returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;
			return base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// Explicit conversion.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="culture">CultureInfo</param>
		/// <param name="value">CalcSettings object</param>
		/// <param name="destinationType">InstanceDescriptor.</param>
		/// <returns>InstanceDescriptor used by the code serializer for serialization.</returns>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( InstanceDescriptor ) && value is CalcSettings )
			{
				CalcSettings calcSettings = (CalcSettings)value;
				Type type = value.GetType();

				// The argument array must follow this constructor's parameter order exactly.
				ConstructorInfo constructorInfo = type.GetConstructor( new Type[] { typeof(string), typeof(object), typeof(string), typeof(string), typeof( CalcErrorIconAlignment ), typeof(Type) } );
				// Passing true marks the descriptor complete, so the serializer emits only the
				// constructor call.
				InstanceDescriptor instanceDescriptor = new InstanceDescriptor( constructorInfo, 
					new object[] { calcSettings.Alias, calcSettings.ErrorValue, calcSettings.Formula, calcSettings.PropertyName, calcSettings.ErrorIconAlignment, calcSettings.TreatAsType }, true );
				if ( null != instanceDescriptor )
					return instanceDescriptor;
			}
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}


	/// <summary>
	/// Type editor for <see cref="CalcSettings.PropertyName"/>.
	/// </summary>
	public sealed class PropertyNameUITypeEditor : UITypeEditorListBase
	{
		/// <summary>
		/// Gets the items to show in the list for drop down type editors. Listbase type editors should use the <paramref name="currentEntry"/>
		/// key to pre-select the current value.
		/// </summary>
		protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
		{
			ArrayList commonProperties = new ArrayList( );

			ArrayList calcSettingsArray = new ArrayList( );
			// With several controls selected, the grid passes an array of settings and the list
			// becomes the properties they all share.
			if ( context.Instance is CalcSettings )
				calcSettingsArray.Add( context.Instance );
			else
			{
				foreach ( CalcSettings cs in ( (Array)context.Instance ) )
					calcSettingsArray.Add( cs );
			}

			commonProperties = GetCommonPropertyList( calcSettingsArray );

			// The current value is pre-selected only if it is still one of the offered names.
			if ( commonProperties.Contains( value ) )
				currentEntry = value;

			return commonProperties.ToArray( );
		}

		/// <summary>
		/// Allows the type editor to validate the new item and return that value the property should be set to.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <param name="selectedEntry"></param>
		/// <returns></returns>
		protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
		{
			// No need to do validation since we only gave out valid value(s).
			return selectedEntry;
		}

		internal static ArrayList GetCommonPropertyList( ArrayList calcSettingsArray )
		{
			ArrayList commonProperties = new ArrayList( );

			// The list must not be empty. The first entry seeds the candidates; if it has no
			// control, the result is an empty list.
			CalcSettings c = calcSettingsArray[0] as CalcSettings;
			if ( null == c || null == c.control )
			{
				return commonProperties;
			}

			PropertyDescriptorCollection properties =  TypeDescriptor.GetProperties( c.control );
			foreach ( PropertyDescriptor pd in properties )
				// Only the properties that are marked as bindable are listed.
				if ( pd.Attributes[ typeof( BindableAttribute ) ]  is BindableAttribute && ((BindableAttribute)pd.Attributes[typeof( BindableAttribute )]).Bindable )
					commonProperties.Add( pd.Name );

			// Go through every calc setting in the array and remove any
			// properties missing in one of them so that we end up with
			// a list of common properties. Note: we start at 1 since
			// we have already  added to the list.
			for ( int i = 1; i < calcSettingsArray.Count; ++i )
			{
				c = calcSettingsArray[i] as CalcSettings;
				// Entries without a control are skipped, so they do not narrow the result.
				if ( null == c || null == c.control )
					continue;
				
				properties = TypeDescriptor.GetProperties( c.control );

				// Remove backwards to prevent skipping.
				for ( int j = commonProperties.Count - 1; j >= 0; --j )
				{
					string propertyName = (string) commonProperties[j];
					// This lookup ignores case, unlike the seeding pass. For example, if the seed
					// gives {Text, Value} and a second control lacks Value, the result is {Text}.
					PropertyDescriptor pd = properties.Find( propertyName, true );
					if ( null == pd )
						commonProperties.RemoveAt( j );
					else
					{
						// Only the properties that are marked as bindable are listed.
						if ( null == pd.Attributes[ typeof( BindableAttribute ) ]  || ! ((BindableAttribute)pd.Attributes[typeof( BindableAttribute )]).Bindable )
							commonProperties.RemoveAt( j );
					}
				}
			}

			// Sorting makes the "first property" fallback in the Formula setter deterministic.
			commonProperties.Sort( );

			return commonProperties;
		}

		internal static ArrayList GetCommonPropertyList( CalcSettings calcSettings )
		{
			ArrayList arrayList = new ArrayList( );
			arrayList.Add( calcSettings );
			return GetCommonPropertyList( arrayList );
		}
	}

	/// <summary>
	/// Converts <see cref="CalcSettings.TreatAsType"/> for property grid use.
	/// </summary>
	public sealed class ConvertibleTypeEditor : Infragistics.Win.Design.DataTypeUITypeEditor
	{
		/// <summary>
		/// Returns all the convertible types.
		/// </summary>
		protected override Type[] Types
		{ 
			get
			{
				// Only these types are offered for TreatAsType.
				return new Type[]{ 
					typeof( System.Boolean ), 
					typeof( System.Byte ), 
					typeof( System.Char ), 
					typeof( System.DateTime ), 
					typeof( System.Decimal ), 
					typeof( System.Double ), 
					typeof( System.Int16 ), 
					typeof( System.Int32 ), 
					typeof( System.Int64 ), 
					typeof( System.Single ), 
					typeof( System.String ) 
				}; 
			}
		}

	}
}
