// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinEditors): UltraNumericEditor, a
// WinForms TextBox holding a number (a boxed double, or null when empty) kept within MinValue and
// MaxValue, shown with the decimals and grouping of its input mask.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	#region NumericType

	/// <summary>
	/// The type of number an editor holds.
	/// </summary>
	public enum NumericType
	{
		Double = 0
	}

	#endregion

	/// <summary>
	/// A text box for a number.
	/// </summary>
	public class UltraNumericEditor : TextBox, ISupportInitialize
	{
		#region Member Variables

		private object value;
		private object minValue;
		private object maxValue;
		private NumericType numericType;
		private string maskInput;
		private char promptChar = '_';
		private string formatString;
		// True while the text is being set from the value.
		private bool showingValue;

		/// <summary>
		/// Raised when Value changes, by typing or by code.
		/// </summary>
		public event EventHandler ValueChanged;

		#endregion

		#region Properties

		/// <summary>
		/// The number (a boxed double), or null when the editor is empty.
		/// </summary>
		public object Value
		{
			get { return this.value; }
			set { this.SetValue(value, true); }
		}

		/// <summary>
		/// Smallest number accepted from the user; null for no limit.
		/// </summary>
		public object MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		/// <summary>
		/// Largest number accepted from the user; null for no limit.
		/// </summary>
		public object MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		/// <summary>
		/// The type of number held.
		/// </summary>
		public NumericType NumericType
		{
			get { return this.numericType; }
			set { this.numericType = value; }
		}

		/// <summary>
		/// Input mask such as "{LOC}-nnn.nn": n a digit, '-' a sign, ',' grouping, '.' the decimal point.
		/// </summary>
		public string MaskInput
		{
			get { return this.maskInput; }
			set { this.maskInput = value; this.ShowValue(); }
		}

		/// <summary>
		/// Character shown for an empty mask position.
		/// </summary>
		public char PromptChar
		{
			get { return this.promptChar; }
			set { this.promptChar = value; }
		}

		/// <summary>
		/// .NET format string for showing the number; when empty the mask decides.
		/// </summary>
		public string FormatString
		{
			get { return this.formatString; }
			set { this.formatString = value; this.ShowValue(); }
		}

		#endregion

		#region Value handling

		private void SetValue(object newValue, bool show)
		{
			object number = null;
			if (newValue != null && newValue != DBNull.Value)
				number = Convert.ToDouble(newValue, CultureInfo.CurrentCulture);

			bool changed = !object.Equals(number, this.value);
			this.value = number;
			if (show)
				this.ShowValue();
			if (changed && this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		private void ShowValue()
		{
			this.showingValue = true;
			this.Text = this.FormatValue(this.value);
			this.showingValue = false;
		}

		/// <summary>
		/// The text <paramref name="number"/> is shown with.
		/// </summary>
		internal string FormatValue(object number)
		{
			if (number == null || number == DBNull.Value)
				return string.Empty;

			double d = Convert.ToDouble(number, CultureInfo.CurrentCulture);
			if (this.formatString != null && this.formatString.Length > 0)
				return d.ToString(this.formatString, CultureInfo.CurrentCulture);
			if (this.maskInput == null || this.maskInput.Length == 0)
				return d.ToString(CultureInfo.CurrentCulture);

			string format = this.maskInput.IndexOf(',') >= 0 ? "#,##0" : "0";
			int point = this.maskInput.IndexOf('.');
			if (point >= 0)
			{
				int decimals = 0;
				for (int i = point + 1; i < this.maskInput.Length; i++)
				{
					if (this.maskInput[i] == 'n')
						decimals++;
				}
				if (decimals > 0)
					format += "." + new string('0', decimals);
			}
			return d.ToString(format, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Reads a number from <paramref name="text"/>: false when it is no number or lies outside
		/// MinValue..MaxValue; an empty text gives null.
		/// </summary>
		internal bool TryParseText(string text, out object number)
		{
			number = null;
			string digits = text == null ? string.Empty : text.Replace(this.promptChar.ToString(), string.Empty).Trim();
			if (digits.Length == 0)
				return true;

			double d;
			if (!double.TryParse(digits, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
				return false;
			if (this.minValue != null && d < Convert.ToDouble(this.minValue, CultureInfo.CurrentCulture))
				return false;
			if (this.maxValue != null && d > Convert.ToDouble(this.maxValue, CultureInfo.CurrentCulture))
				return false;

			number = d;
			return true;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Takes the typed number as the value when it is valid.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.showingValue)
				return;

			object number;
			if (this.TryParseText(this.Text, out number))
				this.SetValue(number, false);
		}

		/// <summary>
		/// Shows the value again, dropping typed text that was not accepted.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			this.ShowValue();
			base.OnLeave(e);
		}

		/// <summary>
		/// Lets through only the characters a number of the mask can have.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
				return;

			NumberFormatInfo info = CultureInfo.CurrentCulture.NumberFormat;
			string key = e.KeyChar.ToString();
			string mask = this.maskInput == null ? string.Empty : this.maskInput;
			bool noMask = mask.Length == 0;
			if (key == info.NumberDecimalSeparator && (noMask || mask.IndexOf('.') >= 0))
				return;
			if (key == info.NumberGroupSeparator && (noMask || mask.IndexOf(',') >= 0))
				return;
			if (key == info.NegativeSign && (noMask || mask.IndexOf('-') >= 0))
				return;
			e.Handled = true;
		}

		#endregion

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
