/*
 * Tests the built-in calc functions one at a time, without a manager. Run evaluates a function on
 * a prepared stack, and Check creates the function from its type and compares its result with an
 * expected number or text. Each theory feeds InlineData rows through Check. TestReference stands
 * in for a single cell or a range, so that the aggregate and math functions can be given
 * references as well as plain values.
 */
using System;
using System.Collections;
using Infragistics.Win.CalcEngine;
using Xunit;

namespace Tests.CalcEngine
{
	/// <summary>
	/// Runs the built-in functions the way the engine does: the arguments are pushed on an
	/// UltraCalcNumberStack left to right and UltraCalcFunction.PerformEvaluation runs the function.
	/// An UltraCalcErrorCode among the arguments is pushed as that error value.
	/// Every run checks that the stack is left as it was before the arguments were pushed.
	/// </summary>
	public class FunctionTests
	{
		#region Helpers

		private static UltraCalcValue Run(UltraCalcFunction function, object[] arguments)
		{
			UltraCalcNumberStack stack = new UltraCalcNumberStack();
			// The sentinel under the arguments shows whether the function popped too many or left
			// some behind.
			UltraCalcValue below = new UltraCalcValue("below");
			stack.Push(below);
			foreach (object argument in arguments)
			{
				// Attribute arguments must be constants, so an error argument arrives as an
				// UltraCalcErrorCode and is wrapped in an error value here.
				if (argument is UltraCalcErrorCode)
					stack.Push(new UltraCalcValue(new UltraCalcErrorValue((UltraCalcErrorCode)argument)));
				else
					stack.Push(new UltraCalcValue(argument));
			}

			UltraCalcValue result = function.PerformEvaluation(stack, arguments.Length);

			Assert.Equal(1, stack.Count);
			// Assert.Same checks identity, so the sentinel must be the very object pushed first.
			Assert.Same(below, stack.Peek());
			return result;
		}

		/// <summary>
		/// Runs the function and checks the result: a double is compared to 6 decimals,
		/// a string starting with # must be that error, any other string is the text of the result.
		/// </summary>
		private static void Check(Type functionType, object expected, object[] arguments)
		{
			// Each function type is created through its parameterless constructor.
			UltraCalcValue result = Run((UltraCalcFunction)Activator.CreateInstance(functionType), arguments);

			string expectedText = expected as string;
			if (expectedText == null)
			{
				double number;
				// The result's text becomes the failure message when it can't be read as a number.
				Assert.True(result.ToDouble(out number), result.ToString());
				// Both values are rounded to 6 decimal places before they are compared.
				Assert.Equal((double)expected, number, 6);
			}
			else
			{
				// This works in both directions: an expected "#..." must be an error, and any
				// other expected text must not be.
				Assert.Equal(expectedText.StartsWith("#"), result.IsError);
				Assert.Equal(expectedText, result.ToString());
			}
		}

		/// <summary>
		/// A cell, or a range of cells when it has several.
		/// </summary>
		private class TestReference : IUltraCalcReference, IUltraCalcReferenceCollection
		{
			/// <summary>
			/// Holds child cells only when the reference is built from an array.
			/// </summary>
			private ArrayList cells = new ArrayList();
			/// <summary>
			/// Set only by the single-value constructor. A range leaves it null.
			/// </summary>
			private UltraCalcValue value;

			public TestReference(object value)
			{
				this.value = new UltraCalcValue(value);
			}

			/// <summary>
			/// Each element becomes a child cell. An element that is null goes to the single-value
			/// constructor, because its static type is object.
			/// </summary>
			public TestReference(object[] values)
			{
				foreach (object cellValue in values)
					this.cells.Add(new TestReference(cellValue));
			}

			public string AbsoluteName { get { return "//test"; } }
			public object Context { get { return null; } }
			public UltraCalcValue Value { get { return this.value; } set { this.value = value; } }
			public IUltraCalcFormula Formula { get { return null; } }
			/// <summary>
			/// An empty array gives a reference that is neither a range nor holds a value.
			/// </summary>
			public bool IsEnumerable { get { return this.cells.Count > 0; } }
			/// <summary>
			/// The reference is its own collection, and enumerating it yields its child cells.
			/// </summary>
			public IUltraCalcReferenceCollection References { get { return this; } }
			public IUltraCalcReference CreateReference(string referenceString) { return null; }
			public IEnumerator GetEnumerator() { return this.cells.GetEnumerator(); }
		}

		#endregion // Helpers

		/// <summary>
		/// Each row gives the function type, the expected result, then the arguments. The params
		/// parameter collects however many arguments follow.
		/// </summary>
		[Theory]
		[InlineData(typeof(UltraCalcFunctionSin), 0.479425538604203, 0.5)]
		[InlineData(typeof(UltraCalcFunctionCos), 1.0, 0)]
		[InlineData(typeof(UltraCalcFunctionTan), 1.0, Math.PI / 4)]
		[InlineData(typeof(UltraCalcFunctionASin), Math.PI / 2, 1)]
		[InlineData(typeof(UltraCalcFunctionACos), Math.PI, -1)]
		[InlineData(typeof(UltraCalcFunctionATan), Math.PI / 4, 1)]
		[InlineData(typeof(UltraCalcFunctionATan2), 1.10714871779409, 1, 2)]
		[InlineData(typeof(UltraCalcFunctionSinh), 0.0, 0)]
		[InlineData(typeof(UltraCalcFunctionCosh), 1.54308063481524, 1)]
		[InlineData(typeof(UltraCalcFunctionTanh), 0.0, "0")]
		[InlineData(typeof(UltraCalcFunctionATan2), "#DIV/0!", 0, 0)]
		[InlineData(typeof(UltraCalcFunctionCos), "#VALUE!", "abc")]
		[InlineData(typeof(UltraCalcFunctionSin), "#NUM!", UltraCalcErrorCode.Num)]
		public void Trigonometry(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		[Theory]
		[InlineData(typeof(UltraCalcFunctionAnd), "TRUE", true, 1)]
		[InlineData(typeof(UltraCalcFunctionAnd), "FALSE", true, "x", "false")]
		[InlineData(typeof(UltraCalcFunctionOr), "TRUE", 0, "TRUE")]
		[InlineData(typeof(UltraCalcFunctionOr), "#N/A", "x")]
		[InlineData(typeof(UltraCalcFunctionNot), "TRUE", 0)]
		[InlineData(typeof(UltraCalcFunctionIf), "no", false, "yes", "no")]
		[InlineData(typeof(UltraCalcFunctionIf), "#NUM!", UltraCalcErrorCode.Num, "yes", "no")]
		[InlineData(typeof(UltraCalcFunctionTrue), "TRUE")]
		[InlineData(typeof(UltraCalcFunctionFalse), "FALSE")]
		[InlineData(typeof(UltraCalcFunctionGE), "TRUE", "abc", "ABC")]
		[InlineData(typeof(UltraCalcFunctionGE), "FALSE", 2, "10")]
		[InlineData(typeof(UltraCalcFunctionGE), "#DIV/0!", 1, UltraCalcErrorCode.DivideByZero)]
		public void LogicAndComparison(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		[Theory]
		[InlineData(typeof(UltraCalcFunctionAbs), 3.0, -3)]
		[InlineData(typeof(UltraCalcFunctionCeiling), 2.0, 1.2)]
		[InlineData(typeof(UltraCalcFunctionFloor), -2.0, -1.2)]
		[InlineData(typeof(UltraCalcFunctionInt), -2.0, -1.5)]
		[InlineData(typeof(UltraCalcFunctionRound), -3.0, -2.5, 0)]
		[InlineData(typeof(UltraCalcFunctionRound), 2.0, 2.5, 0, 1)]
		[InlineData(typeof(UltraCalcFunctionTrunc), -8.9, -8.97, 1)]
		[InlineData(typeof(UltraCalcFunctionTrunc), 0.29, 0.29, 2)]
		[InlineData(typeof(UltraCalcFunctionRound), "#VALUE!", 1, 0, 2)]
		[InlineData(typeof(UltraCalcFunctionAbs), "#VALUE!", "abc")]
		public void Rounding(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		[Theory]
		[InlineData(typeof(UltraCalcFunctionCount), 3.0, 1, "2", "x", true, "2020-01-31")]
		[InlineData(typeof(UltraCalcFunctionMax), 7.0, 3, 7, -1)]
		[InlineData(typeof(UltraCalcFunctionMin), -1.0, 3, 7, -1)]
		[InlineData(typeof(UltraCalcFunctionProduct), 24.0, 2, 3, 4)]
		[InlineData(typeof(UltraCalcFunctionMax), "#N/A", 3, UltraCalcErrorCode.NA)]
		public void Aggregates(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		[Fact]
		public void AggregatesReadRangesAndCells()
		{
			TestReference range = new TestReference(new object[] { -5, null, "-2", "x" });

			// In the range -5, null, "-2", "x", the text "-2" is read as a number and is the
			// largest. Only -5 and "-2" are counted.
			Assert.Equal("-2", Run(new UltraCalcFunctionMax(), new object[] { range }).ToString());
			Assert.Equal("2", Run(new UltraCalcFunctionCount(), new object[] { range }).ToString());
			// Product of the range: -5 * 4 = -20. Abs of a single-cell reference reads its value.
			Assert.Equal("-20", Run(new UltraCalcFunctionProduct(), new object[] { new TestReference(new object[] { -5, 4 }) }).ToString());
			Assert.Equal("4", Run(new UltraCalcFunctionAbs(), new object[] { new TestReference(-4) }).ToString());
			// An error held in a cell passes through unchanged.
			Assert.Equal("#DIV/0!", Run(new UltraCalcFunctionSqrt(), new object[] { new TestReference(new UltraCalcErrorValue(UltraCalcErrorCode.DivideByZero)) }).ToString());
		}

		[Theory]
		[InlineData(typeof(UltraCalcFunctionExp), Math.E, 1)]
		[InlineData(typeof(UltraCalcFunctionSqrt), 4.0, "16")]
		[InlineData(typeof(UltraCalcFunctionPower), 1024.0, 2, 10)]
		[InlineData(typeof(UltraCalcFunctionExpon), 3.0, 9, 0.5)]
		[InlineData(typeof(UltraCalcFunctionMod), 2.0, -7, 3)]
		[InlineData(typeof(UltraCalcFunctionQuotient), -3.0, -10, 3)]
		[InlineData(typeof(UltraCalcFunctionPi), Math.PI)]
		[InlineData(typeof(UltraCalcFunctionSqrt), "#VALUE!", -4)]
		[InlineData(typeof(UltraCalcFunctionMod), "#DIV/0!", 1, 0)]
		[InlineData(typeof(UltraCalcFunctionQuotient), "#DIV/0!", 1, 0)]
		[InlineData(typeof(UltraCalcFunctionPower), "#VALUE!", "x", 2)]
		[InlineData(typeof(UltraCalcFunctionPower), "#VALUE!", 2)]
		[InlineData(typeof(UltraCalcFunctionPi), "#VALUE!", 1)]
		public void Arithmetic(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		[Fact]
		public void RandIsAlwaysDirtyAndBelowOne()
		{
			UltraCalcFunction rand = new UltraCalcFunctionRand();
			double number;

			Assert.True(rand.IsAlwaysDirty);
			Assert.True(Run(rand, new object[0]).ToDouble(out number));
			// The upper bound is just below 1, since a result of 1 must fail.
			Assert.InRange(number, 0.0, 0.999999999);
		}

		[Fact]
		public void TooFewArgumentsOnTheStackGiveAnError()
		{
			UltraCalcNumberStack stack = new UltraCalcNumberStack();
			stack.Push(new UltraCalcValue(2));

			// Power is asked for two arguments while the stack holds one.
			UltraCalcValue result = new UltraCalcFunctionPower().PerformEvaluation(stack, 2);

			Assert.Equal("#VALUE!", result.ToString());
			// The single value is still popped, leaving the stack empty.
			Assert.Equal(0, stack.Count);
		}

		[Theory]
		[InlineData(typeof(UltraCalcFunctionLower), "abc", "AbC")]
		[InlineData(typeof(UltraCalcFunctionUpper), "1.5", 1.5)]
		[InlineData(typeof(UltraCalcFunctionLen), 5.0, "hello")]
		[InlineData(typeof(UltraCalcFunctionTrim), "a b", "  a   b ")]
		[InlineData(typeof(UltraCalcFunctionLeft), "he", "hello", 2)]
		[InlineData(typeof(UltraCalcFunctionRight), "llo", "hello", 3)]
		[InlineData(typeof(UltraCalcFunctionMid), "ell", "hello", 2, 3)]
		[InlineData(typeof(UltraCalcFunctionFind), 4.0, "l", "hello", 4)]
		[InlineData(typeof(UltraCalcFunctionReplace), "aXef", "abcdef", 2, 3, "X")]
		[InlineData(typeof(UltraCalcFunctionValue), 1234.5, "$1,234.5")]
		[InlineData(typeof(UltraCalcFunctionLeft), "#VALUE!", "abc", -1)]
		[InlineData(typeof(UltraCalcFunctionFind), "#VALUE!", "z", "hello")]
		[InlineData(typeof(UltraCalcFunctionFind), "#NUM!", "l", "hello", UltraCalcErrorCode.Num)]
		[InlineData(typeof(UltraCalcFunctionReplace), "#VALUE!", "abc", "x", 1, "X")]
		[InlineData(typeof(UltraCalcFunctionValue), "#NUM!", "abc")]
		public void Text(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		[Theory]
		[InlineData(typeof(UltraCalcFunctionLn), 1.0, Math.E)]
		[InlineData(typeof(UltraCalcFunctionLog10), 3.0, 1000)]
		[InlineData(typeof(UltraCalcFunctionLog), 3.0, 8, 2)]
		[InlineData(typeof(UltraCalcFunctionLn), "#NUM!", "x")]
		[InlineData(typeof(UltraCalcFunctionLog), "#DIV/0!", 8, UltraCalcErrorCode.Div)]
		public void Logarithms(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		[Theory]
		[InlineData(typeof(UltraCalcFunctionEven), 2.0, 1.5)]
		[InlineData(typeof(UltraCalcFunctionEven), -4.0, -3)]
		[InlineData(typeof(UltraCalcFunctionOdd), 3.0, 2)]
		[InlineData(typeof(UltraCalcFunctionOdd), -3.0, -1.5)]
		[InlineData(typeof(UltraCalcFunctionEven), "#NUM!", "x")]
		[InlineData(typeof(UltraCalcFunctionOdd), "#NUM!", "x")]
		public void Parity(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}

		// Expected values are the examples of Excel's documentation.
		[Theory]
		[InlineData(typeof(UltraCalcFunctionIPmt), -66.6666666666667, 0.1 / 12, 1, 36, 8000)]
		[InlineData(typeof(UltraCalcFunctionPPmt), -75.6231860083663, 0.1 / 12, 1, 24, 2000)]
		[InlineData(typeof(UltraCalcFunctionPmt), -1037.03208935916, 0.08 / 12, 10, 10000)]
		[InlineData(typeof(UltraCalcFunctionFV), 2581.40337406014, 0.06 / 12, 10, -200, -500, 1)]
		[InlineData(typeof(UltraCalcFunctionPV), -59777.1458511878, 0.08 / 12, 240, 500, 0, 0)]
		[InlineData(typeof(UltraCalcFunctionNPer), 59.6738656742946, 0.01, -100, -1000, 10000, 1)]
		[InlineData(typeof(UltraCalcFunctionNPV), 1188.44341233522, 0.1, -10000, 3000, 4200, 6800)]
		[InlineData(typeof(UltraCalcFunctionSLN), 2250.0, 30000, 7500, 10)]
		[InlineData(typeof(UltraCalcFunctionSLN), 9000.0, 30000, 7500, 2.5)]
		[InlineData(typeof(UltraCalcFunctionPmt), -150.0, 0, 10, 1000, 500)]
		[InlineData(typeof(UltraCalcFunctionNPer), 10.0, 0, -100, 1000)]
		[InlineData(typeof(UltraCalcFunctionFV), 2500.0, 0, 10, -200, -500)]
		[InlineData(typeof(UltraCalcFunctionPV), 2500.0, 0, 10, -200, -500)]
		[InlineData(typeof(UltraCalcFunctionSYD), 4090.90909090909, 30000, 7500, 10, 1)]
		[InlineData(typeof(UltraCalcFunctionIPmt), "#NUM!", 0.1 / 12, 37, 36, 8000)]
		[InlineData(typeof(UltraCalcFunctionSLN), "#DIV/0!", 30000, 7500, 0)]
		[InlineData(typeof(UltraCalcFunctionFV), "#NUM!", "x", 10, -200)]
		[InlineData(typeof(UltraCalcFunctionFV), "#NUM!", 0.06 / 12, 10, -200, UltraCalcErrorCode.Num)]
		public void Finance(Type function, object expected, params object[] arguments)
		{
			Check(function, expected, arguments);
		}
	}
}
