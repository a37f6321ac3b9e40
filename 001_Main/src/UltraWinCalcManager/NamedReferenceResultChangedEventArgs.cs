using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Arguments class used for the <see cref="UltraCalcManager.NamedReferenceResultChanged"/> event.
	/// </summary>
	/// <see cref="UltraCalcManager.NamedReferenceResultChanged">UltraCalcManager.NamedReferenceResultChanged event</see>
	/// <seealso cref="CalcManagerEventIds.NamedReferenceResultChanged">CalcManagerEventIds.NamedReferenceResultChanged</seealso>
	/// <seealso cref="CalcManagerEventGroups.AllEvents">CalcManagerEventGroups.AllEvents</seealso>
	/// <seealso cref="NamedReferenceResultChangedEventHandler">NamedReferenceResultChangedEventHandler</seealso>
	public class NamedReferenceResultChangedEventArgs : EventArgs
	{
		// member variables
		//
		NamedReference namedReference;

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedReferenceResultChangedEventArgs"/> class.
		/// </summary>
		/// <param name="namedReference">The <see cref="NamedReference"/> instance whose result changed.</param>
		public NamedReferenceResultChangedEventArgs( NamedReference namedReference )
		{
			// Stored without a null check, so NamedReference returns whatever was passed, null
			// included. The property has no setter, so a handler can't change which reference the
			// event reports.
			this.namedReference = namedReference;
		}

		/// <summary>
		/// Returns the named reference whose result changed
		/// </summary>
		public NamedReference NamedReference { get { return this.namedReference; } }
	}
}
