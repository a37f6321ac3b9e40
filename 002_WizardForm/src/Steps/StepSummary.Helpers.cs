/*
 * Sets up the summary step's Infragistics grids and checks them before the wizard moves on. Each
 * filter helper clears band 0's column filters and adds conditions on one key column, so only
 * chosen rows stay visible. The three lookup properties scan a grid for the row holding a weighted
 * score. Validation reads the weighted environmental and infrastructure rows for every
 * user-defined material and cancels the step if any of those scores is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TordaRia.Obvotra.Data;
using TordaRia.Wizard;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

namespace TordaRia.Obvotra.Steps
{
	public partial class StepSummary : InteriorStepBase
	{
		#region StepSummary
		private void HandleLoad(object sender, EventArgs e)
		{
		}
		#endregion // StepSummary

		#region Helper Methods
		#region SetTemperatureLabel
		private void SetTemperatureLabel()
		{
			// Joins the temperature and the scale's string form; for example, a Temperature of 20
			// and a scale that prints as Celsius give "Evaluation Temperature: 20 Celsius".
			_temperatureLabel.Text = "Evaluation Temperature: " + Wizard.Temperature + " " + Wizard.TempScale.ToString();
		}
		#endregion // SetTemperatureLabel

		#region MinimizeColumnWidths
		/// <summary>
		/// Shrinks columns in every band to fit their contents, so the summary grids show as many
		/// material columns as possible.
		/// </summary>
		private void MinimizeColumnWidths(UltraGrid grid)
		{
			foreach (UltraGridBand band in grid.DisplayLayout.Bands)
			{
				foreach (UltraGridColumn column in band.Columns)
				{
					// Chaptered columns hold child bands rather than cell text, so there is
					// nothing to measure; the "Display" column keeps its designed width.
					if (!column.Hidden && !column.IsChaptered && !column.Key.Equals("Display"))
					{
						// Measures the widest cell text without resizing the column itself, and
						// the true argument also counts the header caption.
						column.Width = column.CalculateAutoResizeWidth(PerformAutoSizeType.None, true);
					}
				}
			}
		}
		#endregion

		#region FilterMaterialGrid
		/// <summary>
		/// Keeps only the six material-information rows named below and sorts band 0 by its
		/// sort-order column.
		/// </summary>
		private void FilterCostAndConentrationRows(UltraGrid grid)
		{
			ColumnFiltersCollection columnFilters = null;
			// Applies the filter to all rows of the band as one set rather than to each child row
			// collection separately.
			grid.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

			columnFilters = grid.DisplayLayout.Bands[0].ColumnFilters;

			// With no filter collection the grid is left unfiltered and unsorted.
			if (columnFilters == null)
				return;

			// Clearing first lets the helper be called again without piling duplicate conditions
			// onto the previous ones.
			columnFilters.ClearAllFilters();
			ColumnFilter columnFilter = columnFilters[_materialDataset.Material.InfoColumn.ColumnName];
			// A row's info cell holds one value, so the conditions must be ORed; under And no row
			// could equal two different names.
			columnFilter.LogicalOperator = FilterLogicalOperator.Or;
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, MaterialInformation.CostPerTonne.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, MaterialInformationSummary.PurityConcentration.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, MaterialInformationSummary.PurchasePricePerDryPound.ToString());
            columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, MaterialInformationSummary.MeltingPotential.ToString());
            columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, MaterialInformationSummary.MPDividedByPurchasePricePerDryPound.ToString());
            columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, MaterialInformationSummary.WeightedEconomicScore.ToString());
			// The ascending sort indicator orders rows by the stored sort order rather than by
			// their load order.
			grid.DisplayLayout.Bands[0].Columns[_materialDataset.Material.SortOrderColumn.ColumnName].SortIndicator = SortIndicator.Ascending;
		}
		#endregion

		#region FilterObjectivesGrid
		/// <summary>
		/// Hides the environmental and infrastructure impact rows so only the economic objectives
		/// remain; a row whose Objective is EnvironmentalImpact fails the first NotEquals and is
		/// hidden.
		/// </summary>
		private void FilterEconomicRows(UltraGrid grid)
		{
			ColumnFiltersCollection columnFilters = null;
			grid.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

			columnFilters = grid.DisplayLayout.Bands[0].ColumnFilters;

			if (columnFilters == null)
				return;

			columnFilters.ClearAllFilters();
			ColumnFilter columnFilter = columnFilters[_objectivesDataset.Objectives.ObjectiveColumn.ColumnName];
			// NotEquals conditions must be ANDed; under Or every row would pass, since no value
			// equals both excluded names.
			columnFilter.LogicalOperator = FilterLogicalOperator.And;
			columnFilter.FilterConditions.Add(FilterComparisionOperator.NotEquals, Objective.EnvironmentalImpact.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.NotEquals, Objective.InfrastructureImpact.ToString());
			grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.SortOrderColumn.ColumnName].SortIndicator = SortIndicator.Ascending;

            // A visible row with an empty Display cell keeps its place in the layout, but its text
            // is drawn transparent, so the row looks blank.
            foreach (UltraGridRow row in _objectivesGrid.Rows)
            {
                if (!row.Hidden && row.Cells[_objectivesDataset.Objectives.DisplayColumn.ColumnName].Text.Length == 0)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        cell.Appearance.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
                    }
                }
            }
		}

		/// <summary>
		/// Shows only the EnvironmentalImpact objective row; with a single condition, the Or
		/// operator makes no difference.
		/// </summary>
		private void FilterEnvironmentalRows(UltraGrid grid)
		{
			ColumnFiltersCollection columnFilters = null;
			grid.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

			columnFilters = grid.DisplayLayout.Bands[0].ColumnFilters;

			if (columnFilters == null)
				return;

			columnFilters.ClearAllFilters();
			ColumnFilter columnFilter = columnFilters[_objectivesDataset.Objectives.ObjectiveColumn.ColumnName];
			columnFilter.LogicalOperator = FilterLogicalOperator.Or;
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, Objective.EnvironmentalImpact.ToString());
		}

		/// <summary>
		/// Shows only the InfrastructureImpact objective row, using the same pattern as the
		/// environmental filter.
		/// </summary>
		private void FilterInfrastructureRows(UltraGrid grid)
		{
			ColumnFiltersCollection columnFilters = null;
			grid.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

			columnFilters = grid.DisplayLayout.Bands[0].ColumnFilters;

			if (columnFilters == null)
				return;

			columnFilters.ClearAllFilters();
			ColumnFilter columnFilter = columnFilters[_objectivesDataset.Objectives.ObjectiveColumn.ColumnName];
			columnFilter.LogicalOperator = FilterLogicalOperator.Or;
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, Objective.InfrastructureImpact.ToString());
		}
		#endregion

		#region FilterMaintenanceGrid
		/// <summary>
		/// Keeps the six environmental condition groups and the three summary rows (max, total and
		/// weighted environmental score).
		/// </summary>
		private void FilterEnvironmentalSummaryRows(UltraGrid grid)
		{
			ColumnFiltersCollection columnFilters = null;
			grid.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

			columnFilters = grid.DisplayLayout.Bands[0].ColumnFilters;

			if (columnFilters == null)
				return;

			columnFilters.ClearAllFilters();
			ColumnFilter columnFilter = columnFilters[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName];
			columnFilter.LogicalOperator = FilterLogicalOperator.Or;
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.AquaticLife.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.DrinkingWater.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.AirQuality.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.Vegetation.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.Soil.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.TerrestrialFauna.ToString());
			// The summary rows are matched on the same ConditionGroup column as the condition
			// groups, so their labels must appear in that column for them to stay visible.
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, SummaryInfo.MaxScore);
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, SummaryInfo.EnvironmentalTotalScore);
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, SummaryInfo.WeightedEnvironmentScore);
		}

		/// <summary>
		/// Keeps the four infrastructure condition groups plus the max, total and weighted
		/// infrastructure score rows.
		/// </summary>
		private void FilterInfrastructureSummaryRows(UltraGrid grid)
		{
			ColumnFiltersCollection columnFilters = null;
			grid.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

			columnFilters = grid.DisplayLayout.Bands[0].ColumnFilters;

			if (columnFilters == null)
				return;

			columnFilters.ClearAllFilters();
			ColumnFilter columnFilter = columnFilters[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName];
			columnFilter.LogicalOperator = FilterLogicalOperator.Or;
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.Vehicles.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.MetalInfrastructure.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.ConcreteCorrosion.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, OperationalObjective.ConcreteDegration.ToString());
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, SummaryInfo.MaxScore);
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, SummaryInfo.InfrastructureTotalScore);
			columnFilter.FilterConditions.Add(FilterComparisionOperator.Equals, SummaryInfo.WeightedInfrastructureScore);
		}
		#endregion

		#region WeightedEconomicSummaryRow
		/// <summary>
		/// Linear scan of the material grid that returns the first row whose info cell equals the
		/// WeightedEconomicScore name, or null if there is none.
		/// </summary>
		private UltraGridRow WeightedEconomicSummaryRow
		{
			get
			{
				foreach (UltraGridRow row in _materialGrid.Rows)
				{
					if (row.Cells[_materialDataset.Material.InfoColumn.ColumnName].Value.Equals(MaterialInformationSummary.WeightedEconomicScore.ToString()))
						return row;
				}
				return null;
			}
		}
		#endregion

		#region WeightedEnvironmentSummaryRow
		/// <summary>
		/// Searches _maintenanceGrid, the grid filtered to environmental rows, for the weighted
		/// environment score row; returns null if it is absent.
		/// </summary>
		private UltraGridRow WeightedEnvironmentalSummaryRow
		{
			get
			{
				foreach (UltraGridRow row in _maintenanceGrid.Rows)
				{
					if (row.Cells[_maintenanceDataset.MaintenanceSummary.InfoColumn.ColumnName].Value.Equals(SummaryInfo.WeightedEnvironmentScore.ToString()))
						return row;
				}
				return null;
			}
		}
		#endregion

		#region WeightedInfrastructureSummaryRow
		/// <summary>
		/// Searches _maintenanceInfrastructureGrid for the weighted infrastructure score row by the
		/// same info column; returns null if it is absent.
		/// </summary>
		private UltraGridRow WeightedInfrastructureSummaryRow
		{
			get
			{
				foreach (UltraGridRow row in _maintenanceInfrastructureGrid.Rows)
				{
					if (row.Cells[_maintenanceDataset.MaintenanceSummary.InfoColumn.ColumnName].Value.Equals(SummaryInfo.WeightedInfrastructureScore.ToString()))
						return row;
				}
				return null;
			}
		}
		#endregion
		#endregion // Helper Methods

		#region VerifyRendering
		/// <summary>
		/// Shows data errors only on cells, not on rows, and draws those cells in bold red so
		/// invalid inputs stand out on the summary.
		/// </summary>
		private void HandleInitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			e.Layout.Override.SupportDataErrorInfo = SupportDataErrorInfo.CellsOnly;
			e.Layout.Override.DataErrorCellAppearance.ForeColor = Color.Red;
			e.Layout.Override.DataErrorCellAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
		}

		private bool CanMoveNext()
		{
			// Each material's string form is also a column key in the summary rows, so a
			// material's score sits in the cell under its own name; with no user-defined
			// materials, the loop is skipped and the method returns true.
			foreach (object material in Wizard.GetUserDefinedMaterialList())
			{
				UltraGridCell env = WeightedEnvironmentalSummaryRow.Cells[material.ToString()];
				// A score counts as missing if it is null, DBNull (an unset data-row value) or
				// text that is empty; the first missing score ends the check with false.
				if (env.Value == null || env.Value == DBNull.Value || env.Value.ToString().Length == 0)
					return false;

				UltraGridCell infra = WeightedInfrastructureSummaryRow.Cells[material.ToString()];
				if (infra.Value == null || infra.Value == DBNull.Value || infra.Value.ToString().Length == 0)
					return false;
			}
			return true;
		}
		#endregion // VerifyRendering

		#region ValidateStep
		/// <summary>
		/// Setting Cancel keeps the wizard on this step until every material has both weighted
		/// scores; otherwise Cancel is left untouched.
		/// </summary>
		private void HandleValidateStep(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!CanMoveNext())
				e.Cancel = true;
		}
		#endregion // ValidateStep
	}
}
