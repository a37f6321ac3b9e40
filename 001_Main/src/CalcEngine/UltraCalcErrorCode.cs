using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcErrorCode

	/// <summary>
	/// The kinds of error a calculation can produce.
	/// </summary>
	public enum UltraCalcErrorCode
	{
		/// <summary>
		/// No error.
		/// </summary>
		None,

		/// <summary>
		/// A reference could not be resolved (#REF!); the manager reports it as a reference error.
		/// </summary>
		Reference,

		/// <summary>
		/// An argument has the wrong value (#VALUE!).
		/// </summary>
		Value,

		/// <summary>
		/// An argument has the wrong type (#VALUE!).
		/// </summary>
		InvalidValueType,

		/// <summary>
		/// Division by zero (#DIV/0!).
		/// </summary>
		Div,

		/// <summary>
		/// Division by zero (#DIV/0!).
		/// </summary>
		DivideByZero,

		/// <summary>
		/// A number is out of the function's domain (#NUM!).
		/// </summary>
		Num,

		/// <summary>
		/// No value is available (#N/A).
		/// </summary>
		NA,

		/// <summary>
		/// The arguments held no value the function could use (#N/A).
		/// </summary>
		NoValue,

		/// <summary>
		/// A source value could not be read or converted (#VALUE!).
		/// </summary>
		Data,
	}

	#endregion // UltraCalcErrorCode
}
