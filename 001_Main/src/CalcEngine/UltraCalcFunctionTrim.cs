#region Using directives

using System;
using System.Text;
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// <b>Trim</b> function.
    /// </summary>
    public class UltraCalcFunctionTrim : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
		protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue value = numberStack.Pop();

            if (value.IsError)
                return new UltraCalcValue(value.ToErrorValue());

            // Leading and trailing whitespace is removed first, so the loop only has interior runs
            // left to collapse.
            string argument = value.ToString().Trim();

            // The output never exceeds the trimmed length, so that is enough capacity.
            System.Text.StringBuilder tmpString = new StringBuilder(argument.Length);
            bool space = false;
            for (int i = 0; i < argument.Length; i++)
            {
                char testChar = argument[i];
                bool isWS = Char.IsWhiteSpace(testChar);
                // A character is kept unless both it and the previous character are whitespace.
                // The first character of each run is kept as it is, not replaced by a space: "a \t
                // b" becomes "a b", and "a\t\tb" becomes "a\tb".
                if (!space || !isWS )
                {
                    tmpString.Append(testChar);
                }
                // This is updated on every character, including dropped ones, so a whole
                // whitespace run of any length is reduced to its first character.
                space = isWS;
            }

            return new UltraCalcValue(tmpString.ToString());
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "trim"; }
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

    /// <summary>
    /// <b>Len</b> function.
    /// </summary>
    public class UltraCalcFunctionLen : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates this function.
        /// </summary>
        /// <param name="numberStack">Number stack.</param>
        /// <param name="argumentCount">Number of arguments provided to the function.</param>
        /// <returns>Calculated value.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue value = numberStack.Pop();

            if (value.IsError)
                return new UltraCalcValue(value.ToErrorValue());

            // Invariant culture keeps the measured text independent of the current culture's
            // number formatting.
            string argument = value.ToString(CultureInfo.InvariantCulture);

            // Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
            // counts as 2.
            return new UltraCalcValue(argument.Length);
        }


        /// <summary>
        /// Name of the function.
        /// </summary>
        public override string Name
        {
            get { return "len"; }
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
