#region Using directives
using System;
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Value</b> function.
    /// </summary>
    public class UltraCalcFunctionValue : BuiltInFunctionBase
    {
		/// <summary>
		/// Characters trimmed from both ends of text before it is parsed; a whole run of them is
		/// removed, not just one.
		/// </summary>
		private static readonly char[] CurrencySymbols = new char[] 
		{  
			'$',        // U+0024 DOLLAR SIGN
			'\x0080',   // Euro sign
			'£',        // U+00A3 POUND SIGN
			'¤',        // U+00A4 CURRENCY SIGN
			'¥',        // U+00A5 YEN SIGN
			'৲',        // U+09F2 BENGALI RUPEE MARK
			'৳',        // U+09F3 BENGALI RUPEE SIGN
			'฿',        // U+0E3F THAI CURRENCY SYMBOL BAHT
			'៛',        // U+17DB KHMER CURRENCY SYMBOL RIEL
			'₠',        // U+20A0 EURO-CURRENCY SIGN
			'₡',        // U+20A1 COLON SIGN (COSTA RICA)
			'₢',        // U+20A2 CRUZEIRO SIGN
			'₣',        // U+20A3 FRENCH FRANC SIGN
			'₤',        // U+20A4 LIRA SIGN
			'₦',        // U+20A6 NAIRA SIGN
			'₧',        // U+20A7 PESETA SIGN
			'₨',        // U+20A8 RUPEE SIGN
			'₩',        // U+20A9 WON SIGN
			'₪',        // U+20AA NEW SHEQEL SIGN (ISRAEL)
			'₫',        // U+20AB DONG SIGN (VIET NAM)
			'€',        // U+20AC EURO SIGN
			'₭',        // U+20AD KIP SIGN (LAOS)
			'₮',        // U+20AE TUGRIK SIGN (MONGOLIA)
			'₯',        // U+20AF DRACHMA SIGN (GREECE)
			'﷼',        // U+FDFC RIAL SIGN
			'﹩',        // U+FE69 SMALL DOLLAR SIGN
			'＄',        // U+FF04 FULLWIDTH DOLLAR SIGN
			'￡',        // U+FFE1 FULLWIDTH POUND SIGN
			'￥',        // U+FFE5 FULLWIDTH YEN SIGN
			'￦'         // U+FFE6 FULLWIDTH WON SIGN
		};

        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Get function arguments from number stack.
            UltraCalcValue value = numberStack.Pop();

            // Check for errors.
            if (value.IsError)
                return new UltraCalcValue(value.ToErrorValue());

            bool isDouble = false;
			double retVal = 0;

			if ( value.Value as string != null )
			{
				// Only one strip applies: a trailing "kr", else a leading "R$" or "S/", else the
				// listed symbols. "$1,234.50" becomes "1,234.50".
				string stringVal = ((string)value.Value).Trim();

				// trim trailing Danish currency sybmbol
				if (stringVal.EndsWith("kr"))
					stringVal = stringVal.Substring(0, stringVal.Length - 2);

				// trim leading symbol from Brazil 
				else if ( stringVal.StartsWith("R$") ||
					stringVal.StartsWith("S/"))
					stringVal = stringVal.Substring(2, stringVal.Length - 2);

				// otherwise trim leading and trailing symbols
				else
					stringVal = stringVal.Trim(CurrencySymbols);
			

				// Invariant culture: "," is a thousands separator and "." the decimal point, so
				// "1,234.50" gives 1234.5; a sign, an exponent and spaces left next to a removed
				// symbol are allowed.
				isDouble = double.TryParse(
					stringVal, 
					System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
					System.Globalization.CultureInfo.InvariantCulture, 
					out retVal
					);
			
			}
			// If the stripped text fails, the original value is tried, so empty reads as 0 and
			// TRUE as 1.
			if (!isDouble)
				isDouble = value.ToDouble(out retVal);

            // Unreadable input such as "" or "abc" gives #NUM!, whereas the unary operators give
            // InvalidValueType.
            if (!isDouble)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            return new UltraCalcValue(retVal);
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "value"; }
        }


        /// <summary>
        /// Minimum number of allowed arguments.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }


        /// <summary>
        /// Maximum number of allowed arguments.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }
    }
}
