using System;

namespace Infragistics.Win.CalcEngine
{
	#region ResolveReferenceType

	/// <summary>
	/// Tells <see cref="RefBase.ResolveReference"/> how a reference read by a formula is to be resolved.
	/// </summary>
	public enum ResolveReferenceType
	{
		/// <summary>
		/// Resolve relative to the reference whose value the formula is computing, e.g. a column to the cell of the same row.
		/// </summary>
		Default,
	}

	#endregion // ResolveReferenceType
}
