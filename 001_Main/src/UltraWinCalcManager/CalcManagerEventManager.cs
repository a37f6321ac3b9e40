using System.Diagnostics;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
    /// Manages the communication of the enabled and disabled state of the events used by an <see cref="UltraCalcManager"/> component.
	/// </summary>
    public class CalcManagerEventManager : Infragistics.Shared.EventManagerBase
    {
        private UltraCalcManager ultraCalcManager;
        private int[]            formulaErrorEventIndexes;

		/// <summary>
        /// Initializes a new <see cref="CalcManagerEventManager"/> instance.
		/// </summary>
        /// <param name="ultraCalcManager">The <see cref="UltraCalcManager"/> instance that owns this event manager</param>
        public CalcManagerEventManager(UltraCalcManager ultraCalcManager) : base(9)
        {
			// The owner passed here is what the internal CalcManager property returns.
			this.ultraCalcManager = ultraCalcManager;

        }

		internal UltraCalcManager CalcManager
		{
			get
			{
				return this.ultraCalcManager;
			}
		}

		/// <summary>
		/// Determines whether an event is in progress.
		/// </summary>
        /// <param name="eventid">The event to examine</param>
        /// <returns>True if the event is in progress, otherwise false</returns>
        public bool InProgress(CalcManagerEventIds eventid)
        {
            return base.InProgress((int)eventid);
        }

		/// <summary>
		/// Determines whether an event is enabled.
		/// </summary>
        /// <param name="eventid">The event to examine</param>
        /// <returns>True is the event is enabled, otherwise false</returns>
        public bool IsEnabled(CalcManagerEventIds eventid)
        {
            return base.IsEnabled((int)eventid);
        }

		/// <summary>
		/// Disables or enables a specific event by id.
		/// </summary>
        /// <param name="eventid">The event to examine</param>
		/// <param name="enabled">True to enable an event, false to disable an event.</param>
        public void SetEnabled(CalcManagerEventIds eventid, bool enabled)
        {
            base.SetEnabled((int)eventid, enabled);
        }

		/// <summary>
        /// Determines whether a group of events are enabled (all return true if one is enabled).
		/// </summary>
        /// <param name="group">A group of related events.</param>
        /// <returns>True if at least one of the events is enabled.</returns>
        public bool IsEnabled(CalcManagerEventGroups group)
        {
            // AllEvents reports the manager-wide flag, not individual event ids. An unknown group
            // asserts in debug builds and returns false in release builds.
            switch (group)
            {
				case CalcManagerEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case CalcManagerEventGroups.ErrorEvents:
					// The group counts as enabled as soon as any one of its error events is
					// enabled. It reads as disabled only when every one of them is off.
					foreach (int eventIndex in this.FormulaErrorEventIndexes)
					{
						if (base.IsEnabled(eventIndex))
							return true;
					}
					break;

				default:
                    Debug.Assert(false, "Invalid CalcManagerEventGroups");
                    break;
            }

            return false;
        }

        private int[] FormulaErrorEventIndexes
        {
            get
            {
                // Built once on first use and then shared by the group query and the group toggle.
                // Adding an id here changes both. Callers must not modify the returned array.
                if (null == this.formulaErrorEventIndexes)
                {
                    this.formulaErrorEventIndexes = new int[]
                    {
                        (int)CalcManagerEventIds.FormulaReferenceError,
                        (int)CalcManagerEventIds.FormulaReferenceUnavailable,
                        (int)CalcManagerEventIds.FormulaGeneratingError,
                        (int)CalcManagerEventIds.FormulaGeneratingUnavailable,
                    };
                }

                return this.formulaErrorEventIndexes;
            }
        }


		/// <summary>
        /// Enables or disables a group of events.
		/// </summary>
        /// <param name="group">The CalcManagerEventGroups to examine. You can not pass in <see cref="CalcManagerEventGroups.AllEvents"/>, as this flag is used to control the overall behavior of the event manager.</param>
		/// <param name="enabled">True for enabled; false for disabled.</param>
        /// <remarks>CalcManagerEventGroups does not include a group for all events. You enable or disable all events at once,
        /// by setting the <see cref="UltraCalcManager.EventManager"/> property.
		/// </remarks>
        public void SetEnabled(CalcManagerEventGroups group, bool enabled)
        {
            switch (group)
            {
				case CalcManagerEventGroups.AllEvents:
					// AllEvents maps to the manager-wide flag instead of a list of event ids.
					this.AllEventsEnabled = enabled;
					break;

				case CalcManagerEventGroups.ErrorEvents:
                    // Every id in the error group gets the same enabled state.
                    this.SetEnabled(this.FormulaErrorEventIndexes, enabled);
					break;

				default:
					Debug.Assert(false, "Invalid CalcManagerEventGroups");
					break;
            }
        }

		// This method updates internal counters used to indicate this event is
		// active.
		/// <summary>
		/// Increments the in-progress counter of the event so that we can tell if any events are in progress
		/// </summary>
		/// <param name="eventid">The id of the event to increment.</param>
		internal void IncrementInProgress( CalcManagerEventIds eventid )
		{
			// Each increment should be matched by a DecrementInProgress for the same id, so the
			// event stops reading as in progress once it finishes.
			this.IncrementInProgress( (int)eventid );
		}

		// This method updates internal counters used to indicate this event is
		// no longer active.
		/// <summary>
		/// decrements the in-progress counter of the event so that we can tell if any events are in progress
		/// </summary>
		/// <param name="eventid">The id of the event to decrement.</param>
        internal void DecrementInProgress( CalcManagerEventIds eventid )
		{
			this.DecrementInProgress( (int)eventid );
		}

		/// <summary>
		/// Determines if the event can fire by checking whether the event is enabled.
		/// </summary>
		/// <param name="eventid">The id of the event to test.</param>
		/// <returns>True if the event is enabled; otherwise false.</returns>
        internal bool CanFireEvent( CalcManagerEventIds eventid )
		{
			// Only the enabled flag is checked here. An event that is already in progress can
			// still fire.
			return this.IsEnabled( eventid );
		}
	}
}
