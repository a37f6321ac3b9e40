/*
 * Joins two values as text for the & operator. The right operand is popped first and the left one
 * second, and if either is an error it is passed on, with the left one checked first.
 */
using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	public class UltraCalcFunctionConcat : BuiltInFunctionBase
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

			// Both sides are formatted with the current culture and the left operand comes first,
			// so "A" & 1 gives "A1".
			return new UltraCalcValue(p2.ToString(CultureInfo.CurrentCulture) + p1.ToString(CultureInfo.CurrentCulture));
		}

		public override string Name
		{
			get { return "&"; }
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
