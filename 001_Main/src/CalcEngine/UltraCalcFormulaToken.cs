using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcFormulaToken

	/// <summary>
	/// One entry of a compiled formula, which is a list of tokens in postfix order:
	/// a value (a constant or a reference) is pushed on the number stack, a function pops its
	/// arguments and pushes its result, a null token pushes an empty argument.
	/// </summary>
	internal class UltraCalcFormulaToken
	{
		#region Member Variables

		private UltraCalcFormulaTokenType type;
		private UltraCalcValue value;
		private string referenceText;
		private string rangeEndText;
		private IUltraCalcReference reference;
		private bool isRelativeRow;
		private UltraCalcFunction function;
		private int argumentCount;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a token of the given type without data (used for <see cref="UltraCalcFormulaTokenType.eNull"/>).
		/// </summary>
		/// <param name="type">The type of token.</param>
		internal UltraCalcFormulaToken(UltraCalcFormulaTokenType type)
		{
			this.type = type;
		}

		/// <summary>
		/// Creates a constant value token.
		/// </summary>
		/// <param name="value">The constant.</param>
		internal UltraCalcFormulaToken(UltraCalcValue value)
		{
			this.type = UltraCalcFormulaTokenType.eValue;
			this.value = value;
		}

		/// <summary>
		/// Creates a reference token; <paramref name="rangeEndText"/> is not null for a range.
		/// </summary>
		/// <param name="referenceText">The reference string (the first one of a range).</param>
		/// <param name="rangeEndText">The last reference string of a range, or null.</param>
		internal UltraCalcFormulaToken(string referenceText, string rangeEndText)
		{
			// Reference tokens share the eValue type with constants. IsReference, meaning
			// referenceText is not null, is what tells the two apart.
			this.type = UltraCalcFormulaTokenType.eValue;
			this.referenceText = referenceText;
			this.rangeEndText = rangeEndText;

			// A string RefParser rejects leaves IsRelativeRow false instead of failing
			// construction; Resolve turns a string that cannot be resolved into an
			// UltraCalcReferenceError.
			try
			{
				this.isRelativeRow = new RefParser(referenceText).HasRelativeIndex;
			}
			catch (UltraCalcException)
			{
			}
		}

		/// <summary>
		/// Creates a function token.
		/// </summary>
		/// <param name="function">The function.</param>
		/// <param name="argumentCount">The number of arguments passed.</param>
		internal UltraCalcFormulaToken(UltraCalcFunction function, int argumentCount)
		{
			this.type = UltraCalcFormulaTokenType.eFunction;
			this.function = function;
			this.argumentCount = argumentCount;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the type of token.
		/// </summary>
		internal UltraCalcFormulaTokenType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Returns the constant of a value token that is not a reference.
		/// </summary>
		internal UltraCalcValue Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// Returns true for a reference or range token.
		/// </summary>
		internal bool IsReference
		{
			get { return this.referenceText != null; }
		}

		/// <summary>
		/// Returns the reference string as written in the formula.
		/// </summary>
		internal string ReferenceText
		{
			// The range text is rebuilt with a colon, e.g. "a" and "b" give "a:b". Error
			// references use this text, so they show the whole range as written.
			get { return this.rangeEndText == null ? this.referenceText : this.referenceText + ":" + this.rangeEndText; }
		}

		/// <summary>
		/// Returns true if the reference string has a relative index, e.g. <c>Column(-1)</c>.
		/// </summary>
		internal bool IsRelativeRow
		{
			get { return this.isRelativeRow; }
		}

		/// <summary>
		/// Gets or sets the reference the string resolved to.
		/// </summary>
		internal IUltraCalcReference Reference
		{
			get { return this.reference; }
			set { this.reference = value; }
		}

		/// <summary>
		/// Returns the function of a function token.
		/// </summary>
		internal UltraCalcFunction Function
		{
			get { return this.function; }
		}

		/// <summary>
		/// Returns the number of arguments of a function token.
		/// </summary>
		internal int ArgumentCount
		{
			get { return this.argumentCount; }
		}

		#endregion // Properties

		#region Resolve

		/// <summary>
		/// Resolves the reference string relative to the formula's base reference.
		/// </summary>
		/// <param name="baseReference">The formula's base reference.</param>
		/// <returns>True if the token now holds a different reference than before.</returns>
		internal bool Resolve(IUltraCalcReference baseReference)
		{
			IUltraCalcReference newReference;

			try
			{
				// Only a RefBase can build a range. Any other base reference gets an error
				// reference for a range instead of an exception.
				if (this.rangeEndText != null)
				{
					RefBase baseRef = baseReference as RefBase;
					newReference = baseRef != null
						? baseRef.CreateRange(this.referenceText, this.rangeEndText)
						: new UltraCalcReferenceError(this.ReferenceText, "Ranges are not supported.");
				}
				else
					newReference = baseReference.CreateReference(this.referenceText);
			}
			catch (Exception e)
			{
				// Any exception thrown while resolving is kept as an error reference carrying its
				// message, not passed on to the caller.
				newReference = new UltraCalcReferenceError(this.ReferenceText, e.Message);
			}

			// A null result is treated like a failed lookup.
			if (newReference == null)
				newReference = new UltraCalcReferenceError(this.ReferenceText, "Could not find Reference");

			// Two error references count as unchanged even if their texts or messages differ. A
			// string that keeps failing therefore does not report a change on every resolve.
			bool bothErrors = this.reference is UltraCalcReferenceError && newReference is UltraCalcReferenceError;
			// The first resolve always reports a change, because no reference was held before.
			bool changed = this.reference == null || (!bothErrors && !this.reference.Equals(newReference));

			this.reference = newReference;

			return changed;
		}

		#endregion // Resolve
	}

	#endregion // UltraCalcFormulaToken
}
