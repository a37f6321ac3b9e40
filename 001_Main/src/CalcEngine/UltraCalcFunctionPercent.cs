/*
 * Applies the postfix % operator to its one argument. An error value is passed on, and a value
 * that does not convert to a double gives InvalidValueType.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
	public class UltraCalcFunctionPercent : BuiltInFunctionBase
	{
		#region Overrides

		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			UltraCalcValue p1 = numberStack.Pop();

			//Errors
			if (p1.IsError)
				return new UltraCalcValue(p1.ToErrorValue());

			double number;

			//Check for number
			if (!p1.ToDouble(out number))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidValueType));

			// Divides the number by 100, so 50% gives 0.5.
			return new UltraCalcValue(number / 100);
		}

		public override string Name
		{
			get { return "%"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}
		#endregion
	}
}
