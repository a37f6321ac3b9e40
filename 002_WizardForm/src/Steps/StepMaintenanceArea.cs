/*
 * Lets the user tick which maintenance-area conditions exist and turns those ticks into
 * per-material scores. A grid bound to the Maintenance table is grouped on the GroupDisplay column
 * when the step loads. The custom summaries created in the constructor send every recalculation
 * through EndCustomSummary. That method averages the material values of ticked rows, writes them
 * into the MaintenanceSummary table, and rebuilds environmental and infrastructure totals and
 * weighted scores from objective weights and percentages the wizard supplies. Other code reads
 * those weighted scores through the score getters and the two value collections. Each time the
 * step is shown, only the columns for the materials under assessment are made visible.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.CalcEngine;
using TordaRia.Wizard;
using TordaRia.Obvotra.Data;


namespace TordaRia.Obvotra.Steps
{

    /// <summary>
    /// The StepMaintenanceArea class implements the step of the wizard that allows
    /// users to identify the conditions that exist in the maintenance area.
    /// </summary>
    public class StepMaintenanceArea : InteriorStepBase, ICustomSummaryCalculator , IUIElementDrawFilter
    {
        /// <summary>
        /// Holds both the Maintenance table behind the main grid and the MaintenanceSummary table
        /// that EndCustomSummary rewrites; both grids bind to it.
        /// </summary>
        private MaintenanceDataset _maintenanceDataset = null;
        /// <summary>
        /// Shared by both grids through their CalcManager property.
        /// </summary>
        private UltraCalcManager _ultraCalcManager = null;
        private UltraGrid _maintenanceGrid = null;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound to the MaintenanceSummary table; it and the splitter are hidden in HandleLoad.
        /// </summary>
        private UltraGrid _ultraGridForDebugging;
        private Splitter _splitterForDebugging;

        private String SUMMARY_DISPLAY_FORMAT = "{0}";
        /// <summary>
        /// These suffixes are appended to column keys in CreateSummaries, and EndCustomSummary
        /// searches a summary key for them to choose what it returns, so changing one changes which
        /// value a summary shows.
        /// </summary>
        private String SUMMARY_AVERAGE_KEY = "Ave";
        private String SUMMARY_TOTAL_KEY = "Total";
        private String SUMMARY_SELECTED_COUNT_KEY = "Count";
        /// <summary>
        /// Two-decimal numeric format used for every averaged, totalled and weighted value this
        /// class turns into text.
        /// </summary>
        private String NUMERIC_DISPLAY_FORMAT = "N2";
        /// <summary>
        /// Shown by name only when the wizard gives no material list, separately from the material
        /// loop in ShowOnlyMaterialsForAssesment.
        /// </summary>
        public static String ORGANIC_MATTER_COLUMN_NAME = "OrganicMatter";

        /// <summary>
        /// Keyed by material column key, holding weighted scores already formatted as text;
        /// EndCustomSummary fills them only for visible columns and never removes entries, so a
        /// column hidden later keeps its last value.
        /// </summary>
        private Hashtable _enviromentalWeightedScoreValues = new Hashtable();
        private Hashtable _infrastructureWeightedScoreValues = new Hashtable();


        
        /// <summary>
        /// Initializes a new instance of the StepMaintenanceArea class.
        /// </summary>
        public StepMaintenanceArea()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // have to do these steps instead of using a typed dataset (which would
            // autmoatically do all this for us). We need to get the Match enum as
            // a table of values with all rows in that table getting the same value in the Selected column
            DataManager.PopulateMaintenanceDataset(_maintenanceDataset);
               
            // create the summaries from categories on the 'Exists' column
            CreateSummaries();

            // make 'Enter' keypresses behave like 'Tab' keypresses
            MakeEnterKeyWorkLikeTabKey();

            // Group rows get their description trimmed here before the draw filter below paints
            // them.
            _maintenanceGrid.InitializeGroupByRow += new InitializeGroupByRowEventHandler(HandleInitializeGroupByRow);
            // Registering this object as the draw filter makes the grid call GetPhasesToFilter and
            // DrawElement for every UI element it paints.
            _maintenanceGrid.DrawFilter = this;
        }

        /// <summary>
        /// Gives Enter the same grid behaviour as Tab by cloning each Tab mapping with identical
        /// action, required and disallowed states, and modifier keys, so Enter moves between cells
        /// in every state where Tab does.
        /// </summary>
        private void MakeEnterKeyWorkLikeTabKey()
        {
            foreach (GridKeyActionMapping g in _maintenanceGrid.KeyActionMappings)
            {
                if (g.KeyCode == Keys.Tab)
                {
                    GridKeyActionMapping gridKeyMapping = new GridKeyActionMapping(Keys.Enter, g.ActionCode, g.StateDisallowed, g.StateRequired, g.SpecialKeysDisallowed, g.SpecialKeysRequired);
                    _maintenanceGrid.KeyActionMappings.Add(gridKeyMapping);
                }
            }
        }

        /// <summary>
        /// Create summary rows for the 'Selected' column.
        /// </summary>
        private void CreateSummaries()
        {
            // so that summaries work(for chapered columns, and to communicate we want custom summaries
            _maintenanceGrid.DisplayLayout.Override.GroupBySummaryDisplayStyle = GroupBySummaryDisplayStyle.Text;
            // do it for every 'Exists' column
            foreach (UltraGridColumn gridColumn in _maintenanceGrid.DisplayLayout.Bands[0].Columns)
            {

                // Skips the four text and grouping columns and any chaptered column, so only
                // Exists and the material columns get summaries; every summary names this object
                // as its calculator, so the grid calls EndCustomSummary for each.
                if (!gridColumn.Key.Equals(_maintenanceDataset.Maintenance.ConditionsColumn.ColumnName) &&
                    !gridColumn.Key.Equals(_maintenanceDataset.Maintenance.ConditionsDisplayColumn.ColumnName) &&
                    !gridColumn.Key.Equals(_maintenanceDataset.Maintenance.GroupDisplayColumn.ColumnName) &&
                    !gridColumn.Key.Equals(_maintenanceDataset.Maintenance.ConditionGroupColumn.ColumnName) &&
                    !gridColumn.IsChaptered)
                {
                    //if the column then is the exists column then just add a count of how many are selected in the column
                    if (gridColumn.Key.Equals(_maintenanceDataset.Maintenance.ExistsColumn.ColumnName))
                    {
                        // Exists gets a single count summary shown in the group-by rows, for
                        // example "(3 selected)" once the format is applied.
                        SummarySettings summarySelectedCount = _maintenanceGrid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Custom, this, gridColumn, SummaryPosition.UseSummaryPositionColumn, gridColumn);
                        summarySelectedCount.Key = SUMMARY_SELECTED_COUNT_KEY;
                        summarySelectedCount.DisplayFormat = "(" + SUMMARY_DISPLAY_FORMAT + " selected)";
                        summarySelectedCount.SummaryDisplayArea = SummaryDisplayAreas.InGroupByRows;
                    }
                    else
                    {

                        // Each material column gets two summaries at the top with keys such as
                        // "NaClTotal" and "NaClAve"; EndCustomSummary runs for both, so the
                        // summary table is rewritten twice per column per recalculation.
                        SummarySettings summaryTotal = _maintenanceGrid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Custom, this, gridColumn, SummaryPosition.UseSummaryPositionColumn, gridColumn);
                        summaryTotal.Key = gridColumn.Key + SUMMARY_TOTAL_KEY;
                        summaryTotal.DisplayFormat = SUMMARY_DISPLAY_FORMAT;
                        summaryTotal.SummaryDisplayArea = SummaryDisplayAreas.Top;

                        SummarySettings summaryAverage = _maintenanceGrid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Custom, this, gridColumn, SummaryPosition.UseSummaryPositionColumn, gridColumn);
                        summaryAverage.Key = gridColumn.Key + SUMMARY_AVERAGE_KEY;
                        summaryAverage.DisplayFormat = SUMMARY_DISPLAY_FORMAT;
                        summaryAverage.SummaryDisplayArea = SummaryDisplayAreas.Top;
                    }
                }
            }
        }

        /// <summary>
        /// Provide access to the MaintenanceDataset that contains the summary data for the chart and validator.
        /// </summary>
        public MaintenanceDataset MaintenanceSummary
        {
            // Returns the live dataset, so callers see the MaintenanceSummary rows as last written
            // by EndCustomSummary rather than a snapshot.
            get
            {
                return _maintenanceDataset;
            }
        }


        /// <summary>
        /// This is here if we have to call it.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Only a managed dispose releases the designer container, which owns the calc manager;
            // the base class is called in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing);
        }

        #region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Maintenance", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GroupDisplay");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConditionGroup");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConditionsDisplay");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Conditions");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Exists");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OrganicMatter");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, null, -1, false, null, -1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "ConditionsDisplay", 2, true);
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings2 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, null, -1, false, null, -1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "ConditionsDisplay", 2, true);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MaintenanceSummary", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConditionGroup");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OrganicMatter");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            this._maintenanceDataset = new TordaRia.Obvotra.Data.MaintenanceDataset();
            this._maintenanceGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._ultraCalcManager = new Infragistics.Win.UltraWinCalcManager.UltraCalcManager(this.components);
            this._ultraGridForDebugging = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._splitterForDebugging = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraCalcManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridForDebugging)).BeginInit();
            this.SuspendLayout();
            // 
            // _description
            // 
            this._description.Location = new System.Drawing.Point(24, 16);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(720, 72);
            this._description.Text = "Identify the conditions that exist in the maintenance area by checking the boxes " +
                "in the \'Exists\' column that apply.";
            // 
            // _maintenanceDataset
            // 
            this._maintenanceDataset.DataSetName = "MaintenanceDataset";
            this._maintenanceDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // _maintenanceGrid
            // 
            this._maintenanceGrid.CalcManager = this._ultraCalcManager;
            this._maintenanceGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this._maintenanceGrid.DataMember = "Maintenance";
            this._maintenanceGrid.DataSource = this._maintenanceDataset;
            appearance1.BackColor = System.Drawing.Color.White;
            this._maintenanceGrid.DisplayLayout.Appearance = appearance1;
            this._maintenanceGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this._maintenanceGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.TabStop = false;
            ultraGridColumn1.Width = 93;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.TabStop = false;
            ultraGridColumn2.Width = 47;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn3.Header.Caption = "Conditions";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.TabStop = false;
            ultraGridColumn3.Width = 137;
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.TabStop = false;
            ultraGridColumn4.Width = 53;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            ultraGridColumn5.CellAppearance = appearance9;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.MaxWidth = 70;
            ultraGridColumn5.MinWidth = 65;
            ultraGridColumn5.Width = 66;
            ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn6.CellAppearance = appearance2;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.MaxWidth = 60;
            ultraGridColumn6.MinWidth = 50;
            ultraGridColumn6.TabStop = false;
            ultraGridColumn6.Width = 51;
            ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn7.CellAppearance = appearance3;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.MaxWidth = 60;
            ultraGridColumn7.MinWidth = 50;
            ultraGridColumn7.TabStop = false;
            ultraGridColumn7.Width = 52;
            ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance4.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn8.CellAppearance = appearance4;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.MaxWidth = 60;
            ultraGridColumn8.MinWidth = 50;
            ultraGridColumn8.TabStop = false;
            ultraGridColumn8.Width = 54;
            ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn9.CellAppearance = appearance5;
            ultraGridColumn9.Header.VisiblePosition = 8;
            ultraGridColumn9.MaxWidth = 60;
            ultraGridColumn9.MinWidth = 50;
            ultraGridColumn9.TabStop = false;
            ultraGridColumn9.Width = 54;
            ultraGridColumn10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance6.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn10.CellAppearance = appearance6;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.MaxWidth = 60;
            ultraGridColumn10.MinWidth = 50;
            ultraGridColumn10.TabStop = false;
            ultraGridColumn10.Width = 54;
            ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance7.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn11.CellAppearance = appearance7;
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.MaxWidth = 110;
            ultraGridColumn11.MinWidth = 100;
            ultraGridColumn11.TabStop = false;
            ultraGridColumn11.Width = 102;
            ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance8.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn12.CellAppearance = appearance8;
            ultraGridColumn12.Header.VisiblePosition = 11;
            ultraGridColumn12.MaxWidth = 90;
            ultraGridColumn12.MinWidth = 70;
            ultraGridColumn12.TabStop = false;
            ultraGridColumn12.Width = 71;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BorderColor = System.Drawing.Color.Transparent;
            appearance10.TextHAlign = Infragistics.Win.HAlign.Right;
            summarySettings1.Appearance = appearance10;
            summarySettings1.DisplayFormat = "Sum of selected conditions";
            summarySettings1.GroupBySummaryValueAppearance = appearance11;
            summarySettings1.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
            appearance12.BackColor = System.Drawing.Color.White;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            appearance12.TextHAlign = Infragistics.Win.HAlign.Right;
            summarySettings2.Appearance = appearance12;
            summarySettings2.DisplayFormat = "Average of selected conditions";
            summarySettings2.GroupBySummaryValueAppearance = appearance13;
            summarySettings2.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
            ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1,
            summarySettings2});
            this._maintenanceGrid.DisplayLayout.GroupByBox.Hidden = true;
            this._maintenanceGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._maintenanceGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._maintenanceGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._maintenanceGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._maintenanceGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._maintenanceGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this._maintenanceGrid.DisplayLayout.Override.CardAreaAppearance = appearance14;
            appearance15.BorderColor = System.Drawing.Color.LightGray;
            this._maintenanceGrid.DisplayLayout.Override.CellAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.SystemColors.Control;
            appearance16.FontData.BoldAsString = "True";
            this._maintenanceGrid.DisplayLayout.Override.GroupByRowAppearance = appearance16;
            appearance17.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance17.FontData.BoldAsString = "True";
            appearance17.FontData.Name = "Arial";
            appearance17.FontData.SizeInPoints = 10F;
            appearance17.ForeColor = System.Drawing.Color.White;
            appearance17.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this._maintenanceGrid.DisplayLayout.Override.HeaderAppearance = appearance17;
            this._maintenanceGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance18.BackColor = System.Drawing.Color.AliceBlue;
            appearance18.BorderColor = System.Drawing.Color.AliceBlue;
            this._maintenanceGrid.DisplayLayout.Override.RowAlternateAppearance = appearance18;
            appearance19.BorderColor = System.Drawing.Color.White;
            this._maintenanceGrid.DisplayLayout.Override.RowAppearance = appearance19;
            appearance20.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
            appearance20.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this._maintenanceGrid.DisplayLayout.Override.RowSelectorAppearance = appearance20;
            this._maintenanceGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._maintenanceGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(230)), ((System.Byte)(148)));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(149)), ((System.Byte)(21)));
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            this._maintenanceGrid.DisplayLayout.Override.SelectedRowAppearance = appearance21;
            this._maintenanceGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._maintenanceGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._maintenanceGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            this._maintenanceGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance22;
            this._maintenanceGrid.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance23.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance23.BorderColor = System.Drawing.Color.LightGray;
            appearance23.TextHAlign = Infragistics.Win.HAlign.Center;
            this._maintenanceGrid.DisplayLayout.Override.SummaryValueAppearance = appearance23;
            this._maintenanceGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._maintenanceGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._maintenanceGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._maintenanceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._maintenanceGrid.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._maintenanceGrid.Location = new System.Drawing.Point(16, 8);
            this._maintenanceGrid.Name = "_maintenanceGrid";
            this._maintenanceGrid.Size = new System.Drawing.Size(736, 205);
            this._maintenanceGrid.TabIndex = 1;
            // 
            // _ultraCalcManager
            // 
            this._ultraCalcManager.ContainingControl = this;
            // 
            // _ultraGridForDebugging
            // 
            this._ultraGridForDebugging.CalcManager = this._ultraCalcManager;
            this._ultraGridForDebugging.DataMember = "MaintenanceSummary";
            this._ultraGridForDebugging.DataSource = this._maintenanceDataset;
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._ultraGridForDebugging.DisplayLayout.Appearance = appearance24;
            ultraGridColumn13.Header.VisiblePosition = 0;
            ultraGridColumn14.Header.VisiblePosition = 1;
            ultraGridColumn15.Header.VisiblePosition = 2;
            ultraGridColumn16.Header.VisiblePosition = 3;
            ultraGridColumn17.Header.VisiblePosition = 4;
            ultraGridColumn18.Header.VisiblePosition = 5;
            ultraGridColumn19.Header.VisiblePosition = 6;
            ultraGridColumn20.Header.VisiblePosition = 7;
            ultraGridColumn21.Header.VisiblePosition = 8;
            ultraGridColumn22.Header.VisiblePosition = 9;
            ultraGridColumn23.Header.VisiblePosition = 10;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23});
            this._ultraGridForDebugging.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this._ultraGridForDebugging.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._ultraGridForDebugging.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance25.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance25.BorderColor = System.Drawing.SystemColors.Window;
            this._ultraGridForDebugging.DisplayLayout.GroupByBox.Appearance = appearance25;
            appearance26.ForeColor = System.Drawing.SystemColors.GrayText;
            this._ultraGridForDebugging.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26;
            this._ultraGridForDebugging.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance27.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance27.BackColor2 = System.Drawing.SystemColors.Control;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            this._ultraGridForDebugging.DisplayLayout.GroupByBox.PromptAppearance = appearance27;
            this._ultraGridForDebugging.DisplayLayout.MaxColScrollRegions = 1;
            this._ultraGridForDebugging.DisplayLayout.MaxRowScrollRegions = 1;
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            appearance28.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ultraGridForDebugging.DisplayLayout.Override.ActiveCellAppearance = appearance28;
            appearance29.BackColor = System.Drawing.SystemColors.Highlight;
            appearance29.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._ultraGridForDebugging.DisplayLayout.Override.ActiveRowAppearance = appearance29;
            this._ultraGridForDebugging.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._ultraGridForDebugging.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance30.BackColor = System.Drawing.SystemColors.Window;
            this._ultraGridForDebugging.DisplayLayout.Override.CardAreaAppearance = appearance30;
            appearance31.BorderColor = System.Drawing.Color.Silver;
            appearance31.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._ultraGridForDebugging.DisplayLayout.Override.CellAppearance = appearance31;
            this._ultraGridForDebugging.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._ultraGridForDebugging.DisplayLayout.Override.CellPadding = 0;
            appearance32.BackColor = System.Drawing.SystemColors.Control;
            appearance32.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance32.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.BorderColor = System.Drawing.SystemColors.Window;
            this._ultraGridForDebugging.DisplayLayout.Override.GroupByRowAppearance = appearance32;
            appearance33.TextHAlign = Infragistics.Win.HAlign.Left;
            this._ultraGridForDebugging.DisplayLayout.Override.HeaderAppearance = appearance33;
            this._ultraGridForDebugging.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._ultraGridForDebugging.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance34.BackColor = System.Drawing.SystemColors.Window;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            this._ultraGridForDebugging.DisplayLayout.Override.RowAppearance = appearance34;
            this._ultraGridForDebugging.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance35.BackColor = System.Drawing.SystemColors.ControlLight;
            this._ultraGridForDebugging.DisplayLayout.Override.TemplateAddRowAppearance = appearance35;
            this._ultraGridForDebugging.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._ultraGridForDebugging.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._ultraGridForDebugging.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ultraGridForDebugging.Location = new System.Drawing.Point(16, 216);
            this._ultraGridForDebugging.Name = "_ultraGridForDebugging";
            this._ultraGridForDebugging.Size = new System.Drawing.Size(736, 200);
            this._ultraGridForDebugging.TabIndex = 2;
            this._ultraGridForDebugging.Text = "ultraGrid1";
            // 
            // _splitterForDebugging
            // 
            this._splitterForDebugging.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._splitterForDebugging.Location = new System.Drawing.Point(16, 213);
            this._splitterForDebugging.Name = "_splitterForDebugging";
            this._splitterForDebugging.Size = new System.Drawing.Size(736, 3);
            this._splitterForDebugging.TabIndex = 3;
            this._splitterForDebugging.TabStop = false;
            // 
            // StepMaintenanceArea
            // 
            this.Controls.Add(this._maintenanceGrid);
            this.Controls.Add(this._splitterForDebugging);
            this.Controls.Add(this._ultraGridForDebugging);
            this.DockPadding.Bottom = 8;
            this.DockPadding.Left = 16;
            this.DockPadding.Right = 16;
            this.DockPadding.Top = 8;
            this.Name = "StepMaintenanceArea";
            this.NextStepName = "StepMaterials";
            this.PreviousStepName = "StepStrategy";
            this.Size = new System.Drawing.Size(768, 424);
            this.StepDescription = "Identify the conditions that exist in the maintenance area by checking the boxes " +
                "in the \'Exists\' column that apply.";
            this.StepTitle = "Maintenance area conditions";
            this.Load += new System.EventHandler(this.HandleLoad);
            this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
            this.Controls.SetChildIndex(this._ultraGridForDebugging, 0);
            this.Controls.SetChildIndex(this._splitterForDebugging, 0);
            this.Controls.SetChildIndex(this._description, 0);
            this.Controls.SetChildIndex(this._maintenanceGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._maintenanceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraCalcManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridForDebugging)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Update the groupby row text for each group row, after setting the number of
        /// conditions selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleLoad(object sender, EventArgs e)
        {
            // we don't want to show this grid, it is there only for debugging purposes
            _ultraGridForDebugging.Visible = false;
            // The second grid shares the dataset and calc manager but stays out of view; hiding
            // the splitter as well keeps the main grid filling the step.
            _splitterForDebugging.Visible = false;

            // sort the rows initially correctly
            _maintenanceGrid.DisplayLayout.Bands[0].SortedColumns.Add(_maintenanceDataset.Maintenance.GroupDisplayColumn.ColumnName, false, true);

            // this column get special treatment as far as the size
            UltraGridColumn column = TopBand.Columns[_maintenanceDataset.Maintenance.ConditionsDisplayColumn.ColumnName];
            // The conditions text column gets a wider allowed range than the designer gave it; all
            // other width limits stay as set in InitializeComponent.
            column.MinWidth = 200;
            column.MaxWidth = 450;
            column.Width = 300;

            // go after resources that cover all columns
            foreach (UltraGridColumn col in TopBand.Columns)
            {
                // A header caption is replaced only when the wizard has a resource string under
                // the column key; columns without one keep their designer caption.
                if (this.Wizard.ResourceStringExists(col.Key))
                {
                    col.Header.Caption = this.Wizard.ResourceString(col.Key);
                }
            }

            // scroll so that the first rows are visible
            _maintenanceGrid.DisplayLayout.RowScrollRegions[0].Scroll(RowScrollAction.FirstRow);

            // get around a bug in the grid, expand all the owner rows
            _maintenanceGrid.Rows.ExpandAll(true);
        }

        /// <summary>
        /// Band 0 is the Maintenance band, the only band whose columns this class shows, hides,
        /// resizes or summarizes.
        /// </summary>
        private UltraGridBand TopBand
        {
            get
            {
                return _maintenanceGrid.DisplayLayout.Bands[0];
            }
        }

        /// <summary>
        /// The current group by row description includes the description we want to show and then
        /// additional information that we get rid of.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleInitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
        {
            // for each item in the list, get rid of it and everything after it.
            // we only want the group name and nothing else.
            string[] columnDelimiters = { ":", "(" };
            // The trimming below works in two passes on the same string. For example, "
            // GroupDisplay : Pavement (3 items)" becomes " Pavement (3 items)" after the ":" pass,
            // and then " Pavement" after the "(" pass, which also drops the space before the
            // bracket. If the text has no ":", IndexOf returns -1, so the first pass keeps the
            // whole string.
            String description = String.Empty;
            description = e.Row.Description;

            for (int i = 0; i < columnDelimiters.Length; ++i)
            {
                switch (columnDelimiters[i])
                {
                    case ":":
                        description = description.Substring(description.IndexOf(columnDelimiters[i]) + columnDelimiters[i].Length);
                        break;
                    case "(":
                        description = description.Substring(0, description.IndexOf(columnDelimiters[i]) - 1);
                        break;
                }
            }
            // assign it back and we are done    
            e.Row.Description = description;
        }

        /// <summary>
        /// Find a MaintenanceSummaryRow for the conditionGroup. Currently, the match is just on
        /// a string match.
        /// </summary>
        /// <param name="conditionGroup"></param>
        /// <returns></returns>
        private DataRow FindSummaryRowForConditionGroup(String conditionGroup)
        {
            // Scans the summary rows in order and returns the first one whose ConditionGroup cell
            // equals the given string under object Equals, or null when none does.
            foreach (DataRow summaryRow in _maintenanceDataset.MaintenanceSummary.Rows)
            {
                if (summaryRow[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName].Equals(conditionGroup))
                {
                    return summaryRow;
                }
            }
            // there is no row with that match abilities
            return null;
        }

        /// <summary>
        /// Same scan as above but on the Info column; EndCustomSummary and the score getters use it
        /// to reach the fixed total, max and weighted rows.
        /// </summary>
        private DataRow FindSummaryRowForInfo(String info)
        {
            foreach (DataRow summaryRow in _maintenanceDataset.MaintenanceSummary.Rows)
            {
                if (summaryRow[_maintenanceDataset.MaintenanceSummary.InfoColumn.ColumnName].Equals(info))
                {
                    return summaryRow;
                }
            }
            // there is no row with that match abilities
            return null;
        }

        /// <summary>
        /// Accessors to the readonly dictionaries that this class manages.
        /// </summary>
        /// <returns></returns>
        public ICollection GetEnviromentalWeightedScoreValues()
        {
            // Values come back in Hashtable order, not grid column order, and contain only columns
            // that were visible when their summary last ran.
            return _enviromentalWeightedScoreValues.Values;
        }

        public ICollection GetInfrastructureWeightedScoreValues()
        {
            return _infrastructureWeightedScoreValues.Values;
        }

        /// <summary>
        /// Compute the total and the number of selected rows, update the summary dataset and
        /// return the value for the summary.
        /// </summary>
        /// <param name="summarySettings"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        public object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            // An empty group returns 0 before any summary-table update, so the scores for that
            // group and column are left as they were.
            if (rows.Count == 0)
            {
                return 0;
            }

            // Rows without cells cannot be read, so the summary table is left untouched in that
            // case as well.
            if (rows[0].Cells == null)
            {
                return 0;
            }

            // which summary we are dealing with for the total
            Double total = 0;
            // Every custom summary of a column recomputes the same total and count from scratch,
            // because the Begin and Aggregate callbacks below gather nothing.
            int rowsSelected = 0;

            // need to refigure the total rows and rowsSelected out again
            CalculateTotal(summarySettings, rows, out total, out rowsSelected);
        

            // if we are summarizing a conditions summary,  we need to set the score in the 
            // Maintenance summary dataset in the corresponding row
            if (!summarySettings.SourceColumn.Key.Equals(_maintenanceDataset.Maintenance.ExistsColumn.ColumnName) &&
                !summarySettings.SourceColumn.Key.Equals(_maintenanceDataset.Maintenance.ConditionsDisplayColumn.ColumnName) &&
                !summarySettings.SourceColumn.Key.Equals(_maintenanceDataset.Maintenance.GroupDisplayColumn.ColumnName) &&
                !summarySettings.SourceColumn.Key.Equals(_maintenanceDataset.Maintenance.ConditionGroupColumn.ColumnName))
            {

                // we want to match by the enum description of what we want to find
                DataRow summaryRow = FindSummaryRowForConditionGroup(rows[0].Cells[_maintenanceDataset.Maintenance.ConditionGroupColumn.ColumnName].Value.ToString());

                // Stores the group average for this material column in the group's summary row;
                // for example, two ticked rows with NaCl values 3 and 5 store 4. Ticked rows that
                // sum to 0 store 0, not the fallback.
                if (total == 0 && rowsSelected == 0)
                {
                    //there are no selected options of sub rows within this category of the table
                    //meaning that the score changed was a 'Exists' to 'Not selected' cell value change
                    //the result in a score summary of 0, and so convention would imply that they got 5
                    summaryRow[summarySettings.SourceColumn.Key] = 5;
                }
                else
                {
                    //otherwise divide the column value sums float for this score summary
                    summaryRow[summarySettings.SourceColumn.Key] = total / rowsSelected;
                }

                // recompute the overall objective percents as well, by looking through all the rows and 
                // getting each ConditionGroup values out
                Double environmentalTotal = 0.0;
                // Both totals are rebuilt over every condition group, not only the one that
                // changed, and only for the material column of this summary.
                Double infrastructureTotal = 0.0;

                foreach (DataRow categorySummary in _maintenanceDataset.MaintenanceSummary.Rows)
                {
                    // we only want to add for rows that we actually can operate with
                    if (!categorySummary[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName].ToString().Equals(SummaryInfo.MaxScore.ToString()) &&
                        !categorySummary[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName].ToString().Equals(SummaryInfo.EnvironmentalTotalScore.ToString()) &&
                        !categorySummary[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName].ToString().Equals(SummaryInfo.InfrastructureTotalScore.ToString()) &&
                        !categorySummary[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName].ToString().Equals(SummaryInfo.WeightedEnvironmentScore.ToString()) &&
                        !categorySummary[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.ColumnName].ToString().Equals(SummaryInfo.WeightedInfrastructureScore.ToString()))
                    {
                        // Parsing ignores case; the wizard supplies the weight for the condition.
                        OperationalObjective condition = (OperationalObjective)Enum.Parse(typeof(OperationalObjective), categorySummary[_maintenanceDataset.MaintenanceSummary.ConditionGroupColumn.Ordinal].ToString(), true);
                        Double factor = this.Wizard.GetOperationalObjectiveValue(condition);

                        // summaryRow is reassigned here to the row of the condition being summed,
                        // so after the loop it no longer points to the group updated above.
                        summaryRow = FindSummaryRowForConditionGroup(condition.ToString());
                        Double value = (Double)summaryRow[summarySettings.SourceColumn.Key];

                        // get the parent of the condition
                        Objective parentObjective = DataManager.ParentObjective(condition);

                        // A condition whose parent is neither of these objectives adds to neither
                        // total.
                        switch (parentObjective)
                        {
                            case Objective.EnvironmentalImpact:
                                environmentalTotal += (factor * value);
                                break;
                            case Objective.InfrastructureImpact:
                                infrastructureTotal += factor * value;
                                break;
                        }
                    }
                }

                // we reach here when all the value and item that we could add to the total one last time
                // these two type of base scores should always be there
                DataRow totalRow = FindSummaryRowForInfo(SummaryInfo.EnvironmentalTotalScore.ToString());
                // Each total row is overwritten, not added to, so repeated summary runs do not
                // accumulate.
                totalRow[summarySettings.SourceColumn.Key] = environmentalTotal;

                totalRow = FindSummaryRowForInfo(SummaryInfo.InfrastructureTotalScore.ToString());
                totalRow[summarySettings.SourceColumn.Key] = infrastructureTotal;

                // the max score is the base of the weighted scores
                totalRow = FindSummaryRowForInfo(SummaryInfo.MaxScore.ToString());

                // compute the weighted environment and infrastructure score
                Double maxScore = (Double)totalRow[summarySettings.SourceColumn.Key];
                // Example weighted score: environmentalTotal 12, maxScore 40 and an objective
                // percent of 50 give (12 / 40) * 50 = 15.
                Double ammount = this.Wizard.GetObjectivePercent(Objective.EnvironmentalImpact);

                totalRow = FindSummaryRowForInfo(SummaryInfo.WeightedEnvironmentScore.ToString());
                Double weightedScore = (environmentalTotal / maxScore) * ammount;
                totalRow[summarySettings.SourceColumn.Key] = weightedScore;

				// Only visible material columns reach the value collections, so callers see scores
				// just for the materials on screen.
				if( !summarySettings.SourceColumn.Hidden )
				{
					_enviromentalWeightedScoreValues[summarySettings.SourceColumn.Key] = weightedScore.ToString(NUMERIC_DISPLAY_FORMAT);
				}

                // now for the weighted Infrastructure score
                ammount = this.Wizard.GetObjectivePercent(Objective.InfrastructureImpact);
                totalRow = FindSummaryRowForInfo(SummaryInfo.WeightedInfrastructureScore.ToString());
                // Same formula as the environmental score, using the infrastructure total, the
                // same maxScore and the infrastructure percent.
                weightedScore = (infrastructureTotal / maxScore) * ammount;
                totalRow[summarySettings.SourceColumn.Key] = weightedScore;

				if( !summarySettings.SourceColumn.Hidden )
				{
					_infrastructureWeightedScoreValues[summarySettings.SourceColumn.Key] = weightedScore.ToString(NUMERIC_DISPLAY_FORMAT);
				}
            }

            // return what we summarized at the end
            if (summarySettings.Key.IndexOf(SUMMARY_AVERAGE_KEY) != -1)
            {
                // A group with nothing ticked shows 0 for its average; it is returned as an
                // integer rather than formatted text.
                if (rowsSelected == 0)
                {
                    return 0;
                }
                else
                {
                    // Example: ticked values 2, 4 and 3 give total 9 and three rows, so the result
                    // is "3.00".
                    return (total / rowsSelected).ToString(NUMERIC_DISPLAY_FORMAT);
                }
            }
            else if (summarySettings.Key.IndexOf(SUMMARY_SELECTED_COUNT_KEY) != -1)
            {
                // For the Exists summary only the count matters, because CalculateTotal adds
                // nothing to the total for that column.
                return rowsSelected.ToString();
            }
            else
            {
                // Total summaries show the plain sum of the ticked rows, for example "9.00".
                return total.ToString(NUMERIC_DISPLAY_FORMAT);
            }
        }

        /// <summary>
        /// Calculate the total of the summarysettings key and the number of rows selected.
        /// </summary>
        /// <param name="summarySettings"></param>
        /// <param name="rows"></param>
        /// <param name="total">The total to return</param>
        /// <param name="numRowsSelected">The number of rows which were selected</param>
        private void CalculateTotal(SummarySettings summarySettings, RowsCollection rows, out double total, out int numRowsSelected)
        {
            // Both outputs start at zero, so a group with no ticked rows reports 0 and 0.
            total = 0;
            numRowsSelected = 0;

            // go through each selected row
            foreach (UltraGridRow row in rows)
            {
                if (!(row.Cells == null))
                {
                    // Only rows whose Exists cell is true count; the cell is cast straight to
                    // Boolean.
                    if ((Boolean)row.Cells[_maintenanceDataset.Maintenance.ExistsColumn.ColumnName].Value)
                    {
                        // for a condition summary sum that option
                        if (!(summarySettings.SourceColumn.Key.Equals(_maintenanceDataset.Maintenance.ExistsColumn.ColumnName)))
                        {
                            // Material cells are read as text and parsed as whole numbers, so the
                            // sum is of integers even though it is held in a Double.
                            total += int.Parse(row.Cells[summarySettings.SourceColumn].Value.ToString());
                        }
                        // The row is counted whether or not the summary's column is Exists, so the
                        // count is the same for every column of the group.
                        numRowsSelected++;
                    }
                }
            }
        }

        /// <summary>
        /// Nothing accumulates per row; EndCustomSummary recomputes from the full rows collection.
        /// </summary>
        public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
        {
        }

        public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
        }

        /// <summary>
        /// Part of the public API - Get the environmental score for a material. We always get it
        /// when we need it from the grid because we can change the score by selecting/de-selecting
        /// rows in the grid.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public Double GetEnvironmentalScoreForMaterial(TordaRia.Obvotra.Data.Material m)
        {
            // The enum name must match a column in the MaintenanceSummary table for the lookup to
            // find a value.
            return GetEnvironmentalScoreForMaterial(m.ToString());
        }

        /// <summary>
        /// Get the environmental score for the material.
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public Double GetEnvironmentalScoreForMaterial(String materialName)
        {
            // Reads the weighted environmental row as last written by EndCustomSummary, so the
            // result follows the ticks in the grid only after the summaries have run.
            return GetRowScore(materialName, FindSummaryRowForInfo(SummaryInfo.WeightedEnvironmentScore.ToString()));

        }

        /// <summary>
        /// Get the infrastructure score for a given material.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public Double GetInfrastructureScoreForMaterial(TordaRia.Obvotra.Data.Material m)
        {
            // Converts the enum to its name and delegates, just as the environmental overload
            // does.
            return GetInfrastructureScoreForMaterial(m.ToString());
        }

        /// <summary>
        /// Get the infrastructure score for the material w/ the name
        /// given.
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public Double GetInfrastructureScoreForMaterial(String materialName)
        {
            // Reads the weighted infrastructure row written by EndCustomSummary, in the same way
            // as the environmental getter.
            return GetRowScore(materialName, FindSummaryRowForInfo(SummaryInfo.WeightedInfrastructureScore.ToString()));
        }
        
        /// <summary>
        /// Get the result of a row score, for the material (by string). It returns 0 for any errors
        /// that might occur.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private Double GetRowScore(TordaRia.Obvotra.Data.Material m, DataRow row)
        {
            // Converts the enum to its name so both overloads share one lookup.
            return GetRowScore( m.ToString(), row);
        }

        /// <summary>
        /// Get the result of a row score, for the material (by string). It returns 0 for any errors
        /// that might occur.
        /// </summary>
        /// <param name="materialName"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private Double GetRowScore(String materialName, DataRow row)
        {
            // A material name that is not a column of the summary table makes the DataRow indexer
            // throw rather than return 0.
            object result = row[materialName];

            // Missing, DBNull or empty cells count as a score of 0.0.
            if (result == null || result == System.DBNull.Value || result.ToString().Length == 0)
            {
                return 0.0;
            }

            // The stored value is turned into text and parsed back, so it round-trips through the
            // current culture's number format.
            return Double.Parse(result.ToString());
        }

        #region IUIElementDrawFilter Members

        /// <summary>
        /// Only group-by row description elements are intercepted, and only before they draw; every
        /// other element draws normally.
        /// </summary>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // we want to draw the group's description element ourselves
            if (drawParams.Element is GroupByRowDescriptionUIElement)
            {
                return DrawPhase.BeforeDrawElement;
            }
            else
            {
                // we aren't interested in drawing
                return DrawPhase.None;
            }
        }

        /// <summary>
        /// Returning true tells the grid the element has been painted here and skips its default
        /// drawing; each false return leaves the default text in place.
        /// </summary>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // get a handle to the element we are dealing with - we only care about groupbyrowdescriptionUIelements
            GroupByRowDescriptionUIElement element = drawParams.Element.GetDescendant(typeof(GroupByRowDescriptionUIElement)) as GroupByRowDescriptionUIElement;

            if (element == null)
            {
                return false;
            }

            // get the texttuielemnet out of the desription - assume there is just one text element
            DependentTextUIElement textElement = element.GetDescendant(typeof(DependentTextUIElement)) as DependentTextUIElement;

            if (textElement == null)
            {
                return false;
            }

            // The text is cut at the first "Exists", so everything from the Exists summary onward
            // is dropped from the painted group caption.
            int indexOfExistValue = textElement.Text.IndexOf("Exists");

            if (indexOfExistValue == -1)
            {
                return false;
            }

            // else we found it so draw substring of the text
            drawParams.DrawString(textElement.Rect, textElement.Text.Substring(0, indexOfExistValue), false, false);
            return true;
        }

        #endregion
        
        /// <summary>
        /// get the columnnames that arent materials - code this away from the actual
        /// column name values because it just looks better that way.
        /// </summary>
        /// <returns></returns>
        private ArrayList GetNonMaterialVisbleColumnNames()
        {
            // These two columns are shown on every assessment, whatever materials are chosen.
            ArrayList visibleColumnNames = new ArrayList();

            visibleColumnNames.Add(_maintenanceDataset.Maintenance.ConditionsDisplayColumn.ColumnName);
            visibleColumnNames.Add(_maintenanceDataset.Maintenance.ExistsColumn.ColumnName);
            
            return visibleColumnNames;
        }

        /// <summary>
        /// This is a non trivial piece of abstraction we have overahead not knowing what the materials are.
        /// In the case of aggregate, just to the maintenance row
        /// </summary>
        private void ShowOnlyMaterialsForAssesment()
        {
            // maintenance aggregate only has a select few columns we need to look at
            TordaRia.Obvotra.Data.Material[] materialsSelected = this.Wizard.GetMaterialsForAssesment();
			// Column visibility is reset through the wizard first; the loops below then unhide
			// only the columns this step needs.
			ArrayList visibleColumnNames = GetNonMaterialVisbleColumnNames();

			// show or hide the columns depending on whats in the materialselected array and on whats in the list of visible columnnames.
			// start by hiding all of them and then show what we want to
			this.Wizard.SetAllTopBandColumnVisibility(_maintenanceGrid,true);

			// show all the ones we want to
			foreach( object o in visibleColumnNames )
			{
				// The indexer expects every listed name to be a band column.
				TopBand.Columns[o.ToString()].Hidden = false;
			}
			
			// if materialsselected is null (Aggregare assessment), then show all the non-null ones
			if( materialsSelected == null )
			{
				// With no material list, every Material value is tried, and the OrganicMatter
				// column is unhidden by name if the band has it.
				materialsSelected = (Data.Material[])Enum.GetValues(typeof(Data.Material));
				if (TopBand.Columns.Exists(ORGANIC_MATTER_COLUMN_NAME))
				{
					TopBand.Columns[ORGANIC_MATTER_COLUMN_NAME].Hidden = false;
				}
			}

			foreach( Data.Material m in materialsSelected )
			{
				// Materials without a matching column in the band are skipped.
				if( TopBand.Columns.Exists( m.ToString() ) )
				{
					TopBand.Columns[m.ToString()].Hidden = false;
				}
			}
        }

        /// <summary>
        /// When we show the step, we can enter into a dependency relationship on the conditions(and maintenance aggregate)  screen,
        /// because the conditions screen has to show only the material data it uses.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleShowStep(object sender, ShowStepEventArgs e)
        {
            // Runs on every ShowStep, so changing the material selection elsewhere in the wizard
            // updates the visible columns the next time this step appears.
            ShowOnlyMaterialsForAssesment();
        }
    }
}
