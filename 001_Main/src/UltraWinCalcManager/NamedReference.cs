using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;
using System.Globalization;

using Infragistics.Win.CalcEngine;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCalcManager
{
	// NamedReference class
	//
	/// <summary>
	/// Used to define a named reference. Can be a formula, array, or constant. Contained within a <see cref="NamedReferencesCollection"/> collection.
	/// </summary>
	/// <see cref="NamedReferencesCollection"/>
	/// <see cref="N:Infragistics.Win.UltraWinCalcManager"/>
	/// <see cref="UltraCalcManager"/>
	[ TypeConverter( typeof( NamedReference.NamedReferenceConverter ) ) ]
	public class NamedReference : KeyedSubObjectBase, IFormulaProvider
	{
		/// <summary>
		/// The default value of the <see cref="Formula"/> property.
		/// </summary>
		private const string     DEFAULT_formula = null;

		/// <summary>
		/// The default value of the <see cref="Category"/> property.
		/// </summary>
		private const string    DEFAULT_category = null;


		private NamedReferencesCollection	parentCollection;
		private string						formula;
		private string						category;

		// Store a permanent UltraCalcNamedReferenceProxy object and not create one every time. That
		// makes certain operations easier, such as remembering the last value for calculations
		// purpose.
		//
		private UltraCalcNamedReferenceProxy calcReferenceProxy;



		// CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedReference"/> class.
		/// </summary>
		public NamedReference()
			: this( null, null, null, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedReference"/> class.
		/// </summary>
		/// <param name="key">The unique <see cref="Key"/> of the refence.</param>
		public NamedReference( string key )
			: this( key, null, null, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedReference"/> class.
		/// </summary>
		/// <param name="key">The unique <see cref="Key"/> of the refence.</param>
		/// <param name="formula">The <see cref="Formula"/>.</param>
		public NamedReference( string key, string formula )
			: this( key, formula, null, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedReference"/> class.
		/// </summary>
		/// <param name="key">The unique <see cref="Key"/> of the refence.</param>
		/// <param name="formula">The <see cref="Formula"/>.</param>
		/// <param name="category">The <see cref="Category"/>.</param>
		/// <param name="tag">The <see cref="Tag"/>.</param>
		public NamedReference( string key, string formula, string category, object tag )
			: base( key )
		{
            // Null or empty keys skip validation here, while the Key setter validates every
            // assigned value.
            if (key != null && key.Length > 0 && !UltraCalcManager.IsValidReferenceName(key))
				{
					throw new InvalidOperationException( SR.GetString( "LE_InvalidReferenceName", UltraCalcManager.InvalidReferenceCharactersString ) );
				}

			// Unlike the Formula setter, the constructor stores the formula untrimmed. The
			// parameter order (key, formula, category, tag) must match the constructor lookup and
			// argument array in NamedReferenceConverter.ConvertTo.
			this.formula = formula;
			this.category = category;

			this.tagValue = tag;
		}
		
		
		
		// PROPERTIES

		/// <summary>
		/// Returns or sets a formula, array, or constant.
		/// </summary>
		/// <remarks>
		/// <p>The value assigned to the Formula property is used internally to generate the UltraCalcValue type object that is associated with the named reference.</p>
		/// <para class="note"><b>Note:</b> If you specify an invalid value for the formula, no exception will be thrown. If this happens, the value of the <see cref="FormulaResult"/> property will be <see cref="UltraCalcValue.Error"/>.</para>
		/// </remarks>
		/// <seealso cref="FormulaResult"/>
		/// <seealso cref="NamedReferencesCollection"/>
		[ LocalizedDescription( "LD_NamedReference_P_Formula" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( DEFAULT_formula ) ]
		[ Editor( "Infragistics.Win.UltraWinCalcManager.FormulaBuilder.FormulaUITypeEditor, " + AssemblyRef.FormulaBuilder, typeof( UITypeEditor ) )]
		[MergableProperty( false )]
		public string Formula
		{
			get							{ return this.formula; }
			set
			{
				// The value is trimmed before the comparison, so assigning " 1+2 " after "1+2"
				// changes nothing and raises no notification.
				if ( value != null )
					value = value.Trim( );

				if ( this.formula != value )
				{
					this.formula = value;

					// Rebuilding the proxy recompiles the formula or stores its constant value; it
					// does nothing while the reference has no parent collection.
					this.CreateCalcReferenceProxy( );

					this.NotifyPropChange( PropertyIds.Formula );
				}
			}
		}

		#region Category

		/// <summary>
		/// Returns or sets custom information that can be used to categorize the <see cref="NamedReference"/>.
		/// </summary>
		/// <seealso cref="NamedReferencesCollection"/>
		[ LocalizedDescription("LD_NamedReference_P_Category") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue( DEFAULT_category ) ]
		public string Category
		{
			get							{ return this.category; }
			set
			{
				if ( this.category != value )
				{
					this.category = value;

					this.NotifyPropChange( PropertyIds.Category );
				}
			}
		}

		#endregion Category

		#region ParentCollection

		/// <summary>
		/// Returns the collection to which this <see cref="NamedReference"/> instance belongs.
		/// </summary>
		[ Browsable( false ) ]
		public NamedReferencesCollection ParentCollection
		{
			get				{ return this.parentCollection; }
		}

		#endregion ParentCollection

		#region FormulaResult

		/// <summary>
		/// Returns the <see cref="UltraCalcValue"/> representing the last evaluated value of the formula.
		/// </summary>
		/// <seealso cref="Formula"/>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraCalcValue FormulaResult
		{
			// Reading this property can create the proxy through CalcReferenceProxy. The result is
			// null only while there is no parent collection or proxy creation is deferred during
			// initialization.
			get { return null == this.CalcReferenceProxy ? null : this.calcReferenceProxy.Value; }
		}

		#endregion FormulaResult

		#region CalcReferenceProxy

		internal UltraCalcNamedReferenceProxy CalcReferenceProxy
		{
			get 
			{
				// Instead of creating a new UltraCalcNamedReferenceProxy object every time, store
				// a permanent proxy object.
				//
				if ( null == this.calcReferenceProxy )
					this.CreateCalcReferenceProxy( );

				return this.calcReferenceProxy; 
			} 
			set { this.calcReferenceProxy = value; }
		}

		#endregion CalcReferenceProxy


		#region Others

		
		/// <summary>
		/// Returns or sets the key that is used to access the <see cref="NamedReference"/> in the <see cref="NamedReferencesCollection"/> (<see cref="KeyedSubObjectsCollectionBase"/>).
		/// </summary>
		/// <seealso cref="NamedReferencesCollection"/>
		[ RefreshProperties( RefreshProperties.All ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// Every assigned value is validated, including null and empty keys that the
				// constructor lets through.
				if ( ! UltraCalcManager.IsValidReferenceName( value ) )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidReferenceName", UltraCalcManager.InvalidReferenceCharactersString ) );

				// We need to remove the old reference from the manager
				if ( this.calcReferenceProxy != null && this.parentCollection != null )
					this.parentCollection.CalcManager.RemoveReference( this.calcReferenceProxy );

				base.Key = value;

				// The reference proxy is created in one place, here in the Key setter, and the
				// formula is recreated as well since it's dependent on this reference
				if ( this.parentCollection != null )
					this.CreateCalcReferenceProxy();

				this.NotifyPropChange( PropertyIds.Key );
			}
		}

		#endregion Others

		#region Base Class Overrides

		// OnAddedToCollection

		/// <summary>
		/// Called after the <see cref="NamedReference"/> was added to a <see cref="NamedReferencesCollection"/> ( derived from <see cref="KeyedSubObjectsCollectionBase"/>).
		/// </summary>
		/// <param name="primaryCollection">The <see cref="NamedReferencesCollection"/> to which the NamedReference was added.</param>
		protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			base.OnAddedToCollection( primaryCollection );

			// Any other collection type leaves parentCollection unchanged, so proxy creation then
			// depends on an earlier Initialize call.
			if ( primaryCollection is NamedReferencesCollection )
			{
				this.parentCollection = this.PrimaryCollection as NamedReferencesCollection;
			}

			// Create the calc reference proxy here.
			//
			this.CreateCalcReferenceProxy( );
		}

		// OnRemovedFromCollection

		/// <summary>
		/// Called after the <see cref="NamedReference"/> was removed from a <see cref="NamedReferencesCollection"/> ( derived from <see cref="KeyedSubObjectsCollectionBase"/>).
		/// </summary>
		/// <param name="primaryCollection">The <see cref="NamedReferencesCollection"/> from to which the NamedReference was removed.</param>
		protected override void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			base.OnRemovedFromCollection( primaryCollection );

			// The proxy is kept and only the link to the collection is dropped. Later Formula or
			// Key changes therefore no longer touch the manager.
			this.parentCollection = null;
		}


		#endregion Base Class Overrides

		#region ToString

		/// <summary>
		/// Returns a string representing this instance.
		/// </summary>
		public override string ToString()
		{
			// For example, key Rate with formula 0.05 gives "Rate - [0.05]"; with a null formula
			// it gives "Rate - []".
			string displayText = this.formula == null ? String.Empty : this.formula;

			return String.Format( "{0} - [{1}]", this.Key, displayText );
		}

		#endregion ToString

		#region Private / Internal methods
		//

		#region Initialize

		internal void Initialize( NamedReferencesCollection parentCollection )
		{
			// Sets the parent without creating a proxy, unlike OnAddedToCollection.
			this.parentCollection = parentCollection;
		}

		#endregion Initialize

		#region RemoveReference

		internal void RemoveReference( )
		{
			// We no longer create new proxy instance so we don't need to remove a newly created
			// one. When we remove a reference, the reference proxy needs to stay around so it
			// can remember the last value for calculations purpose. Otherwise every time a named-
			// reference is removed or put back, the formulas that use it will get recalculated
			// which we don't want.
			//
			if ( null != this.calcReferenceProxy )
				this.parentCollection.CalcManager.RemoveReference( this.calcReferenceProxy );
		}

		#endregion RemoveReference
		
		#region CreateCalcReferenceProxy




		/// <summary>
		/// Does nothing without a parent collection. While the manager is initializing, the
		/// reference is queued for deferred compilation and no proxy is made. A formula whose text
		/// converts to a double is stored as a constant value; anything else gets a fresh proxy and
		/// is compiled.
		/// </summary>
		internal void CreateCalcReferenceProxy()
		{
			if ( null == this.parentCollection )
				return;

            UltraCalcManager calc = (this.parentCollection.CalcManager as UltraCalcManager);
            if (calc.initializing)
            {
                calc.ReferencesForDeferredFormulaCompilation.Add(this);
                return;
            }
			
			// We're going to handle the case where the value is a constant number.  In Excel,
			// constants must be compiled, so when the named references is just a constant, we're
			// going to just compile it manually.
			UltraCalcManager calcManager = this.parentCollection.CalcManager as UltraCalcManager;
			if ( null != this.formula && this.formula.Length > 0 && null != calcManager )
			{
				UltraCalcValue value = new UltraCalcValue(this.formula);
				
				double doubleValue = 0;
				// Only formula text that converts to a double takes this path. The stored value is
				// the double, not the original string.
				if ( value.ToDouble(out doubleValue) )
				{
					value = new UltraCalcValue(doubleValue);

					// An existing constant proxy is reused and only its value is updated, so
					// dependents see a value change instead of a removal and re-add. A formula
					// proxy, or a missing one, is replaced.
					if ( null == this.calcReferenceProxy || this.calcReferenceProxy.IsFormulaReference )
					{
						// The old proxy leaves the manager before its replacement is created and
						// added.
						this.RemoveReference( );

						this.calcReferenceProxy = new UltraCalcNamedReferenceProxy( calcManager, this );

						this.calcReferenceProxy.Value = value;
						((IUltraCalcManager)calcManager).AddReference(this.calcReferenceProxy);
					}
					else
					{
						this.calcReferenceProxy.Value = value;
						((IUltraCalcManager)calcManager).NotifyValueChanged( this.calcReferenceProxy );
					}

					return;
				}
			}

			// Instead of creating a new UltraCalcNamedReferenceProxy object every time, store
			// a permanent proxy object.
			//
			this.RemoveReference( );			
			// A new proxy is created for every formula that is not a constant, even an empty one.
			// Compilation is skipped when the formula is null or empty.
			this.calcReferenceProxy = new UltraCalcNamedReferenceProxy( this.parentCollection.CalcManager, this );
			this.parentCollection.CalcManager.AddReference( this.calcReferenceProxy );

			if ( null != this.formula && this.formula.Length > 0 )
				this.CompileFormula( );
		}

		#endregion CreateCalcReferenceProxy

		#region CompileFormula

		// Handles the compiling of the formula.
		//
		internal void CompileFormula( )
		{
			// Requires a parent collection. The CalcReferenceProxy getter runs before the argument
			// reads the calcReferenceProxy field, so the proxy exists by the time it is passed to
			// CompileFormula.
			this.CalcReferenceProxy.SetFormula( this.parentCollection.CalcManager.CompileFormula( this.calcReferenceProxy, this.formula ) );

			// The reference proxies need to be added to the dependency manager so that any formulas
			// that depend on this reference get recalculated. To do this, we need to add the compiled
			// formula for the reference, otherwise the named reference formula won't be notified
			// about it's dependents.
			// 
			if ( ! this.CalcReferenceProxy.Formula.HasSyntaxError )
				this.parentCollection.CalcManager.AddFormula( this.CalcReferenceProxy.Formula );
			else
				this.parentCollection.CalcManager.NotifyValueChanged( this.calcReferenceProxy );
		}

		#endregion // CompileFormula

		#endregion

		#region Public non-browsable members

		/// <summary>
		/// Returns the property to its default value.
		/// </summary>
		public void Reset()
		{
			// Goes through the setters so notifications and the proxy rebuild happen; values that
			// are already null cause no change.
			this.Formula = null;
			this.Category = null;
		}

		#endregion Public non-browsable members

		#region IFormulaProvider interface implementation

		IUltraCalcReference IFormulaProvider.Reference
		{
			// Returns the field directly, so this is null until a proxy has been created; unlike
			// FormulaResult, it never creates one.
			get { return this.calcReferenceProxy; }
		}

		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get { return this.ParentCollection.CalcManager; }
		}

		IUltraCalcParticipant IFormulaProvider.Participant
		{
			get { return null; }
		}

		#endregion // IFormulaProvider interface implementation

		#region NamedReferenceConverter Class


		/// <summary>
		/// Converter class for <see cref="NamedReference"/> sub-objects.
		/// </summary>
		public sealed class NamedReferenceConverter : ExpandableObjectConverter 
		{
		
			/// <summary>
			/// Returns whether this converter can convert an object to the given destination type using the context.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the object to.</param>
			public override bool CanConvertTo( ITypeDescriptorContext context, System.Type destinationType ) 
			{
				// InstanceDescriptor support lets designer serialization emit a call to the
				// four-argument constructor.
				if ( destinationType == typeof(InstanceDescriptor) ) 
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}




			/// <summary>
			/// Converts the given object to another type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>.</param>
			/// <param name="value">The <see cref="Object"/> to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the NamedReference to.</param>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType ) 
			{
				if (destinationType == typeof(InstanceDescriptor) && value is NamedReference ) 
				{
					NamedReference namedReference = (NamedReference)value;

					Type type = value.GetType();

					// The lookup uses the runtime type, so a derived class needs the same (string,
					// string, string, object) constructor to be serialized this way.
					ConstructorInfo ctor = type.GetConstructor(
						new Type[] { typeof(string), typeof(string), typeof(string), typeof(object) } );

					// Passing true marks the description as complete, so no property assignments
					// are emitted after the constructor call.
					InstanceDescriptor instanceDescriptor = new InstanceDescriptor( 
						ctor,
						new object[] { namedReference.Key, namedReference.Formula, namedReference.Category, namedReference.Tag },
						true);

					if (instanceDescriptor != null)
						return instanceDescriptor;
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}


		#endregion NamedReferenceConverter Class
	}
}
