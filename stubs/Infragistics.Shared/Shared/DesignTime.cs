// Stand-in for the vendor's framework (Infragistics.Shared): the design-time bases 001's
// designer, editors and converters name. Written from what 001 uses; it is not the vendor's code.
// They add nothing to the framework classes they derive from.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the designers of the components.
	/// </summary>
	public class UltraComponentDesigner : ComponentDesigner
	{
	}

	/// <summary>
	/// Editor of properties of type object that hold a primitive value.
	/// </summary>
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Converter of properties of type object that hold a primitive value.
	/// </summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
	}

	/// <summary>
	/// Editor of a component's About property.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}
}
