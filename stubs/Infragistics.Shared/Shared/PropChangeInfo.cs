// Stand-in for the vendor's framework (Infragistics.Shared). Written from what 001 calls;
// it is not the vendor's code.
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Describes one property change: which object changed, which property, and the change
	/// further down (on a sub-object) that caused it, if any.
	/// </summary>
	public class PropChangeInfo
	{
		#region Member Variables

		private object source;
		private Enum propId;
		private PropChangeInfo trigger;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PropChangeInfo"/>.
		/// </summary>
		/// <param name="source">The object whose property changed.</param>
		/// <param name="propId">The id of the property that changed.</param>
		/// <param name="trigger">The change on a sub-object that caused this one, or null.</param>
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The object whose property changed.
		/// </summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>
		/// The id of the property that changed.
		/// </summary>
		public Enum PropId
		{
			get { return this.propId; }
		}

		/// <summary>
		/// The change on a sub-object that caused this one, or null if the change started here.
		/// </summary>
		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		#endregion Properties
	}
}
