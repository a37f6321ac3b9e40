using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
    /// Provides information about an event that requires a value to be changed.
	/// </summary>
    public abstract class ControlValueEventArgsBase : System.EventArgs
	{
        private System.Windows.Forms.Control control;
        private object internalValue;

		/// <summary>
        /// Initializes a new <see cref="ControlValueEventArgsBase"/> instance.
		/// </summary>
        /// <param name="control">The control involved in the event</param>
        /// <param name="originalValue">The original value</param>
        protected ControlValueEventArgsBase(System.Windows.Forms.Control control, object originalValue)
		{
			this.control = control;
            // Value starts as the original value, and nothing keeps a separate copy of the
            // original, so once a handler sets Value the original can't be read back.
            this.internalValue = originalValue;
		}

		/// <summary>
		/// The control involved in the event
		/// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return this.control; }
        }

        /// <summary>
        /// The value associated with the event.
        /// </summary>
        public object Value
        {
            get { return this.internalValue; }
            // No type or null check: whatever a handler assigns is stored and returned as is.
            set { this.internalValue = value; }
        }
	}
}
