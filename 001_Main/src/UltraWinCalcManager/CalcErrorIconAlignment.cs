namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Indicates how a cell error icon is displayed in a cell containing a formula. 
	/// </summary>
	/// <remarks>
    /// <p class="body">The members of the <b>CalcErrorIconAlignment</b> enumeration are used with the <see cref="CalcReference.ErrorIconAlignment"/> property. The alignment of the error icon is relative to the cell to which the error icon is drawn. This property must be set at design time.</p>
	/// </remarks>
	public enum CalcErrorIconAlignment
	{
		/// <summary>
		/// Specifies default alignment.
		/// </summary>
		Default,

		/// <summary>
		/// Specifies cell errors are not indicated by an icon in a cell.
		/// </summary>
		None,

		/// <summary>
		/// Specifies the error icon is aligned with the bottom left corner of the cell. 
		/// </summary>
		BottomLeft,

		/// <summary>
		/// Specifies the error icon is aligned with the bottom right corner of the cell. 
		/// </summary>
		BottomRight,

		/// <summary>
		/// Specifies the error icon is aligned with the leftmost edge of the cell and is centered vertically. 
		/// </summary>
		MiddleLeft,

		/// <summary>
		/// Specifies the error icon is aligned with the rightmost edge of the cell and is centered vertically.
		/// </summary>
		MiddleRight,

		/// <summary>
		/// Specifies the error icon is aligned with the top left corner of the cell.
		/// </summary>
		TopLeft,

		/// <summary>
		/// Specifies the error icon is aligned with the top right corner of the cell.
		/// </summary>
		TopRight
	}
}
