using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcAction

	/// <summary>
	/// Actions that can be performed through <see cref="IUltraCalcManager.PerformAction"/>.
	/// </summary>
	public enum UltraCalcAction
	{
		/// <summary>
		/// Recalculates; the data is the duration in milliseconds as a long (-1 to run to completion).
		/// </summary>
		Recalc,
	}

	#endregion // UltraCalcAction
}
