#region Using directives
using System;
using System.Globalization;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// <b>FV</b> function.
	/// </summary>
	public class UltraCalcFunctionFV : BuiltInFunctionBase
	{
		/// <summary>
		/// Evaluates this function.
		/// </summary>
		/// <param name="numberStack">Number stack.</param>
		/// <param name="argumentCount">Number of arguments provided to the function.</param>
		/// <returns>Calculated value.</returns>
		protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount )
		{
			// Arguments are popped last first: option (5th), startingValue (4th), then payment,
			// period and rate. Any option other than 0 means payments at the start of each period.
			int option = 0;
			if (argumentCount == 5)
				option = numberStack.Pop().ToInt32(CultureInfo.InvariantCulture);

			double startingValue = 0;
			if (argumentCount >= 4)
			{
                UltraCalcValue val = numberStack.Pop();

				if (val.IsError)
				{
					return new UltraCalcValue(val.ToErrorValue());
				}

				if (!val.ToDouble(out startingValue))
					return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			}

			double rate, period, payment;
			// Any of these three that will not convert to a number gives #NUM!.
			if (!numberStack.Pop().ToDouble(out payment) ||
				!numberStack.Pop().ToDouble(out period) ||
				!numberStack.Pop().ToDouble(out rate))
			{
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			}


			return new UltraCalcValue(CalculateFV(rate, period, payment, startingValue, option));
		}

		internal static double CalculateFV(double rate, double period, double payment,
			double startingValue, int option)
		{
			// With no interest the result is the negated sum, e.g. payment -100, period 12 and
			// startingValue -1000 give 2200.
			if (rate == 0)
				return ((payment * period + startingValue) * -1);

			// E.g. rate 0.1, period 2, payment -100, start 0: (1.1^2 - 1) / 0.1 = 2.1, which gives
			// 210. With option 1, (1.1^3 - 1) / 0.1 = 3.31, so -331 + 100 gives 231, i.e. 210 *
			// 1.1.
			return ((payment
				* ((Math.Pow(1 + rate, option == 0 ? period : period + 1) - 1) / rate)
				- (option == 0 ? 0 : payment)
				+ startingValue * Math.Pow(1 + rate, period))
				* -1);
		}

		/// <summary>
		/// Name of the function.
		/// </summary>
		public override string Name
		{
			get { return "fv"; }
		}


		/// <summary>
		/// Minimum number of allowed arguments.
		/// </summary>
		public override int MinArgs
		{
			get { return 3; }
		}


		/// <summary>
		/// Maximum number of allowed arguments.
		/// </summary>
		public override int MaxArgs
		{
			get { return 5; }
		}
	}


	/// <summary>
	/// <b>PV</b> function.
	/// </summary>
	public class UltraCalcFunctionPV : BuiltInFunctionBase
	{
		/// <summary>
		/// Evaluates this function.
		/// </summary>
		/// <param name="numberStack">Number stack.</param>
		/// <param name="argumentCount">Number of arguments provided to the function.</param>
		/// <returns>Calculated value.</returns>
		protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount )
		{
			int option = 0;
			if (argumentCount == 5)
				option = numberStack.Pop().ToInt32();

			double FV = 0;
			if (argumentCount >= 4 && !numberStack.Pop().ToDouble(out FV))
			{
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			}

			double period, payment, rate;
			if (!numberStack.Pop().ToDouble(out payment) ||
				!numberStack.Pop().ToDouble(out period) ||
				!numberStack.Pop().ToDouble(out rate))
			{
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			}

			// Payments at the start of a period each earn one more period of interest, hence the
			// factor (1 + rate).
			if (option != 0)
				payment *= (1 + rate);

			if (rate == 0)
				return new UltraCalcValue(((payment * period + FV) * -1));

			// E.g. rate 0.1, period 2, payment -100, FV 0: (1 - 1.1^-2) / 0.1 = 1.7355, which
			// gives 173.55.
			return new UltraCalcValue(((payment * (1 - Math.Pow(1 + rate, -period)) / rate + FV / Math.Pow(1 + rate, period)) * -1));
		}

		/// <summary>
		/// Name of the function.
		/// </summary>
		public override string Name
		{
			get { return "pv"; }
		}


		/// <summary>
		/// Minimum number of allowed arguments.
		/// </summary>
		public override int MinArgs
		{
			get { return 3; }
		}


		/// <summary>
		/// Maximum number of allowed arguments.
		/// </summary>
		public override int MaxArgs
		{
			get { return 5; }
		}
	}



	/// <summary>
	/// <b>Payment</b> function.
	/// </summary>
	public class UltraCalcFunctionPmt : BuiltInFunctionBase
	{
		/// <summary>
		/// Evaluates this function.
		/// </summary>
		/// <param name="numberStack">Number stack.</param>
		/// <param name="argumentCount">Number of arguments provided to the function.</param>
		/// <returns>Calculated value.</returns>
		protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount )
		{
			int option = 0;
			if (argumentCount == 5)
				option = numberStack.Pop().ToInt32();

			double FV = 0;
			if (argumentCount >= 4 && !numberStack.Pop().ToDouble(out FV))
			{
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			}

			double pv, period, rate;
			if (!numberStack.Pop().ToDouble(out pv) ||
				!numberStack.Pop().ToDouble(out period) ||
				!numberStack.Pop().ToDouble(out rate))
			{
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			}

			// The future value becomes a per-period share, which the result later subtracts. E.g.
			// FV 1000, rate 0.1, period 2: 100 / (1 - 1.21) = -476.19. Option 1 further divides by
			// (1 + rate).
			if (FV != 0 && rate != 0)
			{
				FV = option == 0 ?
					FV * rate / (1 - Math.Pow(rate + 1, period)) :
					FV * rate / (1 - Math.Pow(rate + 1, period)) / (rate + 1);
			}
			if (rate != 0)
			{
				if (option == 0)
				{
					// E.g. pv 1000, rate 0.1, period 2, FV 0: 0.1 / (1 - 1.1^-2) = 0.57619, which
					// gives -576.19.
					return new UltraCalcValue(((pv * (rate / (1 - Math.Pow(rate + 1, -period))) - FV) * -1));
				}
				else
				{
					return new UltraCalcValue(((pv / (1 + rate) * (rate / (1 - Math.Pow(rate + 1, -period))) - FV) * -1));
				}
			}
			else
			{
				// With no interest the amount is spread evenly, e.g. pv 1200 and period 12 give
				// -100.
				return new UltraCalcValue(((pv + FV) / period * -1));
			}
		}

		/// <summary>
		/// Name of the function.
		/// </summary>
		public override string Name
		{
			get { return "pmt"; }
		}


		/// <summary>
		/// Minimum number of allowed arguments.
		/// </summary>
		public override int MinArgs
		{
			get { return 3; }
		}


		/// <summary>
		/// Maximum number of allowed arguments.
		/// </summary>
		public override int MaxArgs
		{
			get { return 5; }
		}
	}

	/// <summary>
	/// <b>NPer</b> function.
	/// </summary>
	public class UltraCalcFunctionNPer : BuiltInFunctionBase
	{
		/// <summary>
		/// Evaluates this function.
		/// </summary>
		/// <param name="numberStack">Number stack.</param>
		/// <param name="argumentCount">Number of arguments provided to the function.</param>
		/// <returns>Calculated value.</returns>
		protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount )
		{
			int option = 0;
			if (argumentCount == 5)
				option = numberStack.Pop().ToInt32();

			double FV = 0;
			if (argumentCount >= 4 && !numberStack.Pop().ToDouble(out FV))
			{
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			}

			double pmt, pv, rate;
			// pmt is popped first, then pv, then rate. Because || short-circuits, a zero pv
			// returns #NUM! before rate is popped; PerformEvaluation drops the leftover argument.
			if (!numberStack.Pop().ToDouble(out pmt) ||
				!numberStack.Pop().ToDouble(out pv) ||
				pv == 0 ||
				!numberStack.Pop().ToDouble(out rate))
			{
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			}

			// The future value becomes a number of periods, which is added to the result.
			if (FV != 0 && rate != 0)
			{
				if (option == 0)
				{
					FV = -(Math.Log(1 - (FV * rate / pv)) / Math.Log(1 + rate));
				}
				else
				{
					FV = -(Math.Log(1 - (FV / (1 + rate) * rate / pv)) / Math.Log(1 + rate));
				}
			}

			if (rate != 0)
			{
				if (pv != 0)
				{
					if (option == 0)
					{
						// E.g. rate 0.1, pmt -1000, pv 576.19: ln(1 - 0.17355) / ln 1.1 = -2,
						// which gives 2. A log argument of zero or less yields NaN or negative
						// infinity, and that is returned as is.
						return new UltraCalcValue(((Math.Log(1 + (pmt * rate / pv)) / Math.Log(1 + rate) + FV) * -1));
					}
					else
					{
						return new UltraCalcValue(((Math.Log(1 + (pmt / (1 + rate) * rate / pv)) / Math.Log(1 + rate) + FV) * -1));
					}
				}
				else
				{
					return new UltraCalcValue((Math.Log(FV / pmt) / Math.Log(1 + rate)));
				}
			}
			else
			{
				// With no interest, e.g. pmt 1200 and pv -100 give 12.
				return new UltraCalcValue(((FV + pmt) / pv * -1));
			}
		}


		/// <summary>
		/// Name of the function.
		/// </summary>
		public override string Name
		{
			get { return "nper"; }
		}


		/// <summary>
		/// Minimum number of allowed arguments.
		/// </summary>
		public override int MinArgs
		{
			get { return 3; }
		}


		/// <summary>
		/// Maximum number of allowed arguments.
		/// </summary>
		public override int MaxArgs
		{
			get { return 5; }
		}
	}
}
