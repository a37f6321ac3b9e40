using System;

namespace Infragistics.Win.CalcEngine
{
	#region IFormulaProvider

	/// <summary>
	/// Interface implemented by objects that hold a formula (named references, calc settings, column settings).
	/// </summary>
	public interface IFormulaProvider
	{
		/// <summary>
		/// Returns the reference whose value the formula computes.
		/// </summary>
		IUltraCalcReference Reference { get; }

		/// <summary>
		/// Returns the calculation manager.
		/// </summary>
		IUltraCalcManager CalcManager { get; }

		/// <summary>
		/// Returns the participant that owns the formula, if any.
		/// </summary>
		IUltraCalcParticipant Participant { get; }
	}

	#endregion // IFormulaProvider
}
