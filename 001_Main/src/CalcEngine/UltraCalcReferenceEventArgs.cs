using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcReferenceEventHandler

	/// <summary>
	/// Delegate for the events of the calculation engine that concern a reference.
	/// </summary>
	public delegate void UltraCalcReferenceEventHandler(object sender, UltraCalcReferenceEventArgs e);

	#endregion // UltraCalcReferenceEventHandler

	#region UltraCalcReferenceEventArgs

	/// <summary>
	/// Event arguments that carry a reference.
	/// </summary>
	public class UltraCalcReferenceEventArgs : EventArgs
	{
		private IUltraCalcReference reference;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference">The reference the event concerns.</param>
		public UltraCalcReferenceEventArgs(IUltraCalcReference reference)
		{
			// Stored as given, null included; there is no setter, so every handler sees the same
			// reference.
			this.reference = reference;
		}

		/// <summary>
		/// Returns the reference the event concerns.
		/// </summary>
		public IUltraCalcReference Reference
		{
			get { return this.reference; }
		}
	}

	#endregion // UltraCalcReferenceEventArgs
}
