using Xunit;

namespace Tests.CalcEngine
{
	public class FinancialStandInTests
	{
		[Fact]
		public void IPmtGivesTheFirstPeriodsInterest()
		{
			double interest = Microsoft.VisualBasic.Financial.IPmt(0.1 / 12, 1, 36, 8000, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod);
			Assert.Equal(-66.67, interest, 2);
		}
	}
}
