/*
 * Lays out the summary wizard step: economic, environmental and infrastructure groups each pair an
 * objectives grid with a material or maintenance grid, above a final score row.
 */
namespace TordaRia.Obvotra.Steps {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Globalization;
    using Infragistics.Win.UltraWinGrid;

    using TordaRia.Obvotra.Data;
    using TordaRia.Wizard;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinCalcManager;
    using Infragistics.Win.Layout;

    public partial class StepSummary : TordaRia.Wizard.InteriorStepBase
    {

        /// <summary>
        /// Both maintenance grids bind to the same dataset table and share the cell-change and
        /// layout handlers, so an edit in either grid changes the same rows.
        /// </summary>
        private void InitializeComponent()
        {

            

#region Initialize ComponentsMethod


            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _objectivesGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("Objectives", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand_Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectiveStringLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand_Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand_Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectivesOperationalObjectives");
            Infragistics.Win.UltraWinGrid.UltraGridBand _operationalObjectivesBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("ObjectivesOperationalObjectives", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand_Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentItem");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Formula, "left( concatenate( [ParentItem] ), [../../objectivestringlength] )", null, -1, false, null, -1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "Objective", 2, true);
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings2 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "Priority", 3, true, "ObjectivesOperationalObjectives", 1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "Priority", 3, true);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _materialGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("Material", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _materialGridBand_Column11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _objectivesGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Objectives", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectiveStringLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectivesOperationalObjectives");
            Infragistics.Win.UltraWinGrid.UltraGridBand _operationalObjectivesBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ObjectivesOperationalObjectives", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentItem");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _maintenanceGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("MaintenanceSummary", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConditionGroup");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OrganicMatter");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceGridBand_Column11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _objectivesGridBand1_1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Objectives", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_1_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_1_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_1_Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_1_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectiveStringLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_1_Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _objectivesGridBand1_1_Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectivesOperationalObjectives");
            Infragistics.Win.UltraWinGrid.UltraGridBand _operationalObjectivesBand1_1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ObjectivesOperationalObjectives", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_1_Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_1_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentItem");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_1_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _operationalObjectivesBand1_1_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance110 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance112 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _maintenanceInfrastructureGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("MaintenanceSummary", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConditionGroup");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OrganicMatter");
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _maintenanceInfrastructureGridBand_Column11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance122 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint8 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _finalScoreGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("Summary", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OrganicMatter");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn _finalScoreGridBand_Column11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();

#endregion

            this._ultraNumericEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this._objectivesDataset = new TordaRia.Obvotra.Data.ObjectivesDataset();
            this._materialDataset = new TordaRia.Obvotra.Data.MaterialDataset();
            this.ultraGridBagLayoutManagerEconomic = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.EconomicObjectivesGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this._objectivesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._materialGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGridBagLayoutManagerEnvironmental = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.EnvironmentalObjectivesGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this._environmentalObjectivesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._maintenanceGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._maintenanceDataset = new TordaRia.Obvotra.Data.MaintenanceDataset();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this._temperatureLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ultraExpandableGroupBoxEconomic = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBoxEnvironmental = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBoxInfrastructure = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.InfrastructureObjectivesGroupBoxPanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this._infrastructureObjectivesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._maintenanceInfrastructureGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraGridBagLayoutManagerInfrastructure = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this._summaryDataset = new TordaRia.Obvotra.Data.SummaryDataset();
            this._totalScorePanel = new System.Windows.Forms.Panel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this._finalScoreGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);

            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._objectivesDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManagerEconomic)).BeginInit();
            this.EconomicObjectivesGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._objectivesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManagerEnvironmental)).BeginInit();
            this.EnvironmentalObjectivesGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._environmentalObjectivesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxEconomic)).BeginInit();
            this.ultraExpandableGroupBoxEconomic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxEnvironmental)).BeginInit();
            this.ultraExpandableGroupBoxEnvironmental.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxInfrastructure)).BeginInit();
            this.ultraExpandableGroupBoxInfrastructure.SuspendLayout();
            this.InfrastructureObjectivesGroupBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._infrastructureObjectivesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceInfrastructureGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManagerInfrastructure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._summaryDataset)).BeginInit();
            this._totalScorePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._finalScoreGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // _description
            // 
            this._description.Location = new System.Drawing.Point(22, 8);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(980, 72);
            this._description.Text = "For Environmental and Infrastructure objectives weighted scores, input the most " +
                "conservative (lowest) value for candidate materials contributing to the blend.";
            // 
            // _ultraNumericEditor
            // 
            this._ultraNumericEditor.Location = new System.Drawing.Point(20, 20);
            this._ultraNumericEditor.MaskInput = "{LOC}n,nnn.nn";
            this._ultraNumericEditor.Name = "_ultraNumericEditor";
            this._ultraNumericEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._ultraNumericEditor.Size = new System.Drawing.Size(100, 22);
            this._ultraNumericEditor.TabIndex = 14;
            this._ultraNumericEditor.Visible = false;
            // 
            // _objectivesDataset
            // 
            this._objectivesDataset.DataSetName = "ObjectivesDataset";
            this._objectivesDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // _materialDataset
            // 
            this._materialDataset.DataSetName = "MaterialDataset";
            this._materialDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // ultraGridBagLayoutManagerEconomic
            // 
            this.ultraGridBagLayoutManagerEconomic.ContainerControl = this.EconomicObjectivesGroupBoxPanel;
            // 
            // EconomicObjectivesGroupBoxPanel
            // 
            this.EconomicObjectivesGroupBoxPanel.Controls.Add(this._objectivesGrid);
            this.EconomicObjectivesGroupBoxPanel.Controls.Add(this._materialGrid);
            this.EconomicObjectivesGroupBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EconomicObjectivesGroupBoxPanel.Location = new System.Drawing.Point(3, 19);
            this.EconomicObjectivesGroupBoxPanel.Name = "EconomicObjectivesGroupBoxPanel";
            this.EconomicObjectivesGroupBoxPanel.Size = new System.Drawing.Size(990, 146);
            this.EconomicObjectivesGroupBoxPanel.TabIndex = 0;
            // 
            // _objectivesGrid
            // 
            this._objectivesGrid.DataMember = "Objectives";
            this._objectivesGrid.DataSource = this._objectivesDataset;
            appearance1.BackColor = System.Drawing.Color.White;
            this._objectivesGrid.DisplayLayout.Appearance = appearance1;
            this._objectivesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            _objectivesGridBand.ColHeadersVisible = false;
            _objectivesGridBand_Column2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _objectivesGridBand_Column2.Header.VisiblePosition = 0;
            _objectivesGridBand_Column2.MinWidth = 100;
            _objectivesGridBand_Column2.Width = 100;
            _objectivesGridBand_Column3.AutoEdit = false;
            _objectivesGridBand_Column3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _objectivesGridBand_Column3.Header.VisiblePosition = 1;
            _objectivesGridBand_Column3.Hidden = true;
            _objectivesGridBand_Column3.MinWidth = 100;
            _objectivesGridBand_Column3.Width = 100;
            _objectivesGridBand_Column7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance13.TextHAlign = Infragistics.Win.HAlign.Right;
            _objectivesGridBand_Column7.CellAppearance = appearance13;
            _objectivesGridBand_Column7.Format = "N2";
            _objectivesGridBand_Column7.Header.VisiblePosition = 2;
            _objectivesGridBand_Column7.MaxValue = 100;
            _objectivesGridBand_Column7.MinValue = 0;
            _objectivesGridBand_Column7.MinWidth = 60;
            _objectivesGridBand_Column7.Width = 74;
            _objectivesGridBand_Column5.Header.VisiblePosition = 3;
            _objectivesGridBand_Column5.Hidden = true;
            _objectivesGridBand_Column8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _objectivesGridBand_Column8.Header.VisiblePosition = 4;
            _objectivesGridBand_Column8.Hidden = true;
            _objectivesGridBand_Column8.Width = 40;
            _objectivesGridBand_Column4.Header.VisiblePosition = 5;
            _objectivesGridBand.Columns.AddRange(new object[] {
            _objectivesGridBand_Column2,
            _objectivesGridBand_Column3,
            _objectivesGridBand_Column7,
            _objectivesGridBand_Column5,
            _objectivesGridBand_Column8,
            _objectivesGridBand_Column4});
            _objectivesGridBand.Header.Caption = "Economic Objectives";
            _objectivesGridBand.HeaderVisible = true;
            _objectivesGridBand.Indentation = 0;
            _objectivesGridBand.SummaryFooterCaption = "";
            _operationalObjectivesBand.ColHeadersVisible = false;
            _operationalObjectivesBand_Column1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _operationalObjectivesBand_Column1.Header.VisiblePosition = 0;
            _operationalObjectivesBand_Column3.Header.VisiblePosition = 1;
            _operationalObjectivesBand_Column3.Hidden = true;
            _operationalObjectivesBand_Column5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _operationalObjectivesBand_Column5.Header.VisiblePosition = 2;
            _operationalObjectivesBand_Column5.Hidden = true;
            appearance11.TextHAlign = Infragistics.Win.HAlign.Center;
            _operationalObjectivesBand_Column2.CellAppearance = appearance11;
            _operationalObjectivesBand_Column2.Header.VisiblePosition = 3;
            _operationalObjectivesBand.Columns.AddRange(new object[] {
            _operationalObjectivesBand_Column1,
            _operationalObjectivesBand_Column3,
            _operationalObjectivesBand_Column5,
            _operationalObjectivesBand_Column2});
            _operationalObjectivesBand.Indentation = 30;
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BorderColor = System.Drawing.Color.White;
            appearance14.TextHAlign = Infragistics.Win.HAlign.Right;
            summarySettings1.Appearance = appearance14;
            summarySettings1.DisplayFormat = "{0} Total*";
            summarySettings1.GroupBySummaryValueAppearance = appearance15;
            appearance9.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance9.BorderColor = System.Drawing.Color.WhiteSmoke;
            appearance9.TextHAlign = Infragistics.Win.HAlign.Center;
            summarySettings2.Appearance = appearance9;
            summarySettings2.DisplayFormat = "{0}";
            summarySettings2.GroupBySummaryValueAppearance = appearance17;
            _operationalObjectivesBand.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1,
            summarySettings2});
            this._objectivesGrid.DisplayLayout.BandsSerializer.Add(_objectivesGridBand);
            this._objectivesGrid.DisplayLayout.BandsSerializer.Add(_operationalObjectivesBand);
            this._objectivesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._objectivesGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._objectivesGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._objectivesGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._objectivesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._objectivesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this._objectivesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._objectivesGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance20.BackColor = System.Drawing.Color.Transparent;
            this._objectivesGrid.DisplayLayout.Override.CardAreaAppearance = appearance20;
            this._objectivesGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this._objectivesGrid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.FontData.BoldAsString = "True";
            appearance21.FontData.Name = "Arial";
            appearance21.FontData.SizeInPoints = 8F;
            appearance21.ForeColor = System.Drawing.Color.White;
            appearance21.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._objectivesGrid.DisplayLayout.Override.HeaderAppearance = appearance21;
            appearance74.BackColor = System.Drawing.Color.AliceBlue;
            appearance74.BorderColor = System.Drawing.Color.AliceBlue;
            this._objectivesGrid.DisplayLayout.Override.RowAlternateAppearance = appearance74;
            appearance102.BackColor = System.Drawing.Color.White;
            appearance102.BorderColor = System.Drawing.Color.White;
            this._objectivesGrid.DisplayLayout.Override.RowAppearance = appearance102;
            appearance103.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance103.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance103.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._objectivesGrid.DisplayLayout.Override.RowSelectorAppearance = appearance103;
            this._objectivesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._objectivesGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance104.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance104.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance104.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._objectivesGrid.DisplayLayout.Override.SelectedRowAppearance = appearance104;
            this._objectivesGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._objectivesGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._objectivesGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance107.BorderColor = System.Drawing.Color.Transparent;
            this._objectivesGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance107;
            this._objectivesGrid.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this._objectivesGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this._objectivesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._objectivesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._objectivesGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            gridBagConstraint2.Anchor = Infragistics.Win.Layout.AnchorType.South;
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Vertical;
            gridBagConstraint2.OriginX = 0;
            gridBagConstraint2.OriginY = 0;
            gridBagConstraint2.WeightY = 1F;
            this.ultraGridBagLayoutManagerEconomic.SetGridBagConstraint(this._objectivesGrid, gridBagConstraint2);
            this._objectivesGrid.Location = new System.Drawing.Point(0, 0);
            this._objectivesGrid.Name = "_objectivesGrid";
            this.ultraGridBagLayoutManagerEconomic.SetPreferredSize(this._objectivesGrid, new System.Drawing.Size(215, 70));
            this._objectivesGrid.Size = new System.Drawing.Size(215, 146);
            this._objectivesGrid.TabIndex = 7;
            // 
            // _materialGrid
            // 
            this._materialGrid.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this._materialGrid.DataMember = "Material";
            this._materialGrid.DataSource = this._materialDataset;
            appearance27.BackColor = System.Drawing.Color.White;
            this._materialGrid.DisplayLayout.Appearance = appearance27;
            _materialGridBand_Column3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _materialGridBand_Column3.Header.Caption = "Info";
            _materialGridBand_Column3.Header.Fixed = true;
            _materialGridBand_Column3.Header.VisiblePosition = 0;
            _materialGridBand_Column3.MinWidth = 320;
            _materialGridBand_Column3.Width = 320;
            _materialGridBand_Column4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _materialGridBand_Column4.Header.Fixed = true;
            _materialGridBand_Column4.Header.VisiblePosition = 1;
            _materialGridBand_Column4.Hidden = true;
            _materialGridBand_Column4.MinWidth = 100;
            _materialGridBand_Column4.Width = 150;
            _materialGridBand_Column5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance69.TextHAlign = Infragistics.Win.HAlign.Center;
            _materialGridBand_Column5.CellAppearance = appearance69;
            _materialGridBand_Column5.Format = "";
            _materialGridBand_Column5.Header.VisiblePosition = 2;
            _materialGridBand_Column5.MinWidth = 51;
            _materialGridBand_Column5.Width = 90;
            _materialGridBand_Column6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance70.TextHAlign = Infragistics.Win.HAlign.Center;
            _materialGridBand_Column6.CellAppearance = appearance70;
            _materialGridBand_Column6.Format = "";
            _materialGridBand_Column6.Header.VisiblePosition = 4;
            _materialGridBand_Column6.MinWidth = 51;
            _materialGridBand_Column6.Width = 90;
            _materialGridBand_Column7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance71.TextHAlign = Infragistics.Win.HAlign.Center;
            _materialGridBand_Column7.CellAppearance = appearance71;
            _materialGridBand_Column7.Format = "";
            _materialGridBand_Column7.Header.VisiblePosition = 3;
            _materialGridBand_Column7.MinWidth = 51;
            _materialGridBand_Column7.Width = 90;
            _materialGridBand_Column8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance72.TextHAlign = Infragistics.Win.HAlign.Center;
            _materialGridBand_Column8.CellAppearance = appearance72;
            _materialGridBand_Column8.Format = "";
            _materialGridBand_Column8.Header.VisiblePosition = 5;
            _materialGridBand_Column8.MinWidth = 51;
            _materialGridBand_Column8.Width = 90;
            _materialGridBand_Column9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance73.TextHAlign = Infragistics.Win.HAlign.Center;
            _materialGridBand_Column9.CellAppearance = appearance73;
            _materialGridBand_Column9.Format = "";
            _materialGridBand_Column9.Header.VisiblePosition = 6;
            _materialGridBand_Column9.MinWidth = 51;
            _materialGridBand_Column9.Width = 90;
            _materialGridBand_Column10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance75.TextHAlign = Infragistics.Win.HAlign.Center;
            _materialGridBand_Column10.CellAppearance = appearance75;
            _materialGridBand_Column10.Format = "";
            _materialGridBand_Column10.Header.VisiblePosition = 7;
            _materialGridBand_Column10.MinWidth = 70;
            _materialGridBand_Column10.Width = 70;
            _materialGridBand_Column11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _materialGridBand_Column11.Header.VisiblePosition = 8;
            _materialGridBand_Column11.Hidden = true;
            _materialGridBand.Columns.AddRange(new object[] {
            _materialGridBand_Column3,
            _materialGridBand_Column4,
            _materialGridBand_Column5,
            _materialGridBand_Column6,
            _materialGridBand_Column7,
            _materialGridBand_Column8,
            _materialGridBand_Column9,
            _materialGridBand_Column10,
            _materialGridBand_Column11});
            _materialGridBand.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            this._materialGrid.DisplayLayout.BandsSerializer.Add(_materialGridBand);
            this._materialGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._materialGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._materialGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._materialGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._materialGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._materialGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._materialGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance78.BackColor = System.Drawing.Color.Transparent;
            this._materialGrid.DisplayLayout.Override.CardAreaAppearance = appearance78;
            appearance79.BorderColor = System.Drawing.Color.LightGray;
            this._materialGrid.DisplayLayout.Override.CellAppearance = appearance79;
            this._materialGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this._materialGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            this._materialGrid.DisplayLayout.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            appearance80.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance80.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance80.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance80.FontData.BoldAsString = "True";
            appearance80.FontData.Name = "Arial";
            appearance80.FontData.SizeInPoints = 8F;
            appearance80.ForeColor = System.Drawing.Color.White;
            appearance80.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._materialGrid.DisplayLayout.Override.HeaderAppearance = appearance80;
            this._materialGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            appearance81.BackColor = System.Drawing.Color.AliceBlue;
            appearance81.BorderColor = System.Drawing.Color.AliceBlue;
            this._materialGrid.DisplayLayout.Override.RowAlternateAppearance = appearance81;
            appearance82.BackColor = System.Drawing.Color.White;
            appearance82.BorderColor = System.Drawing.Color.White;
            this._materialGrid.DisplayLayout.Override.RowAppearance = appearance82;
            appearance77.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance77.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance77.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._materialGrid.DisplayLayout.Override.RowSelectorAppearance = appearance77;
            this._materialGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._materialGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance83.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance83.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance83.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._materialGrid.DisplayLayout.Override.SelectedRowAppearance = appearance83;
            this._materialGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._materialGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._materialGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._materialGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._materialGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._materialGrid.DisplayLayout.UseFixedHeaders = true;
            this._materialGrid.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.North;
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint3.OriginX = 1;
            gridBagConstraint3.OriginY = 0;
            gridBagConstraint3.WeightX = 1F;
            gridBagConstraint3.WeightY = 1F;
            this.ultraGridBagLayoutManagerEconomic.SetGridBagConstraint(this._materialGrid, gridBagConstraint3);
            this._materialGrid.Location = new System.Drawing.Point(215, 0);
            this._materialGrid.Name = "_materialGrid";
            this.ultraGridBagLayoutManagerEconomic.SetPreferredSize(this._materialGrid, new System.Drawing.Size(600, 120));
            this._materialGrid.Size = new System.Drawing.Size(775, 146);
            this._materialGrid.TabIndex = 6;
            // 
            // ultraGridBagLayoutManagerEnvironmental
            // 
            this.ultraGridBagLayoutManagerEnvironmental.ContainerControl = this.EnvironmentalObjectivesGroupBoxPanel;
            // 
            // EnvironmentalObjectivesGroupBoxPanel
            // 
            this.EnvironmentalObjectivesGroupBoxPanel.Controls.Add(this._environmentalObjectivesGrid);
            this.EnvironmentalObjectivesGroupBoxPanel.Controls.Add(this._maintenanceGrid);
            this.EnvironmentalObjectivesGroupBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EnvironmentalObjectivesGroupBoxPanel.Location = new System.Drawing.Point(3, 19);
            this.EnvironmentalObjectivesGroupBoxPanel.Name = "EnvironmentalObjectivesGroupBoxPanel";
            this.EnvironmentalObjectivesGroupBoxPanel.Size = new System.Drawing.Size(990, 206);
            this.EnvironmentalObjectivesGroupBoxPanel.TabIndex = 0;
            // 
            // _environmentalObjectivesGrid
            // 
            this._environmentalObjectivesGrid.DataMember = "Objectives";
            this._environmentalObjectivesGrid.DataSource = this._objectivesDataset;
            appearance25.BackColor = System.Drawing.Color.White;
            this._environmentalObjectivesGrid.DisplayLayout.Appearance = appearance25;
            this._environmentalObjectivesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            _objectivesGridBand1.ColHeadersVisible = false;
            _objectivesGridBand1_Column2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _objectivesGridBand1_Column2.Header.VisiblePosition = 0;
            _objectivesGridBand1_Column2.MinWidth = 100;
            _objectivesGridBand1_Column2.Width = 100;
            _objectivesGridBand1_Column3.AutoEdit = false;
            _objectivesGridBand1_Column3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _objectivesGridBand1_Column3.Header.VisiblePosition = 1;
            _objectivesGridBand1_Column3.Hidden = true;
            _objectivesGridBand1_Column3.MinWidth = 100;
            _objectivesGridBand1_Column3.Width = 113;
            _objectivesGridBand1_Column7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance29.TextHAlign = Infragistics.Win.HAlign.Right;
            _objectivesGridBand1_Column7.CellAppearance = appearance29;
            _objectivesGridBand1_Column7.Format = "N2";
            _objectivesGridBand1_Column7.Header.VisiblePosition = 2;
            _objectivesGridBand1_Column7.MaxValue = 100;
            _objectivesGridBand1_Column7.MinValue = 0;
            _objectivesGridBand1_Column7.MinWidth = 60;
            _objectivesGridBand1_Column7.Width = 61;
            _objectivesGridBand1_Column5.Header.VisiblePosition = 3;
            _objectivesGridBand1_Column5.Hidden = true;
            _objectivesGridBand1_Column5.Width = 13;
            _objectivesGridBand1_Column8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _objectivesGridBand1_Column8.Header.VisiblePosition = 4;
            _objectivesGridBand1_Column8.Hidden = true;
            _objectivesGridBand1_Column4.Header.VisiblePosition = 5;
            _objectivesGridBand1.Columns.AddRange(new object[] {
            _objectivesGridBand1_Column2,
            _objectivesGridBand1_Column3,
            _objectivesGridBand1_Column7,
            _objectivesGridBand1_Column5,
            _objectivesGridBand1_Column8,
            _objectivesGridBand1_Column4});
            _objectivesGridBand1.Header.Caption = "Environmental Objectives";
            _objectivesGridBand1.HeaderVisible = true;
            _objectivesGridBand1.Indentation = 0;
            _objectivesGridBand1.SummaryFooterCaption = "";
            _operationalObjectivesBand1.ColHeadersVisible = false;
            _operationalObjectivesBand1_Column1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _operationalObjectivesBand1_Column1.Header.VisiblePosition = 0;
            _operationalObjectivesBand1_Column1.Width = 139;
            _operationalObjectivesBand1_Column3.Header.VisiblePosition = 1;
            _operationalObjectivesBand1_Column3.Hidden = true;
            _operationalObjectivesBand1_Column3.Width = 44;
            _operationalObjectivesBand1_Column5.Header.VisiblePosition = 2;
            _operationalObjectivesBand1_Column5.Hidden = true;
            _operationalObjectivesBand1_Column5.Width = 139;
            appearance31.TextHAlign = Infragistics.Win.HAlign.Right;
            _operationalObjectivesBand1_Column2.CellAppearance = appearance31;
            _operationalObjectivesBand1_Column2.Format = "N2";
            _operationalObjectivesBand1_Column2.Header.VisiblePosition = 3;
            _operationalObjectivesBand1_Column2.MaxWidth = 50;
            _operationalObjectivesBand1_Column2.MinWidth = 42;
            _operationalObjectivesBand1_Column2.Width = 42;
            _operationalObjectivesBand1.Columns.AddRange(new object[] {
            _operationalObjectivesBand1_Column1,
            _operationalObjectivesBand1_Column3,
            _operationalObjectivesBand1_Column5,
            _operationalObjectivesBand1_Column2});
            _operationalObjectivesBand1.Header.Caption = "Operational Objectives";
            _operationalObjectivesBand1.HeaderVisible = true;
            _operationalObjectivesBand1.Indentation = 0;
            this._environmentalObjectivesGrid.DisplayLayout.BandsSerializer.Add(_objectivesGridBand1);
            this._environmentalObjectivesGrid.DisplayLayout.BandsSerializer.Add(_operationalObjectivesBand1);
            this._environmentalObjectivesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._environmentalObjectivesGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._environmentalObjectivesGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._environmentalObjectivesGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._environmentalObjectivesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._environmentalObjectivesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this._environmentalObjectivesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._environmentalObjectivesGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.Color.Transparent;
            this._environmentalObjectivesGrid.DisplayLayout.Override.CardAreaAppearance = appearance33;
            this._environmentalObjectivesGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this._environmentalObjectivesGrid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            appearance34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance34.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance34.FontData.BoldAsString = "True";
            appearance34.FontData.Name = "Arial";
            appearance34.FontData.SizeInPoints = 8F;
            appearance34.ForeColor = System.Drawing.Color.White;
            appearance34.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._environmentalObjectivesGrid.DisplayLayout.Override.HeaderAppearance = appearance34;
            appearance85.BackColor = System.Drawing.Color.AliceBlue;
            appearance85.BorderColor = System.Drawing.Color.AliceBlue;
            this._environmentalObjectivesGrid.DisplayLayout.Override.RowAlternateAppearance = appearance85;
            appearance87.BackColor = System.Drawing.Color.White;
            appearance87.BorderColor = System.Drawing.Color.White;
            this._environmentalObjectivesGrid.DisplayLayout.Override.RowAppearance = appearance87;
            appearance89.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance89.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance89.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._environmentalObjectivesGrid.DisplayLayout.Override.RowSelectorAppearance = appearance89;
            this._environmentalObjectivesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._environmentalObjectivesGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance90.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance90.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance90.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._environmentalObjectivesGrid.DisplayLayout.Override.SelectedRowAppearance = appearance90;
            this._environmentalObjectivesGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._environmentalObjectivesGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._environmentalObjectivesGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance93.BorderColor = System.Drawing.Color.Transparent;
            this._environmentalObjectivesGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance93;
            this._environmentalObjectivesGrid.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this._environmentalObjectivesGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this._environmentalObjectivesGrid.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            this._environmentalObjectivesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._environmentalObjectivesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._environmentalObjectivesGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            gridBagConstraint4.Anchor = Infragistics.Win.Layout.AnchorType.South;
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Vertical;
            gridBagConstraint4.OriginX = 0;
            gridBagConstraint4.OriginY = 0;
            gridBagConstraint4.WeightY = 1F;
            this.ultraGridBagLayoutManagerEnvironmental.SetGridBagConstraint(this._environmentalObjectivesGrid, gridBagConstraint4);
            this._environmentalObjectivesGrid.Location = new System.Drawing.Point(0, 0);
            this._environmentalObjectivesGrid.Name = "_environmentalObjectivesGrid";
            this.ultraGridBagLayoutManagerEnvironmental.SetPreferredSize(this._environmentalObjectivesGrid, new System.Drawing.Size(385, 182));
            this._environmentalObjectivesGrid.Size = new System.Drawing.Size(385, 206);
            this._environmentalObjectivesGrid.TabIndex = 8;
            // 
            // _maintenanceGrid
            // 
            this._maintenanceGrid.DataMember = "MaintenanceSummary";
            this._maintenanceGrid.DataSource = this._maintenanceDataset;
            appearance28.BackColor = System.Drawing.Color.White;
            this._maintenanceGrid.DisplayLayout.Appearance = appearance28;
            _maintenanceGridBand_Column1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _maintenanceGridBand_Column1.Header.Caption = "Info";
            _maintenanceGridBand_Column1.Header.Fixed = true;
            _maintenanceGridBand_Column1.Header.VisiblePosition = 0;
            _maintenanceGridBand_Column1.MaxWidth = 150;
            _maintenanceGridBand_Column1.MinWidth = 150;
            _maintenanceGridBand_Column1.Width = 150;
            _maintenanceGridBand_Column2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _maintenanceGridBand_Column2.Header.VisiblePosition = 1;
            _maintenanceGridBand_Column2.Hidden = true;
            _maintenanceGridBand_Column2.MaxWidth = 195;
            _maintenanceGridBand_Column2.MinWidth = 190;
            _maintenanceGridBand_Column2.Width = 190;
            _maintenanceGridBand_Column3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _maintenanceGridBand_Column3.Header.VisiblePosition = 2;
            _maintenanceGridBand_Column3.Hidden = true;
            _maintenanceGridBand_Column3.MaxWidth = 195;
            _maintenanceGridBand_Column3.MinWidth = 190;
            _maintenanceGridBand_Column3.Width = 190;
            _maintenanceGridBand_Column4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance39.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceGridBand_Column4.CellAppearance = appearance39;
            _maintenanceGridBand_Column4.Format = "N2";
            _maintenanceGridBand_Column4.Header.VisiblePosition = 3;
            _maintenanceGridBand_Column4.MinWidth = 50;
            _maintenanceGridBand_Column4.Width = 90;
            _maintenanceGridBand_Column5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance40.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceGridBand_Column5.CellAppearance = appearance40;
            _maintenanceGridBand_Column5.Format = "N2";
            _maintenanceGridBand_Column5.Header.VisiblePosition = 4;
            _maintenanceGridBand_Column5.MinWidth = 50;
            _maintenanceGridBand_Column5.Width = 86;
            _maintenanceGridBand_Column6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance41.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceGridBand_Column6.CellAppearance = appearance41;
            _maintenanceGridBand_Column6.Format = "N2";
            _maintenanceGridBand_Column6.Header.VisiblePosition = 5;
            _maintenanceGridBand_Column6.MinWidth = 50;
            _maintenanceGridBand_Column6.Width = 59;
            _maintenanceGridBand_Column7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance42.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceGridBand_Column7.CellAppearance = appearance42;
            _maintenanceGridBand_Column7.Format = "N2";
            _maintenanceGridBand_Column7.Header.VisiblePosition = 6;
            _maintenanceGridBand_Column7.MinWidth = 50;
            _maintenanceGridBand_Column7.Width = 59;
            _maintenanceGridBand_Column8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance43.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceGridBand_Column8.CellAppearance = appearance43;
            _maintenanceGridBand_Column8.Format = "N2";
            _maintenanceGridBand_Column8.Header.VisiblePosition = 7;
            _maintenanceGridBand_Column8.MinWidth = 50;
            _maintenanceGridBand_Column8.Width = 59;
            _maintenanceGridBand_Column9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance44.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceGridBand_Column9.CellAppearance = appearance44;
            _maintenanceGridBand_Column9.Format = "N2";
            _maintenanceGridBand_Column9.Header.VisiblePosition = 8;
            _maintenanceGridBand_Column9.MinWidth = 50;
            _maintenanceGridBand_Column9.Width = 59;
            _maintenanceGridBand_Column10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance45.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceGridBand_Column10.CellAppearance = appearance45;
            _maintenanceGridBand_Column10.Format = "N2";
            _maintenanceGridBand_Column10.Header.VisiblePosition = 9;
            _maintenanceGridBand_Column10.MinWidth = 50;
            _maintenanceGridBand_Column10.Width = 59;
            _maintenanceGridBand_Column11.Header.VisiblePosition = 10;
            _maintenanceGridBand_Column11.Hidden = true;
            _maintenanceGridBand_Column11.Width = 89;
            _maintenanceGridBand.Columns.AddRange(new object[] {
            _maintenanceGridBand_Column1,
            _maintenanceGridBand_Column2,
            _maintenanceGridBand_Column3,
            _maintenanceGridBand_Column4,
            _maintenanceGridBand_Column5,
            _maintenanceGridBand_Column6,
            _maintenanceGridBand_Column7,
            _maintenanceGridBand_Column8,
            _maintenanceGridBand_Column9,
            _maintenanceGridBand_Column10,
            _maintenanceGridBand_Column11});
            _maintenanceGridBand.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this._maintenanceGrid.DisplayLayout.BandsSerializer.Add(_maintenanceGridBand);
            this._maintenanceGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._maintenanceGrid.DisplayLayout.GroupByBox.Hidden = true;
            this._maintenanceGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._maintenanceGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._maintenanceGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._maintenanceGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._maintenanceGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance46.BackColor = System.Drawing.Color.Transparent;
            this._maintenanceGrid.DisplayLayout.Override.CardAreaAppearance = appearance46;
            appearance47.BorderColor = System.Drawing.Color.LightGray;
            this._maintenanceGrid.DisplayLayout.Override.CellAppearance = appearance47;
            this._maintenanceGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this._maintenanceGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            this._maintenanceGrid.DisplayLayout.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            appearance48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance48.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance48.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance48.FontData.BoldAsString = "True";
            appearance48.FontData.Name = "Arial";
            appearance48.FontData.SizeInPoints = 8F;
            appearance48.ForeColor = System.Drawing.Color.White;
            appearance48.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._maintenanceGrid.DisplayLayout.Override.HeaderAppearance = appearance48;
            this._maintenanceGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            appearance49.BackColor = System.Drawing.Color.AliceBlue;
            appearance49.BorderColor = System.Drawing.Color.AliceBlue;
            this._maintenanceGrid.DisplayLayout.Override.RowAlternateAppearance = appearance49;
            appearance50.BorderColor = System.Drawing.Color.White;
            this._maintenanceGrid.DisplayLayout.Override.RowAppearance = appearance50;
            appearance51.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance51.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._maintenanceGrid.DisplayLayout.Override.RowSelectorAppearance = appearance51;
            this._maintenanceGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._maintenanceGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance52.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance52.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._maintenanceGrid.DisplayLayout.Override.SelectedRowAppearance = appearance52;
            this._maintenanceGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._maintenanceGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._maintenanceGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance55.BorderColor = System.Drawing.Color.Transparent;
            this._maintenanceGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance55;
            this._maintenanceGrid.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance56.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance56.BorderColor = System.Drawing.Color.LightGray;
            appearance56.TextHAlign = Infragistics.Win.HAlign.Center;
            this._maintenanceGrid.DisplayLayout.Override.SummaryValueAppearance = appearance56;
            this._maintenanceGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._maintenanceGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._maintenanceGrid.DisplayLayout.UseFixedHeaders = true;
            this._maintenanceGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._maintenanceGrid.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint5.Anchor = Infragistics.Win.Layout.AnchorType.North;
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint5.OriginX = 1;
            gridBagConstraint5.OriginY = 0;
            gridBagConstraint5.WeightX = 1F;
            gridBagConstraint5.WeightY = 1F;
            this.ultraGridBagLayoutManagerEnvironmental.SetGridBagConstraint(this._maintenanceGrid, gridBagConstraint5);
            this._maintenanceGrid.Location = new System.Drawing.Point(385, 0);
            this._maintenanceGrid.Name = "_maintenanceGrid";
            this.ultraGridBagLayoutManagerEnvironmental.SetPreferredSize(this._maintenanceGrid, new System.Drawing.Size(344, 186));
            this._maintenanceGrid.Size = new System.Drawing.Size(605, 206);
            this._maintenanceGrid.TabIndex = 10;
            this._maintenanceGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleCellChange);
            this._maintenanceGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.HandleInitializeLayout);
            // 
            // _maintenanceDataset
            // 
            this._maintenanceDataset.DataSetName = "MaintenanceDataset";
            this._maintenanceDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 20);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(1106, 162);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // _temperatureLabel
            // 
            appearance88.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance88.TextVAlign = Infragistics.Win.VAlign.Middle;
            this._temperatureLabel.Appearance = appearance88;
            this._temperatureLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._temperatureLabel.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._temperatureLabel.Location = new System.Drawing.Point(14, 0);
            this._temperatureLabel.Name = "_temperatureLabel";
            this._temperatureLabel.Size = new System.Drawing.Size(996, 10);
            this._temperatureLabel.TabIndex = 9;
            this._temperatureLabel.Text = "Temperature";
            // 
            // ultraExpandableGroupBoxEconomic
            // 
            this.ultraExpandableGroupBoxEconomic.Controls.Add(this.EconomicObjectivesGroupBoxPanel);
            this.ultraExpandableGroupBoxEconomic.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraExpandableGroupBoxEconomic.ExpandedSize = new System.Drawing.Size(1016, 169);
            this.ultraExpandableGroupBoxEconomic.Location = new System.Drawing.Point(14, 10);
            this.ultraExpandableGroupBoxEconomic.Name = "ultraExpandableGroupBoxEconomic";
            this.ultraExpandableGroupBoxEconomic.Size = new System.Drawing.Size(996, 168);
            this.ultraExpandableGroupBoxEconomic.SupportThemes = false;
            this.ultraExpandableGroupBoxEconomic.TabIndex = 10;
            this.ultraExpandableGroupBoxEconomic.Text = "Economic";
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxEnvironmental
            // 
            this.ultraExpandableGroupBoxEnvironmental.Controls.Add(this.EnvironmentalObjectivesGroupBoxPanel);
            this.ultraExpandableGroupBoxEnvironmental.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraExpandableGroupBoxEnvironmental.ExpandedSize = new System.Drawing.Size(1112, 160);
            this.ultraExpandableGroupBoxEnvironmental.Location = new System.Drawing.Point(14, 178);
            this.ultraExpandableGroupBoxEnvironmental.Name = "ultraExpandableGroupBoxEnvironmental";
            this.ultraExpandableGroupBoxEnvironmental.Size = new System.Drawing.Size(996, 228);
            this.ultraExpandableGroupBoxEnvironmental.SupportThemes = false;
            this.ultraExpandableGroupBoxEnvironmental.TabIndex = 11;
            this.ultraExpandableGroupBoxEnvironmental.Text = "Environmental";
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxInfrastructure
            // 
            this.ultraExpandableGroupBoxInfrastructure.Controls.Add(this.InfrastructureObjectivesGroupBoxPanel);
            this.ultraExpandableGroupBoxInfrastructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxInfrastructure.ExpandedSize = new System.Drawing.Size(1112, 50);
            this.ultraExpandableGroupBoxInfrastructure.Location = new System.Drawing.Point(14, 406);
            this.ultraExpandableGroupBoxInfrastructure.Name = "ultraExpandableGroupBoxInfrastructure";
            this.ultraExpandableGroupBoxInfrastructure.Size = new System.Drawing.Size(996, 269);
            this.ultraExpandableGroupBoxInfrastructure.SupportThemes = false;
            this.ultraExpandableGroupBoxInfrastructure.TabIndex = 13;
            this.ultraExpandableGroupBoxInfrastructure.Text = "Infrastructure";
            // 
            // InfrastructureObjectivesGroupBoxPanel
            // 
            this.InfrastructureObjectivesGroupBoxPanel.Controls.Add(this._infrastructureObjectivesGrid);
            this.InfrastructureObjectivesGroupBoxPanel.Controls.Add(this._maintenanceInfrastructureGrid);
            this.InfrastructureObjectivesGroupBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfrastructureObjectivesGroupBoxPanel.Location = new System.Drawing.Point(3, 19);
            this.InfrastructureObjectivesGroupBoxPanel.Name = "InfrastructureObjectivesGroupBoxPanel";
            this.InfrastructureObjectivesGroupBoxPanel.Size = new System.Drawing.Size(990, 247);
            this.InfrastructureObjectivesGroupBoxPanel.TabIndex = 0;
            // 
            // _infrastructureObjectivesGrid
            // 
            this._infrastructureObjectivesGrid.DataMember = "Objectives";
            this._infrastructureObjectivesGrid.DataSource = this._objectivesDataset;
            appearance95.BackColor = System.Drawing.Color.White;
            this._infrastructureObjectivesGrid.DisplayLayout.Appearance = appearance95;
            this._infrastructureObjectivesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            _objectivesGridBand1_1.ColHeadersVisible = false;
            _objectivesGridBand1_1_Column2.Header.VisiblePosition = 0;
            _objectivesGridBand1_1_Column2.MinWidth = 100;
            _objectivesGridBand1_1_Column2.Width = 124;
            _objectivesGridBand1_1_Column3.Header.VisiblePosition = 1;
            _objectivesGridBand1_1_Column3.Hidden = true;
            _objectivesGridBand1_1_Column3.Width = 110;
            appearance96.TextHAlign = Infragistics.Win.HAlign.Right;
            _objectivesGridBand1_1_Column7.CellAppearance = appearance96;
            _objectivesGridBand1_1_Column7.Format = "N2";
            _objectivesGridBand1_1_Column7.Header.VisiblePosition = 2;
            _objectivesGridBand1_1_Column7.MinWidth = 60;
            _objectivesGridBand1_1_Column7.Width = 67;
            _objectivesGridBand1_1_Column5.Header.VisiblePosition = 3;
            _objectivesGridBand1_1_Column5.Hidden = true;
            _objectivesGridBand1_1_Column5.Width = 141;
            _objectivesGridBand1_1_Column8.Header.VisiblePosition = 4;
            _objectivesGridBand1_1_Column8.Hidden = true;
            _objectivesGridBand1_1_Column8.Width = 69;
            _objectivesGridBand1_1_Column4.Header.VisiblePosition = 5;
            _objectivesGridBand1_1.Columns.AddRange(new object[] {
            _objectivesGridBand1_1_Column2,
            _objectivesGridBand1_1_Column3,
            _objectivesGridBand1_1_Column7,
            _objectivesGridBand1_1_Column5,
            _objectivesGridBand1_1_Column8,
            _objectivesGridBand1_1_Column4});
            _objectivesGridBand1_1.Header.Caption = "Infrastructure Objectives";
            _objectivesGridBand1_1.HeaderVisible = true;
            _objectivesGridBand1_1.Indentation = 0;
            _operationalObjectivesBand1_1.ColHeadersVisible = false;
            _operationalObjectivesBand1_1_Column1.Header.VisiblePosition = 0;
            _operationalObjectivesBand1_1_Column1.Width = 117;
            _operationalObjectivesBand1_1_Column3.Header.VisiblePosition = 1;
            _operationalObjectivesBand1_1_Column3.Hidden = true;
            _operationalObjectivesBand1_1_Column3.Width = 59;
            _operationalObjectivesBand1_1_Column5.Header.VisiblePosition = 2;
            _operationalObjectivesBand1_1_Column5.Hidden = true;
            _operationalObjectivesBand1_1_Column5.Width = 65;
            _operationalObjectivesBand1_1_Column2.Format = "N2";
            _operationalObjectivesBand1_1_Column2.Header.VisiblePosition = 3;
            _operationalObjectivesBand1_1_Column2.MaxWidth = 50;
            _operationalObjectivesBand1_1_Column2.MinWidth = 40;
            _operationalObjectivesBand1_1_Column2.Width = 40;
            _operationalObjectivesBand1_1.Columns.AddRange(new object[] {
            _operationalObjectivesBand1_1_Column1,
            _operationalObjectivesBand1_1_Column3,
            _operationalObjectivesBand1_1_Column5,
            _operationalObjectivesBand1_1_Column2});
            _operationalObjectivesBand1_1.Header.Caption = "Operational Objectives";
            _operationalObjectivesBand1_1.HeaderVisible = true;
            _operationalObjectivesBand1_1.Indentation = 0;
            this._infrastructureObjectivesGrid.DisplayLayout.BandsSerializer.Add(_objectivesGridBand1_1);
            this._infrastructureObjectivesGrid.DisplayLayout.BandsSerializer.Add(_operationalObjectivesBand1_1);
            this._infrastructureObjectivesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._infrastructureObjectivesGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._infrastructureObjectivesGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance108.BackColor = System.Drawing.Color.Transparent;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.CardAreaAppearance = appearance108;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            appearance109.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance109.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance109.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance109.FontData.BoldAsString = "True";
            appearance109.FontData.Name = "Arial";
            appearance109.FontData.SizeInPoints = 8F;
            appearance109.ForeColor = System.Drawing.Color.White;
            appearance109.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.HeaderAppearance = appearance109;
            appearance110.BackColor = System.Drawing.Color.AliceBlue;
            appearance110.BorderColor = System.Drawing.Color.AliceBlue;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.RowAlternateAppearance = appearance110;
            appearance111.BackColor = System.Drawing.Color.White;
            appearance111.BorderColor = System.Drawing.Color.White;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.RowAppearance = appearance111;
            appearance112.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance112.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance112.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.RowSelectorAppearance = appearance112;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance113.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance113.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance113.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.SelectedRowAppearance = appearance113;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._infrastructureObjectivesGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._infrastructureObjectivesGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
            this._infrastructureObjectivesGrid.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            this._infrastructureObjectivesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._infrastructureObjectivesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._infrastructureObjectivesGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            gridBagConstraint6.Anchor = Infragistics.Win.Layout.AnchorType.South;
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Vertical;
            gridBagConstraint6.OriginX = 0;
            gridBagConstraint6.OriginY = 0;
            this.ultraGridBagLayoutManagerInfrastructure.SetGridBagConstraint(this._infrastructureObjectivesGrid, gridBagConstraint6);
            this._infrastructureObjectivesGrid.Location = new System.Drawing.Point(0, 0);
            this._infrastructureObjectivesGrid.Name = "_infrastructureObjectivesGrid";
            this.ultraGridBagLayoutManagerInfrastructure.SetPreferredSize(this._infrastructureObjectivesGrid, new System.Drawing.Size(385, 128));
            this._infrastructureObjectivesGrid.Size = new System.Drawing.Size(385, 247);
            this._infrastructureObjectivesGrid.TabIndex = 13;
            // 
            // _maintenanceInfrastructureGrid
            // 
            this._maintenanceInfrastructureGrid.DataMember = "MaintenanceSummary";
            this._maintenanceInfrastructureGrid.DataSource = this._maintenanceDataset;
            appearance32.BackColor = System.Drawing.Color.White;
            this._maintenanceInfrastructureGrid.DisplayLayout.Appearance = appearance32;
            _maintenanceInfrastructureGridBand_Column1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _maintenanceInfrastructureGridBand_Column1.Header.Caption = "Info";
            _maintenanceInfrastructureGridBand_Column1.Header.Fixed = true;
            _maintenanceInfrastructureGridBand_Column1.Header.VisiblePosition = 0;
            _maintenanceInfrastructureGridBand_Column1.MaxWidth = 145;
            _maintenanceInfrastructureGridBand_Column1.MinWidth = 145;
            _maintenanceInfrastructureGridBand_Column1.Width = 145;
            _maintenanceInfrastructureGridBand_Column2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _maintenanceInfrastructureGridBand_Column2.Header.VisiblePosition = 1;
            _maintenanceInfrastructureGridBand_Column2.Hidden = true;
            _maintenanceInfrastructureGridBand_Column2.MaxWidth = 195;
            _maintenanceInfrastructureGridBand_Column2.MinWidth = 190;
            _maintenanceInfrastructureGridBand_Column2.Width = 190;
            _maintenanceInfrastructureGridBand_Column3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _maintenanceInfrastructureGridBand_Column3.Header.VisiblePosition = 2;
            _maintenanceInfrastructureGridBand_Column3.Hidden = true;
            _maintenanceInfrastructureGridBand_Column3.Width = 137;
            _maintenanceInfrastructureGridBand_Column4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance114.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceInfrastructureGridBand_Column4.CellAppearance = appearance114;
            _maintenanceInfrastructureGridBand_Column4.Format = "N2";
            _maintenanceInfrastructureGridBand_Column4.Header.VisiblePosition = 3;
            _maintenanceInfrastructureGridBand_Column4.MinWidth = 50;
            _maintenanceInfrastructureGridBand_Column4.Width = 77;
            _maintenanceInfrastructureGridBand_Column5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance115.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceInfrastructureGridBand_Column5.CellAppearance = appearance115;
            _maintenanceInfrastructureGridBand_Column5.Format = "N2";
            _maintenanceInfrastructureGridBand_Column5.Header.VisiblePosition = 4;
            _maintenanceInfrastructureGridBand_Column5.MinWidth = 50;
            _maintenanceInfrastructureGridBand_Column5.Width = 84;
            _maintenanceInfrastructureGridBand_Column6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance116.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceInfrastructureGridBand_Column6.CellAppearance = appearance116;
            _maintenanceInfrastructureGridBand_Column6.Format = "N2";
            _maintenanceInfrastructureGridBand_Column6.Header.VisiblePosition = 5;
            _maintenanceInfrastructureGridBand_Column6.MinWidth = 50;
            _maintenanceInfrastructureGridBand_Column6.Width = 59;
            _maintenanceInfrastructureGridBand_Column7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance117.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceInfrastructureGridBand_Column7.CellAppearance = appearance117;
            _maintenanceInfrastructureGridBand_Column7.Format = "N2";
            _maintenanceInfrastructureGridBand_Column7.Header.VisiblePosition = 6;
            _maintenanceInfrastructureGridBand_Column7.MinWidth = 50;
            _maintenanceInfrastructureGridBand_Column7.Width = 59;
            _maintenanceInfrastructureGridBand_Column8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance118.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceInfrastructureGridBand_Column8.CellAppearance = appearance118;
            _maintenanceInfrastructureGridBand_Column8.Format = "N2";
            _maintenanceInfrastructureGridBand_Column8.Header.VisiblePosition = 7;
            _maintenanceInfrastructureGridBand_Column8.MinWidth = 50;
            _maintenanceInfrastructureGridBand_Column8.Width = 59;
            _maintenanceInfrastructureGridBand_Column9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance119.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceInfrastructureGridBand_Column9.CellAppearance = appearance119;
            _maintenanceInfrastructureGridBand_Column9.Format = "N2";
            _maintenanceInfrastructureGridBand_Column9.Header.VisiblePosition = 8;
            _maintenanceInfrastructureGridBand_Column9.MinWidth = 50;
            _maintenanceInfrastructureGridBand_Column9.Width = 59;
            _maintenanceInfrastructureGridBand_Column10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance120.TextHAlign = Infragistics.Win.HAlign.Center;
            _maintenanceInfrastructureGridBand_Column10.CellAppearance = appearance120;
            _maintenanceInfrastructureGridBand_Column10.Format = "N2";
            _maintenanceInfrastructureGridBand_Column10.Header.VisiblePosition = 9;
            _maintenanceInfrastructureGridBand_Column10.MinWidth = 50;
            _maintenanceInfrastructureGridBand_Column10.Width = 59;
            _maintenanceInfrastructureGridBand_Column11.Header.VisiblePosition = 10;
            _maintenanceInfrastructureGridBand_Column11.Hidden = true;
            _maintenanceInfrastructureGridBand_Column11.Width = 95;
            _maintenanceInfrastructureGridBand.Columns.AddRange(new object[] {
            _maintenanceInfrastructureGridBand_Column1,
            _maintenanceInfrastructureGridBand_Column2,
            _maintenanceInfrastructureGridBand_Column3,
            _maintenanceInfrastructureGridBand_Column4,
            _maintenanceInfrastructureGridBand_Column5,
            _maintenanceInfrastructureGridBand_Column6,
            _maintenanceInfrastructureGridBand_Column7,
            _maintenanceInfrastructureGridBand_Column8,
            _maintenanceInfrastructureGridBand_Column9,
            _maintenanceInfrastructureGridBand_Column10,
            _maintenanceInfrastructureGridBand_Column11});
            this._maintenanceInfrastructureGrid.DisplayLayout.BandsSerializer.Add(_maintenanceInfrastructureGridBand);
            this._maintenanceInfrastructureGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._maintenanceInfrastructureGrid.DisplayLayout.GroupByBox.Hidden = true;
            this._maintenanceInfrastructureGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._maintenanceInfrastructureGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance121.BackColor = System.Drawing.Color.Transparent;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.CardAreaAppearance = appearance121;
            appearance122.BorderColor = System.Drawing.Color.LightGray;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.CellAppearance = appearance122;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            appearance53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance53.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance53.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance53.FontData.BoldAsString = "True";
            appearance53.FontData.Name = "Arial";
            appearance53.FontData.SizeInPoints = 8F;
            appearance53.ForeColor = System.Drawing.Color.White;
            appearance53.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.HeaderAppearance = appearance53;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            appearance54.BackColor = System.Drawing.Color.AliceBlue;
            appearance54.BorderColor = System.Drawing.Color.AliceBlue;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.RowAlternateAppearance = appearance54;
            appearance57.BorderColor = System.Drawing.Color.White;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.RowAppearance = appearance57;
            appearance58.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance58.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance58.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.RowSelectorAppearance = appearance58;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance59.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance59.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.SelectedRowAppearance = appearance59;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance60.BorderColor = System.Drawing.Color.Transparent;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance60;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance61.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance61.BorderColor = System.Drawing.Color.LightGray;
            appearance61.TextHAlign = Infragistics.Win.HAlign.Center;
            this._maintenanceInfrastructureGrid.DisplayLayout.Override.SummaryValueAppearance = appearance61;
            this._maintenanceInfrastructureGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._maintenanceInfrastructureGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._maintenanceInfrastructureGrid.DisplayLayout.UseFixedHeaders = true;
            this._maintenanceInfrastructureGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._maintenanceInfrastructureGrid.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.OriginX = 1;
            gridBagConstraint7.OriginY = 0;
            gridBagConstraint7.WeightX = 1F;
            gridBagConstraint7.WeightY = 1F;
            this.ultraGridBagLayoutManagerInfrastructure.SetGridBagConstraint(this._maintenanceInfrastructureGrid, gridBagConstraint7);
            this._maintenanceInfrastructureGrid.Location = new System.Drawing.Point(385, 0);
            this._maintenanceInfrastructureGrid.Name = "_maintenanceInfrastructureGrid";
            this.ultraGridBagLayoutManagerInfrastructure.SetPreferredSize(this._maintenanceInfrastructureGrid, new System.Drawing.Size(632, 206));
            this._maintenanceInfrastructureGrid.Size = new System.Drawing.Size(605, 247);
            this._maintenanceInfrastructureGrid.TabIndex = 11;
            this._maintenanceInfrastructureGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleCellChange);
            this._maintenanceInfrastructureGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.HandleInitializeLayout);
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            // 
            // ultraGridBagLayoutManagerInfrastructure
            // 
            this.ultraGridBagLayoutManagerInfrastructure.ContainerControl = this.InfrastructureObjectivesGroupBoxPanel;
            // 
            // _summaryDataset
            // 
            this._summaryDataset.DataSetName = "SummaryDataset";
            this._summaryDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // _totalScorePanel
            // 
            this._totalScorePanel.Controls.Add(this.ultraLabel1);
            this._totalScorePanel.Controls.Add(this._finalScoreGrid);
            this._totalScorePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._totalScorePanel.DockPadding.Right = 3;
            this._totalScorePanel.Location = new System.Drawing.Point(14, 675);
            this._totalScorePanel.Name = "_totalScorePanel";
            this._totalScorePanel.Size = new System.Drawing.Size(996, 21);
            this._totalScorePanel.TabIndex = 16;
            // 
            // ultraLabel1
            // 
            gridBagConstraint8.Anchor = Infragistics.Win.Layout.AnchorType.South;
            gridBagConstraint8.Insets.Left = 3;
            gridBagConstraint8.OriginX = 0;
            gridBagConstraint8.OriginY = 0;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraLabel1, gridBagConstraint8);
            this.ultraLabel1.Location = new System.Drawing.Point(3, 0);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(385, 23);
            this.ultraLabel1.TabIndex = 17;
            // 
            // _finalScoreGrid
            // 
            this._finalScoreGrid.DataSource = this._summaryDataset;
            appearance62.BackColor = System.Drawing.Color.White;
            this._finalScoreGrid.DisplayLayout.Appearance = appearance62;
            _finalScoreGridBand.ColHeadersVisible = false;
            _finalScoreGridBand_Column2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            _finalScoreGridBand_Column2.Header.VisiblePosition = 0;
            _finalScoreGridBand_Column2.MaxWidth = 165;
            _finalScoreGridBand_Column2.MinWidth = 160;
            _finalScoreGridBand_Column2.Width = 161;
            _finalScoreGridBand_Column4.Format = "N2";
            _finalScoreGridBand_Column4.Header.VisiblePosition = 1;
            _finalScoreGridBand_Column4.Hidden = true;
            _finalScoreGridBand_Column5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance63.TextHAlign = Infragistics.Win.HAlign.Center;
            _finalScoreGridBand_Column5.CellAppearance = appearance63;
            _finalScoreGridBand_Column5.Format = "N2";
            _finalScoreGridBand_Column5.Header.VisiblePosition = 2;
            _finalScoreGridBand_Column5.MinWidth = 50;
            _finalScoreGridBand_Column5.Width = 62;
            _finalScoreGridBand_Column6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance64.TextHAlign = Infragistics.Win.HAlign.Center;
            _finalScoreGridBand_Column6.CellAppearance = appearance64;
            _finalScoreGridBand_Column6.Format = "N2";
            _finalScoreGridBand_Column6.Header.VisiblePosition = 3;
            _finalScoreGridBand_Column6.MinWidth = 50;
            _finalScoreGridBand_Column6.Width = 73;
            _finalScoreGridBand_Column7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance65.TextHAlign = Infragistics.Win.HAlign.Center;
            _finalScoreGridBand_Column7.CellAppearance = appearance65;
            _finalScoreGridBand_Column7.Format = "N2";
            _finalScoreGridBand_Column7.Header.VisiblePosition = 4;
            _finalScoreGridBand_Column7.MinWidth = 50;
            _finalScoreGridBand_Column7.Width = 65;
            _finalScoreGridBand_Column8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance66.TextHAlign = Infragistics.Win.HAlign.Center;
            _finalScoreGridBand_Column8.CellAppearance = appearance66;
            _finalScoreGridBand_Column8.Format = "N2";
            _finalScoreGridBand_Column8.Header.VisiblePosition = 5;
            _finalScoreGridBand_Column8.MinWidth = 50;
            _finalScoreGridBand_Column8.Width = 65;
            _finalScoreGridBand_Column9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance67.TextHAlign = Infragistics.Win.HAlign.Center;
            _finalScoreGridBand_Column9.CellAppearance = appearance67;
            _finalScoreGridBand_Column9.Format = "N2";
            _finalScoreGridBand_Column9.Header.VisiblePosition = 6;
            _finalScoreGridBand_Column9.MinWidth = 50;
            _finalScoreGridBand_Column9.Width = 65;
            _finalScoreGridBand_Column10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance68.TextHAlign = Infragistics.Win.HAlign.Center;
            _finalScoreGridBand_Column10.CellAppearance = appearance68;
            _finalScoreGridBand_Column10.Format = "N2";
            _finalScoreGridBand_Column10.Header.VisiblePosition = 7;
            _finalScoreGridBand_Column10.MinWidth = 50;
            _finalScoreGridBand_Column10.Width = 65;
            _finalScoreGridBand_Column11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance76.TextHAlign = Infragistics.Win.HAlign.Center;
            _finalScoreGridBand_Column11.CellAppearance = appearance76;
            _finalScoreGridBand_Column11.Format = "N2";
            _finalScoreGridBand_Column11.Header.VisiblePosition = 8;
            _finalScoreGridBand_Column11.MinWidth = 50;
            _finalScoreGridBand_Column11.Width = 65;
            _finalScoreGridBand.Columns.AddRange(new object[] {
            _finalScoreGridBand_Column2,
            _finalScoreGridBand_Column4,
            _finalScoreGridBand_Column5,
            _finalScoreGridBand_Column6,
            _finalScoreGridBand_Column7,
            _finalScoreGridBand_Column8,
            _finalScoreGridBand_Column9,
            _finalScoreGridBand_Column10,
            _finalScoreGridBand_Column11});
            _finalScoreGridBand.Indentation = 0;
            this._finalScoreGrid.DisplayLayout.BandsSerializer.Add(_finalScoreGridBand);
            this._finalScoreGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._finalScoreGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._finalScoreGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._finalScoreGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._finalScoreGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._finalScoreGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this._finalScoreGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._finalScoreGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance84.BackColor = System.Drawing.Color.Transparent;
            this._finalScoreGrid.DisplayLayout.Override.CardAreaAppearance = appearance84;
            appearance86.BorderColor = System.Drawing.Color.LightGray;
            appearance86.TextVAlign = Infragistics.Win.VAlign.Middle;
            this._finalScoreGrid.DisplayLayout.Override.CellAppearance = appearance86;
            this._finalScoreGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this._finalScoreGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.CellsOnly;
            appearance91.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance91.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance91.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance91.FontData.BoldAsString = "True";
            appearance91.FontData.Name = "Arial";
            appearance91.FontData.SizeInPoints = 8F;
            appearance91.ForeColor = System.Drawing.Color.White;
            appearance91.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._finalScoreGrid.DisplayLayout.Override.HeaderAppearance = appearance91;
            appearance92.BackColor = System.Drawing.Color.AliceBlue;
            appearance92.BorderColor = System.Drawing.Color.AliceBlue;
            this._finalScoreGrid.DisplayLayout.Override.RowAlternateAppearance = appearance92;
            appearance94.BackColor = System.Drawing.Color.White;
            appearance94.BorderColor = System.Drawing.Color.White;
            this._finalScoreGrid.DisplayLayout.Override.RowAppearance = appearance94;
            appearance97.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance97.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance97.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._finalScoreGrid.DisplayLayout.Override.RowSelectorAppearance = appearance97;
            this._finalScoreGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._finalScoreGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance98.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance98.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance98.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._finalScoreGrid.DisplayLayout.Override.SelectedRowAppearance = appearance98;
            this._finalScoreGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._finalScoreGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._finalScoreGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._finalScoreGrid.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            this._finalScoreGrid.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.OriginX = 1;
            gridBagConstraint1.OriginY = 0;
            gridBagConstraint1.WeightX = 1F;
            gridBagConstraint1.WeightY = 1F;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._finalScoreGrid, gridBagConstraint1);
            this._finalScoreGrid.Location = new System.Drawing.Point(388, 0);
            this._finalScoreGrid.Name = "_finalScoreGrid";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this._finalScoreGrid, new System.Drawing.Size(632, 24));
            this._finalScoreGrid.Size = new System.Drawing.Size(605, 21);
            this._finalScoreGrid.TabIndex = 16;
            // 
            // ultraGridBagLayoutManager1
            // 
            this.ultraGridBagLayoutManager1.ContainerControl = this._totalScorePanel;
            // 
            // StepSummary
            // 
            this.Controls.Add(this.ultraExpandableGroupBoxInfrastructure);
            this.Controls.Add(this._totalScorePanel);
            this.Controls.Add(this._ultraNumericEditor);
            this.Controls.Add(this.ultraExpandableGroupBoxEnvironmental);
            this.Controls.Add(this.ultraExpandableGroupBoxEconomic);
            this.Controls.Add(this._temperatureLabel);
            this.DockPadding.Left = 14;
            this.DockPadding.Right = 14;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "StepSummary";
            this.NextStepName = "StepReport";
            this.PreviousStepName = "StepPhaseData";
            this.Size = new System.Drawing.Size(1024, 696);
            this.StepDescription = "For Environmental and Infrastructure objectives weighted scores, input the most c" +
                "onservative (lowest) value for candidate materials contributing to the blend.";
            this.StepTitle = "Summary and recommendations.";
            this.Load += new System.EventHandler(this.HandleLoad);
            this.ValidateStep += new System.ComponentModel.CancelEventHandler(this.HandleValidateStep);
            this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
            this.Controls.SetChildIndex(this._description, 0);
            this.Controls.SetChildIndex(this._temperatureLabel, 0);
            this.Controls.SetChildIndex(this.ultraExpandableGroupBoxEconomic, 0);
            this.Controls.SetChildIndex(this.ultraExpandableGroupBoxEnvironmental, 0);
            this.Controls.SetChildIndex(this._ultraNumericEditor, 0);
            this.Controls.SetChildIndex(this._totalScorePanel, 0);
            this.Controls.SetChildIndex(this.ultraExpandableGroupBoxInfrastructure, 0);
            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._objectivesDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManagerEconomic)).EndInit();
            this.EconomicObjectivesGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._objectivesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManagerEnvironmental)).EndInit();
            this.EnvironmentalObjectivesGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._environmentalObjectivesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxEconomic)).EndInit();
            this.ultraExpandableGroupBoxEconomic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxEnvironmental)).EndInit();
            this.ultraExpandableGroupBoxEnvironmental.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxInfrastructure)).EndInit();
            this.ultraExpandableGroupBoxInfrastructure.ResumeLayout(false);
            this.InfrastructureObjectivesGroupBoxPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._infrastructureObjectivesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceInfrastructureGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManagerInfrastructure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._summaryDataset)).EndInit();
            this._totalScorePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._finalScoreGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
