// Stand-in for the Microsoft.VisualBasic assembly of the .NET Framework, which Debian's Mono
// does not ship. It holds only what 001's ipmt and ppmt functions call: DueDate and
// Financial.IPmt / Financial.PPmt, computed from the ordinary annuity formulas.
using System;

namespace Microsoft.VisualBasic
{
	/// <summary>
	/// When payments fall due: at the end or at the beginning of each period.
	/// </summary>
	public enum DueDate
	{
		EndOfPeriod = 0,
		BegOfPeriod = 1
	}

	/// <summary>
	/// Annuity calculations.
	/// </summary>
	public sealed class Financial
	{
		private Financial()
		{
		}

		/// <summary>
		/// The interest part of the payment in period <paramref name="Per"/> of an annuity.
		/// </summary>
		public static double IPmt(double Rate, double Per, double NPer, double PV, double FV, DueDate Due)
		{
			if (Per <= 0 || Per >= NPer + 1)
				throw new ArgumentException("Per");

			if (Due == DueDate.BegOfPeriod && Per == 1)
				return 0.0;

			double payment = Pmt(Rate, NPer, PV, FV, Due);
			// The balance at the start of the period, carried as a future value.
			double balance = FutureValue(Rate, Per - 1, payment, PV, Due);
			double interest = balance * Rate;
			if (Due == DueDate.BegOfPeriod)
				interest = interest / (1 + Rate);
			return interest;
		}

		/// <summary>
		/// The principal part of the payment in period <paramref name="Per"/> of an annuity.
		/// </summary>
		public static double PPmt(double Rate, double Per, double NPer, double PV, double FV, DueDate Due)
		{
			if (Per <= 0 || Per >= NPer + 1)
				throw new ArgumentException("Per");

			return Pmt(Rate, NPer, PV, FV, Due) - IPmt(Rate, Per, NPer, PV, FV, Due);
		}

		private static double Pmt(double rate, double nper, double pv, double fv, DueDate due)
		{
			if (nper == 0)
				throw new ArgumentException("NPer");

			if (rate == 0)
				return -(pv + fv) / nper;

			double growth = Math.Pow(1 + rate, nper);
			double timing = due == DueDate.BegOfPeriod ? 1 + rate : 1.0;
			return -(fv + pv * growth) * rate / (timing * (growth - 1));
		}

		private static double FutureValue(double rate, double nper, double pmt, double pv, DueDate due)
		{
			if (rate == 0)
				return -(pv + pmt * nper);

			double growth = Math.Pow(1 + rate, nper);
			double timing = due == DueDate.BegOfPeriod ? 1 + rate : 1.0;
			return -(pv * growth + pmt * timing * (growth - 1) / rate);
		}
	}
}
