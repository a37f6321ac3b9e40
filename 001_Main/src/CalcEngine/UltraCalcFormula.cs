using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcFormula

	/// <summary>
	/// A formula compiled for a base reference: the list of tokens in postfix order that
	/// <see cref="UltraCalcFormulaParser"/> produced, with the reference strings resolved through the
	/// base reference. Evaluating it runs the tokens on an <see cref="UltraCalcNumberStack"/>.
	/// </summary>
	public class UltraCalcFormula : IUltraCalcFormula
	{
		#region Member Variables

		private IUltraCalcReference baseReference;
		private string formulaString;
		private string syntaxError;
		private ArrayList tokens;
		private bool isAlwaysDirty;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Compiles a formula.
		/// </summary>
		/// <param name="baseReference">The reference whose value the formula computes; reference strings are resolved through it.</param>
		/// <param name="formula">The formula text.</param>
		/// <param name="functionFactory">The functions the formula may call.</param>
		public UltraCalcFormula(IUltraCalcReference baseReference, string formula, UltraCalcFunctionFactory functionFactory)
		{
			if (baseReference == null)
				throw new ArgumentNullException("baseReference");

			if (formula == null)
				throw new ArgumentNullException("formula");

			this.baseReference = baseReference;
			this.formulaString = formula;
			this.tokens = UltraCalcFormulaParser.Parse(formula, functionFactory, out this.syntaxError);

			// On a syntax error the token list is made empty rather than left null, so Tokens and
			// Evaluate can iterate it. No reference is resolved and the formula is never always
			// dirty.
			if (this.tokens == null)
			{
				this.tokens = new ArrayList();
				return;
			}

			// Reference strings are resolved once here against the base reference. Evaluate
			// resolves them again against its context.
			foreach (UltraCalcFormulaToken token in this.tokens)
			{
				if (token.IsReference)
					token.Resolve(baseReference);
				else if (token.Function != null && token.Function.IsAlwaysDirty)
					this.isAlwaysDirty = true;
			}
		}

		#endregion // Constructor

		#region IUltraCalcFormula Members

		/// <summary>
		/// Returns the reference whose value the formula computes.
		/// </summary>
		public IUltraCalcReference BaseReference
		{
			get { return this.baseReference; }
		}

		/// <summary>
		/// Returns true if the formula could not be parsed.
		/// </summary>
		public bool HasSyntaxError
		{
			get { return this.syntaxError != null; }
		}

		/// <summary>
		/// Returns the description of the syntax error, or null.
		/// </summary>
		public string SyntaxError
		{
			get { return this.syntaxError; }
		}

		/// <summary>
		/// Returns the formula text.
		/// </summary>
		public string FormulaString
		{
			get { return this.formulaString; }
		}

		#endregion // IUltraCalcFormula Members

		#region Internal Members

		/// <summary>
		/// Returns the tokens in postfix order.
		/// </summary>
		internal ArrayList Tokens
		{
			get { return this.tokens; }
		}

		/// <summary>
		/// Returns true if the formula calls a function that is always dirty, such as rand.
		/// </summary>
		internal bool IsAlwaysDirty
		{
			get { return this.isAlwaysDirty; }
		}

		/// <summary>
		/// Evaluates the formula. Each reference is resolved relative to <paramref name="context"/>
		/// (the base reference, or the cell of a column formula) before its value is pushed.
		/// </summary>
		/// <param name="context">The reference the result is for.</param>
		/// <returns>The result; an error value if the evaluation failed.</returns>
		internal UltraCalcValue Evaluate(IUltraCalcReference context)
		{
			UltraCalcNumberStack numberStack = new UltraCalcNumberStack();
			RefBase contextReference = context as RefBase;

			try
			{
				foreach (UltraCalcFormulaToken token in this.tokens)
				{
					switch (token.Type)
					{
						case UltraCalcFormulaTokenType.eValue:
							if (!token.IsReference)
								numberStack.Push(token.Value);
							else
							{
								IUltraCalcReference reference = token.Reference;

								// Error references are not resolved again; their own value is
								// pushed. A null from ResolveReference becomes #REF!.
								if (contextReference != null && !(reference is UltraCalcReferenceError))
									reference = contextReference.ResolveReference(reference, ResolveReferenceType.Default);

								if (reference == null || reference is UltraCalcReferenceError)
									numberStack.Push(reference == null ? new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Reference)) : reference.Value);
								else
									numberStack.Push(new UltraCalcValue(reference));
							}
							break;

						case UltraCalcFormulaTokenType.eNull:
							numberStack.Push(new UltraCalcValue((object)null));
							break;

						case UltraCalcFormulaTokenType.eFunction:
							// The function receives the stack and its ArgumentCount, and its
							// result is pushed as one operand for the next token.
							numberStack.Push(token.Function.PerformEvaluation(numberStack, token.ArgumentCount));
							break;
					}
				}

				// In a complete postfix list the last value left on the stack is the result.
				UltraCalcValue result = numberStack.Pop();

				// A formula's result is a value: look through a reference that is not enumerable.
				while (result != null && result.IsReference && !result.ToReference().IsEnumerable)
					result = result.ToReference().Value;

				// A null result, such as a reference whose value is null, becomes an empty value
				// rather than null.
				return result == null ? new UltraCalcValue((object)null) : result;
			}
			catch (Exception e)
			{
				// Any exception during evaluation becomes a #VALUE! error carrying the exception
				// message, so Evaluate returns instead of throwing.
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message));
			}
		}

		#endregion // Internal Members
	}

	#endregion // UltraCalcFormula
}
