/*
 * Drives the maintenance-conditions and materials steps of a real MaterialSelectionWizard and
 * checks the scores the wizard computes from them. WalkToMaintenance fills the earlier steps from
 * the shared Inputs, so each test starts on the maintenance step. Grid cells are written directly
 * or through the DataGridView the grid holds, with DoEvents after each action so handlers run.
 * Group rows, summaries, shortcuts and header presses are reached through private members by
 * reflection. Modal candidate-material dialogs are answered by HandleDialogTimerTick on a timer,
 * which takes its inputs from the _names and _deletions queues and records what it saw in _seen.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TordaRia.Obvotra;
using TordaRia.Obvotra.Data;
using TordaRia.Wizard;
using Xunit;

namespace Tests.Wizard
{
	/// <summary>
	/// Maintenance conditions (StepMaintenanceArea) and materials (StepMaterials), driven through the
	/// real MaterialSelectionWizard as a person walks it.
	/// </summary>
	public class MaterialStepsTests
	{
		#region Inputs

		/// <summary>
		/// Entry i here is set with entry i of Priorities. The first four are top-level objectives,
		/// totalling 30 + 40 + 20 + 10 = 100. The next six are environmental (20 + 20 + 10 + 20 +
		/// 10 + 20 = 100) and the last four infrastructure (40 + 30 + 20 + 10 = 100).
		/// </summary>
		private static readonly string[] PriorityNames = new string[] {
			"Cost", "Performance", "EnvironmentalImpact", "InfrastructureImpact",
			"AquaticLife", "DrinkingWater", "AirQuality", "Vegetation", "Soil", "TerrestrialFauna",
			"Vehicles", "MetalInfrastructure", "ConcreteDegration", "ConcreteCorrosion" };

		private static readonly double[] Priorities = new double[] {
			30, 40, 20, 10,
			20, 20, 10, 20, 10, 20,
			40, 30, 20, 10 };

		/// <summary>
		/// Typed into the agency step, and also the temperature at which the economic-score check
		/// reads the melting potentials.
		/// </summary>
		private const double Temperature = 15.0;

		#endregion

		#region Dialog driving

		/// <summary>Names typed, one per opening, into PromptForCandidateMaterial.</summary>
		private Queue _names = new Queue();
		/// <summary>Materials ticked, one set per opening, in DeleteCandidateMaterial ("*" = Check All).</summary>
		private Queue _deletions = new Queue();
		/// <summary>What the dialogs showed.</summary>
		private ArrayList _seen = new ArrayList();

		/// <summary>
		/// Runs on the UI thread while a dialog's modal loop is active. It handles at most one
		/// visible form per tick and then returns, so each step of a dialog gets its own tick.
		/// </summary>
		private void HandleDialogTimerTick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (!form.Visible)
					continue;
				// For a name prompt, it records whether the duplicate warning is visible on
				// arrival. It then records whether OK is enabled with an empty name and with a
				// blank one, before typing the next queued name and clicking OK. The prompt is
				// only handled while names remain queued.
				if (form.GetType().Name == "PromptForCandidateMaterial" && this._names.Count > 0)
				{
					TextBox name = (TextBox)Field(form, "_materialNameEditor");
					Button ok = (Button)Field(form, "_ok");
					this._seen.Add("warning " + ((Control)Field(form, "_duplicateMaterialWarningLabel")).Visible);
					name.Text = string.Empty;
					this._seen.Add("empty ok " + ok.Enabled);
					name.Text = "   ";
					this._seen.Add("blank ok " + ok.Enabled);
					name.Text = (string)this._names.Dequeue();
					ok.PerformClick();
					return;
				}
				if (form.GetType().Name == "DeleteCandidateMaterial" && this._deletions.Count > 0)
				{
					CheckedListBox materials = (CheckedListBox)Field(form, "_materials");
					Button delete = (Button)Field(form, "_delete");
					// A deletion takes two ticks. The first ticks the queued material, or clicks
					// Check All for "*", and leaves a null marker at the tail. A later tick finds
					// the marker at the head, and once Delete is enabled it removes the marker and
					// clicks Delete.
					if (this._deletions.Peek() != null)
					{
						string tick = (string)this._deletions.Dequeue();
						this._deletions.Enqueue(null);
						if (tick == "*")
							((Button)Field(form, "_checkAll")).PerformClick();
						else
							materials.SetItemChecked(materials.Items.IndexOf(tick), true);
						return;
					}
					if (delete.Enabled)
					{
						this._deletions.Dequeue();
						delete.PerformClick();
					}
					return;
				}
			}
		}

		#endregion

		#region Tests

		[Fact]
		public void MaintenanceConditionsGiveWeightedScoresThatFollowEveryChange()
		{
			MaterialSelectionWizard wizard = StartWizard();
			try
			{
				WalkToMaintenance(wizard);
				UltraGrid grid = (UltraGrid)Field(wizard.GetStep("StepMaintenanceArea"), "_maintenanceGrid");

				// Two aquatic-life conditions are ticked, plus one vehicles condition and one
				// metal-infrastructure condition.
				SetExists(grid, "SmallColdwaterStreamCoarseSubstrate", true);
				SetExists(grid, "SmallLakeNutrientRich", true);
				SetExists(grid, "Vehicles", true);
				SetExists(grid, "SteelBridges", true);

				// Aquatic life, two ticked: NaCl 4 and 2, KA 2 and 4.
				UltraGridRow aquatic = FindGroup(grid, "AquaticLife");
				// The group summaries give two ticked rows, NaCl 4 + 2 = 6 averaging 3, and KA (2
				// + 4) / 2 = 3.
				Assert.Equal("2", GroupSummary(aquatic, "Count"));
				Assert.Equal("6.00", GroupSummary(aquatic, "NaClTotal"));
				Assert.Equal("3.00", GroupSummary(aquatic, "NaClAve"));
				Assert.Equal("3.00", GroupSummary(aquatic, "KAAve"));

				// By hand: NaCl env 0.2*3 + 0.8*5 = 4.6 -> 4.6/5*20; infra 0.4*1 + 0.3*1 + 0.3*5 = 2.2 -> 2.2/5*10.
				Assert.Equal(18.4, wizard.GetEnvironmentalScoreForMaterial(Material.NaCl), 6);
				Assert.Equal(4.4, wizard.GetInfrastructureScoreForMaterial(Material.NaCl), 6);
				AssertScoresFollowFormula(wizard);

				// Unticking: aquatic life keeps one condition (NaCl 4), metal infrastructure none (back to 5).
				SetExists(grid, "SmallLakeNutrientRich", false);
				SetExists(grid, "SteelBridges", false);
				Assert.Equal("1", GroupSummary(FindGroup(grid, "AquaticLife"), "Count"));
				// With none ticked, the summary average shows 0 while the scoring treats the group
				// as 5. NaCl's environmental score becomes 0.2 × 4 + 0.8 × 5 = 4.8 → 4.8 / 5 × 20
				// = 19.2. Its infrastructure score becomes 0.4 × 1 + 0.3 × 5 + 0.3 × 5 = 3.4 → 3.4
				// / 5 × 10 = 6.8.
				Assert.Equal(0, GroupSummary(FindGroup(grid, "MetalInfrastructure"), "NaClAve"));
				Assert.Equal(19.2, wizard.GetEnvironmentalScoreForMaterial(Material.NaCl), 6);
				Assert.Equal(6.8, wizard.GetInfrastructureScoreForMaterial(Material.NaCl), 6);
				AssertScoresFollowFormula(wizard);

				// Back to the objectives: environmental impact 25, cost 25; the scores follow on return.
				ClickBack(wizard);
				ClickBack(wizard);
				ClickBack(wizard);
				SetPriorities(wizard, new string[] { "Cost", "EnvironmentalImpact" }, new double[] { 25, 25 });
				ClickNext(wizard);
				ClickNext(wizard);
				ClickNext(wizard);
				Assert.True(wizard.GetStep("StepMaintenanceArea").Visible);
				Assert.Equal(24.0, wizard.GetEnvironmentalScoreForMaterial(Material.NaCl), 6);
				AssertScoresFollowFormula(wizard);
			}
			finally
			{
				Close(wizard);
			}
		}

		[Fact]
		public void MaterialInputsGiveEachMaterialItsEconomicScore()
		{
			MaterialSelectionWizard wizard = StartWizard();
			try
			{
				WalkToMaintenance(wizard);
				ClickNext(wizard);
				StepBase step = wizard.GetStep("StepMaterials");
				Assert.True(step.Visible);
				UltraGrid grid = (UltraGrid)Field(step, "_materialGrid");

				// Abrasives gets no cost, so the inputs are incomplete: Next is disabled and
				// clicking it leaves the materials step visible.
				SetMaterial(grid, "NaCl", "Solid", "95", "2", null, "40");
				SetMaterial(grid, "CaCl2", "Liquid", null, null, "32", "120");
				SetMaterial(grid, "MgCl2", null, null, null, "30", "100");
				SetMaterial(grid, "KA", null, null, null, "50", "600");
				SetMaterial(grid, "CMA", "Solid", "90", "3", null, "700");
				SetMaterial(grid, "Abrasives", null, "98", "4", null, null);
				Assert.False(NextButton(wizard).Enabled);
				ClickNext(wizard);
				Assert.True(step.Visible);

				TypeInto(grid, MaterialRow(grid, "CostPerTonne").Cells["Abrasives"], "15");
				Assert.True(NextButton(wizard).Enabled);
				// Edit empties the cell but stays in its editor, and Next goes off at once, so the
				// check follows the editor's text before the cell is left.
				Edit(grid, MaterialRow(grid, "CostPerTonne").Cells["Abrasives"], string.Empty);
				Assert.False(NextButton(wizard).Enabled);
				TypeInto(grid, MaterialRow(grid, "CostPerTonne").Cells["Abrasives"], "15");
				Assert.True(NextButton(wizard).Enabled);

				// Phase data builds the melting potentials; back on Materials the NaCl price is corrected.
				ClickNext(wizard);
				Assert.True(wizard.GetStep("StepPhaseData").Visible);
				ClickBack(wizard);
				SetMaterial(grid, "NaCl", null, null, null, null, "250");

				// purities holds each material's Purity, or its Concentration where no purity was
				// entered (CaCl2 32, MgCl2 30, KA 50). GetPurityConcentrationForMaterial must
				// return these values.
				string[] keys = new string[] { "NaCl", "CaCl2", "MgCl2", "KA", "CMA", "Abrasives" };
				double[] purities = new double[] { 95, 32, 30, 50, 90, 98 };
				double[] costs = new double[] { 250, 120, 100, 600, 700, 15 };
				double[] ratios = new double[keys.Length];
				double max = double.MinValue;
				for (int i = 0; i < keys.Length; i++)
				{
					double mp = wizard.GetMPForMaterialAtTemperature(keys[i], Temperature);
					// The ratio divides the melting potential by the cost per unit of active
					// material, cost / (2000 × purity / 100). For NaCl this is 250 / (2000 × 0.95)
					// ≈ 0.1316, so its ratio is its melting potential ÷ 0.1316.
					ratios[i] = mp / (costs[i] / (2000 * purities[i] / 100));
					max = Math.Max(max, ratios[i]);
					Assert.Equal(purities[i], wizard.GetPurityConcentrationForMaterial(keys[i]));
				}
				Assert.True(max > 0);
				for (int i = 0; i < keys.Length; i++)
				{
					// The best ratio scores 70 and the others scale to it. A ratio at or below
					// zero scores 0, and Abrasives must score 0 through the Material overload as
					// well.
					double expected = ratios[i] <= 0 ? 0 : ratios[i] / max * 70;
					Assert.Equal(expected, wizard.GetEconomicScoreForMaterial(keys[i]), 6);
				}
				Assert.Equal(0.0, wizard.GetEconomicScoreForMaterial(Material.Abrasives));
				Assert.Equal(Matrix.Liquid, wizard.GetMatrixValueForMaterial(Material.CaCl2));
			}
			finally
			{
				Close(wizard);
			}
		}

		[Fact]
		public void CandidateMaterialsAreInsertedAndDeletedThroughEveryWay()
		{
			MaterialSelectionWizard wizard = StartWizard();
			// A 50 ms timer answers the name and delete dialogs opened by the modal clicks below,
			// and the finally stops it.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += new EventHandler(this.HandleDialogTimerTick);
			try
			{
				WalkToMaintenance(wizard);
				ClickNext(wizard);
				StepBase step = wizard.GetStep("StepMaterials");
				UltraGrid grid = (UltraGrid)Field(step, "_materialGrid");
				UltraToolbarsManager manager = (UltraToolbarsManager)Field(step, "_ultraToolbarsManager");
				// Started only once the materials step is open, so its ticks cannot act during the
				// walk.
				timer.Start();

				// Toolbar: an empty or blank name leaves OK disabled, "NaCl" is refused with the warning, then "Brine X".
				this._names.Enqueue("NaCl");
				this._names.Enqueue("Brine X");
				ToolbarItem(step, "InsertCandidateMaterial").PerformClick();
				// _seen shows two openings of the prompt. The warning is hidden at first and shown
				// after NaCl is refused as a duplicate, and OK is disabled for the empty and the
				// blank name both times. Only Brine X was added.
				Assert.Equal(new object[] { "warning False", "empty ok False", "blank ok False", "warning True", "empty ok False", "blank ok False" }, this._seen.ToArray());
				Assert.Equal(new object[] { "Brine X" }, wizard.GetUserDefinedMaterialList().ToArray());
				Assert.True(ToolbarItem(step, "DeleteCandidateMaterial").Enabled);

				// Ctrl+I and the grid's context menu.
				this._names.Enqueue("Beet Juice");
				Application.DoEvents();
				grid.Focus();
				Shortcut(manager, Keys.Control | Keys.I);
				this._names.Enqueue("Rock Salt");
				MenuItem(grid, "InsertCandidateMaterial").PerformClick();
				Assert.Equal(new object[] { "Brine X", "Beet Juice", "Rock Salt" }, wizard.GetUserDefinedMaterialList().ToArray());
				// Three user-defined materials give three columns in the UserDefined group.
				Assert.Equal(3, grid.DisplayLayout.Bands[0].Groups["UserDefined"].Columns.Count);

				// "Delete Material" from the header menu of a user material, none for a standard material.
				Application.DoEvents();
				// NaCl is a standard material, so its header menu hides Delete Material. A user
				// material's header shows the item with its name.
				RightClickHeader(grid, "NaCl");
				Assert.False(MenuItem(grid, "DeleteMaterial").Available);
				RightClickHeader(grid, "Beet Juice");
				Assert.Equal("Delete Material 'Beet Juice'", MenuItem(grid, "DeleteMaterial").Text);
				MenuItem(grid, "DeleteMaterial").PerformClick();
				grid.ContextMenuStrip.Close();
				Assert.Equal(new object[] { "Brine X", "Rock Salt" }, wizard.GetUserDefinedMaterialList().ToArray());
				Assert.False(grid.DisplayLayout.Bands[0].Columns.Exists("Beet Juice"));

				// Ctrl+D ticks one, the toolbar's dialog checks all.
				this._deletions.Enqueue("Rock Salt");
				grid.Focus();
				Shortcut(manager, Keys.Control | Keys.D);
				Assert.Equal(new object[] { "Brine X" }, wizard.GetUserDefinedMaterialList().ToArray());
				this._deletions.Enqueue("*");
				ToolbarItem(step, "DeleteCandidateMaterial").PerformClick();
				Assert.Empty(wizard.GetUserDefinedMaterialList());
				Assert.False(grid.DisplayLayout.Bands[0].Columns.Exists("Brine X"));
				Assert.False(grid.DisplayLayout.Bands[0].Groups.Exists("UserDefined"));
				Assert.False(ToolbarItem(step, "DeleteCandidateMaterial").Enabled);
			}
			finally
			{
				timer.Stop();
				Close(wizard);
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Reads a non-public instance field declared on the object's own runtime type. A missing
		/// name makes GetField return null, and the GetValue call then throws
		/// NullReferenceException.
		/// </summary>
		private static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Shows a new wizard and pumps the messages showing it queued, before the walk starts.
		/// </summary>
		private static MaterialSelectionWizard StartWizard()
		{
			MaterialSelectionWizard wizard = new MaterialSelectionWizard();
			wizard.Show();
			Application.DoEvents();
			return wizard;
		}

		/// <summary>
		/// Closes without first checking IsDisposed. AllowClose is set to AlwaysAllow before Close,
		/// and then the form is disposed.
		/// </summary>
		private static void Close(MaterialSelectionWizard wizard)
		{
			wizard.AllowClose = AllowClose.AlwaysAllow;
			wizard.Close();
			wizard.Dispose();
		}

		private static Button NextButton(MaterialSelectionWizard wizard)
		{
			return (Button)wizard.Controls.Find("_next", true)[0];
		}

		/// <summary>
		/// Clicks Next and pumps messages so the step change has run before the caller asserts.
		/// </summary>
		private static void ClickNext(MaterialSelectionWizard wizard)
		{
			NextButton(wizard).PerformClick();
			Application.DoEvents();
		}

		private static void ClickBack(MaterialSelectionWizard wizard)
		{
			((Button)wizard.Controls.Find("_back", true)[0]).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Welcome, agency (15 °F), objectives, strategy (none ticked: all materials), to the maintenance step.
		/// </summary>
		private static void WalkToMaintenance(MaterialSelectionWizard wizard)
		{
			// The temperature is set through the numeric editor's Value rather than its text, and
			// the final assertion shows the wizard holds it unchanged. The fourth Next lands on
			// the maintenance step.
			ClickNext(wizard);
			((UltraNumericEditor)Field(wizard.GetStep("StepAgencyInformation"), "_temperatureEditor")).Value = Temperature;
			ClickNext(wizard);
			SetPriorities(wizard, PriorityNames, Priorities);
			ClickNext(wizard);
			ClickNext(wizard);
			Assert.True(wizard.GetStep("StepMaintenanceArea").Visible);
			Assert.Equal(Temperature, wizard.Temperature);
		}

		private static void SetPriorities(MaterialSelectionWizard wizard, string[] names, double[] values)
		{
			UltraGrid grid = (UltraGrid)Field(wizard.GetStep("StepObjectives"), "_objectivesGrid");
			// ExitEditMode ends any open cell editor first, so the direct writes below are not
			// made under an active edit.
			grid.PerformAction(UltraGridAction.ExitEditMode);
			// The top-level rows and first child-band rows are gathered before any value is
			// written, so the writing loop does not enumerate the grid's own row collections.
			ArrayList rows = new ArrayList();
			foreach (UltraGridRow row in grid.Rows)
			{
				rows.Add(row);
				if (row.HasChild())
				{
					foreach (UltraGridRow child in row.ChildBands[0].Rows)
						rows.Add(child);
				}
			}
			foreach (UltraGridRow row in rows)
			{
				// Array.IndexOf compares with Equals, so a row matches only when its Objective
				// cell holds the name as a string. Rows whose names are not in the array are left
				// alone.
				int i = Array.IndexOf(names, row.Cells["Objective"].Value);
				if (i >= 0)
					row.Cells["Priority"].Value = values[i];
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Reads the private GroupRows property of a group-by row, giving the data rows grouped
		/// under it.
		/// </summary>
		private static RowsCollection GroupRows(UltraGridRow groupByRow)
		{
			return (RowsCollection)typeof(UltraGridRow).GetProperty("GroupRows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(groupByRow, null);
		}

		private static UltraGridRow FindGroup(UltraGrid grid, string conditionGroup)
		{
			foreach (UltraGridRow groupByRow in grid.Rows)
			{
				// A group is identified by the ConditionGroup of its first data row, and null
				// comes back when no group matches.
				if (GroupRows(groupByRow)[0].Cells["ConditionGroup"].Value.Equals(conditionGroup))
					return groupByRow;
			}
			return null;
		}

		/// <summary>
		/// The value the grid shows for the summary <paramref name="key"/> of a group.
		/// </summary>
		private static object GroupSummary(UltraGridRow groupByRow, string key)
		{
			// The summary values sit in a private Hashtable on the group's rows, keyed by
			// SummarySettings. The entry whose settings Key matches is returned, or null if none
			// does.
			Hashtable values = (Hashtable)typeof(RowsCollection).GetProperty("SummaryValues", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GroupRows(groupByRow), null);
			foreach (DictionaryEntry entry in values)
			{
				if (((SummarySettings)entry.Key).Key == key)
					return entry.Value;
			}
			return null;
		}

		/// <summary>
		/// Every row, in every group, whose Conditions value equals the name gets Exists set.
		/// DoEvents then lets the wizard's handlers run before scores are read.
		/// </summary>
		private static void SetExists(UltraGrid grid, string condition, bool exists)
		{
			foreach (UltraGridRow groupByRow in grid.Rows)
			{
				foreach (UltraGridRow row in GroupRows(groupByRow))
				{
					if (row.Cells["Conditions"].Value.Equals(condition))
						row.Cells["Exists"].Value = exists;
				}
			}
			Application.DoEvents();
		}

		/// <summary>
		/// The weighted scores recomputed from the ticked conditions' scores and the objectives:
		/// per operational objective the average of the ticked conditions (5 when none), weighted by
		/// its priority, over the maximum 5, times the objective's percentage.
		/// </summary>
		private static void AssertScoresFollowFormula(MaterialSelectionWizard wizard)
		{
			// For example, aquatic life with NaCl 4 and 2 ticked averages 3. Each weighted average
			// is added to the environmental or the infrastructure total.
			MaintenanceDataset data = wizard.MaintenanceSummary;
			foreach (Material m in Enum.GetValues(typeof(Material)))
			{
				double environmental = 0;
				double infrastructure = 0;
				foreach (OperationalObjective o in Enum.GetValues(typeof(OperationalObjective)))
				{
					double total = 0;
					int ticked = 0;
					foreach (DataRow row in data.Maintenance.Rows)
					{
						if (row["ConditionGroup"].Equals(o.ToString()) && (bool)row["Exists"])
						{
							total += Convert.ToDouble(row[m.ToString()]);
							ticked++;
						}
					}
					double score = ticked == 0 ? 5 : total / ticked;
					double weighted = wizard.GetOperationalObjectiveValue(o) * score;
					// ParentObjective decides which side an operational objective counts toward,
					// and anything not environmental goes to infrastructure.
					if (DataManager.ParentObjective(o) == Objective.EnvironmentalImpact)
						environmental += weighted;
					else
						infrastructure += weighted;
				}
				Assert.Equal(environmental / 5 * wizard.GetObjectivePercent(Objective.EnvironmentalImpact), wizard.GetEnvironmentalScoreForMaterial(m), 6);
				Assert.Equal(infrastructure / 5 * wizard.GetObjectivePercent(Objective.InfrastructureImpact), wizard.GetInfrastructureScoreForMaterial(m), 6);
			}
		}

		/// <summary>
		/// Rows of the materials grid are keyed by their Info cell, and null comes back when none
		/// matches.
		/// </summary>
		private static UltraGridRow MaterialRow(UltraGrid grid, string info)
		{
			foreach (UltraGridRow row in grid.Rows)
			{
				if (row.Cells["Info"].Value.Equals(info))
					return row;
			}
			return null;
		}

		/// <summary>
		/// Fills a material's cells (null leaves a cell as it is).
		/// </summary>
		private static void SetMaterial(UltraGrid grid, string key, string matrix, string purity, string moisture, string concentration, string cost)
		{
			// The five infos are rows and the material key is the column. Values are written as
			// strings straight into the cells, without the editor.
			string[] infos = new string[] { "Matrix", "Purity", "Moisture", "Concentration", "CostPerTonne" };
			string[] values = new string[] { matrix, purity, moisture, concentration, cost };
			for (int i = 0; i < infos.Length; i++)
			{
				if (values[i] != null)
					MaterialRow(grid, infos[i]).Cells[key].Value = values[i];
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Returns the first DataGridView among the grid's child controls, or null when there is
		/// none.
		/// </summary>
		private static DataGridView View(UltraGrid grid)
		{
			foreach (Control control in grid.Controls)
			{
				if (control is DataGridView)
					return (DataGridView)control;
			}
			return null;
		}

		/// <summary>
		/// Clicks the cell, types <paramref name="text"/> in its editor and leaves it with Tab.
		/// </summary>
		private static void TypeInto(UltraGrid grid, UltraGridCell cell, string text)
		{
			Edit(grid, cell, text);
			grid.PerformAction(UltraGridAction.NextCell);
			Application.DoEvents();
		}

		/// <summary>
		/// Clicks the cell and types <paramref name="text"/> in its editor, staying in it.
		/// </summary>
		private static void Edit(UltraGrid grid, UltraGridCell cell, string text)
		{
			DataGridView view = View(grid);
			foreach (DataGridViewRow shown in view.Rows)
			{
				// Each displayed row's Tag has a public field Row holding the UltraGridRow, and
				// each column's Tag is the UltraGridColumn. The position where both match the cell
				// becomes current.
				if (shown.Tag.GetType().GetField("Row").GetValue(shown.Tag) != cell.Row)
					continue;
				foreach (DataGridViewColumn column in view.Columns)
				{
					if (column.Tag == cell.Column)
						view.CurrentCell = shown.Cells[column.Index];
				}
			}
			// EnterEditMode opens the editor on the current cell, and the text goes straight into
			// it without being committed.
			grid.PerformAction(UltraGridAction.EnterEditMode);
			view.EditingControl.Text = text;
			Application.DoEvents();
		}

		/// <summary>
		/// Looks two levels down, at the children of the step's child controls, for a ToolStrip
		/// holding an item with that key. Returns null if none does.
		/// </summary>
		private static ToolStripItem ToolbarItem(Control step, string key)
		{
			foreach (Control control in step.Controls)
			{
				foreach (Control child in control.Controls)
				{
					ToolStrip strip = child as ToolStrip;
					if (strip != null && strip.Items.ContainsKey(key))
						return strip.Items[key];
				}
			}
			return null;
		}

		private static ToolStripItem MenuItem(UltraGrid grid, string key)
		{
			return grid.ContextMenuStrip.Items[key];
		}

		/// <summary>
		/// Hands a key press to the toolbars manager's shortcut handling (Xvfb has no key presses to send).
		/// </summary>
		private static void Shortcut(UltraToolbarsManager manager, Keys keys)
		{
			Application.DoEvents();
			// Calls the manager's private ProcessShortcut with the key combination, with DoEvents
			// before and after so pending messages run.
			manager.GetType().GetMethod("ProcessShortcut", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, new object[] { keys });
			Application.DoEvents();
		}

		/// <summary>
		/// A right button press on a column header, then the grid's context menu opens there.
		/// </summary>
		private static void RightClickHeader(UltraGrid grid, string key)
		{
			DataGridView view = View(grid);
			// The column whose Tag key matches is chosen, the last one if several match, and index
			// stays -1 when none does. Row -1 asks GetCellDisplayRectangle for the header cell.
			int index = -1;
			for (int i = 0; i < view.Columns.Count; i++)
			{
				if (((UltraGridColumn)view.Columns[i].Tag).Key == key)
					index = i;
			}
			Rectangle header = view.GetCellDisplayRectangle(index, -1, false);
			Point point = new Point(header.X + 5, header.Y + 5);
			// The right-button press comes first, 5 pixels inside the header, so the view sees the
			// press on that header before the menu opens at the same point. The test shows the
			// Delete Material item following the header that was pressed.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view,
				new object[] { new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0) });
			grid.ContextMenuStrip.Show(grid, point);
			Application.DoEvents();
		}

		#endregion
	}
}
