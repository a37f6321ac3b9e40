/*
 * Answers the < operator. The right operand is popped before the left, an error from the left and
 * then the right is returned as it is, and otherwise the result is a Boolean.
 */
using System;

namespace Infragistics.Win.CalcEngine
{
	public class UltraCalcFunctionLT : BuiltInFunctionBase
	{
		#region Overrides

		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			UltraCalcValue p1 = numberStack.Pop();

			UltraCalcValue p2 = numberStack.Pop();

			//Errors
			if (p2.IsError)
				return new UltraCalcValue(p2.ToErrorValue());

			if (p1.IsError)
				return new UltraCalcValue(p1.ToErrorValue());

			// Only a negative CompareTo of the left value against the right gives true, so equal
			// values give false.
			return new UltraCalcValue(UltraCalcValue.CompareTo(p2, p1) < 0);
		}

		public override string Name
		{
			get { return "<"; }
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
