using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using TordaRia.Wizard;
using TordaRia.Obvotra.Data;

namespace TordaRia.Obvotra.Steps
{
    public partial class StepSummary : TordaRia.Wizard.InteriorStepBase {

        #region Event Handlers

        private void HandleShowStep(object sender, TordaRia.Wizard.ShowStepEventArgs e){
            SetTemperatureLabel();

            // To prevent confusion later regarding whether or not the weighting have been updated underlining source data
            // since the weighting updates happen only part of the time on pressing the 'calculate' button
            // In this case, if the data is modified since calculate was pressed, then user is on silent notice that 
            // the score update should be redone and all final scores on the summary page are wrong since underling data has been modified.
            this.Wizard.RecalculateAllWeightedEconomicScores();

            // The helper methods read these fields, so they must be assigned before any configure
            // or filter call below.
            _materialDataset = this.Wizard.Material;
            _objectivesDataset = this.Wizard.Objectives;

            _objectivesGrid.DataSource = this.Wizard.Objectives;
            _objectivesGrid.DataMember = this.Wizard.Objectives.Objectives.TableName;

            _environmentalObjectivesGrid.DataSource = this.Wizard.Objectives;
            _environmentalObjectivesGrid.DataMember = this.Wizard.Objectives.Objectives.TableName;

            _infrastructureObjectivesGrid.DataSource = this.Wizard.Objectives;
            _infrastructureObjectivesGrid.DataMember = this.Wizard.Objectives.Objectives.TableName;

            _materialGrid.DataSource = this.Wizard.Material;
            _materialGrid.DataMember = this.Wizard.Material.Material.TableName;

            foreach (UltraGridColumn col in _materialGrid.DisplayLayout.Bands[0].Columns) {
                // The display column keeps its default alignment and width. Every other visible
                // column is centred at a fixed width, with abrasives at 60 instead of 51.
                if (!col.Hidden && ! col.Key.Equals(_materialDataset.Material.DisplayColumn.ColumnName)) {
                    col.CellAppearance.TextHAlign = HAlign.Center;
                    if (col.Key.Equals(_materialDataset.Material.AbrasivesColumn.ColumnName)) {
                        col.MinWidth = 60;
                        col.MaxWidth = 60;
                    } else {
                        col.MinWidth = 51;
                        col.MaxWidth = 51;
                    }
                }
            }

            // Copy the Maintenance dataset, since we will make changes to it and don't want the original to change.
            _maintenanceDataset = (MaintenanceDataset) this.Wizard.MaintenanceSummary.Copy();

            // Add the user defined material names to it for display purposes.                        
            DataManager.AddUserDefinedMaterialsList(_maintenanceDataset, Wizard.GetUserDefinedMaterialList());
            
            // This grid is bound to a copy of MaintenanceSummary, so the user-defined material
            // names added above never reach the Wizard's dataset. The copy is rebuilt each time
            // the step is shown, so any change made to it on an earlier visit is discarded.
            _maintenanceGrid.DataSource = _maintenanceDataset;
            _maintenanceGrid.DataMember = _maintenanceDataset.MaintenanceSummary.TableName;

            foreach (UltraGridColumn col in _maintenanceGrid.DisplayLayout.Bands[0].Columns) {
                if (!col.Hidden && ! col.Key.Equals(_maintenanceDataset.MaintenanceSummary.DisplayColumn.ColumnName)) {
                    col.CellAppearance.TextHAlign = HAlign.Center;
                    // The grid shows the MaintenanceSummary table, but keys are matched against
                    // Maintenance column names. Abrasives and organic matter are only widened
                    // while both tables use the same column names.
                    if (col.Key.Equals(_maintenanceDataset.Maintenance.AbrasivesColumn.ColumnName)) {
                        col.MinWidth = 70;
                        col.MaxWidth = 70;
                    } else if (col.Key.Equals(_maintenanceDataset.Maintenance.OrganicMatterColumn.ColumnName)) {
                        col.MinWidth = 85;
                        col.MaxWidth = 85;
                    } else {
                        col.MinWidth = 51;
                        col.MaxWidth = 51;
                    }
                }
            }
            _maintenanceInfrastructureGrid.DataSource = _maintenanceDataset;
            _maintenanceInfrastructureGrid.DataMember = _maintenanceDataset.MaintenanceSummary.TableName;


            FilterEconomicRows(_objectivesGrid);
            FilterEnvironmentalRows(_environmentalObjectivesGrid);
            FilterInfrastructureRows(_infrastructureObjectivesGrid);

            FilterEnvironmentalSummaryRows(_maintenanceGrid);            
            FilterInfrastructureSummaryRows(_maintenanceInfrastructureGrid);
            FilterCostAndConentrationRows(_materialGrid);

            // Expanding every row shows the band 1 operational objectives under each objective
            // without a click.
            _objectivesGrid.Rows.ExpandAll(true);
            _environmentalObjectivesGrid.Rows.ExpandAll(true);
            _infrastructureObjectivesGrid.Rows.ExpandAll(true);
            
            // UseFixedHeaders must be on for Header.Fixed below to pin the 145-pixel display
            // column while the other columns scroll.
            _maintenanceInfrastructureGrid.DisplayLayout.UseFixedHeaders = true;
            // In the infrastructure grid only, ConditionGroup, Info and SortOrder are hidden.
            // Hidden columns are skipped by the centring loop below and by
            // EnsureSameColumnOrdering.
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName].Hidden = true;
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns[_maintenanceDataset.MaintenanceSummary.InfoColumn.ColumnName].Hidden = true;
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns[_maintenanceDataset.MaintenanceSummary.SortOrderColumn.ColumnName].Hidden = true;
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns[_maintenanceDataset.MaintenanceSummary.DisplayColumn.ColumnName].Header.Caption = "Info";
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns[_maintenanceDataset.MaintenanceSummary.DisplayColumn.ColumnName].Header.Fixed = true;
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns[_maintenanceDataset.MaintenanceSummary.DisplayColumn.ColumnName].MinWidth = 145;
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns[_maintenanceDataset.MaintenanceSummary.DisplayColumn.ColumnName].MaxWidth = 145;

            foreach (UltraGridColumn col in _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].Columns) {
                if (!col.Hidden && ! col.Key.Equals(_maintenanceDataset.MaintenanceSummary.DisplayColumn.ColumnName)) {
                    col.CellAppearance.TextHAlign = HAlign.Center;
                    // N2 shows two decimals, so 1.5 displays as 1.50. Only the infrastructure
                    // maintenance grid is formatted this way.
                    col.Format = "N2";
                    if (col.Key.Equals(_maintenanceDataset.Maintenance.AbrasivesColumn.ColumnName)) {
                        col.MinWidth = 70;
                        col.MaxWidth = 70;
                    } else if (col.Key.Equals(_maintenanceDataset.Maintenance.OrganicMatterColumn.ColumnName)) {
                        col.MinWidth = 85;
                        col.MaxWidth = 85;
                    } else {
                        col.MinWidth = 51;
                        col.MaxWidth = 51;
                    }
                }
            }

            // Formulate the DropDown for every material object to allow for quickk editing of the materials.
            foreach (UltraGridColumn col in _materialGrid.DisplayLayout.Bands[0].Columns) {
                if (!col.Hidden && !col.Key.Equals(_materialDataset.Material.DisplayColumn.ColumnName)) {
                    col.EditorControl = _ultraNumericEditor;
                    col.CellAppearance.TextHAlign = HAlign.Center;
                    col.MinWidth = 51;
                }
            }

            // _summaryDataset is not assigned in this handler, so it must already hold the summary
            // dataset when the step is shown.
            _finalScoreGrid.DisplayLayout.Bands[0].Columns[_summaryDataset.Summary.DisplayColumn.ColumnName].MinWidth = 145;
            _finalScoreGrid.DisplayLayout.Bands[0].Columns[_summaryDataset.Summary.DisplayColumn.ColumnName].MaxWidth = 145;
            foreach (UltraGridColumn col in _finalScoreGrid.DisplayLayout.Bands[0].Columns) {
                // Only apply this to the columns that are visible, 
                // not chaptered columns, and not the display column
                if (!col.Hidden && !col.IsChaptered && col.Header.VisiblePosition != 0) {
                    col.EditorControl = _ultraNumericEditor;
                    col.CellAppearance.TextHAlign = HAlign.Center;
                    // Column keys are compared with the Maintenance table's column names. The
                    // widths 70, 85 and 51 match the maintenance grids, so final-score columns sit
                    // under the same materials.
                    if (col.Key.Equals(_maintenanceDataset.Maintenance.AbrasivesColumn.ColumnName)) {
                        col.MinWidth = 70;
                        col.MaxWidth = 70;
                    } else if (col.Key.Equals(_maintenanceDataset.Maintenance.OrganicMatterColumn.ColumnName)) {
                        col.MinWidth = 85;
                        col.MaxWidth = 85;
                    } else {
                        col.MinWidth = 51;
                        col.MaxWidth = 51;
                    }
                }
            }


            // Supress the Infragistics control that hides band0 when there is only one band and an expandable band.
            ConfigureObjectivesGrid(_environmentalObjectivesGrid);
            ConfigureObjectivesGrid(_infrastructureObjectivesGrid);
            MinimizeColumnWidths(_environmentalObjectivesGrid);
            MinimizeColumnWidths(_infrastructureObjectivesGrid);
            EnsureObjectivesColumnsLineUp();

            // Add the total score weighted score to the mix
            CreateDataForTotalScoreRow();
            DecorateScoreRows();


            // Adding a column with descending false sorts ascending. Objectives sort by display
            // text in band 1, and maintenance rows sort by SortOrder even where that column is
            // hidden.
            _environmentalObjectivesGrid.DisplayLayout.Bands[1].SortedColumns.Add(_objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName, false);
            _maintenanceGrid.DisplayLayout.Bands[0].SortedColumns.Add(_maintenanceDataset.MaintenanceSummary.SortOrderColumn.ColumnName, false);
            _infrastructureObjectivesGrid.DisplayLayout.Bands[1].SortedColumns.Add(_objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName, false);
            _maintenanceInfrastructureGrid.DisplayLayout.Bands[0].SortedColumns.Add(_maintenanceDataset.MaintenanceSummary.SortOrderColumn.ColumnName, false);

            // Create the weighted scorecandidate dropdowns that the user can adjust on this page
            CreateWeightedEnvironmentScoreCandidateMaterialDropDowns();
            CreateWeightedInfrastructureScoreCandidateMaterialDropDowns();

            // The material grid should only show the materials that were marked for assessment
            MaterialGridShowOnlyMaterialsForAssesment();
           
            // The Maintenance grid should only show the materials that were marked for assessment 
            MaintenanceGridShowOnlyMaterialsForAssesment(_maintenanceGrid);
            MaintenanceGridShowOnlyMaterialsForAssesment(_maintenanceInfrastructureGrid);

            // The last score grid with the Final Scores should only show the materials that were marked for assessment            
            FinalProductGridShowOnlyMaterialsForAssesment();

            // Order the columns so all four grids line up columns in the same order and material types are in the same columns.
            EnsureSameColumnOrdering(_materialGrid);
            EnsureSameColumnOrdering(_maintenanceGrid);
            EnsureSameColumnOrdering(_maintenanceInfrastructureGrid);
            EnsureSameColumnOrdering(_finalScoreGrid);

            // Determine if we should let the user enter this page.
            Wizard.NextEnabled = CanMoveNext();
        }

        private void EnsureSameColumnOrdering(UltraGrid grid) {
            try {
                // EndUpdate sits in finally, so painting resumes even if a caption lookup throws.
                grid.BeginUpdate();

                // We push the materials into a stack so we can access them bottom-up
                Stack materialStack = new Stack();
                foreach (UltraGridColumn materialCol in grid.DisplayLayout.Bands[0].Columns) {
                    materialStack.Push(materialCol);
                }

                // Enumerating a Stack yields the last-pushed item first, so the columns are
                // handled from the last column back to the first. Only visible columns are moved.
                // The order is Info/Display 0, NaCl 1, CaCl2 2, MgCl2 3, CMA 4, KA 5, Abrasives 6,
                // OrganicMatter 7. A column whose caption matches none of these keeps its current
                // position.
                foreach (UltraGridColumn mat in materialStack) {
                    if (!mat.Hidden) {
                                                
                        // The display column is matched either by the resource caption or by the
                        // key "Display". The infrastructure maintenance grid gives it the literal
                        // caption "Info".
                        if (mat.Header.Caption.Equals(Wizard.ResourceString("Info"))
                            || mat.Key.Equals("Display")) {
                            mat.Header.VisiblePosition = 0;
                        } else if (mat.Header.Caption.Equals(Material.NaCl.ToString())) {
                            mat.Header.VisiblePosition = 1;
                        } else if (mat.Header.Caption.Equals(Material.CaCl2.ToString())) {
                            mat.Header.VisiblePosition = 2;
                        } else if (mat.Header.Caption.Equals(Material.MgCl2.ToString())) {
                            mat.Header.VisiblePosition = 3;
                        } else if (mat.Header.Caption.Equals(Material.CMA.ToString())) {
                            mat.Header.VisiblePosition = 4;
                        } else if (mat.Header.Caption.Equals(Material.KA.ToString())) {
                            mat.Header.VisiblePosition = 5;
                        } else if (mat.Header.Caption.Equals(Material.Abrasives.ToString())) {
                            mat.Header.VisiblePosition = 6;
                        } else if (mat.Header.Caption.Equals(Wizard.ResourceString("OrganicMatter"))) {
                            mat.Header.VisiblePosition = 7;
                        }
                    }
                }
            } finally {
                grid.EndUpdate();
            }
        }


        /// <summary>
        /// The grid needs at least two bands. Each column indexer throws if the key is missing from
        /// that band.
        /// </summary>
        private void ConfigureObjectivesGrid(UltraGrid grid) {
            // Get rid of the label column, and the second instance of the "priority" column
            grid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.ParentItemColumn.ColumnName].Hidden = true;
            grid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.ObjectiveColumn.ColumnName].Hidden = true;

            // Give all the priority box columns an editor control so they align to the right
            grid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].CellAppearance.TextHAlign = HAlign.Right;
            // The numeric editor is what makes the priority values right-align.
            grid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].EditorControl = _ultraNumericEditor;
            grid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName].Width = 125;
            grid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName].MaxWidth = 125;
            grid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Width = 50;

            // Get rid of the column Headers.
            grid.DisplayLayout.Bands[1].ColHeadersVisible = false;
            grid.DisplayLayout.Bands[1].HeaderVisible = true;
            grid.DisplayLayout.Bands[1].Header.Caption = Wizard.ResourceString("OperationalObjective");
            grid.DisplayLayout.Bands[1].Indentation = 0;
            
            // Hide the scrollbars
            grid.DisplayLayout.Scrollbars = Scrollbars.None;
                                    
            // Hide the Objective column, StringLength column, and Sort Order column
            grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.ObjectiveStringLengthColumn.ColumnName].Hidden = true;
            grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.ObjectiveColumn.ColumnName].Hidden = true;
            grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.SortOrderColumn.ColumnName].Hidden = true;
            
            // Give the objectives columns reasonable widths
            grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName].Width = 140;
            grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName].MaxWidth = 140;
            grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Width = 50;
            
            // ...and make the priority column right align for the band 0 column as well
            UltraGridColumn priorityColumn = grid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.PriorityColumn.ColumnName];
            priorityColumn.CellAppearance.TextHAlign = HAlign.Right;
            priorityColumn.EditorControl = _ultraNumericEditor;
        }

        /// <summary>
        /// Each width becomes the maximum across the grids. For example, display widths of 140, 140
        /// and 160 become 160 in all three, so columns never shrink here. The economic grid's band
        /// 1 is not adjusted.
        /// </summary>
        private void EnsureObjectivesColumnsLineUp() {
            // First we make sure the two bands in each grid are the same size, otherwise the columns won't line up
            int envWidth = _environmentalObjectivesGrid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Width;
            int infraWidth = _infrastructureObjectivesGrid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Width;
            int maxWidth = Math.Max(envWidth , infraWidth);
            _environmentalObjectivesGrid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Width = maxWidth;
            _infrastructureObjectivesGrid.DisplayLayout.Bands[1].Columns[_objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Width = maxWidth;

            // Then we want the display columns to be the max of the three widths
            int econWidth = _objectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.DisplayColumn.ColumnName].Width;
            envWidth = _environmentalObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.DisplayColumn.ColumnName].Width;
            infraWidth = _infrastructureObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.DisplayColumn.ColumnName].Width;
            maxWidth = Math.Max(envWidth , infraWidth);
            maxWidth = Math.Max(maxWidth, econWidth);
            _objectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.DisplayColumn.ColumnName].Width = maxWidth;
            _environmentalObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.DisplayColumn.ColumnName].Width = maxWidth;
            _infrastructureObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.DisplayColumn.ColumnName].Width = maxWidth;

            // Finally we want the priority columns to be the max of the three widths
            econWidth = _objectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.PriorityColumn.ColumnName].Width;
            envWidth = _environmentalObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.PriorityColumn.ColumnName].Width;
            infraWidth = _infrastructureObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.PriorityColumn.ColumnName].Width;
            maxWidth = Math.Max(envWidth , infraWidth);
            maxWidth = Math.Max(maxWidth, econWidth);
            _objectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.PriorityColumn.ColumnName].Width = maxWidth;
            _environmentalObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.PriorityColumn.ColumnName].Width = maxWidth;
            _infrastructureObjectivesGrid.DisplayLayout.Bands[0].Columns[_objectivesDataset.Objectives.PriorityColumn.ColumnName].Width = maxWidth;
        }

        /// <summary>
        /// Using this function because we cant find an easy way to access the very first column (even hidden)
        /// through the API other than looping through until we find one with a VisiblePosition = 0              
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private UltraGridColumn FirstVisibleColumn(UltraGridRow row) {
            // The match may be a hidden column. Null is returned when no column has
            // VisiblePosition 0.
            foreach (UltraGridColumn col in row.Band.Columns) {
                if (col.Header.VisiblePosition == 0) {
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// Turn the default grey around the score rows to black.
        /// </summary>
        private void DecorateScoreRows() {
            // Each weighted summary row gets a black border, a light yellow background and normal
            // weight. Its first cell is right-aligned so the label sits next to the scores.
            UltraGridRow row = this.WeightedEconomicSummaryRow;
            if (row != null) {
                row.Appearance.BorderColor = System.Drawing.Color.Black;
                row.Appearance.BackColor = Color.LightYellow;
                row.Appearance.FontData.Bold = DefaultableBoolean.False;
                row.Cells[FirstVisibleColumn(row)].Appearance.TextHAlign = HAlign.Right;
            }
            
            row = this.WeightedEnvironmentalSummaryRow;
            if (row != null) {
                row.Appearance.BorderColor = System.Drawing.Color.Black;
                row.Appearance.BackColor = Color.LightYellow;
                row.Appearance.FontData.Bold = DefaultableBoolean.False;
                row.Cells[FirstVisibleColumn(row)].Appearance.TextHAlign = HAlign.Right;
            }
            
            row = this.WeightedInfrastructureSummaryRow;
            if (row != null) {
                row.Appearance.BorderColor = System.Drawing.Color.Black;
                row.Appearance.BackColor = Color.LightYellow;
                row.Appearance.FontData.Bold = DefaultableBoolean.False;
                row.Cells[FirstVisibleColumn(row)].Appearance.TextHAlign = HAlign.Right;
            }
            DecorateFinalScoreRow();
        }

        private void DecorateFinalScoreRow() {
            // Row 0 of the final score grid is treated as the final score row.
            UltraGridRow row = _finalScoreGrid.Rows[0];
            if (row != null) {
                row.Appearance.BorderColor = System.Drawing.Color.Black;
                row.Appearance.BackColor = System.Drawing.Color.Honeydew;
                row.Appearance.FontData.Bold = DefaultableBoolean.True;

                foreach (UltraGridCell cell in row.Cells) {
                    // The font data is reset so each cell takes the form's font name and size
                    // instead of any earlier appearance.
                    cell.Appearance.ResetFontData();
                    cell.Appearance.FontData.Name = this.Font.Name;
                    cell.Appearance.FontData.SizeInPoints = this.Font.SizeInPoints;
                    cell.Appearance.FontData.Bold = DefaultableBoolean.True;
                    if (cell.Column == FirstVisibleColumn(row)) {
                        cell.Appearance.TextHAlign = HAlign.Right;
                    } else {
                        // The tooltip reads as "<column key> Final Score = <cell text>".
                        cell.ToolTipText = cell.Column.Key + " Final Score = " + cell.Text;
                        cell.Appearance.TextHAlign = HAlign.Center;
                        // TOO_COLD cells shrink by 1.75 points from the form font, so 8.25 becomes
                        // 6.5. Their tooltip also notes the melting potential condition.
                        if (cell.Value.Equals(StepMaterials.TOO_COLD)) {
                            cell.Appearance.FontData.SizeInPoints = cell.Appearance.FontData.SizeInPoints - 1.75f;
                            cell.ToolTipText = cell.ToolTipText + Environment.NewLine + "Melting Potential(MP) value was <= 0";
                        }
                    }
                    // The width is recomputed for every cell, header included. Visible rows set
                    // the final width of each column.
                    cell.Column.Width = cell.Column.CalculateAutoResizeWidth(PerformAutoSizeType.VisibleRows,true);
                }
            }
        }
        #endregion
    }
}
