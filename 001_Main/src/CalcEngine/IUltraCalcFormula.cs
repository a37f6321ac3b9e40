using System;

namespace Infragistics.Win.CalcEngine
{
	#region IUltraCalcFormula

	/// <summary>
	/// A compiled formula.
	/// </summary>
	public interface IUltraCalcFormula
	{
		/// <summary>
		/// Returns the reference the formula belongs to and whose value it computes.
		/// </summary>
		IUltraCalcReference BaseReference { get; }

		/// <summary>
		/// Returns true if the formula could not be parsed.
		/// </summary>
		bool HasSyntaxError { get; }

		/// <summary>
		/// Returns the description of the syntax error.
		/// </summary>
		string SyntaxError { get; }

		/// <summary>
		/// Returns the text of the formula.
		/// </summary>
		string FormulaString { get; }
	}

	#endregion // IUltraCalcFormula
}
