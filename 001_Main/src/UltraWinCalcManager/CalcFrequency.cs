namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Specifies how often a cell or named reference is calculated.
	/// </summary>
	public enum CalcFrequency
	{
		/// <summary>
		/// The cell or named reference is calculated in a separate thread.
		/// </summary>
		Asynchronous,

		/// <summary>
		/// The cell or named reference is calculated as soon as it is dirtied. 
		/// </summary>
		Synchronous,

		/// <summary>
		/// The cell or named reference is only calculated when explicitly specified to Calculate.
		/// </summary>
		Manual
	}
}
