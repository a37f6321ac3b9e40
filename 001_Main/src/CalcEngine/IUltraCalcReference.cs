using System;

namespace Infragistics.Win.CalcEngine
{
	#region IUltraCalcReference

	/// <summary>
	/// A named item whose value a formula can read or compute: a named reference, a control, a grid, a column or a cell.
	/// </summary>
	public interface IUltraCalcReference
	{
		/// <summary>
		/// Returns the fully qualified name of the reference, such as //grid/Column.
		/// </summary>
		string AbsoluteName { get; }

		/// <summary>
		/// Returns the object the reference stands for.
		/// </summary>
		object Context { get; }

		/// <summary>
		/// Gets the value of the reference, or sets it to the result of its formula.
		/// </summary>
		UltraCalcValue Value { get; set; }

		/// <summary>
		/// Returns the formula of the reference, or null.
		/// </summary>
		IUltraCalcFormula Formula { get; }

		/// <summary>
		/// Returns true if the reference stands for several references, such as all cells of a column.
		/// </summary>
		bool IsEnumerable { get; }

		/// <summary>
		/// Returns the references an enumerable reference stands for.
		/// </summary>
		IUltraCalcReferenceCollection References { get; }

		/// <summary>
		/// Resolves a reference name relative to this reference.
		/// </summary>
		/// <param name="referenceString">The name of the reference.</param>
		/// <returns>The reference found.</returns>
		IUltraCalcReference CreateReference(string referenceString);
	}

	#endregion // IUltraCalcReference
}
