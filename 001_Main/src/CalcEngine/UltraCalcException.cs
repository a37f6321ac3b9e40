using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcException

	/// <summary>
	/// Exception thrown by the calculation engine.
	/// </summary>
	public class UltraCalcException : Exception
	{
		/// <summary>
		/// Creates the exception.
		/// </summary>
		/// <param name="message">What went wrong.</param>
		public UltraCalcException(string message) : base(message)
		{
		}
	}

	#endregion // UltraCalcException
}
