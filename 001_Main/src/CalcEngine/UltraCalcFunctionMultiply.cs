/*
 * Multiplies two operands for the * operator. It returns the left operand's error, then the
 * right's, and gives InvalidValueType when either operand fails to convert to a double.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
	public class UltraCalcFunctionMultiply : BuiltInFunctionBase
	{
		#region Overrides

		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			// This value is popped first, so it is the right operand. PerformEvaluation rejects
			// any other argument count before Evaluate runs, so the two pops match what was
			// pushed.
			UltraCalcValue p1 = numberStack.Pop();

			UltraCalcValue p2 = numberStack.Pop();

			//Errors
			if (p2.IsError)
				return new UltraCalcValue(p2.ToErrorValue());

			if (p1.IsError)
				return new UltraCalcValue(p1.ToErrorValue());

			double number1;
			double number2;

			//Check for numbers
			if (!p2.ToDouble(out number1) || !p1.ToDouble(out number2))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

			return new UltraCalcValue(number1 * number2);
		}

		public override string Name
		{
			get { return "*"; }
		}

		public override int MinArgs
		{
			get { return 2; }
		}

		public override int MaxArgs
		{
			get { return 2; }
		}
		#endregion
	}
}
