namespace TordaRia.Obvotra.Steps
{
    public partial class StepSummary : TordaRia.Wizard.InteriorStepBase
    {
        private Infragistics.Win.UltraWinGrid.UltraGrid _objectivesGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid _infrastructureObjectivesGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid _environmentalObjectivesGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid _maintenanceGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid _maintenanceInfrastructureGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid _finalScoreGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid _materialGrid;
        private TordaRia.Obvotra.Data.ObjectivesDataset _objectivesDataset;
        private TordaRia.Obvotra.Data.MaterialDataset _materialDataset;
        private TordaRia.Obvotra.Data.SummaryDataset _summaryDataset;
        private TordaRia.Obvotra.Data.MaintenanceDataset _maintenanceDataset;
        private Infragistics.Win.Misc.UltraLabel _temperatureLabel;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor _ultraNumericEditor;

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManagerEconomic;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManagerEnvironmental;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxEconomic;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel EconomicObjectivesGroupBoxPanel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxEnvironmental;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel EnvironmentalObjectivesGroupBoxPanel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBoxInfrastructure;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel InfrastructureObjectivesGroupBoxPanel;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManagerInfrastructure;
        private System.Windows.Forms.Panel _totalScorePanel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;

        public StepSummary()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
