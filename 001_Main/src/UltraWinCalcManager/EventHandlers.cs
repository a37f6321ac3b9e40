using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Delegate for handling the FormatValue event.
	/// </summary>
	public delegate void FormatValueEventHandler(object sender, FormatValueEventArgs e);

	/// <summary>
	/// Delegate for handling the FormulaCalculationError event.
	/// </summary>
	public delegate void FormulaCalculationErrorEventHandler(object sender, Infragistics.Win.CalcEngine.FormulaCalculationErrorEventArgs e);

	/// <summary>
	/// Delegate for handling the FormulaCircularityError event.
	/// </summary>
	public delegate void FormulaCircularityErrorEventHandler(object sender, FormulaCircularityErrorEventArgs e);

	/// <summary>
	/// Delegate for handling the FormulaSyntaxError event.
	/// </summary>
	public delegate void FormulaSyntaxErrorEventHandler(object sender, FormulaSyntaxErrorEventArgs e);

	/// <summary>
	/// Delegate for handling the NamedReferenceResultChanged event.
	/// </summary>
	public delegate void NamedReferenceResultChangedEventHandler(object sender, NamedReferenceResultChangedEventArgs e);

	/// <summary>
	/// Delegate for handling the ParseValue event.
	/// </summary>
	public delegate void ParseValueEventHandler(object sender, ParseValueEventArgs e);

	/// <summary>
	/// Delegate for handling the ValueDirtied event.
	/// </summary>
	public delegate void ValueDirtiedEventHandler(object sender, ValueDirtiedEventArgs e);
}
