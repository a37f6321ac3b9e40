using System.ComponentModel;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Used for identifying properties that can be serialized.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>
		/// Specifies the Added collection.
		/// </summary>
		Added,

		/// <summary>
		/// Specifies the Removed collection.
		/// </summary>
		Removed,

		/// <summary>
		/// Specifies the Cleared collection.
		/// </summary>
		Cleared,
		
		/// <summary>
		/// Specifies the Formula collection.
		/// </summary>
		Formula,
		
		/// <summary>
		/// Specifies the Category collection.
		/// </summary>
		Category,
		
		/// <summary>
		/// Specifies the NamedReferences collection.
		/// </summary>
		NamedReferences,
		
		/// <summary>
		/// Specifies the NamedReference collection.
		/// </summary>
		NamedReference,
		
		/// <summary>
		/// Specifies the PropertyName collection.
		/// </summary>
		PropertyName,
		
		/// <summary>
		/// Specifies the Alias.
		/// </summary>
		Alias,
		
		/// <summary>
		/// Specifies the ErrorValue.
		/// </summary>
		ErrorValue,
		
		/// <summary>
		/// Specifies the key.
		/// </summary>
		Key,
		
		/// <summary>
		/// Specifies the ErrorIconAlignment.
		/// </summary>
		ErrorIconAlignment,
		
		/// <summary>
		/// Specifies the ErrorIcon.
		/// </summary>
		ErrorIcon,
		
		/// <summary>
		/// Specifies the CalcFrequency.
		/// </summary>
		CalcFrequency,
		
		/// <summary>
		/// Specifies the AsynchronousCalcDuration.
		/// </summary>
		AsynchronousCalcDuration,
		
		/// <summary>
		/// Specifies the AsynchronousCalcInterval.
		/// </summary>
		AsynchronousCalcInterval,

		/// <summary>
		/// Specifies the TreatAsType.
		/// </summary>
		TreatAsType
	}
}
