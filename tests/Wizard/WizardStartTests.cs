/*
 * Shows a new wizard and checks that it has nine steps, starts on the welcome step, and that
 * clicking Next hides the welcome step and shows the agency information step. The finally block
 * lets the wizard close and disposes it even when an assertion fails.
 */
using System.Windows.Forms;
using TordaRia.Obvotra;
using TordaRia.Wizard;
using Xunit;

namespace Tests.Wizard
{
	public class WizardStartTests
	{
		[Fact]
		public void WizardStartsOnTheWelcomePageAndNextLeadsToTheAgencyStep()
		{
			MaterialSelectionWizard wizard = new MaterialSelectionWizard();
			try
			{
				wizard.Show();
				Application.DoEvents();

				Assert.Equal(9, wizard.Steps.Count);
				Assert.True(wizard.GetStep("StepWelcome").Visible);

				Button next = (Button)wizard.Controls.Find("_next", true)[0];
				next.PerformClick();
				Application.DoEvents();

				Assert.False(wizard.GetStep("StepWelcome").Visible);
				Assert.True(wizard.GetStep("StepAgencyInformation").Visible);
			}
			finally
			{
				wizard.AllowClose = AllowClose.AlwaysAllow;
				wizard.Close();
				wizard.Dispose();
			}
		}
	}
}
