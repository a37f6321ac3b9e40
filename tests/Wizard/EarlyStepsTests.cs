/*
 * Drives a MaterialSelectionWizard through its agency, objectives and strategy steps the way a
 * person would, by clicking the real Next, Back and Cancel buttons and typing into the real
 * editors and grid cells. Each test shows the wizard with Start, pumps the message loop after
 * every action so handlers run, and shuts the wizard in a finally with Stop. Private controls are
 * reached by reflection through Field. Grid cells are mapped to the DataGridView the grid holds
 * through Show, which Enter and Tick build on. Cancel's question is answered by a timer that
 * clicks a button by caption, sharing the static answer and dialogsAnswered fields with
 * AnswerDialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using TordaRia.Obvotra;
using TordaRia.Obvotra.Data;
using TordaRia.Obvotra.Steps;
using TordaRia.Wizard;
using Xunit;

namespace Tests.Wizard
{
	/// <summary>
	/// The first steps of the wizard as a person walks them: agency and temperature, objectives,
	/// strategy, and Back/Cancel.
	/// </summary>
	public class EarlyStepsTests
	{
		#region Jobs

		[Fact]
		public void AgencyStepConvertsTheTemperatureScaleAndNeedsATemperature()
		{
			MaterialSelectionWizard wizard = Start();
			try
			{
				// The first Next moves from the opening step to the agency step.
				Click(wizard, "_next");
				StepAgencyInformation step = (StepAgencyInformation)wizard.GetStep("StepAgencyInformation");
				((TextBox)Field(step, "_agency")).Text = "Ohio DOT";
				((TextBox)Field(step, "_maintenanceArea")).Text = "District 4";
				((TextBox)Field(step, "_assessor")).Text = "J. Smith";
				((TextBox)Field(step, "_city")).Text = "Akron";
				((DateTimePicker)Field(step, "_date")).Value = new DateTime(2026, 1, 15);
				UltraNumericEditor temperature = (UltraNumericEditor)Field(step, "_temperatureEditor");
				UltraComboEditor scale = (UltraComboEditor)Field(step, "_scaleComboEditor");

				// With the temperature empty, Next must not leave the step, so the agency step
				// stays visible.
				temperature.Text = string.Empty;
				Click(wizard, "_next");
				Assert.True(step.Visible);

				temperature.Text = "20";
				// Index 1 makes the scale Celsius and converts the 20 already entered: (20 − 32) ×
				// 5/9 ≈ −6.67. The editor's maximum of 30 °F becomes (30 − 32) × 5/9 ≈ −1.11.
				// Going back to index 0 restores 20 and 30, so the conversion goes both ways.
				scale.SelectedIndex = 1;
				Assert.Equal(TemperatureScale.Celsius, wizard.TempScale);
				Assert.Equal(-6.67, wizard.Temperature, 2);
				Assert.Equal(-1.11, (double)temperature.MaxValue, 2);
				scale.SelectedIndex = 0;
				Assert.Equal(20.0, wizard.Temperature, 6);
				Assert.Equal(30, Convert.ToInt32(temperature.MaxValue));

				((UltraComboEditor)Field(step, "_percentileComboEditor")).SelectedIndex = 4;
				((UltraComboEditor)Field(step, "_basedOnComboEditor")).SelectedIndex = 0;
				// The assertions below tie percentile index 4 to 95 and based-on index 0 to Air.
				// The five agency values are joined with '|' so one comparison checks them all.
				Click(wizard, "_next");

				Assert.True(wizard.GetStep("StepObjectives").Visible);
				Assert.Equal("Ohio DOT|District 4|J. Smith|Akron|2026-01-15", wizard.AgencyName + "|" + wizard.AgencyMaintenanceArea
					+ "|" + wizard.AgencyAssesorName + "|" + wizard.City + "|" + wizard.AssessmentDate.ToString("yyyy-MM-dd"));
				Assert.Equal(95, wizard.TempPercentile);
				Assert.Equal(TemperatureBasedOn.Air, wizard.TempBasedOn);
			}
			finally
			{
				Stop(wizard);
			}
		}

		[Fact]
		public void ObjectivesStepNeedsTotalsOfHundredAndPerformanceOfTwentyFive()
		{
			MaterialSelectionWizard wizard = Start();
			try
			{
				Click(wizard, "_next");
				Click(wizard, "_next");
				UltraGrid grid = Grid(wizard, "StepObjectives", "_objectivesGrid");
				// Before any priority is typed the objectives are incomplete, so Next starts
				// disabled.
				Assert.False(wizard.NextEnabled);

				// The top-level priorities total 30 + 20 + 25 + 25 = 100, yet Performance at 20
				// falls under the 25 floor. The error lands on that cell and Next stays off.
				TypeObjectives(grid, new string[] { "Cost", "30", "Performance", "20", "EnvironmentalImpact", "25", "InfrastructureImpact", "25" });
				Assert.Equal("Performance must be at least 25%.", Error(PriorityCell(grid, "Performance")));
				Assert.False(wizard.NextEnabled);
				// An empty entry stores DBNull rather than zero, and a missing priority also keeps
				// Next off.
				TypeObjectives(grid, new string[] { "Cost", "" });
				Assert.Equal(DBNull.Value, PriorityCell(grid, "Cost").Value);
				Assert.False(wizard.NextEnabled);

				// The top level is now 40 + 10 + 25 + 25 = 100 and infrastructure is 40 + 30 + 20
				// + 10 = 100. Environmental is only 30 + 20 + 10 + 10 + 10 + 10 = 90, so the
				// Performance error clears while Next stays disabled.
				TypeObjectives(grid, new string[] { "Performance", "40", "Cost", "10",
					"AquaticLife", "30", "DrinkingWater", "20", "AirQuality", "10", "Vegetation", "10", "Soil", "10", "TerrestrialFauna", "10",
					"Vehicles", "40", "MetalInfrastructure", "30", "ConcreteDegration", "20", "ConcreteCorrosion", "10" });
				Assert.Equal(string.Empty, Error(PriorityCell(grid, "Performance")));
				Assert.False(wizard.NextEnabled);

				// Raising TerrestrialFauna from 10 to 20 brings the environmental subtotal to 100,
				// which was the last failing rule, so Next turns on.
				TypeObjectives(grid, new string[] { "TerrestrialFauna", "20" });
				Assert.True(wizard.NextEnabled);
				Click(wizard, "_next");

				Assert.True(wizard.GetStep("StepStrategy").Visible);
				// The percentages read back as entered, for a top-level objective and for an
				// operational one.
				Assert.Equal(10.0, wizard.GetObjectivePercent(Objective.Cost), 6);
				Assert.Equal(20.0, wizard.GetOperationalObjectivePercent(OperationalObjective.TerrestrialFauna), 6);
			}
			finally
			{
				Stop(wizard);
			}
		}

		[Fact]
		public void StrategyStepTicksOneRowAndItsPrimaryMaterialsAreAssessed()
		{
			MaterialSelectionWizard wizard = Start();
			try
			{
				WalkToStrategy(wizard);
				UltraGrid grid = Grid(wizard, "StepStrategy", "_strategyGrid");

				// Ticking a second row unticks the first, so only one strategy row can be checked.
				// AntiIcing/LiquidOnly lists five materials for assessment.
				Tick(grid, CheckOneCell(grid, "Deicing", "SolidOnly"));
				Tick(grid, CheckOneCell(grid, "AntiIcing", "LiquidOnly"));
				Assert.Equal("AntiIcing/LiquidOnly", Ticked(grid));
				Assert.Equal("NaCl,CaCl2,MgCl2,CMA,KA", Names(wizard.GetMaterialsForAssesment()));

				// Clicking the ticked box again leaves no row checked and GetMaterialsForAssesment
				// returns null. Two Nexts (strategy, then maintenance, then materials) show all
				// six material columns, Abrasives included.
				Tick(grid, CheckOneCell(grid, "AntiIcing", "LiquidOnly"));
				Assert.Equal(string.Empty, Ticked(grid));
				Assert.Null(wizard.GetMaterialsForAssesment());
				Click(wizard, "_next");
				Click(wizard, "_next");
				Assert.Equal("NaCl,CaCl2,MgCl2,CMA,KA,Abrasives", VisibleMaterials(wizard));

				// Two Backs return to the strategy step, where the Deicing/SolidOnly choice
				// narrows the materials step to four columns.
				Click(wizard, "_back");
				Click(wizard, "_back");
				Tick(grid, CheckOneCell(grid, "Deicing", "SolidOnly"));
				Assert.Equal(Strategy.Deicing, wizard.SelectedStrategy);
				Assert.Equal(StrategyType.SolidOnly, wizard.SelectedStrategyType);
				Click(wizard, "_next");
				Click(wizard, "_next");
				Assert.Equal("NaCl,CaCl2,MgCl2,CMA", VisibleMaterials(wizard));
			}
			finally
			{
				Stop(wizard);
			}
		}

		[Fact]
		public void BackKeepsTheInputsAndCancelAsksBeforeClosing()
		{
			// dialogsAnswered is static, so it is reset before this test counts the Cancel
			// questions it answers.
			dialogsAnswered = 0;
			MaterialSelectionWizard wizard = Start();
			try
			{
				WalkToStrategy(wizard);
				UltraGrid grid = Grid(wizard, "StepStrategy", "_strategyGrid");
				Tick(grid, CheckOneCell(grid, "Deicing", "SolidOnly"));
				Click(wizard, "_next");

				// From the maintenance step, three Backs pass strategy and objectives to reach the
				// agency step, whose values must still be held by the wizard.
				Click(wizard, "_back");
				Click(wizard, "_back");
				Click(wizard, "_back");
				Assert.True(wizard.GetStep("StepAgencyInformation").Visible);
				Assert.Equal("Ohio DOT", wizard.AgencyName);
				Assert.Equal(20.0, wizard.Temperature, 6);
				// Next is enabled at once on the objectives step because the priorities typed by
				// WalkToStrategy were kept.
				Click(wizard, "_next");
				Assert.True(wizard.NextEnabled);
				Assert.Equal(40.0, wizard.GetObjectivePercent(Objective.Performance), 6);
				Click(wizard, "_next");
				Assert.Equal("Deicing/SolidOnly", Ticked(grid));

				// Answering No keeps the wizard open on the same step. Answering Yes closes it and
				// may also dispose it, so either check passes.
				Cancel(wizard, "No");
				Assert.Equal(1, dialogsAnswered);
				Assert.True(wizard.Visible);
				Assert.True(wizard.GetStep("StepStrategy").Visible);
				Cancel(wizard, "Yes");
				Assert.Equal(2, dialogsAnswered);
				Assert.True(wizard.IsDisposed || !wizard.Visible);
			}
			finally
			{
				Stop(wizard);
			}
		}

		#endregion

		#region Rules

		[Fact]
		public void ObjectivesSubTotalOverHundredMarksTheCellThatMakesIt()
		{
			MaterialSelectionWizard wizard = Start();
			try
			{
				Click(wizard, "_next");
				Click(wizard, "_next");
				UltraGrid grid = Grid(wizard, "StepObjectives", "_objectivesGrid");

				// The Environmental Impact subtotal is 60 + 50 = 110. The error goes to Soil,
				// whose entry pushed the total past 100, and not to AquaticLife.
				TypeObjectives(grid, new string[] { "AquaticLife", "60", "Soil", "50" });
				Assert.Equal("This value makes the Environmental Impact total proirity > 100", Error(PriorityCell(grid, "Soil")));
				Assert.Equal(string.Empty, Error(PriorityCell(grid, "AquaticLife")));

				// Clearing one cell while the total stays above 100 marks another cell that has a value.
				TypeObjectives(grid, new string[] { "DrinkingWater", "30", "DrinkingWater", "0" });
				// After DrinkingWater goes to 30 and then to 0, the subtotal is back at 60 + 50 =
				// 110, and the mark has moved from Soil to AquaticLife.
				Assert.Equal(string.Empty, Error(PriorityCell(grid, "DrinkingWater")));
				Assert.Equal(string.Empty, Error(PriorityCell(grid, "Soil")));
				Assert.Equal("This value makes the Environmental Impact total proirity > 100", Error(PriorityCell(grid, "AquaticLife")));
				Assert.False(wizard.NextEnabled);
			}
			finally
			{
				Stop(wizard);
			}
		}

		[Fact]
		public void ObjectivesWithDecimalsThatTotalHundredLetThePersonGoOn()
		{
			MaterialSelectionWizard wizard = Start();
			try
			{
				Click(wizard, "_next");
				Click(wizard, "_next");
				UltraGrid grid = Grid(wizard, "StepObjectives", "_objectivesGrid");

				// Top level 16.3 + 77.6 + 6.1, environmental 24.3 + 60.6 + 13.9 + 1.2 and
				// infrastructure 100 each make 100 in decimal. Their double sums may differ from
				// 100 by a rounding error, so an enabled Next shows such totals are accepted.
				TypeObjectives(grid, new string[] { "Cost", "16.3", "Performance", "77.6", "EnvironmentalImpact", "6.1",
					"AquaticLife", "24.3", "DrinkingWater", "60.6", "Soil", "13.9", "Vegetation", "1.2", "Vehicles", "100" });

				Assert.True(wizard.NextEnabled);
			}
			finally
			{
				Stop(wizard);
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The caption AnswerDialog looks for, set by Cancel before each click.
		/// </summary>
		private static string answer;
		/// <summary>
		/// The count of dialog buttons AnswerDialog has clicked, read by the Cancel test.
		/// </summary>
		private static int dialogsAnswered;

		/// <summary>
		/// Shows a new wizard and pumps the messages queued by showing it before a test acts.
		/// </summary>
		private static MaterialSelectionWizard Start()
		{
			MaterialSelectionWizard wizard = new MaterialSelectionWizard();
			wizard.Show();
			Application.DoEvents();
			return wizard;
		}

		/// <summary>
		/// Returns early for a wizard that is already disposed, which the Cancel test can leave
		/// behind. Otherwise it sets AllowClose to AlwaysAllow before Close and then disposes the
		/// form.
		/// </summary>
		private static void Stop(MaterialSelectionWizard wizard)
		{
			if (wizard.IsDisposed)
				return;
			wizard.AllowClose = AllowClose.AlwaysAllow;
			wizard.Close();
			wizard.Dispose();
		}

		/// <summary>
		/// Finds the button by control name anywhere in the wizard (the true argument searches
		/// nested controls) and clicks it. Indexing [0] throws when no control has that name.
		/// DoEvents lets the messages the click queued run before the test asserts.
		/// </summary>
		private static void Click(MaterialSelectionWizard wizard, string button)
		{
			((Button)wizard.Controls.Find(button, true)[0]).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Reads a non-public instance field by name. It walks up the base types because GetField
		/// with NonPublic does not return private fields declared on a base class. It throws
		/// ArgumentException carrying the name when no level has the field.
		/// </summary>
		private static object Field(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				if (field != null)
					return field.GetValue(target);
			}
			throw new ArgumentException(name);
		}

		private static UltraGrid Grid(MaterialSelectionWizard wizard, string step, string grid)
		{
			return (UltraGrid)Field(wizard.GetStep(step), grid);
		}

		/// <summary>
		/// The row and column of the grid's display showing <paramref name="cell"/>, made current.
		/// </summary>
		private static DataGridView Show(UltraGrid grid, UltraGridCell cell)
		{
			// The grid's first child control is taken as its DataGridView. The private CellAt(row,
			// column) maps a display position to an UltraGridCell, and every position is tried
			// until one returns the same cell object. The view is then focused and that position
			// made current, which Enter and Tick rely on.
			DataGridView view = (DataGridView)grid.Controls[0];
			MethodInfo cellAt = typeof(UltraGrid).GetMethod("CellAt", BindingFlags.Instance | BindingFlags.NonPublic);
			for (int row = 0; row < view.Rows.Count; row++)
			{
				for (int column = 0; column < view.Columns.Count; column++)
				{
					if (cellAt.Invoke(grid, new object[] { row, column }) == cell)
					{
						view.Focus();
						view.CurrentCell = view[column, row];
						return view;
					}
				}
			}
			throw new ArgumentException("cell not shown");
		}

		/// <summary>
		/// Types <paramref name="text"/> into the cell's editor and leaves it.
		/// </summary>
		private static void Enter(UltraGrid grid, UltraGridCell cell, string text)
		{
			// BeginEdit(true) opens the editor with its text selected, and the text is replaced
			// before messages are pumped. EndEdit then commits it, and the second DoEvents lets
			// the grid's validation run before the test reads errors or Next.
			DataGridView view = Show(grid, cell);
			view.BeginEdit(true);
			view.EditingControl.Text = text;
			Application.DoEvents();
			view.EndEdit();
			Application.DoEvents();
		}

		/// <summary>
		/// Clicks the check box of the cell with the mouse.
		/// </summary>
		private static void Tick(UltraGrid grid, UltraGridCell cell)
		{
			// Aims at the centre of the current cell's display rectangle. The view's protected
			// mouse handlers are raised by reflection in the order a real left click produces
			// them: down, up, click, mouse click.
			DataGridView view = Show(grid, cell);
			Rectangle bounds = view.GetCellDisplayRectangle(view.CurrentCell.ColumnIndex, view.CurrentCell.RowIndex, false);
			MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
			string[] events = new string[] { "OnMouseDown", "OnMouseUp", "OnClick", "OnMouseClick" };
			foreach (string raise in events)
				typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { mouse });
			Application.DoEvents();
		}

		/// <summary>
		/// The Priority cell of an objective or operational objective, by its enum name.
		/// </summary>
		private static UltraGridCell PriorityCell(UltraGrid grid, string name)
		{
			// Searches the top-level rows and one level of child rows under each, comparing the
			// text of the Objective value with the name. Deeper levels are not searched, and an
			// unknown name throws ArgumentException.
			foreach (UltraGridRow row in grid.Rows)
			{
				if (row.Cells["Objective"].Value.ToString() == name)
					return row.Cells["Priority"];
				if (!row.HasChild())
					continue;
				foreach (UltraGridRow child in row.ChildBands[0].Rows)
				{
					if (child.Cells["Objective"].Value.ToString() == name)
						return child.Cells["Priority"];
				}
			}
			throw new ArgumentException(name);
		}

		/// <summary>
		/// Types each value after its objective's name into the objective's priority cell.
		/// </summary>
		private static void TypeObjectives(UltraGrid grid, string[] namesAndValues)
		{
			// Pairs are taken in order, so a name repeated later is typed again with its new
			// value. An odd-length array throws when i + 1 runs past the end.
			for (int i = 0; i < namesAndValues.Length; i += 2)
				Enter(grid, PriorityCell(grid, namesAndValues[i]), namesAndValues[i + 1]);
		}

		/// <summary>
		/// Reads the column error set on the DataRow behind the grid row. DataRow.GetColumnError
		/// gives an empty string when the column has none.
		/// </summary>
		private static string Error(UltraGridCell cell)
		{
			return ((DataRowView)cell.Row.ListObject).Row.GetColumnError(cell.Column.Key);
		}

		/// <summary>
		/// Fills the agency step and valid objectives, and goes on to the strategy step.
		/// </summary>
		private static void WalkToStrategy(MaterialSelectionWizard wizard)
		{
			// Only the agency name and a temperature of 20 are filled on the agency step.
			Click(wizard, "_next");
			StepBase agency = wizard.GetStep("StepAgencyInformation");
			((TextBox)Field(agency, "_agency")).Text = "Ohio DOT";
			((TextBox)Field(agency, "_temperatureEditor")).Text = "20";
			Click(wizard, "_next");
			// The top level is 10 + 40 + 25 + 25 = 100 with Performance at least 25. AquaticLife
			// and Vehicles at 100 each bring their subtotals to 100 on their own.
			TypeObjectives(Grid(wizard, "StepObjectives", "_objectivesGrid"), new string[] {
				"Cost", "10", "Performance", "40", "EnvironmentalImpact", "25", "InfrastructureImpact", "25",
				"AquaticLife", "100", "Vehicles", "100" });
			Click(wizard, "_next");
		}

		/// <summary>
		/// The Check One cell of a strategy row.
		/// </summary>
		private static UltraGridCell CheckOneCell(UltraGrid grid, string name, string type)
		{
			// Matches on both the Name and the Strategy text and returns that row's CheckOne cell.
			// No match throws with the two strings joined.
			foreach (UltraGridRow row in grid.Rows)
			{
				if (row.Cells["Name"].Value.ToString() == name && row.Cells["Strategy"].Value.ToString() == type)
					return row.Cells["CheckOne"];
			}
			throw new ArgumentException(name + type);
		}

		/// <summary>
		/// "Name/Strategy" of each ticked strategy row, comma-separated.
		/// </summary>
		private static string Ticked(UltraGrid grid)
		{
			// true.Equals avoids a cast, so DBNull or null in CheckOne counts as unticked. For
			// example, one ticked row gives "AntiIcing/LiquidOnly" and none gives an empty string.
			string ticked = string.Empty;
			foreach (UltraGridRow row in grid.Rows)
			{
				if (true.Equals(row.Cells["CheckOne"].Value))
					ticked += (ticked.Length > 0 ? "," : string.Empty) + row.Cells["Name"].Value + "/" + row.Cells["Strategy"].Value;
			}
			return ticked;
		}

		/// <summary>
		/// Joins the ToString text of the materials with commas. A null array throws in the
		/// foreach, so this is only called when materials were returned.
		/// </summary>
		private static string Names(Material[] materials)
		{
			string names = string.Empty;
			foreach (Material material in materials)
				names += (names.Length > 0 ? "," : string.Empty) + material;
			return names;
		}

		/// <summary>
		/// The material columns the materials step shows.
		/// </summary>
		private static string VisibleMaterials(MaterialSelectionWizard wizard)
		{
			// Keeps the band-0 columns that are not hidden and whose key is a Material enum name,
			// so other columns are left out. Names appear in the grid's column order.
			string names = string.Empty;
			foreach (UltraGridColumn column in Grid(wizard, "StepMaterials", "_materialGrid").DisplayLayout.Bands[0].Columns)
			{
				if (!column.Hidden && Enum.IsDefined(typeof(Material), column.Key))
					names += (names.Length > 0 ? "," : string.Empty) + column.Key;
			}
			return names;
		}

		/// <summary>
		/// Clicks Cancel and answers the question it asks with the button <paramref name="button"/>.
		/// </summary>
		private static void Cancel(MaterialSelectionWizard wizard, string button)
		{
			// The timer is started before the click because the question is modal and PerformClick
			// does not return until it closes. The Windows Forms timer still ticks on the UI
			// thread inside that modal loop, so AnswerDialog can click the answer. The finally
			// stops and disposes the timer even if no dialog came.
			answer = button;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += new EventHandler(AnswerDialog);
			timer.Start();
			try
			{
				Click(wizard, "_cancel");
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		/// <summary>
		/// Each tick scans the open forms other than the wizard for a top-level button whose
		/// caption, with '&amp;' mnemonics removed, equals answer. The timer is stopped before the
		/// click so a later tick cannot answer twice. If the dialog is not open yet, nothing
		/// happens and the next tick tries again; buttons nested in panels are not searched.
		/// </summary>
		private static void AnswerDialog(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form is MaterialSelectionWizard)
					continue;
				foreach (Control control in form.Controls)
				{
					Button button = control as Button;
					if (button != null && button.Text.Replace("&", string.Empty) == answer)
					{
						((Timer)sender).Stop();
						dialogsAnswered++;
						button.PerformClick();
						return;
					}
				}
			}
		}

		#endregion
	}
}
