/*
 * Compiles formula text into a flat list of tokens in postfix order, or into a syntax error
 * message. Parse builds one parser per formula and reads the first token. It then calls
 * ParseFormula, which descends one method per precedence level down to ParseTerm. Each production
 * starts on its first token and returns with the first token it did not use still current.
 * Operands are added to the token list before their operator or function, so "1+2*3" becomes 1, 2,
 * 3, Multiply, Add. Any syntax error throws FormulaSyntaxException, and Parse turns it into the
 * out message and a null result.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using GrammaticaSR = PerCederberg.Grammatica.Parser.Resources.SR;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcFormulaParser

	/// <summary>
	/// Tokenizer and recursive-descent parser of the formula language (tokens and productions of
	/// <see cref="UCparserConstants"/>). It compiles a formula into a list of
	/// <see cref="UltraCalcFormulaToken"/> objects in postfix order. Precedence, from lowest to highest:
	/// comparison (<c>= &lt;&gt; != &gt; &lt; &gt;= &lt;=</c>), concatenation (<c>&amp;</c>),
	/// addition (<c>+ -</c>), multiplication (<c>* /</c>), exponentiation (<c>^</c>) and the postfix
	/// percent (<c>%</c>), the prefix signs (<c>+ -</c>), and the terms: numbers, quoted strings,
	/// references in brackets, ranges (<c>[a]:[b]</c>), function calls and parentheses.
	/// All binary operators are left associative.
	/// </summary>
	internal class UltraCalcFormulaParser
	{
		#region FormulaSyntaxException

		// Thrown inside the parser to abandon a formula with a syntax error.
		private class FormulaSyntaxException : Exception
		{
			internal FormulaSyntaxException(string message) : base(message)
			{
			}
		}

		#endregion // FormulaSyntaxException

		#region Constants

		// The token id at the end of the formula.
		private const UCparserConstants EndOfFormula = (UCparserConstants)0;

		// What may follow a complete formula, and what may start a term, for the syntax error messages.
		private static readonly string[] OperatorExpected = new string[] { "<OPERATOR>" };
		/// <summary>
		/// Listed in error messages when a term is missing, for example after a binary operator or
		/// at the start of an argument.
		/// </summary>
		private static readonly string[] TermExpected = new string[] { "<NUMBER>", "<QUOTED_STRING>", "<REFERENCE>", "<FUNCTION>", "\"(\"", "\"+\"", "\"-\"" };

		#endregion // Constants

		#region Member Variables

		private string text;
		/// <summary>
		/// Index of the next character the tokenizer has not yet read.
		/// </summary>
		private int position;
		private UltraCalcFunctionFactory functionFactory;
		/// <summary>
		/// The output list, filled only by appending; Parse returns it as the compiled formula.
		/// </summary>
		private ArrayList tokens = new ArrayList();

		// The current token.
		private UCparserConstants tokenId;
		private string tokenText;
		/// <summary>
		/// Zero-based index where the current token starts, after any whitespace; SyntaxError adds
		/// 1 when it reports it.
		/// </summary>
		private int tokenPosition;

		#endregion // Member Variables

		#region Constructor

		private UltraCalcFormulaParser(string text, UltraCalcFunctionFactory functionFactory)
		{
			this.text = text;
			this.functionFactory = functionFactory;
		}

		#endregion // Constructor

		#region Parse

		/// <summary>
		/// Compiles a formula.
		/// </summary>
		/// <param name="formula">The formula text.</param>
		/// <param name="functionFactory">The functions the formula may call.</param>
		/// <param name="syntaxError">Null on success, otherwise the description of the syntax error.</param>
		/// <returns>The tokens in postfix order, or null on a syntax error.</returns>
		internal static ArrayList Parse(string formula, UltraCalcFunctionFactory functionFactory, out string syntaxError)
		{
			UltraCalcFormulaParser parser = new UltraCalcFormulaParser(formula, functionFactory);

			syntaxError = null;

			try
			{
				// Reads the first token, because every production inspects the current token
				// before it advances.
				parser.NextToken();
				parser.ParseFormula();

				// ParseFormula stops at the first token it cannot use, so anything left over is an
				// error; for "1 2" the token "2" is reported where an operator was expected.
				if (parser.tokenId != EndOfFormula)
					throw parser.UnexpectedToken(UltraCalcFormulaParser.OperatorExpected);

				return parser.tokens;
			}
			catch (FormulaSyntaxException e)
			{
				// Only syntax errors are caught here; any other exception, such as one from the
				// function factory, leaves Parse.
				syntaxError = e.Message;
				return null;
			}
		}

		#endregion // Parse

		#region Productions

		// FORMULA : COMPARISON_TERM
		private void ParseFormula()
		{
			this.ParseComparisonTerm();
		}

		// COMPARISON_TERM : CONCAT_TERM (COMPARISON_OP CONCAT_TERM)*
		private void ParseComparisonTerm()
		{
			this.ParseConcatTerm();

			while (true)
			{
				UltraCalcOperatorFunction op;

				switch (this.tokenId)
				{
					case UCparserConstants.OP_EQUAL:
						op = UltraCalcOperatorFunction.Equal;
						break;
					case UCparserConstants.OP_NE:
					case UCparserConstants.OP_ALT_NE:
						op = UltraCalcOperatorFunction.NotEqual;
						break;
					case UCparserConstants.OP_GT:
						op = UltraCalcOperatorFunction.GreaterThan;
						break;
					case UCparserConstants.OP_LT:
						op = UltraCalcOperatorFunction.LessThan;
						break;
					case UCparserConstants.OP_GE:
						op = UltraCalcOperatorFunction.GreaterThanOrEqual;
						break;
					case UCparserConstants.OP_LE:
						op = UltraCalcOperatorFunction.LessThanOrEqual;
						break;
					default:
						// The current token is not a comparison, so it is left for the caller,
						// such as ParseTerm waiting for ")" or ParseFunction waiting for ",".
						return;
				}

				this.NextToken();
				this.ParseConcatTerm();
				// The operator is added after its right operand, and the loop keeps the left
				// result on the list, so "1<2=3" compiles to 1, 2, LessThan, 3, Equal.
				this.AddOperator(op, 2);
			}
		}

		// CONCAT_TERM : ADDITIVE_TERM ('&' ADDITIVE_TERM)*
		private void ParseConcatTerm()
		{
			this.ParseAdditiveTerm();

			while (this.tokenId == UCparserConstants.OP_CONCAT)
			{
				this.NextToken();
				this.ParseAdditiveTerm();
				this.AddOperator(UltraCalcOperatorFunction.Concatenate, 2);
			}
		}

		// ADDITIVE_TERM : MULT_TERM (('+' | '-') MULT_TERM)*
		private void ParseAdditiveTerm()
		{
			this.ParseMultTerm();

			while (this.tokenId == UCparserConstants.OP_PLUS || this.tokenId == UCparserConstants.OP_MINUS)
			{
				// The operator is chosen before NextToken, which overwrites tokenId.
				UltraCalcOperatorFunction op = this.tokenId == UCparserConstants.OP_PLUS ? UltraCalcOperatorFunction.Add : UltraCalcOperatorFunction.Subtract;

				this.NextToken();
				this.ParseMultTerm();
				this.AddOperator(op, 2);
			}
		}

		// MULT_TERM : EXPON_TERM (('*' | '/') EXPON_TERM)*
		private void ParseMultTerm()
		{
			this.ParseExponTerm();

			while (this.tokenId == UCparserConstants.OP_TIMES || this.tokenId == UCparserConstants.OP_DIV)
			{
				UltraCalcOperatorFunction op = this.tokenId == UCparserConstants.OP_TIMES ? UltraCalcOperatorFunction.Multiply : UltraCalcOperatorFunction.Divide;

				this.NextToken();
				this.ParseExponTerm();
				this.AddOperator(op, 2);
			}
		}

		// EXPON_TERM : POSTFIX_TERM ('^' POSTFIX_TERM | '%')*
		private void ParseExponTerm()
		{
			this.ParsePostfixTerm();

			while (true)
			{
				// The loop also makes ^ left associative, so "2^3^2" compiles to 2, 3, Exponent,
				// 2, Exponent.
				if (this.tokenId == UCparserConstants.OP_EXPON)
				{
					this.NextToken();
					this.ParsePostfixTerm();
					this.AddOperator(UltraCalcOperatorFunction.Exponent, 2);
				}
				else if (this.tokenId == UCparserConstants.OP_PERCENT)
				{
					this.NextToken();
					// Percent takes one operand: whatever this level has produced so far. "2^50%"
					// gives 2, 50, Exponent, Percent, while "50%^2" gives 50, Percent, 2,
					// Exponent.
					this.AddOperator(UltraCalcOperatorFunction.Percent, 1);
				}
				else
					return;
			}
		}

		// POSTFIX_TERM : PREFIX_OP POSTFIX_TERM | TERM
		private void ParsePostfixTerm()
		{
			// Signs recurse before any ^ is seen, so they bind tighter than ^. "-2^2" gives 2,
			// UnaryMinus, 2, Exponent, and "--3" gives 3, UnaryMinus, UnaryMinus.
			if (this.tokenId == UCparserConstants.OP_PLUS || this.tokenId == UCparserConstants.OP_MINUS)
			{
				UltraCalcOperatorFunction op = this.tokenId == UCparserConstants.OP_PLUS ? UltraCalcOperatorFunction.UnaryPlus : UltraCalcOperatorFunction.UnaryMinus;

				this.NextToken();
				this.ParsePostfixTerm();
				this.AddOperator(op, 1);
			}
			else
				this.ParseTerm();
		}

		// TERM : CONSTANT | RANGE | FUNCTION | '(' FORMULA ')'
		private void ParseTerm()
		{
			switch (this.tokenId)
			{
				case UCparserConstants.NUMBER:
					double number;
					// The invariant culture makes "1.5" parse the same in every locale. A failed
					// parse becomes a syntax error at the number's start, not an exception.
					if (!double.TryParse(this.tokenText, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
						throw this.SyntaxError(GrammaticaSR.GetString("ParseException_InvalidToken", this.tokenText), this.tokenPosition);

					this.tokens.Add(new UltraCalcFormulaToken(new UltraCalcValue(number)));
					this.NextToken();
					break;

				case UCparserConstants.QUOTED_STRING:
					// The token text already has its surrounding quotes removed and each doubled
					// quote reduced to one.
					this.tokens.Add(new UltraCalcFormulaToken(new UltraCalcValue(this.tokenText)));
					this.NextToken();
					break;

				case UCparserConstants.REFERENCE:
					// ParseRange reads this token and the next ones itself, so there is no
					// NextToken here.
					this.ParseRange();
					break;

				case UCparserConstants.TEXT:
					// A bare name is always taken as a function call. "abc" alone fails, because
					// ParseFunction then expects "(".
					this.ParseFunction();
					break;

				case UCparserConstants.LEFT_PAREN:
					this.NextToken();
					this.ParseFormula();
					this.Expect(UCparserConstants.RIGHT_PAREN, "\")\"");
					break;

				default:
					throw this.UnexpectedToken(UltraCalcFormulaParser.TermExpected);
			}
		}

		// RANGE : REFERENCE (':' REFERENCE)?
		private void ParseRange()
		{
			// The text is saved before NextToken replaces it.
			string from = this.tokenText;

			this.NextToken();

			if (this.tokenId != UCparserConstants.RANGE_SEP)
			{
				// A single reference is stored with a null second end.
				this.tokens.Add(new UltraCalcFormulaToken(from, null));
				return;
			}

			this.NextToken();

			// A range separator must be followed by a second reference, so "[a]:1" is an error.
			if (this.tokenId != UCparserConstants.REFERENCE)
				throw this.UnexpectedToken(new string[] { "<REFERENCE>" });

			this.tokens.Add(new UltraCalcFormulaToken(from, this.tokenText));
			this.NextToken();
		}

		// FUNCTION : FUNC_ID '(' FUNC_ARGS? ')' ; FUNC_ARGS : FUNC_ARG (',' FUNC_ARG)* ; an empty FUNC_ARG passes an empty value.
		private void ParseFunction()
		{
			string name = this.tokenText;
			int namePosition = this.tokenPosition;
			// Functions are looked up while parsing, so an unknown name is a syntax error at the
			// name's position, not a failure during evaluation.
			UltraCalcFunction function = this.functionFactory.GetFunction(name);

			if (function == null)
				throw this.SyntaxError(GrammaticaSR.GetString("ParseException_UnknownFunction", name), namePosition);

			this.NextToken();
			this.Expect(UCparserConstants.LEFT_PAREN, "\"(\"");

			int argumentCount = 0;

			// "f()" passes no arguments, not one empty argument.
			if (this.tokenId != UCparserConstants.RIGHT_PAREN)
			{
				while (true)
				{
					// An empty slot becomes a null token and still counts. "f(1,,2)" gives 1,
					// null, 2 with a count of 3, and "f(1,)" gives 1, null with a count of 2.
					if (this.tokenId == UCparserConstants.ARG_SEP || this.tokenId == UCparserConstants.RIGHT_PAREN)
						this.tokens.Add(new UltraCalcFormulaToken(UltraCalcFormulaTokenType.eNull));
					else
						this.ParseFormula();

					argumentCount++;

					if (this.tokenId != UCparserConstants.ARG_SEP)
						break;

					this.NextToken();
				}
			}

			this.Expect(UCparserConstants.RIGHT_PAREN, "\")\"");

			// The count is checked only after the closing parenthesis, and the error points at the
			// function name.
			if (argumentCount < function.MinArgs || argumentCount > function.MaxArgs)
				throw this.SyntaxError(GrammaticaSR.GetString("ParseException_ArgumentCount", function.Name, argumentCount), namePosition);

			// The function token follows its arguments and carries their count. Evaluate passes
			// that count with the stack to PerformEvaluation.
			this.tokens.Add(new UltraCalcFormulaToken(function, argumentCount));
		}

		#endregion // Productions

		#region Helpers

		private void AddOperator(UltraCalcOperatorFunction op, int argumentCount)
		{
			// Operators are compiled as function tokens from the same factory as named functions.
			this.tokens.Add(new UltraCalcFormulaToken(this.functionFactory.GetOperator(op), argumentCount));
		}

		private void Expect(UCparserConstants id, string expected)
		{
			// The current token is consumed only when it matches.
			if (this.tokenId != id)
				throw this.UnexpectedToken(new string[] { expected });

			this.NextToken();
		}

		// The error for the current token: the end of the formula, or a token other than the expected ones.
		private FormulaSyntaxException UnexpectedToken(string[] expected)
		{
			// At the end of the formula, the end-of-input message is given instead of the list of
			// expected tokens.
			if (this.tokenId == EndOfFormula)
				return this.SyntaxError(GrammaticaSR.GetString("ParseException_UnexpectedEOF"), this.tokenPosition);

			string expectedText = string.Join(GrammaticaSR.GetString("ParseException_Or"), expected);

			return this.SyntaxError(GrammaticaSR.GetString("ParseException_UnexpectedToken", "\"" + this.tokenText + "\"", expectedText), this.tokenPosition);
		}

		// The error with the message at a position of the formula (counted from 1).
		private FormulaSyntaxException SyntaxError(string message, int position)
		{
			// For "(1", the missing ")" is found at index 2 and reported as position 3.
			return new FormulaSyntaxException(GrammaticaSR.GetString("ParseException_Position", message, position + 1));
		}

		#endregion // Helpers

		#region Tokenizer

		// Reads the next token into tokenId, tokenText and tokenPosition.
		private void NextToken()
		{
			// Whitespace is skipped before tokenPosition is set, so errors point at the token
			// itself.
			while (this.position < this.text.Length && char.IsWhiteSpace(this.text[this.position]))
				this.position++;

			this.tokenPosition = this.position;

			if (this.position >= this.text.Length)
			{
				// At the end, NextToken keeps returning EndOfFormula with empty text, however
				// often it is called.
				this.tokenId = EndOfFormula;
				this.tokenText = string.Empty;
				return;
			}

			char c = this.text[this.position];
			char next = this.position + 1 < this.text.Length ? this.text[this.position + 1] : '\0';

			// A '-' never starts a number, so "-5" is UnaryMinus applied to 5, and "1-2" reads as
			// 1, minus, 2. A '.' starts a number only before a digit: ".5" is a number and a lone
			// "." is an unexpected character.
			if (char.IsDigit(c) || (c == '.' && char.IsDigit(next)))
				this.ReadNumber();
			else if (char.IsLetter(c) || c == '_')
			{
				// Names run over letters, digits and underscores, so "sum2_a" is one token.
				while (this.position < this.text.Length && (char.IsLetterOrDigit(this.text[this.position]) || this.text[this.position] == '_'))
					this.position++;

				this.SetToken(UCparserConstants.TEXT, this.text.Substring(this.tokenPosition, this.position - this.tokenPosition));
			}
			else if (c == '"')
				this.ReadQuotedString();
			else if (c == '[')
				this.ReadReference();
			else if ((c == '<' && (next == '=' || next == '>')) || (c == '>' && next == '=') || (c == '!' && next == '='))
			{
				this.position += 2;

				if (c == '>')
					this.SetToken(UCparserConstants.OP_GE, ">=");
				else if (c == '!')
					this.SetToken(UCparserConstants.OP_ALT_NE, "!=");
				else if (next == '=')
					this.SetToken(UCparserConstants.OP_LE, "<=");
				else
					this.SetToken(UCparserConstants.OP_NE, "<>");
			}
			else
			{
				UCparserConstants id;

				switch (c)
				{
					case '(': id = UCparserConstants.LEFT_PAREN; break;
					case ')': id = UCparserConstants.RIGHT_PAREN; break;
					case ',': id = UCparserConstants.ARG_SEP; break;
					case ':': id = UCparserConstants.RANGE_SEP; break;
					case '=': id = UCparserConstants.OP_EQUAL; break;
					case '>': id = UCparserConstants.OP_GT; break;
					case '<': id = UCparserConstants.OP_LT; break;
					case '&': id = UCparserConstants.OP_CONCAT; break;
					case '+': id = UCparserConstants.OP_PLUS; break;
					case '-': id = UCparserConstants.OP_MINUS; break;
					case '*': id = UCparserConstants.OP_TIMES; break;
					case '/': id = UCparserConstants.OP_DIV; break;
					case '^': id = UCparserConstants.OP_EXPON; break;
					case '%': id = UCparserConstants.OP_PERCENT; break;
					default:
						// Any other character, such as '$', stops the parse with its position.
						throw this.SyntaxError(GrammaticaSR.GetString("ParseException_UnexpectedChar", c), this.position);
				}

				this.position++;
				this.SetToken(id, c.ToString());
			}
		}

		private void SetToken(UCparserConstants id, string tokenText)
		{
			this.tokenId = id;
			this.tokenText = tokenText;
		}

		// NUMBER : digits [ '.' digits ] [ ('e' | 'E') [ '+' | '-' ] digits ]
		private void ReadNumber()
		{
			while (this.position < this.text.Length && char.IsDigit(this.text[this.position]))
				this.position++;

			if (this.position < this.text.Length && this.text[this.position] == '.')
			{
				this.position++;

				while (this.position < this.text.Length && char.IsDigit(this.text[this.position]))
					this.position++;
			}

			// The exponent is taken only when digits follow the e and its optional sign. "2e+5" is
			// one number, but in "2e" the number ends at 2 and "e" is then read as a name.
			if (this.position < this.text.Length && (this.text[this.position] == 'e' || this.text[this.position] == 'E'))
			{
				int exponent = this.position + 1;

				if (exponent < this.text.Length && (this.text[exponent] == '+' || this.text[exponent] == '-'))
					exponent++;

				if (exponent < this.text.Length && char.IsDigit(this.text[exponent]))
				{
					this.position = exponent;

					while (this.position < this.text.Length && char.IsDigit(this.text[this.position]))
						this.position++;
				}
			}

			this.SetToken(UCparserConstants.NUMBER, this.text.Substring(this.tokenPosition, this.position - this.tokenPosition));
		}

		// QUOTED_STRING : '"' characters '"', where "" stands for one quote.
		private void ReadQuotedString()
		{
			StringBuilder sb = new StringBuilder();

			this.position++;

			while (true)
			{
				if (this.position >= this.text.Length)
					throw this.SyntaxError(GrammaticaSR.GetString("ParseException_InvalidToken", this.text.Substring(this.tokenPosition)), this.tokenPosition);

				char c = this.text[this.position++];

				if (c == '"')
				{
					// A doubled quote adds one quote and keeps reading, so the text "a""b" inside
					// quotes yields a"b. A lone quote ends the string.
					if (this.position < this.text.Length && this.text[this.position] == '"')
						this.position++;
					else
						break;
				}

				sb.Append(c);
			}

			this.SetToken(UCparserConstants.QUOTED_STRING, sb.ToString());
		}

		// REFERENCE : '[' characters ']', where a backslash escapes the next character; the text keeps the escapes.
		private void ReadReference()
		{
			this.position++;

			int start = this.position;

			while (true)
			{
				if (this.position >= this.text.Length)
					throw this.SyntaxError(GrammaticaSR.GetString("ParseException_InvalidToken", this.text.Substring(this.tokenPosition)), this.tokenPosition);

				char c = this.text[this.position];

				// A backslash skips the next character, so "\]" does not end the reference. A
				// trailing backslash moves past the end and raises the unterminated error.
				if (c == '\\')
					this.position += 2;
				else if (c == ']')
					break;
				else
					this.position++;
			}

			// Surrounding spaces are trimmed, so "[ ]" counts as empty and is rejected.
			string reference = this.text.Substring(start, this.position - start).Trim();

			// Steps past the closing ']' so the next token starts after it.
			this.position++;

			if (reference.Length == 0)
				throw this.SyntaxError(GrammaticaSR.GetString("ParseException_InvalidToken", "[]"), this.tokenPosition);

			this.SetToken(UCparserConstants.REFERENCE, reference);
		}

		#endregion // Tokenizer
	}

	#endregion // UltraCalcFormulaParser
}
