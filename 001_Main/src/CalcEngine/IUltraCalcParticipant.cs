using System;

namespace Infragistics.Win.CalcEngine
{
	#region IUltraCalcParticipant

	/// <summary>
	/// Interface implemented by a control that takes part in calculations of an <see cref="IUltraCalcManager"/>.
	/// </summary>
	public interface IUltraCalcParticipant
	{
		/// <summary>
		/// Gets or sets the calculation manager of the participant.
		/// </summary>
		IUltraCalcManager CalcManager { get; set; }

		/// <summary>
		/// Returns the root reference of the participant.
		/// </summary>
		IUltraCalcReference RootReference { get; }

		/// <summary>
		/// Returns true if the control's CalcSettings must not be used.
		/// </summary>
		bool SuppressCalcSettings { get; }

		/// <summary>
		/// Returns the tree of references shown by a formula builder.
		/// </summary>
		/// <param name="formulaProvider">The object whose formula is being edited.</param>
		/// <returns>The root node of the participant's references.</returns>
		ReferenceNode GetDesignerReferences(IFormulaProvider formulaProvider);

		/// <summary>
		/// Recreates the root reference, e.g. after the control was renamed.
		/// </summary>
		void RecreateReference();
	}

	#endregion // IUltraCalcParticipant
}
