/*
 * Runs a wizard step where users enter percentage priorities for top-level objectives and, in a
 * child band, for the operational objectives under each parent. On load the dataset is filled,
 * rows are expanded, blank rows are filtered out and the child band is sorted. Each edit first
 * passes through the before-update check, which flags a cell error when its band's total would go
 * above 100. The change and after-update handlers then work out again whether Next is enabled.
 * Moving on needs every objective to meet its minimum percent, the top band to total 100, and the
 * EnvironmentalImpact and InfrastructureImpact sub-bands to total 100. Public getters return the
 * stored priorities as fractions or as percentages.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

using TordaRia.Obvotra.Data;
using TordaRia.Wizard;

namespace TordaRia.Obvotra.Steps
{
	/// <summary>
	/// Acts as its own custom summary calculator so the child band's footer can show a label built
	/// from the parent item.
	/// </summary>
	public class StepObjectives : InteriorStepBase,
		ICustomSummaryCalculator
	{
        private System.ComponentModel.IContainer components;
        private UltraGrid _objectivesGrid;
        private ObjectivesDataset _objectivesDataset;
        private UltraLabel _percentMessageLabel;
        private UltraLabel _totalMessageLabel;
        /// <summary>
        /// A single hidden editor serves both Priority columns, limiting input to 0 to 100 with two
        /// decimals; its PromptChar is stripped when totals are read from cell text.
        /// </summary>
        private UltraNumericEditor _ultraNumericEditor;
        /// <summary>
        /// Appended to the Display column key to form the key of the custom sub-band summary.
        /// </summary>
        private string SUMMARY_TOTAL_KEY = "Total";

        #region Construction, Destruction and Initialization

		public StepObjectives()
		{
			this.InitializeComponent();

			// Must follow InitializeComponent, because band 1 and its columns only exist once the
			// designer layout has been loaded.
			this.CreateSummaries();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Objectives", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectiveStringLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectivesOperationalObjectives");
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings3 = new Infragistics.Win.UltraWinGrid.SummarySettings("OperationalObjectivesPriority", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "Priority", 2, true, "Objectives", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings2 = new Infragistics.Win.UltraWinGrid.SummarySettings("OperationalObjectivesTotalLabel", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, null, -1, false, null, -1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "Display", 0, true);
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ObjectivesOperationalObjectives", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentItem");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Objective");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Priority");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "Priority", 3, true, "ObjectivesOperationalObjectives", 1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "Priority", 3, true);
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this._ultraNumericEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this._objectivesDataset = new TordaRia.Obvotra.Data.ObjectivesDataset();
            this._objectivesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._percentMessageLabel = new Infragistics.Win.Misc.UltraLabel();
            this._totalMessageLabel = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._objectivesDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._objectivesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // base
            // 
            this._description.Location = new System.Drawing.Point(24, 16);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(880, 72);
            this._description.Text = "Prioritize agency objectives using percentages for Cost, Performance, Environmen" +
                "tal Impact and Infrastructure Impact. The sum of these priorities must equal 100" +
                "%. Prioritize the Enviromental Impact and Infrastructure Impact subcategories us" +
                "ing percentages.";
            // 
            // _ultraNumericEditor
            // 
            this._ultraNumericEditor.Location = new System.Drawing.Point(408, 360);
            this._ultraNumericEditor.MaskInput = "{LOC}nnn.nn";
            this._ultraNumericEditor.MaxValue = 100;
            this._ultraNumericEditor.MinValue = 0;
            this._ultraNumericEditor.Name = "_ultraNumericEditor";
            this._ultraNumericEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._ultraNumericEditor.Size = new System.Drawing.Size(100, 25);
            this._ultraNumericEditor.TabIndex = 3;
            this._ultraNumericEditor.Visible = false;
            // 
            // dataset
            // 
            this._objectivesDataset.DataSetName = "ObjectivesDataset";
            this._objectivesDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // _objectivesGrid
            // 
            this._objectivesGrid.DataMember = "Objectives";
            this._objectivesGrid.DataSource = this._objectivesDataset;
            appearance1.BackColor = System.Drawing.Color.White;
            this._objectivesGrid.DisplayLayout.Appearance = appearance1;
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn4.Header.Caption = "Objective";
            ultraGridColumn4.Header.VisiblePosition = 0;
            ultraGridColumn4.MinWidth = 200;
            ultraGridColumn4.TabStop = false;
            ultraGridColumn4.Width = 250;
            ultraGridColumn5.AutoEdit = false;
            ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn5.Header.VisiblePosition = 1;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn5.MinWidth = 400;
            appearance9.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn6.CellAppearance = appearance9;
            ultraGridColumn6.EditorControl = this._ultraNumericEditor;
            ultraGridColumn6.Format = "N2";
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridColumn6.MaxValue = 100;
            ultraGridColumn6.MinValue = 0;
            ultraGridColumn6.MinWidth = 100;
            ultraGridColumn7.Header.VisiblePosition = 3;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn8.Header.VisiblePosition = 4;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn9.Header.VisiblePosition = 5;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9});
            appearance18.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.FontData.UnderlineAsString = "True";
            appearance18.TextHAlign = Infragistics.Win.HAlign.Center;
            summarySettings3.Appearance = appearance18;
            summarySettings3.DisplayFormat = "{0}";
            summarySettings3.GroupBySummaryValueAppearance = appearance11;
            summarySettings3.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
            appearance16.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance16.BorderColor = System.Drawing.Color.WhiteSmoke;
            appearance16.TextHAlign = Infragistics.Win.HAlign.Right;
            summarySettings2.Appearance = appearance16;
            summarySettings2.DisplayFormat = "Grand Total*";
            summarySettings2.GroupBySummaryValueAppearance = appearance17;
            ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings3,
            summarySettings2});
            ultraGridBand1.SummaryFooterCaption = "";
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn1.Header.Caption = "Operational Objective";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.MinWidth = 275;
            ultraGridColumn1.TabStop = false;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 370;
            appearance22.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn10.CellAppearance = appearance22;
            ultraGridColumn10.EditorControl = this._ultraNumericEditor;
            ultraGridColumn10.Header.VisiblePosition = 3;
            ultraGridColumn10.MinWidth = 100;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn10});
            ultraGridBand2.Header.Caption = "Operational Objectives";
            ultraGridBand2.Indentation = 30;
            appearance21.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance21.BorderColor = System.Drawing.Color.WhiteSmoke;
            appearance21.TextHAlign = Infragistics.Win.HAlign.Center;
            summarySettings1.Appearance = appearance21;
            summarySettings1.DisplayFormat = "{0}";
            summarySettings1.GroupBySummaryValueAppearance = appearance23;
            ultraGridBand2.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1});
            this._objectivesGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._objectivesGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this._objectivesGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._objectivesGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._objectivesGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._objectivesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this._objectivesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this._objectivesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._objectivesGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this._objectivesGrid.DisplayLayout.Override.CardAreaAppearance = appearance13;
            this._objectivesGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            this._objectivesGrid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.FontData.BoldAsString = "True";
            appearance12.FontData.Name = "Arial";
            appearance12.FontData.SizeInPoints = 10F;
            appearance12.ForeColor = System.Drawing.Color.White;
            appearance12.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this._objectivesGrid.DisplayLayout.Override.HeaderAppearance = appearance12;
            appearance10.BackColor = System.Drawing.Color.AliceBlue;
            appearance10.BorderColor = System.Drawing.Color.AliceBlue;
            this._objectivesGrid.DisplayLayout.Override.RowAlternateAppearance = appearance10;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BorderColor = System.Drawing.Color.White;
            this._objectivesGrid.DisplayLayout.Override.RowAppearance = appearance8;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._objectivesGrid.DisplayLayout.Override.RowSelectorAppearance = appearance5;
            this._objectivesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._objectivesGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._objectivesGrid.DisplayLayout.Override.SelectedRowAppearance = appearance20;
            this._objectivesGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._objectivesGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._objectivesGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            this._objectivesGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance19;
            this._objectivesGrid.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this._objectivesGrid.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Dotted;
            this._objectivesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this._objectivesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._objectivesGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this._objectivesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._objectivesGrid.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._objectivesGrid.Location = new System.Drawing.Point(16, 8);
            this._objectivesGrid.Name = "_objectivesGrid";
            this._objectivesGrid.Size = new System.Drawing.Size(896, 417);
            this._objectivesGrid.TabIndex = 1;
            this._objectivesGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleCellChange);
            this._objectivesGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleAfterCellUpdate);
            this._objectivesGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.HandleInitializeLayout);
            this._objectivesGrid.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.HandleBeforeCellUpdate);
            this._objectivesGrid.CellDataError += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.HandleCellDataError);
            // 
            // _percentMessageLabel
            // 
            this._percentMessageLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._percentMessageLabel.Location = new System.Drawing.Point(16, 448);
            this._percentMessageLabel.Name = "_percentMessageLabel";
            this._percentMessageLabel.Size = new System.Drawing.Size(896, 40);
            this._percentMessageLabel.TabIndex = 2;
            this._percentMessageLabel.Text = "It is required that the Performance category priority not be less than 25%. It i" +
                "s recommended that the Aquatic Life subcategory priority not be less than 25%.";
            // 
            // _totalMessageLabel
            // 
            appearance15.FontData.BoldAsString = "True";
            appearance15.ForeColor = System.Drawing.Color.Red;
            appearance15.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
            this._totalMessageLabel.Appearance = appearance15;
            this._totalMessageLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._totalMessageLabel.Location = new System.Drawing.Point(16, 425);
            this._totalMessageLabel.Name = "_totalMessageLabel";
            this._totalMessageLabel.Size = new System.Drawing.Size(896, 23);
            this._totalMessageLabel.TabIndex = 4;
            this._totalMessageLabel.Text = "* All totals must equal 100 before you can proceed to the next step";
            // 
            // StepObjectives
            // 
            this.Controls.Add(this._objectivesGrid);
            this.Controls.Add(this._totalMessageLabel);
            this.Controls.Add(this._ultraNumericEditor);
            this.Controls.Add(this._percentMessageLabel);
            this.DockPadding.Bottom = 8;
            this.DockPadding.Left = 16;
            this.DockPadding.Right = 16;
            this.DockPadding.Top = 8;
            this.Name = "StepObjectives";
            this.NextStepName = "StepStrategy";
            this.PreviousStepName = "StepAgencyInformation";
            this.Size = new System.Drawing.Size(928, 496);
            this.StepDescription = "Prioritize agency objectives using percentages for Cost, Performance, Environmen" +
                "tal Impact and Infrastructure Impact. The sum of these priorities must equal 100" +
                "%. Prioritize the Enviromental Impact and Infrastructure Impact subcategories us" +
                "ing percentages.";
            this.StepTitle = "Prioritize agency objectives";
            this.Load += new System.EventHandler(this.HandleLoad);
            this.VisibleChanged += new System.EventHandler(this.HandleVisibleChanged);
            this.ValidateStep += new System.ComponentModel.CancelEventHandler(this.HandleValidateStep);
            this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
            this.Controls.SetChildIndex(this._percentMessageLabel, 0);
            this.Controls.SetChildIndex(this._description, 0);
            this.Controls.SetChildIndex(this._ultraNumericEditor, 0);
            this.Controls.SetChildIndex(this._totalMessageLabel, 0);
            this.Controls.SetChildIndex(this._objectivesGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._objectivesDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._objectivesGrid)).EndInit();
            this.ResumeLayout(false);

        }

		private void CreateSummaries()
		{
			UltraGridColumn _col = this._objectivesGrid.DisplayLayout.Bands[1].Columns[this._objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName];

			// Passing this as the calculator routes the summary to EndCustomSummary; the Display
			// column is both source and position, so the label sits under the operational
			// objective names.
			SummarySettings _ss = this._objectivesGrid.DisplayLayout.Bands[1].Summaries.Add(SummaryType.Custom, this, _col, SummaryPosition.UseSummaryPositionColumn, _col);
            _ss.Key = _col.Key + SUMMARY_TOTAL_KEY;

			// EndCustomSummary fills {0} with the parent's resource string, so a parent resolving
			// to "Water" shows "Water Sub Item Total*".
			_ss.DisplayFormat = "{0} Sub Item Total*";
			_ss.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
			_ss.Appearance.BackColor = Color.WhiteSmoke;
			_ss.Appearance.BorderColor = Color.WhiteSmoke;
			_ss.Appearance.TextHAlign = HAlign.Right;
		}

		#endregion // Construction, Destruction and Initialization

		#region Properties

        public ObjectivesDataset Objectives
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this._objectivesDataset; }
		}

		#endregion // Properties

		#region Event Handlers

		/// <summary>
		/// Order matters: the dataset must be filled before rows can be expanded, filtered or
		/// sorted.
		/// </summary>
		private void HandleLoad( object sender, EventArgs e )
		{	
			// Fill the dataset
			DataManager.PopulateObjectivesDataset( this._objectivesDataset );

			// Expand the top band
			this._objectivesGrid.Rows.ExpandAll( true );

			GridKeyHandler _keyHandler = new GridKeyHandler( this._objectivesGrid, true );
			this._objectivesGrid.KeyDown += new KeyEventHandler( _keyHandler.HandleKeyDown );

			this.FilterOutBlankRows();
			this.SortOperationalObjectives();
		}
        
		private void SortOperationalObjectives()
		{
			UltraGridBand _operationalObjectiveBand = this._objectivesGrid.DisplayLayout.Bands[1];

			_operationalObjectiveBand.Columns[this._objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName].SortIndicator = SortIndicator.Ascending;
		}

		private void FilterOutBlankRows()
		{
			ColumnFiltersCollection _filters = null;

			// AllRowsInBand makes the filter apply to every top-level row together, rather than to
			// each row collection separately.
			this._objectivesGrid.DisplayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

			_filters = this._objectivesGrid.DisplayLayout.Bands[0].ColumnFilters;

			if( _filters == null )
				return;

			_filters.ClearAllFilters();

			ColumnFilter _filter = _filters[this._objectivesDataset.Objectives.DisplayColumn.ColumnName];
			_filter.LogicalOperator = FilterLogicalOperator.Or;

			// Hides every top-band row whose Display text is empty.
			_filter.FilterConditions.Add( FilterComparisionOperator.NotEquals, string.Empty );
		}

		private void HandleInitializeLayout( object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e )
		{
			// Lets the DataRow column errors set by the update and minimum-value checks show on
			// individual cells, drawn in bold red.
			e.Layout.Override.SupportDataErrorInfo = SupportDataErrorInfo.CellsOnly;
			e.Layout.Override.DataErrorCellAppearance.ForeColor = Color.Red;
            e.Layout.Override.DataErrorCellAppearance.FontData.Bold = DefaultableBoolean.True;
		}

		/// <summary>
		/// Works out what the band total would become if the edit were committed, and marks errors
		/// but never cancels the edit.
		/// </summary>
		private void HandleBeforeCellUpdate( object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e )
		{
			// Get the current cell
			DataRow _row = ((DataRowView)e.Cell.Row.ListObject).Row;
			DataColumn _col = _row.Table.Columns[e.Cell.Column.Key]; 
 
			// Reset the error status
			_row.SetColumnError( _col, string.Empty );

			// The collection of rows we will look at
			DataRow[] _rows = null;

			// Check the 100% rule for the whole band
			double _sum = 0;

			// Get the value of this cell
			double _value = 0;

			// Is this the bottom band?
			bool _isBottom = e.Cell.Row.Band.Key.Equals( this._objectivesDataset.Objectives.TableName + this._objectivesDataset.OperationalObjectives.TableName );

			string _filter = string.Empty;

			// In the child band only siblings sharing the same ParentItem are summed; in the top
			// band every Objectives row is summed.
			if( _isBottom == true )
			{
				_filter = this._objectivesDataset.OperationalObjectives.ParentItemColumn.ColumnName + "='" + e.Cell.Row.Cells[this._objectivesDataset.OperationalObjectives.ParentItemColumn.ColumnName].Value + "'";
				_rows = this._objectivesDataset.OperationalObjectives.Select( _filter );
			}
			else
			{
				_rows = this._objectivesDataset.Objectives.Select();
			}

			// Get total of all rows
			foreach( DataRow _bandRow in _rows )
			{
				// Reset the error status
				_bandRow.SetColumnError( _col, string.Empty );
			
				object _rowValue = _bandRow[e.Cell.Column.Key];
			
				_value = 0;
			
				if( _rowValue != DBNull.Value )
					_value = (double)_rowValue;
			
				_sum += _value;
			}

			//	Get the new value of this cell
			object _newValue = e.NewValue;

			double _newTotalAdder = 0;

			if( _newValue != DBNull.Value )
				_newTotalAdder = (double)_newValue;

			_value = 0;

			if( e.Cell.Value != DBNull.Value )
				_value = (double)e.Cell.Value;

			// The old cell value is replaced by the new one, e.g. a sum of 90 with this cell at 10
			// changed to 25 gives 90 - 10 + 25 = 105.
			double _newTotal = _sum - _value + _newTotalAdder;
			
			if( _newTotal > 100 )
			{
				string _objective = _isBottom ? e.Cell.Row.Cells[this._objectivesDataset.OperationalObjectives.ParentItemColumn.ColumnName].Value.ToString() : string.Empty; 

				// When the new value is zero it cannot be the cause, so the error goes on the
				// first other row with a non-zero value, and the loop stops there.
				if( _newTotalAdder == 0 )
				{
					foreach( DataRow _bandRow in _rows )
					{
						// Get the value of the column for the row
						object _rowValue = _bandRow[e.Cell.Column.Key];

						// Was there a value?
						if( _rowValue != DBNull.Value )
						{
							// Set an error only on those cells that have a value
							if( _row != _bandRow || _newTotalAdder != 0 )
							{
								_value = (double)_rowValue;
			
								// Is there a value?
								if( _value != 0 )
								{
									// Set the DataRow error
									if( _objective.Length == 0 )
										_bandRow.SetColumnError( _col, "This value makes the proirity grand total > 100" );
									else
										_bandRow.SetColumnError( _col, string.Format( "This value makes the {0} total proirity > 100", this.Wizard.ResourceString( _objective ) ) );

									break;
								}
							}
						}
					}
				}
				// Set the DataRow error
				else if( _objective.Length == 0 )
					_row.SetColumnError( _col, "This value makes the proirity grand total > 100" );
				else
					_row.SetColumnError( _col, string.Format( "This value makes the {0} total proirity > 100", this.Wizard.ResourceString( _objective ) ) );
			}
			else
				_row.SetColumnError( _col, string.Empty );

			// Redraws the grid so that the changed error states show at once.
			this._objectivesGrid.Refresh();
		}

		#endregion // Event Handlers

		#region Private Methods

		private UltraGridRow FindRowForObjective( Objective o )
		{
			foreach( UltraGridRow _row in this._objectivesGrid.Rows )
			{
				// Matches on the Objective column holding the enum member's name.
				if( _row.Cells[this._objectivesDataset.Objectives.ObjectiveColumn.ColumnName].Value.Equals( o.ToString() ) == true )
					return _row;
			}

			return null;
		}
		
		private UltraGridRow FindRowForOperationalObjective( OperationalObjective o )
		{
			// For each row in the collection
			foreach( UltraGridRow _parentRow in this._objectivesGrid.Rows )
			{
				// Only the first child band of each parent is searched.
				if( _parentRow.HasChild() == true )
				{
					RowsCollection _childRows = _parentRow.ChildBands[0].Rows;
                
					// Get the rows in the child band
					foreach( UltraGridRow _row in _childRows )
					{
						// If the objective matches, return the row
						if( _row.Cells[this._objectivesDataset.OperationalObjectives.ObjectiveColumn.ColumnName].Value.Equals( o.ToString() ) == true )
							return _row;
					}
				}
			}

			return null;
		}
		
		public double GetObjectiveAsPercent( Objective o )
		{
			return ( this.GetObjectiveValue( o ) * 100 );
		}

		public double GetObjectiveValue( Objective o )
		{
			UltraGridRow _row = this.FindRowForObjective( o );

			if( _row == null )
				return double.NaN;

			object _priority = _row.Cells[this._objectivesDataset.Objectives.PriorityColumn.ColumnName].Value;

			if( _priority == null || _priority == DBNull.Value )
				return 0;

			// Priorities are stored as 0 to 100, so 25 is returned as 0.25 and
			// GetObjectiveAsPercent turns it back into 25.
			return (double)_priority / 100; 
		}

		public double GetOperationalObjectiveAsPercent( OperationalObjective o )
		{
			return ( this.GetOperationalObjectiveValue( o ) * 100 );
		}

		public double GetOperationalObjectiveValue( OperationalObjective o )
		{
			UltraGridRow _row = this.FindRowForOperationalObjective( o );

			if( _row == null )
				return double.NaN;
		
			return this.GetOperationalObjectiveFromRow( _row );
		}
		
		private double GetOperationalObjectiveFromRow( UltraGridRow row )
		{
			object _priority = row.Cells[this._objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Value;

			if( _priority == null || _priority == DBNull.Value )
				return 0;

			return (double)_priority / 100; 
		}

		/// <summary>
		/// Expects every Objective value to have a grid row. It sets or clears the cell error and
		/// returns whether the minimum is met.
		/// </summary>
		private bool SetMinimumValueErrorStatus( Objective o )
		{
			// Get the row
			UltraGridRow _row = this.FindRowForObjective( o );

			// Get the column name
			string _columnName = this._objectivesDataset.Objectives.PriorityColumn.ColumnName;
			
			// Get the datarow
			DataRow _dataRow = ((DataRowView)_row.ListObject).Row;

			// Check the value of this row
			double _percent = this.GetObjectiveAsPercent( o );

			if( _percent < DataManager.MinimumPriorityPercent( o ) )
			{
				_dataRow.SetColumnError( _columnName, this.Wizard.ResourceString( "MinimumPriority", this.Wizard.ResourceString( o.ToString() ), DataManager.MinimumPriorityPercent( o ) ) );
				return false;
			}
			else
			{
				_dataRow.SetColumnError( _columnName, string.Empty );
				return true;
			}
		}

		/// <summary>
		/// Reads cell Text rather than Value so that an edit still being typed is counted.
		/// </summary>
		private double CalculateTopBandTotal()
		{
			double _total = 0;

			foreach( UltraGridRow _row in this._objectivesGrid.Rows )
			{
				string _txt = _row.Cells[this._objectivesDataset.Objectives.PriorityColumn.ColumnName].Text;

				if( _txt != null && _txt.Length != 0 )
				{
					if( _row.IsActiveRow == true )
					{
						// The active cell's masked text can hold prompt characters, and a bare "."
						// left after stripping them is read as 0.
						_txt = _txt.Replace( this._ultraNumericEditor.PromptChar.ToString(), string.Empty );

						if( _txt.Length == 1 && _txt.StartsWith( "." ) == true )
							_txt = "0";
					}

					_total += double.Parse( _txt );
				}
			}

			// Rounding to two places lets the exact comparison with 100 in CanMoveNext succeed
			// despite binary rounding error in the sum.
			return Math.Round( _total, 2 );
		}

		private double CalculateSubBandTotal( Objective objective )
		{
			double _total = 0;

			foreach( UltraGridRow _parentRow in this._objectivesGrid.Rows )
			{
				if( _parentRow.HasChild() == true )
				{
					// Enum.Parse needs the Objective column to hold a valid member name of
					// Objective.
					Objective _objective = (Objective)Enum.Parse( typeof( Objective ), _parentRow.Cells[this._objectivesDataset.Objectives.ObjectiveColumn.ColumnName].Value.ToString() );
					if( _objective == objective )
					{
						foreach( UltraGridRow _childRow in _parentRow.ChildBands[0].Rows )
						{
							string _txt = _childRow.Cells[this._objectivesDataset.OperationalObjectives.PriorityColumn.ColumnName].Text;

							if( _txt != null && _txt.Length != 0 )
							{
								if( _childRow.IsActiveRow == true )
								{
									_txt = _txt.Replace( this._ultraNumericEditor.PromptChar.ToString(), string.Empty );

									if( _txt.Length == 1 && _txt.StartsWith( "." ) == true )
										_txt = "0";
								}

								_total += double.Parse( _txt );
							}
						}
					}
				}
			}

			return Math.Round( _total, 2 );
		}

		private void HandleCellChange( object sender, CellEventArgs e )
		{
			this.Wizard.NextEnabled = this.CanMoveNext();
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, so the error states of
		/// objectives after a failing one are not refreshed on that call.
		/// </summary>
		private bool CanMoveNext()
		{
			Objective[] _objectives = (Objective[])Enum.GetValues( typeof( Objective ) );

			foreach( Objective o in _objectives )
			{
				if( this.SetMinimumValueErrorStatus( o ) == false )
					return false;
			}

			bool _topBandTotalIs100 = this.CalculateTopBandTotal() == 100;
			if( _topBandTotalIs100 == false )
				return false;

			bool _environmentalTotalIs100 = this.CalculateSubBandTotal( Objective.EnvironmentalImpact ) == 100;
			if( _environmentalTotalIs100 == false )
				return false;

			bool _infrastructureTotalIs100 = this.CalculateSubBandTotal( Objective.InfrastructureImpact ) == 100;
			if( _infrastructureTotalIs100 == false )
				return false;

			return true;
		}

		/// <summary>
		/// Applies the same test as the Next button, so the step cannot be left while the totals or
		/// minimums are not met.
		/// </summary>
		private void HandleValidateStep( object sender, CancelEventArgs e )
		{
			if ( ! this.CanMoveNext() ) 
			{
				e.Cancel = true;
			}
		}

		private void HandleShowStep( object sender, ShowStepEventArgs e )
		{
			this.Wizard.NextEnabled = this.CanMoveNext();
		}

		private void HandleAfterCellUpdate( object sender, CellEventArgs e )
		{
			this.Wizard.NextEnabled = this.CanMoveNext();
		}
        
		private void HandleCellDataError( object sender, CellDataErrorEventArgs e )
		{
			System.Windows.Forms.MessageBox.Show("Eating an error");
		}

		#endregion // Private Methods
		#region ICustomSummaryCalculator Members

		/// <summary>
		/// Only the label summary is custom; other summaries get null, and an empty child
		/// collection shows "Total*".
		/// </summary>
		public object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows ) 
		{
			if( summarySettings.SourceColumn.Key.Equals( this._objectivesDataset.OperationalObjectives.DisplayColumn.ColumnName ) == false )
				return null;
			
			// Return the parent item of the first row so that it fills
			// the summary's DisplayFormat

			if( rows != null && rows.Count > 0 )
			{
				string _txt = rows[0].Cells[this._objectivesDataset.OperationalObjectives.ParentItemColumn.ColumnName].Text;
				return this.Wizard.ResourceString( _txt );
			}
			else
			{
				return "Total*";
			}
		}

		/// <summary>
		/// Left empty, since the label needs no aggregation.
		/// </summary>
		public void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row ) 
		{
		}

		public void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows ) 
		{
		}

		#endregion // ICustomSummaryCalculator Members

		/// <summary>
		/// Runs on every visibility change, putting focus on the grid's first row.
		/// </summary>
		private void HandleVisibleChanged( object sender, EventArgs e )
		{
			this._objectivesGrid.Focus();
			this._objectivesGrid.PerformAction( UltraGridAction.FirstRowInGrid );
		}
	}
}
