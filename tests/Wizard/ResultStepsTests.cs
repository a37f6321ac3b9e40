/*
 * Drives the material selection wizard through its user interface, as xUnit facts, and checks the
 * phase data, the summary scores and the report. Each test builds a DialogDriver first. The
 * driver's WinForms timer answers modal dialogs on the UI thread while the steps wait on them.
 * WalkToPhaseData or WalkToReport then clicks Next and fills grids found through reflection on the
 * steps' private fields. Cells are set either directly or through the grid's hosted DataGridView
 * editor, which BeginEdit opens, so the values take the same path as typed input. Every test ends
 * in Stop, which stops the driver's timer before the wizard is closed and disposed.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using TordaRia.Obvotra;
using TordaRia.Obvotra.Steps;
using TordaRia.Wizard;
using Xunit;

namespace Tests.Wizard
{
	/// <summary>
	/// The last steps of the wizard as a person walks them: phase data, summary and report. The walk
	/// assesses all materials at 0 °F with a user material "Brine X" (liquid, 25 %, EC 20 %).
	/// </summary>
	public class ResultStepsTests
	{
		#region Jobs

		[Fact]
		public void PhaseDataGivesTheMPAtTheAssessmentTemperatureAndAsksTheUserMaterialsEC()
		{
			// The driver must exist before the walk, because WalkToPhaseData starts its timer
			// before showing the wizard, and the walk opens prompts that need answers.
			DialogDriver driver = new DialogDriver();
			MaterialSelectionWizard wizard = WalkToPhaseData(driver, 0.0, false);
			try
			{
				UltraGrid grid = Grid(wizard, "StepPhaseData", "_phaseDataGrid");
				// The grid's first row is the 30 °F row, not the 0 °F assessment row, so other
				// rows are found by value with Row rather than by index.
				Assert.Equal(30.0, (double)grid.Rows[0].Cells["Fahrenheit"].Value);
				// The NaCl header shows the same BC of 26 that the MP checks below divide by
				// NaCl's EC.
				Assert.Equal("BC(%) = 26.0", grid.DisplayLayout.Bands[0].Columns["NaCl_BC"].Header.Caption);
				// Reaching phase data opened the EC prompt, and the driver set every one of its
				// rows to 20.
				Assert.True(driver.Seen.Contains("PromptForCandidateMaterialECValues"));

				// MP = BC / EC - 1 at 0 °F: NaCl 26 / 20.3, CaCl2 43 / 18.7, CMA has no EC there.
				Assert.Equal(26.0 / 20.3 - 1, wizard.GetMPForMaterialAtTemperature("NaCl", 0), 9);
				Assert.Equal(43.0 / 18.7 - 1, wizard.GetMPForMaterialAtTemperature("CaCl2", 0), 9);
				// Without an EC the method returns exactly 0.0, so this check needs no tolerance.
				Assert.Equal(0.0, wizard.GetMPForMaterialAtTemperature("CMA", 0));
				Assert.Equal(25.0 / 20 - 1, wizard.GetMPForMaterialAtTemperature("Brine X", 0), 9);
				// In the 1 °F row the user material's MP cell holds DBNull, not 0.
				Assert.Equal(DBNull.Value, Row(grid, "Fahrenheit", 1.0).Cells["Brine X_MP"].Value);
				Assert.True(wizard.NextEnabled);
			}
			finally
			{
				Stop(wizard, driver);
			}
		}

		[Fact]
		public void PhaseDataLetsTheUserMaterialOnWhenTheScaleIsCelsius()
		{
			// -12 °C is 10.4 °F: the MPs sit in the row of the nearest whole °F, 10 °F, where Next and Summary look.
			DialogDriver driver = new DialogDriver();
			MaterialSelectionWizard wizard = WalkToPhaseData(driver, -12.0, true);
			try
			{
				// Row matches by a boxed double, so 10.0 finds the row only if the Fahrenheit
				// cells also hold doubles.
				UltraGridRow row = Row(Grid(wizard, "StepPhaseData", "_phaseDataGrid"), "Fahrenheit", 10.0);
				// 0.25 is 25 / 20 - 1, from the candidate's concentration of 25 and the driver's
				// EC of 20.
				Assert.Equal(0.25, (double)row.Cells["Brine X_MP"].Value, 9);
				// NaCl is asked for at 10.4 and uses an EC of 15.3, so its MP is 26 / 15.3 - 1 ≈
				// 0.699.
				Assert.Equal(26.0 / 15.3 - 1, wizard.GetMPForMaterialAtTemperature("NaCl", 10.4), 9);
				Assert.True(wizard.NextEnabled);
				Click(wizard, "_next");
				Assert.True(wizard.GetStep("StepSummary").Visible);
				// After the Celsius walk, no final score may read Too Cold.
				Assert.DoesNotContain("Too Cold", FinalScores(Grid(wizard, "StepSummary", "_finalScoreGrid")));
			}
			finally
			{
				Stop(wizard, driver);
			}
		}

		[Fact]
		public void PhaseDataKeepsAUserMaterialWhoseNameHasAnUnderscore()
		{
			DialogDriver driver = new DialogDriver();
			// This must be set before the walk, because WalkToPhaseData reads CandidateName for
			// the column key, and the prompt handler types it.
			driver.CandidateName = "Brine_X";
			MaterialSelectionWizard wizard = WalkToPhaseData(driver, 0.0, false);
			try
			{
				Assert.Equal(25.0 / 20 - 1, wizard.GetMPForMaterialAtTemperature("Brine_X", 0), 9);
				Assert.True(wizard.NextEnabled);
			}
			finally
			{
				Stop(wizard, driver);
			}
		}

		[Fact]
		public void SummaryScoresEachMaterialWaitsForTheUserMaterialsScoresAndRecommendsTheBest()
		{
			DialogDriver driver = new DialogDriver();
			MaterialSelectionWizard wizard = WalkToPhaseData(driver, 0.0, false);
			try
			{
				// This click moves to the summary. The click at the next step checks that it goes
				// no further.
				Click(wizard, "_next");
				StepSummary step = (StepSummary)wizard.GetStep("StepSummary");
				UltraGrid finalScores = Grid(wizard, "StepSummary", "_finalScoreGrid");

				// No score chosen for the user material yet: Next stays off.
				Assert.False(wizard.NextEnabled);
				// Next is disabled here, so clicking it leaves the summary shown.
				Click(wizard, "_next");
				Assert.True(step.Visible);

				// Economic: MP / price per dry lb over the best (CaCl2) x (Cost + Performance) = 50.
				Assert.Equal((26.0 / 20.3 - 1) / (50 / 1900.0) / ((43.0 / 18.7 - 1) / (200 / 1800.0)) * 50,
					wizard.GetEconomicScoreForMaterial(TordaRia.Obvotra.Data.Material.NaCl), 9);
				// The scores run in the order NaCl, CaCl2, MgCl2, CMA, KA, Abrasives, Brine X. CMA
				// reads Too Cold at 0 °F, and Brine X's 6.29 is its score before either of its
				// picks.
				Assert.Equal("75.62|80.00|52.15|Too Cold|56.85|30.00|6.29", FinalScores(finalScores));

				// An environment pick alone leaves Next off. Both summary grids need a pick.
				ChooseFirst(Grid(wizard, "StepSummary", "_maintenanceGrid"), "WeightedEnvironmentScore");
				Assert.False(wizard.NextEnabled);
				ChooseFirst(Grid(wizard, "StepSummary", "_maintenanceInfrastructureGrid"), "WeightedInfrastructureScore");
				Assert.True(wizard.NextEnabled);

				// The lowest value in the environment drop-down gives a score of 5.0.
				Assert.Equal(5.0, wizard.GetEnvironmentalScoreForMaterial("Brine X"));
				// After both picks only Brine X changes, from 6.29 to 16.29.
				Assert.Equal("75.62|80.00|52.15|Too Cold|56.85|30.00|16.29", FinalScores(finalScores));
				Assert.Equal("CaCl2", wizard.GetRecommendation());
			}
			finally
			{
				Stop(wizard, driver);
			}
		}

		[Fact]
		public void ReportIsFilledAndSavedAskingAgainWhileTheFileIsInUse()
		{
			DialogDriver driver = new DialogDriver();
			MaterialSelectionWizard wizard = WalkToReport(driver);
			// A GUID makes the temp name unique for each run. saved is the same path with -2 added
			// before .rtf, for example report-busy-<guid>-2.rtf.
			string busy = Path.Combine(Path.GetTempPath(), "report-busy-" + Guid.NewGuid().ToString("N") + ".rtf");
			string saved = Path.ChangeExtension(busy, null) + "-2.rtf";
			try
			{
				// The report text comes from the step's private RichTextBox, not from a saved
				// file.
				string text = ((RichTextBox)Field(wizard.GetStep("StepReport"), "_richTextBox")).Text;
				Assert.Contains("Maintenance Area: Area 7", text);
				Assert.Contains("Evaluation Temperature: 0 Fahrenheit, the 85th percentile cold Pavement", text);
				// The report orders the product columns differently from the summary grid: 52.15
				// (MgCl2 in the summary) comes second and 80.00 third.
				Assert.Contains("Final Product Score\t75.62\t52.15\t80.00\tToo Cold\t56.85\t30.00", text);
				Assert.Contains("Candidate Materials:\tBrine X", text);
				Assert.Contains("Final Product Score\t16.29", text);
				Assert.Contains("Recommendation: CaCl2", text);
				Assert.DoesNotContain("[", text);

				// Because of FileShare.None, the first save to busy fails with an in-use message.
				// The driver closes this stream when it sees that message, and Stop closes it as
				// well.
				driver.LockedFile = new FileStream(busy, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
				// The driver dequeues one name for each Save Report As dialog: busy for the first
				// attempt, saved for the retry.
				driver.SaveNames.Enqueue(busy);
				driver.SaveNames.Enqueue(saved);
				// The save dialogs and the message box open modally inside this click. The
				// driver's timer answers them before it returns.
				ClickTool(wizard.GetStep("StepReport"), "Save");

				// ArrayList.ToArray(typeof(string)) builds a string[] behind the Array it returns,
				// so the cast holds. The joined text lets one Contains search every message.
				Assert.Contains("The file " + busy + " is in use by another program.",
					string.Join("|", (string[])driver.Messages.ToArray(typeof(string))));
				// Reading saved shows that the retry with the second name wrote the file.
				string rtf = File.ReadAllText(saved);
				Assert.StartsWith("{\\rtf1", rtf);
				Assert.Contains("16.29", rtf);
			}
			finally
			{
				Stop(wizard, driver);
				File.Delete(busy);
				File.Delete(saved);
			}
		}

		[Fact]
		public void ReportPrintsPreviewsItsPagesAndOpensPageSetup()
		{
			DialogDriver driver = new DialogDriver();
			MaterialSelectionWizard wizard = WalkToReport(driver);
			try
			{
				StepReport step = (StepReport)wizard.GetStep("StepReport");
				PrintDocument document = (PrintDocument)Field(step, "_printDocument");
				// The driver's handler counts each page the document prints, split by whether its
				// PrintController is a preview.
				document.PrintPage += new PrintPageEventHandler(driver.HandlePrintPage);

				// Printed on the printer (CUPS "PDF" here): its page carries at least the footer's text.
				DateTime printing = DateTime.Now;
				ClickTool(step, "Print");
				// Seen holds Print only if the driver met a dialog of that name and pressed its
				// OK.
				Assert.True(driver.Seen.Contains("Print"));
				Assert.Equal(1, driver.PrintedPages);
				// printing was read just before Print, so PrintedPdf skips PDFs last written
				// earlier.
				Assert.Contains("/Font", PrintedPdf(printing));

				// The preview draws its own pages and sends none to the printer; then Print prints again.
				ClickTool(step, "PrintPreview");
				Assert.True(driver.Seen.Contains("UltraPrintPreviewDialog"));
				// The preview drew one page of its own and left the printed count at 1.
				Assert.Equal(1, driver.PreviewPages);
				Assert.Equal(1, driver.PrintedPages);
				ClickTool(step, "Print");
				Assert.Equal(2, driver.PrintedPages);
				// No message box appeared during printing or preview.
				Assert.Empty(driver.Messages);

				ClickTool(step, "PageSetup");
				Assert.True(driver.Seen.Contains("Page Setup"));
			}
			finally
			{
				Stop(wizard, driver);
			}
		}

		#endregion

		#region Walk

		/// <summary>
		/// Shows the wizard and walks it to the phase data step: agency, temperature (°F, or °C when
		/// <paramref name="celsius"/>), priorities 25 each, one environmental and one infrastructure
		/// condition, all materials with the driver's user material ("Brine X") whose EC the driver gives as 20.
		/// </summary>
		private static MaterialSelectionWizard WalkToPhaseData(DialogDriver driver, double temperature, bool celsius)
		{
			MaterialSelectionWizard wizard = new MaterialSelectionWizard();
			// The timer runs before Show, so it can answer any dialog from here on.
			driver.Start(wizard);
			wizard.Show();
			// DoEvents lets the newly shown form handle its pending messages before the first
			// click.
			Application.DoEvents();
			// This click leaves the welcome step for agency information.
			Click(wizard, "_next");

			Control agency = wizard.GetStep("StepAgencyInformation");
			((Control)Field(agency, "_agency")).Text = "Agency A";
			((Control)Field(agency, "_maintenanceArea")).Text = "Area 7";
			((Control)Field(agency, "_assessor")).Text = "Jo";
			// Index 1 of the scale combo is the choice used for a Celsius temperature.
			if (celsius)
				((UltraComboEditor)Field(agency, "_scaleComboEditor")).SelectedIndex = 1;
			((UltraNumericEditor)Field(agency, "_temperatureEditor")).Value = temperature;
			Click(wizard, "_next");

			UltraGrid objectives = Grid(wizard, "StepObjectives", "_objectivesGrid");
			// Each of the four objective rows gets 25, which totals 100. A row with a child band
			// first gets 100 on its first child row, set directly rather than typed.
			for (int i = 0; i < 4; i++)
			{
				if (objectives.Rows[i].HasChild())
					objectives.Rows[i].ChildBands[0].Rows[0].Cells["Priority"].Value = 100.0;
				TypeIn(objectives, objectives.Rows[i], "Priority", "25");
			}
			Click(wizard, "_next");
			Assert.True(wizard.GetStep("StepStrategy").Visible, "objectives");
			// The strategy step is passed with its defaults.
			Click(wizard, "_next");

			UltraGrid conditions = Grid(wizard, "StepMaintenanceArea", "_maintenanceGrid");
			TickCondition(conditions, "ExistingAirQualityProblemRelevantToParticulateMatter");
			TickCondition(conditions, "ReinforcingSteelBar");
			// One environmental and one infrastructure condition have Exists ticked before moving
			// on.
			Click(wizard, "_next");

			Control materialsStep = wizard.GetStep("StepMaterials");
			UltraGrid materials = Grid(wizard, "StepMaterials", "_materialGrid");
			// The name is read once. The inserted column key and the last entry of keys must both
			// equal the name the driver types.
			string candidate = driver.CandidateName;
			// This opens PromptForCandidateMaterial, where the driver types the name and posts OK.
			// The new column takes that name.
			ClickTool(materialsStep, "InsertCandidateMaterial");
			// These are parallel arrays read at the same index. For example, index 1 gives CaCl2,
			// Solid, purity 90, cost 200.
			string[] keys = { "NaCl", "CaCl2", "MgCl2", "CMA", "KA", "Abrasives", candidate };
			string[] matrix = { "Solid", "Solid", "Liquid", "Solid", "Liquid", "Solid", "Liquid" };
			string[] purity = { "95", "90", "30", "90", "50", "100", "25" };
			string[] cost = { "50", "200", "100", "1000", "600", "10", "85" };
			for (int i = 0; i < keys.Length; i++)
			{
				Row(materials, "Info", "Matrix").Cells[keys[i]].Value = matrix[i];
				// Solids get Purity and a Moisture of 2. Liquids take the same value as
				// Concentration.
				if (matrix[i] == "Solid")
				{
					Row(materials, "Info", "Purity").Cells[keys[i]].Value = purity[i];
					Row(materials, "Info", "Moisture").Cells[keys[i]].Value = "2";
				}
				else
					Row(materials, "Info", "Concentration").Cells[keys[i]].Value = purity[i];
				// The last key is the candidate. Its cost is typed through the editor below
				// instead.
				if (i < keys.Length - 1)
					Row(materials, "Info", "CostPerTonne").Cells[keys[i]].Value = cost[i];
			}
			Assert.True(materials.DisplayLayout.Bands[0].Columns.Exists(candidate), "inserted");
			// Only the candidate gets a saturated concentration, here 30.
			Row(materials, "Info", "SaturatedConcentration").Cells[candidate].Value = "30";
			TypeIn(materials, Row(materials, "Info", "CostPerTonne"), candidate, "85");
			// Leaving the materials step opens the EC prompt, where the driver sets every EC to
			// 20.
			Click(wizard, "_next");
			Assert.True(wizard.GetStep("StepPhaseData").Visible);
			return wizard;
		}

		/// <summary>
		/// Walks to the report, choosing the user material's lowest scores on the summary.
		/// </summary>
		private static MaterialSelectionWizard WalkToReport(DialogDriver driver)
		{
			MaterialSelectionWizard wizard = WalkToPhaseData(driver, 0.0, false);
			// This click moves to the summary.
			Click(wizard, "_next");
			ChooseFirst(Grid(wizard, "StepSummary", "_maintenanceGrid"), "WeightedEnvironmentScore");
			// Both picks must be made before Next is enabled.
			ChooseFirst(Grid(wizard, "StepSummary", "_maintenanceInfrastructureGrid"), "WeightedInfrastructureScore");
			Click(wizard, "_next");
			Assert.True(wizard.GetStep("StepReport").Visible);
			return wizard;
		}

		/// <summary>
		/// The PDF that the PDF printer (CUPS-PDF, into ~/PDF) writes after <paramref name="since"/>,
		/// once it is complete (waiting up to 30 s).
		/// </summary>
		private static string PrintedPdf(DateTime since)
		{
			// PDFs are looked for in the PDF folder under the user's personal folder.
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
			// 300 tries 100 ms apart give the 30 s limit.
			for (int i = 0; i < 300; i++)
			{
				foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0])
				{
					// A file last written before since reads as empty, so it can never match the
					// end marker.
					string pdf = File.GetLastWriteTime(file) >= since ? File.ReadAllText(file) : string.Empty;
					// A file still being written lacks the trailing %%EOF, so it is checked again
					// on a later pass.
					if (pdf.TrimEnd().EndsWith("%%EOF"))
						return pdf;
				}
				System.Threading.Thread.Sleep(100);
			}
			// On timeout the empty string makes the caller's Contains check fail.
			return string.Empty;
		}

		private static void Stop(MaterialSelectionWizard wizard, DialogDriver driver)
		{
			// The timer stops first, so no dialog is answered while the wizard closes. This also
			// releases LockedFile.
			driver.Stop();
			// AlwaysAllow is set before Close so that the wizard's close setting lets the form
			// close.
			wizard.AllowClose = AllowClose.AlwaysAllow;
			wizard.Close();
			wizard.Dispose();
		}

		#endregion

		#region Person's actions

		/// <summary>
		/// Finds the first control with this name anywhere under the wizard, which must be a
		/// WinForms Button, clicks it and pumps messages so the step change is handled before
		/// returning.
		/// </summary>
		private static void Click(MaterialSelectionWizard wizard, string button)
		{
			((Button)wizard.Controls.Find(button, true)[0]).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Clicks the toolbar button of tool <paramref name="key"/> below <paramref name="root"/>.
		/// </summary>
		private static bool ClickTool(Control root, string key)
		{
			// Searches depth first: the root itself if it is a ToolStrip that holds key, then each
			// child in turn. Returns false when nothing under root has the key.
			ToolStrip strip = root as ToolStrip;
			if (strip != null && strip.Items.ContainsKey(key))
			{
				strip.Items[key].PerformClick();
				Application.DoEvents();
				return true;
			}
			foreach (Control child in root.Controls)
			{
				if (ClickTool(child, key))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Types <paramref name="text"/> into a cell through the grid's editor, as a person does.
		/// </summary>
		private static void TypeIn(UltraGrid grid, UltraGridRow row, string key, string text)
		{
			// The text enters through the cell's editor and is committed by ExitEditMode, the same
			// path typed input takes.
			DataGridView view = BeginEdit(grid, row, key);
			view.EditingControl.Text = text;
			grid.PerformAction(UltraGridAction.ExitEditMode);
			Application.DoEvents();
		}

		/// <summary>
		/// Picks the first (lowest) value of the user material's drop-down in the summary row <paramref name="info"/>.
		/// </summary>
		private static void ChooseFirst(UltraGrid grid, string info)
		{
			// This always edits the "Brine X" column, the driver's default CandidateName. It suits
			// only walks that keep that name.
			DataGridView view = BeginEdit(grid, Row(grid, "Info", info), "Brine X");
			((ComboBox)view.EditingControl).SelectedIndex = 0;
			// ExitEditMode commits the chosen index to the cell before messages are pumped.
			grid.PerformAction(UltraGridAction.ExitEditMode);
			Application.DoEvents();
		}

		private static DataGridView BeginEdit(UltraGrid grid, UltraGridRow row, string key)
		{
			// The UltraGrid's first child control is taken as the DataGridView it shows.
			DataGridView view = (DataGridView)grid.Controls[0];
			// FindDisplayIndex, a non-public grid method called by reflection, gives the view row
			// that shows this grid row.
			int index = (int)Invoke(grid, "FindDisplayIndex", row);
			view.CurrentCell = view.Rows[index].Cells[key];
			// BeginEdit(true) selects the cell's content, so the text set next replaces it.
			view.BeginEdit(true);
			return view;
		}

		/// <summary>
		/// Ticks Exists of a maintenance condition (the conditions grid is grouped: its groups are expanded first).
		/// </summary>
		private static void TickCondition(UltraGrid grid, string condition)
		{
			// Expanding every group first puts each condition row into the view, so the loop over
			// view rows can reach it.
			grid.Rows.ExpandAll(true);
			DataGridView view = (DataGridView)grid.Controls[0];
			for (int i = 0; i < view.Rows.Count; i++)
			{
				// RowAt maps a view index back to a grid row. Null rows and group-by rows carry no
				// condition and are skipped.
				UltraGridRow row = (UltraGridRow)Invoke(grid, "RowAt", i);
				// Calling Equals on the condition string means a null cell value compares false
				// instead of throwing.
				if (row != null && !(row is UltraGridGroupByRow) && condition.Equals(row.Cells["Conditions"].Value))
					row.Cells["Exists"].Value = true;
			}
		}

		#endregion

		#region Look-ups

		private static object Field(object target, string name)
		{
			// The search walks from the runtime type up through the base types, because reflection
			// does not return private fields declared on a base class.
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return field.GetValue(target);
			}
			// If no type in the chain declares the field, the exception names the runtime type.
			throw new MissingFieldException(target.GetType().Name, name);
		}

		private static object Invoke(object target, string method, object argument)
		{
			// Looks up a non-public instance method by name on the target's type and calls it with
			// a single argument.
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(target, new object[] { argument });
		}

		private static UltraGrid Grid(MaterialSelectionWizard wizard, string step, string field)
		{
			return (UltraGrid)Field(wizard.GetStep(step), field);
		}

		private static UltraGridRow Row(UltraGrid grid, string key, object value)
		{
			foreach (UltraGridRow row in grid.Rows)
			{
				// value.Equals compares type as well as value, so a boxed double matches only
				// double cells. The first matching row wins.
				if (value.Equals(row.Cells[key].Value))
					return row;
			}
			throw new ArgumentException("no row with " + key + " = " + value);
		}

		/// <summary>
		/// The final product scores of NaCl, CaCl2, MgCl2, CMA, KA, Abrasives and Brine X.
		/// </summary>
		private static string FinalScores(UltraGrid grid)
		{
			// Only the first row holds the final scores. Text gives the displayed form, such as
			// 75.62 or Too Cold.
			UltraGridRow row = grid.Rows[0];
			return row.Cells["NaCl"].Text + "|" + row.Cells["CaCl2"].Text + "|" + row.Cells["MgCl2"].Text + "|"
				+ row.Cells["CMA"].Text + "|" + row.Cells["KA"].Text + "|" + row.Cells["Abrasives"].Text + "|"
				+ row.Cells["Brine X"].Text;
		}

		#endregion

		#region DialogDriver

		/// <summary>
		/// Answers the modal dialogs the steps open, from a timer, as a person would: the candidate
		/// material's name, its EC, the save file name, OK/Yes in message boxes and print dialogs;
		/// it closes the preview once it has its pages. Clicks are posted, so that the dialog's own
		/// loop runs them.
		/// </summary>
		private sealed class DialogDriver
		{
			/// <summary>
			/// Each dialog name is recorded once: the form's type name, or its title when the form
			/// is a DialogForm.
			/// </summary>
			public ArrayList Seen = new ArrayList();
			/// <summary>
			/// Message box texts, in the order the boxes appeared.
			/// </summary>
			public ArrayList Messages = new ArrayList();
			/// <summary>
			/// One name is dequeued for each Save Report As dialog. An empty queue at that point
			/// throws.
			/// </summary>
			public Queue SaveNames = new Queue();
			public string CandidateName = "Brine X";
			/// <summary>
			/// A test holds this open to make a save fail. It is closed on the in-use message and
			/// again in Stop.
			/// </summary>
			public FileStream LockedFile;
			public int PreviewPages;
			public int PrintedPages;

			private MaterialSelectionWizard wizard;
			private Timer timer;
			/// <summary>
			/// answered and skips work together: once a click is posted on a form, that form is
			/// passed over for the next five ticks.
			/// </summary>
			private Form answered;
			private Control target;
			private int skips;
			/// <summary>
			/// Counts ticks the preview has stayed open without a page. Past 50, the preview is
			/// closed anyway.
			/// </summary>
			private int waits;

			public void Start(MaterialSelectionWizard wizard)
			{
				this.wizard = wizard;
				this.timer = new Timer();
				// A WinForms timer ticks on the UI thread, and it keeps ticking inside modal
				// dialog loops, which is how open dialogs get answered every 100 ms.
				this.timer.Interval = 100;
				this.timer.Tick += new EventHandler(this.HandleTick);
				this.timer.Start();
			}

			public void Stop()
			{
				this.timer.Dispose();
				if (this.LockedFile != null)
					this.LockedFile.Close();
			}

			public void HandlePrintPage(object sender, PrintPageEventArgs e)
			{
				// The preview's controller reports IsPreview, so preview pages and printed pages
				// are counted apart.
				if (((PrintDocument)sender).PrintController.IsPreview)
					this.PreviewPages++;
				else
					this.PrintedPages++;
			}

			private void HandleTick(object sender, EventArgs e)
			{
				Form form = null;
				// The form taken is the last visible one in OpenForms order, other than the
				// wizard.
				foreach (Form open in Application.OpenForms)
				{
					if (open != this.wizard && open.Visible)
						form = open;
				}
				// skips counts down only while the same answered form stays on top. A different
				// form is handled at once.
				if (form == null || (form == this.answered && this.skips-- > 0))
					return;

				string name = form.GetType().Name;
				// A DialogForm is told apart by its title, for example Save Report As.
				if (name == "DialogForm")
					name = form.Text;
				// Message boxes go to Messages rather than Seen, and are answered with OK or Yes.
				if (name == "MessageBoxForm")
				{
					string text = (string)Field(form, "msgbox_text");
					this.Messages.Add(text);
					// The lock is released as soon as the in-use message has been seen.
					if (text.IndexOf("in use") >= 0)
						this.LockedFile.Close();
					this.Press(form, "OK", "Yes");
					return;
				}
				if (!this.Seen.Contains(name))
					this.Seen.Add(name);

				if (form is PromptForCandidateMaterial)
				{
					((Control)Field(form, "_materialNameEditor")).Text = this.CandidateName;
					this.Post(form, (UltraButton)Field(form, "_ok"));
				}
				else if (form is PromptForCandidateMaterialECValues)
				{
					// Every EC row gets 20, whatever temperature the row is for.
					foreach (UltraGridRow row in ((UltraGrid)Field(form, "_userECValuesGrid")).Rows)
						row.Cells["Value"].Value = 20.0;
					this.Post(form, (UltraButton)Field(form, "_ok"));
				}
				else if (form is UltraPrintPreviewDialog)
				{
					// The preview closes once it has drawn a page, or after about five seconds if
					// none comes.
					if (this.PreviewPages > 0 || this.waits++ > 50)
						form.Close();
				}
				else if (name == "Save Report As")
				{
					// Only top-level controls are searched. A combo box that isn't a drop-down
					// list is taken as the editable file name box.
					foreach (Control control in form.Controls)
					{
						if (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList)
							control.Text = (string)this.SaveNames.Dequeue();
					}
					this.Press(form, "Save", "Save");
				}
				else
					this.Press(form, "OK", "OK");
			}

			private void ClickTarget()
			{
				// Each control posted here is clicked through IButtonControl, so it must implement
				// that interface.
				IButtonControl button = (IButtonControl)this.target;
				button.PerformClick();
			}

			private void Press(Form form, string text, string other)
			{
				foreach (Control control in form.Controls)
				{
					// Mnemonic ampersands are dropped, so "&Save" matches Save.
					string caption = control.Text.Replace("&", string.Empty);
					if (control is Button && (caption == text || caption == other))
					{
						this.Post(form, control);
						// Only the first match is posted. If nothing matches, nothing is posted,
						// and the next tick tries again.
						return;
					}
				}
			}

			private void Post(Form form, Control button)
			{
				this.answered = form;
				// Five ticks of 100 ms give the dialog about half a second to close before it can
				// be answered again.
				this.skips = 5;
				this.target = button;
				// BeginInvoke queues ClickTarget on the form's thread, so HandleTick returns
				// before the click runs.
				form.BeginInvoke(new MethodInvoker(this.ClickTarget));
			}
		}

		#endregion
	}
}
