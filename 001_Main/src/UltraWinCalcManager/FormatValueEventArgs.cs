using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Provides information about an event that indicates a value needs to be formatted in some way (e.g. format the value from the formula engine into a numeric type that the grid can display).
	/// </summary>
    public class FormatValueEventArgs : ControlValueEventArgsBase
	{
        private Type desiredType;
        private Infragistics.Win.CalcEngine.UltraCalcValue calcValue;
		/// <summary>
        /// Initializes a new <see cref="FormatValueEventArgs"/> instance.
		/// </summary>
        /// <param name="control">The control involved in the event</param>
        /// <param name="originalValue">The original value</param>
		/// <param name="desiredType">The desired type</param>
        public FormatValueEventArgs(System.Windows.Forms.Control control, object originalValue, Type desiredType, 
            Infragistics.Win.CalcEngine.UltraCalcValue CalcValue)
            : base(control, originalValue)
		{
            // Only Value can be changed by a handler. DesiredType and CalcValue are fixed at
            // construction and may be null, since neither is checked.
            this.desiredType = desiredType;
            // Stored alongside originalValue with no check that the two agree, and a handler may
            // replace Value while CalcValue stays as passed.
            this.calcValue = CalcValue;
		}

		/// <summary>
		/// The desired type of the value being returned from the event.
		/// </summary>
        public Type DesiredType
        {
            get { return this.desiredType; }
        }

		/// <summary>
        /// Provides access to the <see cref="CalcEngine.UltraCalcValue"/> associated with the event.
		/// </summary>
        public Infragistics.Win.CalcEngine.UltraCalcValue CalcValue
        {
            get { return this.calcValue; }
        }
	}
}
