using System;

namespace Infragistics.Win.CalcEngine
{
	#region RowIterationType

    /// <summary>
    /// RowIterationType
    /// </summary>
	[Serializable]
	internal enum RowIterationType
	{
		/// <summary>
		/// Any
		/// </summary>
		Any,

		/// <summary>
		/// Forward
		/// </summary>
		Forward,

		/// <summary>
		/// Backward
		/// </summary>
		Backward,
    }

	#endregion // RowIterationType
}
