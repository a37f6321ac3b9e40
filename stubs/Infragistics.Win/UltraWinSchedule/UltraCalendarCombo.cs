// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinSchedule): UltraCalendarCombo, a
// WinForms DateTimePicker (a date box with a drop-down calendar) whose Value is the boxed date.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A date box with a drop-down calendar; today's date until the user picks another.
	/// </summary>
	public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
	{
		private int nonAutoSizeHeight;

		/// <summary>
		/// Creates the box showing today's date.
		/// </summary>
		public UltraCalendarCombo()
		{
			this.Format = DateTimePickerFormat.Short;
		}

		/// <summary>
		/// The chosen date (a boxed DateTime).
		/// </summary>
		public new object Value
		{
			get { return base.Value; }
		}

		/// <summary>
		/// Height of the box when it does not size itself to its font.
		/// </summary>
		public int NonAutoSizeHeight
		{
			get { return this.nonAutoSizeHeight; }
			set { this.nonAutoSizeHeight = value; }
		}

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		#endregion
	}
}
