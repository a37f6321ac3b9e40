namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
    /// Provides information about an event that indicates a value needs to be parsed into some other more suitable value (e.g. parse the text from the grid to a type that can be used by the formula engine).
	/// </summary>
    public class ParseValueEventArgs : ControlValueEventArgsBase
	{
        /// <summary>
        /// Defaults to false, so the component handles the value itself unless a handler sets this
        /// to true.
        /// </summary>
        private bool handled;

		/// <summary>
        /// Initializes a new <see cref="ParseValueEventArgs"/> instance.
		/// </summary>
        /// <param name="control">The control involved in the event</param>
        /// <param name="originalValue">The original value</param>
        public ParseValueEventArgs(System.Windows.Forms.Control control, object originalValue)
            : base(control, originalValue)
		{
		}

		/// <summary>
		/// Controls whether this value will handled by the component or if custom handling will take over.  Set this to True if you handle parsing the value.
		/// </summary>
        public bool Handled
        {
            get { return this.handled; }
            // Handled and Value are independent; setting one leaves the other unchanged.
            set { this.handled = value; }
		}
	}
}
