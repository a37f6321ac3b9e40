using System;

namespace Infragistics.Win.CalcEngine
{
	#region IFormulaValueConverter

	/// <summary>
	/// Converts between the values of a data source and the values formulas work with.
	/// </summary>
	public interface IFormulaValueConverter
	{
		/// <summary>
		/// Converts a source value to a formula value.
		/// </summary>
		/// <param name="value">The source value.</param>
		/// <param name="context">The object the value belongs to, e.g. the column.</param>
		/// <returns>The formula value.</returns>
		UltraCalcValue ConvertToUltraCalcValue(object value, object context);

		/// <summary>
		/// Converts a formula result to a source value.
		/// </summary>
		/// <param name="value">The formula result.</param>
		/// <param name="context">The object the value belongs to, e.g. the column.</param>
		/// <returns>The source value.</returns>
		object ConvertFromUltraCalcValue(UltraCalcValue value, object context);
	}

	#endregion // IFormulaValueConverter
}
