using System;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// ReferenceActionCode
    /// </summary>
    [Serializable]
	internal enum ReferenceActionCode
	{
		/// <summary>
		/// None
		/// </summary>
		NA,

		/// <summary>
		/// Create
		/// </summary>
		Create,

		/// <summary>
		/// Remove
		/// </summary>
		Remove,

		/// <summary>
		/// Insert
		/// </summary>
		Insert,

		/// <summary>
		/// Delete
		/// </summary>
		Delete,

		/// <summary>
		/// Resync
		/// </summary>
		Resync,

		/// <summary>
		/// Sort
		/// </summary>
		Sort,

		/// <summary>
		/// Visible
		/// </summary>
		Visible,

		/// <summary>
		/// AddFormula
		/// </summary>
		AddFormula,

		/// <summary>
		/// DeleteFormula
		/// </summary>
		DeleteFormula,

    }
}
