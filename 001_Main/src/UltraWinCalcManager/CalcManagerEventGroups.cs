using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Used for identifying the group of events for a method that removes events or suspends events.
	/// </summary>
	/// <remarks>
    /// <p class="body">The members of the <b>CalcManagerEventGroups</b> enumeration are used with the following methods : 
    /// <see cref="UltraCalcManager.ClearErrors(System.Object,CalcManagerEventGroups)"/> and <see cref="UltraCalcManager.SuspendEvents"/>.</p>
	/// </remarks>
	public enum CalcManagerEventGroups
	{
		/// <summary>
		/// Identifies the group including all events.
		/// </summary>
		AllEvents,

		/// <summary>
		/// Identifies the group including all error events.
		/// </summary>
		ErrorEvents
	}
}
