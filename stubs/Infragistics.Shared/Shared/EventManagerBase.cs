// Stand-in for the vendor's framework (Infragistics.Shared). Written from what 001 calls;
// it is not the vendor's code.
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Keeps, for each event of a component (by index), whether it is enabled and how many
	/// times it is being raised at the moment.
	/// </summary>
	public class EventManagerBase
	{
		#region Member Variables

		private bool allEventsEnabled = true;
		private bool[] disabled;
		private int[] inProgress;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="EventManagerBase"/> for the specified number of events, all enabled.
		/// </summary>
		/// <param name="eventCount">The number of events.</param>
		public EventManagerBase( int eventCount )
		{
			this.disabled = new bool[ eventCount ];
			this.inProgress = new int[ eventCount ];
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Whether events may be raised at all. While false, no event is enabled.
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returns whether the event is being raised at the moment.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected bool InProgress( int eventIndex )
		{
			return this.inProgress[ eventIndex ] > 0;
		}

		/// <summary>
		/// Returns whether the event may be raised: it is enabled and so are all events.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected bool IsEnabled( int eventIndex )
		{
			return this.allEventsEnabled && ! this.disabled[ eventIndex ];
		}

		/// <summary>
		/// Enables or disables an event.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		/// <param name="enabled">True to enable the event.</param>
		protected void SetEnabled( int eventIndex, bool enabled )
		{
			this.disabled[ eventIndex ] = ! enabled;
		}

		/// <summary>
		/// Enables or disables several events.
		/// </summary>
		/// <param name="eventIndexes">The indexes of the events.</param>
		/// <param name="enabled">True to enable the events.</param>
		protected void SetEnabled( int[] eventIndexes, bool enabled )
		{
			foreach ( int eventIndex in eventIndexes )
				this.SetEnabled( eventIndex, enabled );
		}

		/// <summary>
		/// Records that the event has started being raised.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected void IncrementInProgress( int eventIndex )
		{
			this.inProgress[ eventIndex ]++;
		}

		/// <summary>
		/// Records that the event has finished being raised.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected void DecrementInProgress( int eventIndex )
		{
			this.inProgress[ eventIndex ]--;
		}

		#endregion Methods
	}
}
