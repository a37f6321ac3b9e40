// Stand-in for the vendor's framework (Infragistics.Win). Written from what 001 calls;
// it is not the vendor's code.
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers shared by the components.
	/// </summary>
	public sealed class Utilities
	{
		#region Member Variables

		// How many calls to the Enabled setter of a timer made by CreateTimer are running.
		private static int timerSetEnabledCount = 0;

		#endregion Member Variables

		private Utilities( )
		{
		}

		#region Timers

		/// <summary>
		/// Creates a Windows Forms timer whose Enabled setter (called by Start and Stop as well)
		/// is tracked by <see cref="InWinTimerSetEnabled"/>.
		/// </summary>
		public static System.Windows.Forms.Timer CreateTimer( )
		{
			return new TrackedTimer( );
		}

		/// <summary>
		/// True while the Enabled setter of a timer made by <see cref="CreateTimer"/> runs. Setting
		/// Enabled can process window messages, so a Tick handler that sees true was entered from
		/// inside that setter and should not do its work.
		/// </summary>
		public static bool InWinTimerSetEnabled
		{
			get { return timerSetEnabledCount > 0; }
		}

		private sealed class TrackedTimer : System.Windows.Forms.Timer
		{
			public override bool Enabled
			{
				get { return base.Enabled; }
				set
				{
					timerSetEnabledCount++;

					try
					{
						base.Enabled = value;
					}
					finally
					{
						timerSetEnabledCount--;
					}
				}
			}
		}

		#endregion Timers
	}
}
