using System;

namespace Infragistics.Win.CalcEngine
{
	#region TopologicalChangeEventArgs

	/// <summary>
	/// Event arguments of a change in the structure of the calculation network.
	/// </summary>
	internal class TopologicalChangeEventArgs : EventArgs
	{
		private IUltraCalcReference reference;
		/// <summary>
		/// NA stands for a value change rather than a change of structure.
		/// </summary>
		private ReferenceActionCode action;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference">The reference that was added, removed or changed.</param>
		/// <param name="action">What happened to it.</param>
		internal TopologicalChangeEventArgs(IUltraCalcReference reference, ReferenceActionCode action)
		{
			// Stored as given; it may be a RefUnAnchored wrapper, which the engine unwraps when
			// comparing references.
			this.reference = reference;
			this.action = action;
		}

		/// <summary>
		/// Returns the reference that was added, removed or changed.
		/// </summary>
		internal IUltraCalcReference Reference
		{
			get { return this.reference; }
		}

		/// <summary>
		/// Returns what happened to the reference.
		/// </summary>
		internal ReferenceActionCode Action
		{
			get { return this.action; }
		}
	}

	#endregion // TopologicalChangeEventArgs
}
