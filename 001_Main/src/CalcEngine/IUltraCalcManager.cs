using System;
using System.Drawing;

namespace Infragistics.Win.CalcEngine
{
	#region IUltraCalcManager

	/// <summary>
	/// Interface implemented by a calculation manager. Participants (grids, controls, named references)
	/// use it to register their references and formulas with the calculation network.
	/// </summary>
	public interface IUltraCalcManager
	{
		/// <summary>
		/// Adds a participant whose root reference becomes resolvable by name.
		/// </summary>
		/// <param name="participant">The participant to add.</param>
		void AddParticipant(IUltraCalcParticipant participant);

		/// <summary>
		/// Removes a participant previously added with <see cref="AddParticipant"/>.
		/// </summary>
		/// <param name="participant">The participant to remove.</param>
		void RemoveParticipant(IUltraCalcParticipant participant);

		/// <summary>
		/// Notifies the manager that a reference was created.
		/// </summary>
		/// <param name="reference">The new reference.</param>
		void AddReference(IUltraCalcReference reference);

		/// <summary>
		/// Notifies the manager that a reference was removed.
		/// </summary>
		/// <param name="reference">The removed reference.</param>
		void RemoveReference(IUltraCalcReference reference);

		/// <summary>
		/// Notifies the manager that a row reference was inserted.
		/// </summary>
		/// <param name="reference">The inserted row reference.</param>
		void AddRowReference(IUltraCalcReference reference);

		/// <summary>
		/// Notifies the manager that a row reference was deleted.
		/// </summary>
		/// <param name="reference">The deleted row reference.</param>
		void RemoveRowReference(IUltraCalcReference reference);

		/// <summary>
		/// Notifies the manager that a rows collection was resynchronized with its data source.
		/// </summary>
		/// <param name="reference">The rows collection reference.</param>
		void RowsCollectionReferenceResynched(IUltraCalcReference reference);

		/// <summary>
		/// Notifies the manager that a rows collection was sorted.
		/// </summary>
		/// <param name="reference">The rows collection reference.</param>
		void RowsCollectionReferenceSorted(IUltraCalcReference reference);

		/// <summary>
		/// Notifies the manager that the visibility of rows in a collection changed.
		/// </summary>
		/// <param name="reference">The rows collection reference.</param>
		void RowsCollectionVisibilityChanged(IUltraCalcReference reference);

		/// <summary>
		/// Performs an action on the calculation network.
		/// </summary>
		/// <param name="action">The action to perform.</param>
		/// <param name="data">Data for the action.</param>
		/// <returns>The result of the action.</returns>
		object PerformAction(UltraCalcAction action, object data);

		/// <summary>
		/// Adds a compiled formula to the calculation network.
		/// </summary>
		/// <param name="formula">The formula to add.</param>
		void AddFormula(IUltraCalcFormula formula);

		/// <summary>
		/// Removes a formula from the calculation network.
		/// </summary>
		/// <param name="formula">The formula to remove.</param>
		void RemoveFormula(IUltraCalcFormula formula);

		/// <summary>
		/// Compiles a formula for the given base reference.
		/// </summary>
		/// <param name="baseReference">The reference whose value the formula computes.</param>
		/// <param name="formula">The formula string.</param>
		/// <returns>The compiled formula.</returns>
		IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula);

		/// <summary>
		/// Compiles a formula for the given base reference.
		/// </summary>
		/// <param name="baseReference">The reference whose value the formula computes.</param>
		/// <param name="formula">The formula string.</param>
		/// <param name="suppressSyntaxErrorEvent">True to not raise the syntax error event.</param>
		/// <returns>The compiled formula.</returns>
		IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula, bool suppressSyntaxErrorEvent);

		/// <summary>
		/// Notifies the manager that the value of a reference changed.
		/// </summary>
		/// <param name="reference">The reference whose value changed.</param>
		void NotifyValueChanged(IUltraCalcReference reference);

		/// <summary>
		/// Returns the reference with the given absolute name.
		/// </summary>
		/// <param name="name">Absolute name of the reference.</param>
		/// <returns>The reference or null if no root matches.</returns>
		IUltraCalcReference GetReference(string name);

		/// <summary>
		/// Raises the formula error event for a reference.
		/// </summary>
		/// <param name="reference">The reference in error.</param>
		/// <param name="errorValue">The value to display.</param>
		/// <param name="errorInfo">The error.</param>
		/// <param name="errorIcon">The icon to display.</param>
		/// <returns>The event arguments after the handlers ran.</returns>
		FormulaCalculationErrorEventArgs RaiseFormulaError(IUltraCalcReference reference, object errorValue, UltraCalcErrorValue errorInfo, Icon errorIcon);

		/// <summary>
		/// Occurs after a formula's value is dirtied.
		/// </summary>
		event UltraCalcReferenceEventHandler CalcEngineDirtyValue;

		/// <summary>
		/// Occurs after a formula's value is calculated.
		/// </summary>
		event UltraCalcReferenceEventHandler CalcEngineRecalcValue;

		/// <summary>
		/// Returns whether the reference is still waiting for calculation.
		/// </summary>
		/// <param name="reference">The reference.</param>
		/// <param name="wait">True to calculate it before returning.</param>
		/// <returns>True if the reference is dirty.</returns>
		bool EnsureCalculated(IUltraCalcReference reference, bool wait);
	}

	#endregion // IUltraCalcManager
}
