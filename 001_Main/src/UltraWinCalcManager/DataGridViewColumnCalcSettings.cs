using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Associates formula information with a DataGridViewColumn.
	/// </summary>
	[TypeConverter( typeof( DataGridViewCalcSettingsConverter ) )]
	public class DataGridViewColumnCalcSettings : SubObjectBase, IFormulaProvider
	{

		#region private member variables
		private const string		DEFAULT_formula = null;
		private const object		DEFAULT_errorValue = null;
	
		private string				formula;
		private object				errorValue;
		private IFormulaValueConverter formulaValueConverter;
		#endregion //private member variables

		#region private member references

		ColumnReference				columnReference;
		internal DataGridViewColumn	column;
		internal UltraCalcManager calcManager;
		internal bool isPropertyChangeHooked;
		#endregion //private member references

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public DataGridViewColumnCalcSettings()
			: this( null, null ) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="errorValue">Specifies the value returned when there is an error evaluating the 
		/// formula associated with the grids cell values.</param>
		/// <param name="formula">Specifies the formula used to calculate this cells value.</param>
		public DataGridViewColumnCalcSettings( object errorValue, string formula )
		{		
			this.errorValue = errorValue;
			this.formula = formula;
		}
		#endregion //constructor

		#region public properties

		/// <summary>
		/// Returns or sets the formula associated with this cell's value.
		/// </summary>
		[
		Editor("Infragistics.Win.UltraWinCalcManager.FormulaBuilder.FormulaUITypeEditor, " + AssemblyRef.FormulaBuilder, typeof(UITypeEditor)),
		DefaultValue(DataGridViewColumnCalcSettings.DEFAULT_formula),
		MergablePropertyAttribute(false),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_CalcSettings_P_Formula")]
		public string Formula
		{
			get { return this.formula; }
			set
			{
				// Trimming happens before the comparison, so "  x+1 " is stored as "x+1" and
				// whitespace-only edits raise no notification. A whitespace-only formula becomes
				// an empty string, not null.
				if ( value != null )
					value = value.Trim();

				if (this.formula != value)
				{
					this.formula = value;

					// No need to compile the formula in design mode, it'll happen on init component.
					if ( null != calcManager && !calcManager.IsInDesignMode && !calcManager.initializing )
					{
						// Compiles only at runtime outside initialization. Otherwise the reference
						// is compiled later through CreateColumnReference, and the change
						// notification below is raised either way.
						this.ColumnReference.SetAndCompileFormula( this.formula );
					}

					this.NotifyPropChange( PropertyIds.Formula );
				}
			}
		}

		/// <summary>
		/// The value to pass to the default <see cref="Infragistics.Win.CalcEngine.IFormulaValueConverter"/> when building a default <see cref="Infragistics.Win.CalcEngine.IFormulaParserIntermediate"/> object
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public IFormulaValueConverter FormulaValueConverter 
		{
			get { return this.formulaValueConverter; }
			set { this.formulaValueConverter = value; }
		}

		/// <summary>
		/// Returns or sets the value that is returned when there is an error, when evaluating this column's formula,
		/// and no special error handler is hooked up.
		/// </summary>
		[
		DefaultValue((string)DataGridViewColumnCalcSettings.DEFAULT_errorValue),
		LocalizedDescription("LD_CalcSettings_P_ErrorValue"),
		LocalizedCategory("LC_Behavior"),
		Editor(typeof(PrimitiveTypeUITypeEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(PrimitiveTypeConverter))		
		]
		public object ErrorValue
		{
			get { return errorValue; }
			set
			{
				// For boxed values != compares references, so assigning another boxed 5 over a
				// boxed 5 still notifies.
				if (this.errorValue != value)
				{
					this.errorValue = value;
					this.NotifyPropChange( PropertyIds.ErrorValue );
				}
			}
		}

		#endregion // public properties

		#region internal properties

		internal ColumnReference ColumnReference
		{
			get
			{
				// Created lazily, which requires calcManager to be set. Reading this property
				// creates a reference, while HasReference only checks for an existing one.
				if (columnReference == null)
					columnReference = calcManager.DataGridViewReferenceManager.GetColumnReference( this.column );

				return columnReference;
			}
			set
			{
				columnReference = value;
			}
		}

		internal UltraCalcManager CalcManager
		{
			get
			{
				return calcManager;
			}
		}

		internal IUltraCalcManager iUltraCalcManager
		{
			get{ return calcManager; }
		}

		internal DataGridViewColumn Column
		{
			get { return column; }
			set
			{
				if ( column != value )
				{
					column = value;
				}
			}
		}

		internal bool HasFormula
		{
			get { return this.Formula != null && this.Formula.Length > 0; }
		}

		internal bool HasReference
		{
			get { return this.columnReference != null; }
		}
		internal object ErrorValueResolved
		{
			get
			{
				// A null error value resolves to DBNull.Value.
				if ( errorValue == null )
					return DBNull.Value;

				return errorValue;
			}
		}

		#endregion // internal properties

		#region public methods

		/// <summary>
		/// Removes the underling ColumnReference if any are referenced.
		/// </summary>
		internal void RemoveReference()
		{
			// The reference is removed from the manager before it is disposed. It is then nulled
			// so the next ColumnReference access builds a fresh one.
			if ( this.columnReference != null && this.calcManager != null )
			{
				this.iUltraCalcManager.RemoveReference( this.columnReference );
				this.columnReference.Dispose();
				this.columnReference = null;
			}
		}

		/// <summary>
		/// Creates the column reference for the associated column and compiles its formula.
		/// </summary>
		internal void CreateColumnReference()
		{
			if ( null == this.calcManager )
				return;

			// During initialization the settings are queued for deferred compilation and no
			// reference is created yet.
			if ( calcManager.initializing )
			{
				calcManager.ReferencesForDeferredFormulaCompilation.Add( this );
				return;
			}

			if ( this.Column == null || column.DataGridView == null )
				return;

			GridReference gridReference = calcManager.DataGridViewReferenceManager.GetGridReference( this.Column.DataGridView );
			if ( gridReference == null )
				return;

			this.columnReference = gridReference.GetColumnReference( this.Column );
			this.columnReference.SetAndCompileFormula( this.formula );
		}

		#endregion // public methods

		#region Obsolete and copyable methods

		/// <summary>
		/// Determines whether any properties have been modified.
		/// </summary>
		public bool ShouldSerialize()
		{
			// An empty-string formula counts as set, because only null is treated as the default.
			return this.ErrorValue != null ||
				this.Formula != null;
		}

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public void Reset()
		{
            // Goes through the setters, so change notifications fire. At runtime a non-null
            // formula is also recompiled as null.
            this.ErrorValue = null;
			this.Formula = null;

		}

		public override string ToString()
		{			
			string formulaString = this.formula == null
										? string.Empty
										:  this.formula;

			return String.Format("Formula: [{0}]",formulaString);
		}
	

		#endregion //Obsolete and copyable methods

		#region IFormulaProvider Members

		IUltraCalcReference IFormulaProvider.Reference
		{
			get { return this.ColumnReference; }
		}

		IUltraCalcParticipant IFormulaProvider.Participant
		{
			// Only a reference is exposed; there is no participant.
			get { return null; }
		}

		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get { return this.calcManager; }
		}

		#endregion
	}

#region DataGridViewCalcSettingsConverter

	/// <summary>
	/// Provides a type converter to convert DataGridViewCalcSettings objects to and from various other representations.
	/// </summary>
	public sealed class DataGridViewCalcSettingsConverter : ExpandableObjectConverter
	{
	

        /// <summary>
        /// Determines whether this converter can convert an object to the given destination type using the specified context.
        /// </summary>
        /// <returns>true if this object can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( destinationType == typeof(InstanceDescriptor) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}


		/// <summary>
		/// Converts the specified value object to the specified type.
		/// </summary>
		/// <returns>The converted value.</returns>
		public override object ConvertTo(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value,
			Type destinationType)
		{
			if ( destinationType == typeof(InstanceDescriptor) &&
				value is DataGridViewColumnCalcSettings)
			{
				DataGridViewColumnCalcSettings settings = (DataGridViewColumnCalcSettings) value;

				Type type = value.GetType();
				InstanceDescriptor instanceDescriptor;
				// This (object, string) constructor must keep existing, and the argument order
				// below (ErrorValue, Formula) must match it. The true flag marks the description
				// as complete, so the designer emits no further property assignments.
				ConstructorInfo constructorInfo =
					type.GetConstructor( new Type[] { typeof( object ), typeof( string ) } );

				object[] arguments = new object[] 
				{ 
					settings.ErrorValue,
					settings.Formula
				};

				instanceDescriptor = new InstanceDescriptor( constructorInfo, arguments, true );

				if ( instanceDescriptor != null )
					return instanceDescriptor;
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

#endregion // DataGridViewCalcSettingsConverter

}//end namespace
