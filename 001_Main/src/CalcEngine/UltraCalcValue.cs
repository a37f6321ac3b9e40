using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcValue

	/// <summary>
	/// A value a formula works with: empty (null or DBNull), a number, a string, a boolean,
	/// a date, an <see cref="UltraCalcErrorValue"/> or an <see cref="IUltraCalcReference"/>.
	/// </summary>
	/// <remarks>
	/// The Is... tests (except <see cref="IsReference"/>) and the conversions look through a
	/// reference that is not enumerable to the value it holds. Conversions without a format
	/// provider use the invariant culture. Empty converts to 0, "" and false; booleans
	/// convert to 1 and 0.
	/// </remarks>
	public class UltraCalcValue
	{
		#region Member Variables

		/// <summary>
		/// Never reassigned after construction; null and DBNull both stand for an empty value.
		/// </summary>
		private object value;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a value holding any object.
		/// </summary>
		/// <param name="value">The object.</param>
		public UltraCalcValue(object value)
		{
			this.value = value;
		}

		/// <summary>
		/// Creates a number.
		/// </summary>
		/// <param name="value">The number.</param>
		public UltraCalcValue(double value) : this((object)value)
		{
		}

		/// <summary>
		/// Creates a whole number.
		/// </summary>
		/// <param name="value">The number.</param>
		public UltraCalcValue(int value) : this((object)value)
		{
		}

		/// <summary>
		/// Creates a boolean.
		/// </summary>
		/// <param name="value">The boolean.</param>
		public UltraCalcValue(bool value) : this((object)value)
		{
		}

		/// <summary>
		/// Creates a string.
		/// </summary>
		/// <param name="value">The string.</param>
		public UltraCalcValue(string value) : this((object)value)
		{
		}

		/// <summary>
		/// Creates an error.
		/// </summary>
		/// <param name="value">The error.</param>
		public UltraCalcValue(UltraCalcErrorValue value) : this((object)value)
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the object held, as given.
		/// </summary>
		public object Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// Returns true if the value is an error.
		/// </summary>
		public bool IsError
		{
			// Goes through ResolvedValue, so a value holding a reference whose value is an error
			// counts as an error too.
			get { return this.ResolvedValue is UltraCalcErrorValue; }
		}

		/// <summary>
		/// Returns true if the value is a boolean.
		/// </summary>
		public bool IsBoolean
		{
			get { return this.ResolvedValue is bool; }
		}

		/// <summary>
		/// Returns true if the value is a string.
		/// </summary>
		public bool IsString
		{
			get { return this.ResolvedValue is string; }
		}

		/// <summary>
		/// Returns true if the value is empty (null or DBNull).
		/// </summary>
		public bool IsNull
		{
			get
			{
				object resolved = this.ResolvedValue;
				return resolved == null || resolved is DBNull;
			}
		}

		/// <summary>
		/// Returns true if the value is a reference.
		/// </summary>
		public bool IsReference
		{
			// Tests the raw object, so it stays true when the reference holds a number; the other
			// Is tests look through it.
			get { return this.value is IUltraCalcReference; }
		}

		/// <summary>
		/// Returns the object held, looking through references that are not enumerable.
		/// </summary>
		private object ResolvedValue
		{
			get
			{
				IUltraCalcReference reference = this.value as IUltraCalcReference;
				// An enumerable reference is returned unresolved; ToString then prints its
				// AbsoluteName.
				if (reference == null || reference.IsEnumerable)
					return this.value;

				UltraCalcValue referencedValue = reference.Value;
				// Resolution repeats through a chain of references; a reference with a null Value
				// reads as empty.
				return referencedValue == null ? null : referencedValue.ResolvedValue;
			}
		}

		#endregion // Properties

		#region Conversions

		/// <summary>
		/// Converts the value to a number.
		/// </summary>
		/// <param name="result">The number, or 0 if the value is not one.</param>
		/// <returns>True if the value is or converts to a number.</returns>
		public bool ToDouble(out double result)
		{
			return ToDouble(this.ResolvedValue, CultureInfo.InvariantCulture, out result);
		}

		/// <summary>
		/// Converts the value to a boolean; numbers are true when not zero.
		/// </summary>
		/// <returns>The boolean.</returns>
		/// <exception cref="FormatException">The value does not convert.</exception>
		public bool ToBoolean()
		{
			return this.ToBoolean(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts the value to a boolean; numbers are true when not zero.
		/// </summary>
		/// <param name="provider">Culture used to read numeric strings.</param>
		/// <returns>The boolean.</returns>
		/// <exception cref="FormatException">The value does not convert.</exception>
		public bool ToBoolean(IFormatProvider provider)
		{
			object resolved = this.ResolvedValue;
			if (resolved is bool)
				return (bool)resolved;

			string text = resolved as string;
			bool result;
			// bool.TryParse ignores case and surrounding spaces, so " true " is read as a boolean
			// before any number parsing.
			if (text != null && bool.TryParse(text.Trim(), out result))
				return result;

			double number;
			if (!ToDouble(resolved, provider, out number))
				throw new FormatException("The value cannot be converted to a boolean.");

			// Empty converts to 0 and so gives false; "2" gives true; "yes" throws.
			return number != 0;
		}

		/// <summary>
		/// Converts the value to a date; numbers are OLE automation dates.
		/// </summary>
		/// <returns>The date.</returns>
		/// <exception cref="FormatException">The value does not convert.</exception>
		public DateTime ToDateTime()
		{
			object resolved = this.ResolvedValue;
			if (resolved is DateTime)
				return (DateTime)resolved;

			// Text is read as a date string only, never as a count of days.
			if (resolved is string)
				return DateTime.Parse((string)resolved, CultureInfo.InvariantCulture);

			double number;
			if (resolved == null || resolved is DBNull || !ToDouble(resolved, CultureInfo.InvariantCulture, out number))
				throw new FormatException("The value cannot be converted to a date.");

			// OLE dates count days from 30 December 1899, so 1.5 is noon on 31 December 1899;
			// out-of-range numbers throw ArgumentException.
			return DateTime.FromOADate(number);
		}

		/// <summary>
		/// Converts the value to the greatest whole number not above it, as Excel's INT does.
		/// </summary>
		/// <param name="provider">Culture used to read numeric strings.</param>
		/// <returns>The whole number.</returns>
		/// <exception cref="FormatException">The value is not a number.</exception>
		public int ToInt(IFormatProvider provider)
		{
			// Floor rounds negatives down: -2.5 gives -3, where ToInt32 gives -2.
			return (int)Math.Floor(this.GetNumber(provider));
		}

		/// <summary>
		/// Converts the value to a whole number, dropping the fraction.
		/// </summary>
		/// <returns>The whole number.</returns>
		/// <exception cref="FormatException">The value is not a number.</exception>
		public int ToInt32()
		{
			return this.ToInt32(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts the value to a whole number, dropping the fraction.
		/// </summary>
		/// <param name="provider">Culture used to read numeric strings.</param>
		/// <returns>The whole number.</returns>
		/// <exception cref="FormatException">The value is not a number.</exception>
		public int ToInt32(IFormatProvider provider)
		{
			// The cast drops the fraction toward zero: 2.7 gives 2 and -2.7 gives -2.
			return (int)this.GetNumber(provider);
		}

		/// <summary>
		/// Converts the value to text; errors give their Excel text, such as #DIV/0!.
		/// </summary>
		/// <returns>The text.</returns>
		public override string ToString()
		{
			return this.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts the value to text; errors give their Excel text, such as #DIV/0!.
		/// </summary>
		/// <param name="provider">Culture used to format numbers and dates.</param>
		/// <returns>The text.</returns>
		public string ToString(IFormatProvider provider)
		{
			object resolved = this.ResolvedValue;
			// Booleans give TRUE and FALSE rather than Convert's True and False.
			if (resolved is bool)
				return (bool)resolved ? "TRUE" : "FALSE";

			// Only an enumerable reference gets here, since others were resolved above; it prints
			// as its name.
			IUltraCalcReference reference = resolved as IUltraCalcReference;
			if (reference != null)
				return reference.AbsoluteName;

			if (resolved is UltraCalcErrorValue)
				return resolved.ToString();

			return Convert.ToString(resolved, provider);
		}

		/// <summary>
		/// Returns the error held, or null if the value is not an error.
		/// </summary>
		/// <returns>The error.</returns>
		public UltraCalcErrorValue ToErrorValue()
		{
			return this.ResolvedValue as UltraCalcErrorValue;
		}

		/// <summary>
		/// Returns the reference held, or null if the value is not a reference.
		/// </summary>
		/// <returns>The reference.</returns>
		public IUltraCalcReference ToReference()
		{
			// Reads the raw object, like IsReference, so a non-enumerable reference is returned
			// rather than its value.
			return this.value as IUltraCalcReference;
		}

		#endregion // Conversions

		#region CompareTo

		/// <summary>
		/// Compares two values: numerically if both convert to numbers, otherwise as text,
		/// ignoring case. Empty counts as 0 or "" and booleans as 1 and 0.
		/// </summary>
		/// <param name="x">The first value.</param>
		/// <param name="y">The second value.</param>
		/// <returns>Less than zero, zero or greater than zero as x is less than, equal to or greater than y.</returns>
		public static int CompareTo(UltraCalcValue x, UltraCalcValue y)
		{
			double xNumber, yNumber;
			// Both must convert; empty counts as 0, so empty equals 0. The number 10 against "abc"
			// falls to text and compares "10" with "abc".
			if (x.ToDouble(out xNumber) && y.ToDouble(out yNumber))
				return xNumber.CompareTo(yNumber);

			// Case is ignored, so "Apple" and "APPLE" compare equal.
			return string.Compare(x.ToString(), y.ToString(), true, CultureInfo.InvariantCulture);
		}

		#endregion // CompareTo

		#region Private Methods

		private double GetNumber(IFormatProvider provider)
		{
			double number;
			if (!ToDouble(this.ResolvedValue, provider, out number))
				throw new FormatException("The value cannot be converted to a number.");

			return number;
		}

		private static bool ToDouble(object value, IFormatProvider provider, out double result)
		{
			result = 0;
			// Empty is a valid 0; callers that must refuse empty test for it first, as ToDateTime
			// does.
			if (value == null || value is DBNull)
				return true;

			if (value is bool)
			{
				result = (bool)value ? 1 : 0;
				return true;
			}

			if (value is DateTime)
			{
				result = ((DateTime)value).ToOADate();
				return true;
			}

			string text = value as string;
			// No thousands separators here, so "1,000" fails; the Value function strips and parses
			// such text itself.
			if (text != null)
				return double.TryParse(text, NumberStyles.Float, provider, out result);

			IConvertible convertible = value as IConvertible;
			if (convertible == null)
				return false;

			TypeCode typeCode = convertible.GetTypeCode();
			// Only numeric type codes from SByte to Decimal pass; Char and any other IConvertible
			// give false.
			if (typeCode < TypeCode.SByte || typeCode > TypeCode.Decimal)
				return false;

			result = convertible.ToDouble(provider);
			return true;
		}

		#endregion // Private Methods
	}

	#endregion // UltraCalcValue
}
