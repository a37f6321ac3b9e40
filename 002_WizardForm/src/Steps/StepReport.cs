/*
 * Builds the wizard's final report step. Each time the step is shown, it loads an RTF template
 * from the assembly's embedded resources into a rich text box. It then swaps each bracketed
 * placeholder for a value read from the wizard, working on the raw RTF markup through repeated Rtf
 * string replacements. The built-in materials have fixed placeholders for each score column, while
 * user-defined materials grow a tab-separated row by putting each placeholder back after every
 * value but the last. A toolbar prints, previews, sets up pages for, or saves that same rich text
 * box, all through one RichTextPrintDocument that the constructor binds to it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinEditors;

using TordaRia.Wizard;
using TordaRia.Obvotra.Data;

namespace TordaRia.Obvotra.Steps
{
	public class StepReport : TordaRia.Wizard.InteriorStepBase
	{
		/// <summary>
		/// Docked to fill the step. It holds the description label and the report box; the four
		/// dock areas below frame it for the toolbar.
		/// </summary>
		private System.Windows.Forms.Panel StepBase_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Holds the filled-in report. Printing, preview and saving all read from this one control,
		/// so whatever the placeholder pass leaves here is what the user gets.
		/// </summary>
		private System.Windows.Forms.RichTextBox _richTextBox;
		/// <summary>
		/// Container that owns the toolbars manager, the preview dialog and the print document, so
		/// Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager _ultraToolbarsManager;
		private Infragistics.Win.Printing.UltraPrintPreviewDialog _ultraPrintPreviewDialog;
		/// <summary>
		/// Created in the constructor rather than in InitializeComponent, because it needs both the
		/// components container and the report box to exist first.
		/// </summary>
		private TordaRia.Wizard.RichTextPrintDocument _printDocument;

		/// <summary>
		/// Standard .NET numeric format with two decimals and group separators, e.g. 1234.5 prints
		/// as 1,234.50 under a culture using commas and periods.
		/// </summary>
		readonly string NUMERIC_FORMAT_STRING = "N2";
		/// <summary>
		/// Label texts used only by the properties at the end of the class that build report text
		/// in code; the template path does not read them.
		/// </summary>
		readonly string AGENCY_INFO_LABEL = "Agency Information:";
		readonly string MAINTENANCE_AREA_LABEL = "Maintenance Area:";
		readonly string COMPLETED_BY_LABEL = "Completed By:";
		readonly string DATE_LABEL = "Date:";
		readonly string EVALUATION_TEMPERATURE_LABEL = "Evaluation Temperature:";
		readonly string APPLICATION_STRATEGY_LABEL = "Application Strategy:";
		readonly string TH_LABEL = "th";
		readonly string PERCENTILE_COLD_LABEL = " percentile cold ";
		readonly string TEMPERATURE_LABEL = " temperature.";
		readonly string AGENCY_OBJECTIVES_LABEL = "Agency Objectives:";

		/// <summary>
		/// Placeholder tokens matched literally against the template's RTF text. Each must appear
		/// in the template exactly as written, or its Replace call silently changes nothing.
		/// </summary>
		readonly string COMMA_PLACEHOLDER = "[Comma]";
		readonly string AGENCY_NAME_PLACEHOLDER = "[AgencyName]";
		readonly string AGENCY_STREET_PLACEHOLDER = "[AgencyStreet]";
		readonly string AGENCY_CITY_PLACEHOLDER = "[AgencyCity]";
		readonly string AGENCY_STATE_PLACEHOLDER = "[AgencyState]";
		readonly string AGENCY_ZIP_PLACEHOLDER = "[AgencyZip]";
		readonly string AGENCY_COUNTRY_PLACEHOLDER = "[AgencyCountry]";
		readonly string MAINTENANCE_AREA_PLACEHOLDER = "[MaintenanceArea]";
		readonly string COMPLETED_BY_PLACEHOLDER = "[CompletedBy]";
		readonly string DATE_PLACEHOLDER = "[Date]";
		readonly string EVALUATION_TEMPERATURE_PLACEHOLDER = "[Temperature]";
		readonly string TEMPERATURE_SCALE_PLACEHOLDER = "[TemperatureScale]";
		readonly string TEMPERATURE_PRECENTILE_PLACEHOLDER = "[TemperaturePercentile]";
		readonly string TEMPERATURE_BASED_ON_PLACEHOLDER = "[TemperatureBasedOn]";
		readonly string APPLICATION_STRATEGY_PLACEHOLDER = "[Strategy]";
		readonly string APPLICATION_STRATEGY_TYPE_PLACEHOLDER = "[StrategyType]";
		readonly string AQUATIC_LIFE_PLACEHOLDER = "[AquaticLife]";
		readonly string DRINKING_WATER_PLACEHOLDER = "[DrinkingWater]";
		readonly string AIR_QUALITY_PLACEHOLDER = "[AirQuality]";
		readonly string VEGETATION_PLACEHOLDER = "[Vegetation]";
		readonly string SOIL_PLACEHOLDER = "[Soil]";
		readonly string TERRESTRIAL_FAUNA_PLACEHOLDER = "[TerrestrialFauna]";
		readonly string VEHICLES_PLACEHOLDER = "[Vehicles]";
		readonly string METAL_INFRASTRUCTURE_PLACEHOLDER = "[MetalInfrastruct]";
		readonly string CONCRETE_DEGRADE_PLACEHOLDER = "[ConcreteDegrade]";
		readonly string CONCRETE_CORRODE_PLACEHOLDER = "[ConcreteCorrode]";
		readonly string COST_PLACEHOLDER = "[Cost]";
		readonly string PERFORMANCE_PLACEHOLDER = "[Perform]";
		readonly string ENVIRONMENTAL_PRIORITY_PLACEHOLDER = "[EnvPri]";
		readonly string INFRASTRUCTURE_PRIORITY_PLACEHOLDER = "[InfraPri]";
		readonly string SCORING_MATRIX_NACL_PLACEHOLDER = "[NaclMat]";
		readonly string SCORING_MATRIX_MGCL2_PLACEHOLDER = "[Mgcl2Matrix]";
		readonly string SCORING_MATRIX_CACL2_PLACEHOLDER = "[Cacl2Matrix]";
		readonly string SCORING_MATRIX_CMA_PLACEHOLDER = "[CmaMatrix]";
		readonly string SCORING_MATRIX_KA_PLACEHOLDER = "[KAMatrix]";
		readonly string SCORING_MATRIX_ABRASIVE_PLACEHOLDER = "[AbrMatrix]";
		readonly string SCORING_PURITY_NACL_PLACEHOLDER = "[NaclPure]";
		readonly string SCORING_PURITY_MGCL2_PLACEHOLDER = "[Mgcl2Purity]";
		readonly string SCORING_PURITY_CACL2_PLACEHOLDER = "[Cacl2Purity]";
		readonly string SCORING_PURITY_CMA_PLACEHOLDER = "[CmaPurity]";
		readonly string SCORING_PURITY_KA_PLACEHOLDER = "[KAPurity]";
		readonly string SCORING_PURITY_ABRASIVE_PLACEHOLDER = "[AbrPurity]";
		readonly string SCORING_ECONOMIC_NACL_PLACEHOLDER = "[NaclEcon]";
		readonly string SCORING_ECONOMIC_MGCL2_PLACEHOLDER = "[Mgcl2Econ]";
		readonly string SCORING_ECONOMIC_CACL2_PLACEHOLDER = "[Cacl2Econ]";
		readonly string SCORING_ECONOMIC_CMA_PLACEHOLDER = "[CmaEcon]";
		readonly string SCORING_ECONOMIC_KA_PLACEHOLDER = "[KAEcon]";
		readonly string SCORING_ECONOMIC_ABRASIVE_PLACEHOLDER = "[AbrEcon]";
		readonly string SCORING_ENVIRONMENTAL_NACL_PLACEHOLDER = "[NaclEnv]";
		readonly string SCORING_ENVIRONMENTAL_MGCL2_PLACEHOLDER = "[Mgcl2Env]";
		readonly string SCORING_ENVIRONMENTAL_CACL2_PLACEHOLDER = "[Cacl2Env]";
		readonly string SCORING_ENVIRONMENTAL_CMA_PLACEHOLDER = "[CmaEnv]";
		readonly string SCORING_ENVIRONMENTAL_KA_PLACEHOLDER = "[KAEnv]";
		readonly string SCORING_ENVIRONMENTAL_ABRASIVE_PLACEHOLDER = "[AbrEnv]";
		readonly string SCORING_INFRASTRUCTURE_NACL_PLACEHOLDER = "[NaclInfr]";
		readonly string SCORING_INFRASTRUCTURE_MGCL2_PLACEHOLDER = "[Mgcl2Infr]";
		readonly string SCORING_INFRASTRUCTURE_CACL2_PLACEHOLDER = "[Cacl2Infr]";
		readonly string SCORING_INFRASTRUCTURE_CMA_PLACEHOLDER = "[CmaInfr]";
		readonly string SCORING_INFRASTRUCTURE_KA_PLACEHOLDER = "[KAInfr]";
		readonly string SCORING_INFRASTRUCTURE_ABRASIVE_PLACEHOLDER = "[AbrInfr]";
		readonly string SCORING_TOTAL_NACL_PLACEHOLDER = "[NaclTot]";
		readonly string SCORING_TOTAL_MGCL2_PLACEHOLDER = "[Mgcl2Total]";
		readonly string SCORING_TOTAL_CACL2_PLACEHOLDER = "[Cacl2Total]";
		readonly string SCORING_TOTAL_CMA_PLACEHOLDER = "[CmaTotal]";
		readonly string SCORING_TOTAL_KA_PLACEHOLDER = "[KATotal]";
		readonly string SCORING_TOTAL_ABRASIVE_PLACEHOLDER = "[AbrTotal]";

		/// <summary>
		/// Row placeholders for user-defined materials. Unlike the fixed ones above, each of these
		/// is put back into the text after every value but the last, so one token in the template
		/// expands into a whole tab-separated row.
		/// </summary>
		readonly string CANDIDATE_MATERIAL_HEADER_PLACEHOLDER = "[CandidateMaterialHeader]";
		readonly string CANDIDATE_MATERIAL_MATRIX_PLACEHOLDER = "[CMMatrix]";
		readonly string CANDIDATE_MATERIAL_PURITY_PLACEHOLDER = "[CMPurity]";
		readonly string CANDIDATE_MATERIAL_ECONOMIC_PLACEHOLDER = "[CMEcon]";
		readonly string CANDIDATE_MATERIAL_ENVIRONMENTAL_PLACEHOLDER = "[CMEnv]";
		readonly string CANDIDATE_MATERIAL_INFRASTRUCTURE_PLACEHOLDER = "[CMInfr]";
		readonly string CANDIDATE_MATERIAL_TOTAL_PLACEHOLDER = "[CMTotal]";

		/// <summary>
		/// Filled last, after the candidate rows, with the wizard's recommendation text.
		/// </summary>
		readonly string RECOMMENDATION_PLACEHOLDER = "[Recommendation]";

		/// <summary>
		/// Extension used both as the save dialog's default and for forcing the saved file's
		/// extension.
		/// </summary>
		readonly string RTF = ".rtf";
		/// <summary>
		/// An RTF control word, not a tab character. It only acts as a tab when inserted into RTF
		/// markup, which is how every use here works.
		/// </summary>
		readonly string TAB = @"\tab";
		readonly char COMMA = ',';
		readonly char SPACE = ' ';
		readonly char PERIOD = '.';
		readonly char FORWARD_SLASH = '/';

		/// <summary>
		/// Runs InitializeComponent first, then wires printing and toolbar icons, since both depend
		/// on controls and tools that it creates.
		/// </summary>
		public StepReport()
		{
			InitializeComponent();

			// Passing the container ties the print document's lifetime to this step's Dispose.
			_printDocument = new RichTextPrintDocument(components);
			_printDocument.RichTextBox = _richTextBox;
			// Page margins are in hundredths of an inch, so 75 gives three-quarter-inch margins on
			// every side.
			_printDocument.DefaultPageSettings.Margins.Left = 75;
			_printDocument.DefaultPageSettings.Margins.Right = 75;
			_printDocument.DefaultPageSettings.Margins.Top = 75;
			_printDocument.DefaultPageSettings.Margins.Bottom = 75;
			_printDocument.Footer.TextCenter = "Page [Page #]";

			// Each icon is a PNG manifest resource found through the WizardImages type. The tool
			// properties look up tools by key, so they only work after InitializeComponent has
			// added those keys.
			SaveTool.SharedProps.AppearancesSmall.Appearance.Image = new Bitmap(typeof(Obvotra.Steps.Images.WizardImages), Obvotra.Steps.Images.WizardImages.Save + ".png");
			PrintTool.SharedProps.AppearancesSmall.Appearance.Image = new Bitmap(typeof(Obvotra.Steps.Images.WizardImages), Obvotra.Steps.Images.WizardImages.Print + ".png");
			PrintPreviewTool.SharedProps.AppearancesSmall.Appearance.Image = new Bitmap(typeof(Obvotra.Steps.Images.WizardImages), Obvotra.Steps.Images.WizardImages.PrintPreview + ".png");
			PageSetupTool.SharedProps.AppearancesSmall.Appearance.Image = new Bitmap(typeof(Obvotra.Steps.Images.WizardImages), Obvotra.Steps.Images.WizardImages.PageSetup + ".png");
		}

		/// <summary>
		/// Looks up the shared tool by its key in the toolbars manager. The as cast gives null if
		/// the key holds some other tool type.
		/// </summary>
		private ButtonTool PrintTool
		{
			get
			{ return _ultraToolbarsManager.Tools["Print"] as ButtonTool; }
		}
		private ButtonTool PrintPreviewTool
		{
			get
			{ return _ultraToolbarsManager.Tools["PrintPreview"] as ButtonTool; }
		}
		private ButtonTool PageSetupTool
		{
			get
			{ return _ultraToolbarsManager.Tools["PageSetup"] as ButtonTool; }
		}
		private ButtonTool SaveTool
		{
			get
			{ return _ultraToolbarsManager.Tools["Save"] as ButtonTool; }
		}

		#region Component Designer generated code

		/// <summary>
		/// Disposing the container releases everything it owns, including the print document and
		/// preview dialog, before the base class cleans up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			UltraToolbar ultraToolbar7 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("PrintToolbar");
			ButtonTool btnSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
			ButtonTool btnPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
			ButtonTool btnPrintPreview = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
			ButtonTool btnPageSetup = new Infragistics.Win.UltraWinToolbars.ButtonTool("PageSetup");
			ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
			ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
			ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
			ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PageSetup");
			_ultraPrintPreviewDialog = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
			_richTextBox = new System.Windows.Forms.RichTextBox();
			_ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			StepBase_Fill_Panel = new System.Windows.Forms.Panel();
			_StepBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			_StepBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			_StepBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			_StepBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this._ultraToolbarsManager)).BeginInit();
			this.StepBase_Fill_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _description
			// 
			this._description.Name = "_description";
			this._description.Size = new System.Drawing.Size(656, 72);
			this._description.Text = "This step provides a summary of inputs and final scoring. The report can be print" +
				"ed or saved to a file.";
			// 
			// _ultraPrintPreviewDialog
			// 
			this._ultraPrintPreviewDialog.Name = "_ultraPrintPreviewDialog";
			this._ultraPrintPreviewDialog.PreviewSettings.ZoomMode = Infragistics.Win.Printing.ZoomMode.PageWidth;
			this._ultraPrintPreviewDialog.ThumbnailAreaVisible = false;
			// 
			// _richTextBox
			// 
			this._richTextBox.AcceptsTab = true;
			this._richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._richTextBox.Location = new System.Drawing.Point(0, 0);
			this._richTextBox.Name = "_richTextBox";
			this._richTextBox.Size = new System.Drawing.Size(672, 466);
			this._richTextBox.TabIndex = 1;
			this._richTextBox.Text = "_richTextBox";
			// 
			// _ultraToolbarsManager
			// 
			appearance21.FontData.Name = "Verdana";
			appearance21.FontData.SizeInPoints = 10F;
			this._ultraToolbarsManager.Appearance = appearance21;
			this._ultraToolbarsManager.DesignerFlags = 1;
			this._ultraToolbarsManager.DockWithinContainer = this;
			this._ultraToolbarsManager.ShowFullMenusDelay = 500;
			this._ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar7.DockedColumn = 0;
			ultraToolbar7.DockedRow = 0;
			ultraToolbar7.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			ultraToolbar7.Settings.ToolSpacing = 2;
			ultraToolbar7.Text = "PrintToolbar";
			btnPrint.InstanceProps.IsFirstInGroup = true;
			ultraToolbar7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnSave,
            btnPrint,
            btnPrintPreview,
            btnPageSetup});
			this._ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar7});
			this._ultraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this._ultraToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this._ultraToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this._ultraToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this._ultraToolbarsManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
			this._ultraToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this._ultraToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this._ultraToolbarsManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
			this._ultraToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this._ultraToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
			this._ultraToolbarsManager.ToolbarSettings.PaddingLeft = 4;
			this._ultraToolbarsManager.ToolbarSettings.PaddingTop = 4;
			buttonTool1.SharedProps.Caption = "Print";
			buttonTool2.SharedProps.Caption = "Print Preview";
			buttonTool3.SharedProps.Caption = "Save";
			buttonTool4.SharedProps.Caption = "Page Setup";
			this._ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
			this._ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.HandleToolClick);
			// 
			// StepBase_Fill_Panel
			// 
			this.StepBase_Fill_Panel.Controls.Add(this._description);
			this.StepBase_Fill_Panel.Controls.Add(this._richTextBox);
			this.StepBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.StepBase_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.StepBase_Fill_Panel.Location = new System.Drawing.Point(4, 34);
			this.StepBase_Fill_Panel.Name = "StepBase_Fill_Panel";
			this.StepBase_Fill_Panel.Size = new System.Drawing.Size(672, 466);
			this.StepBase_Fill_Panel.TabIndex = 0;
			this.StepBase_Fill_Panel.Controls.SetChildIndex(this._richTextBox, 0);
			this.StepBase_Fill_Panel.Controls.SetChildIndex(this._description, 0);
			// 
			// _StepBase_Toolbars_Dock_Area_Left
			// 
			this._StepBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StepBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._StepBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._StepBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._StepBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(4, 34);
			this._StepBase_Toolbars_Dock_Area_Left.Name = "_StepBase_Toolbars_Dock_Area_Left";
			this._StepBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 466);
			this._StepBase_Toolbars_Dock_Area_Left.ToolbarsManager = this._ultraToolbarsManager;
			// 
			// _StepBase_Toolbars_Dock_Area_Right
			// 
			this._StepBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StepBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._StepBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._StepBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._StepBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(676, 34);
			this._StepBase_Toolbars_Dock_Area_Right.Name = "_StepBase_Toolbars_Dock_Area_Right";
			this._StepBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 466);
			this._StepBase_Toolbars_Dock_Area_Right.ToolbarsManager = this._ultraToolbarsManager;
			// 
			// _StepBase_Toolbars_Dock_Area_Top
			// 
			this._StepBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StepBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._StepBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._StepBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._StepBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(4, 4);
			this._StepBase_Toolbars_Dock_Area_Top.Name = "_StepBase_Toolbars_Dock_Area_Top";
			this._StepBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(672, 30);
			this._StepBase_Toolbars_Dock_Area_Top.ToolbarsManager = this._ultraToolbarsManager;
			// 
			// _StepBase_Toolbars_Dock_Area_Bottom
			// 
			this._StepBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._StepBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
			this._StepBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._StepBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._StepBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(4, 500);
			this._StepBase_Toolbars_Dock_Area_Bottom.Name = "_StepBase_Toolbars_Dock_Area_Bottom";
			this._StepBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(672, 0);
			this._StepBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._ultraToolbarsManager;
			// 
			// StepReport
			// 
			this.Controls.Add(this.StepBase_Fill_Panel);
			this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Bottom);
			this.DockPadding.All = 4;
			this.Name = "StepReport";
			this.PreviousStepName = "StepSummary";
			this.Size = new System.Drawing.Size(680, 504);
			this.StepDescription = "This step provides a summary of inputs and final scoring. The report can be print" +
				"ed or saved to a file.";
			this.StepTitle = "Final Report";
			this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
			((System.ComponentModel.ISupportInitialize)(this._ultraToolbarsManager)).EndInit();
			this.StepBase_Fill_Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handler for ShowStep, wired in InitializeComponent, so it runs every time the user
		/// reaches this step. Reloading the template each time brings back all placeholders, so the
		/// report reflects any inputs changed on earlier steps. Every Replace works on the RTF
		/// markup, not the visible text, so each assignment to Rtf makes the control reparse the
		/// whole document.
		/// </summary>
		private void HandleShowStep( object sender, TordaRia.Wizard.ShowStepEventArgs e )
		{
			Assembly thisExe = GetType().Assembly;
			// The resource name must match the template's embedded name exactly, including its
			// namespace prefix.
			Stream templateFile = thisExe.GetManifestResourceStream( "TordaRia.Obvotra.ReportTemplate.rtf" );
			_richTextBox.LoadFile( templateFile, RichTextBoxStreamType.RichText );
			templateFile.Close();

			// User-typed strings go through EscapeRtf so that braces or backslashes in them cannot
			// break the RTF structure. When the value is null, EscapeRtf returns null, and
			// string.Replace with a null replacement removes the placeholder.
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AGENCY_NAME_PLACEHOLDER, EscapeRtf( Wizard.AgencyName ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AGENCY_STREET_PLACEHOLDER, EscapeRtf( Wizard.Street ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AGENCY_CITY_PLACEHOLDER, EscapeRtf( Wizard.City ) );
			// The comma between city and state is its own placeholder, so a blank state leaves no
			// dangling comma. For example, a city with a state reads "City, State", while a city
			// alone reads just "City".
			if ( Wizard.StateProvince == null || Wizard.StateProvince.Length == 0 )
			{
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( COMMA_PLACEHOLDER, string.Empty );
			}
			else
			{
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( COMMA_PLACEHOLDER, COMMA.ToString() );
			}
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AGENCY_STATE_PLACEHOLDER, EscapeRtf( Wizard.StateProvince ) );

			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AGENCY_ZIP_PLACEHOLDER, EscapeRtf( Wizard.ZipPostalCode ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AGENCY_COUNTRY_PLACEHOLDER, EscapeRtf( Wizard.Country ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( MAINTENANCE_AREA_PLACEHOLDER, EscapeRtf( Wizard.AgencyMaintenanceArea ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( COMPLETED_BY_PLACEHOLDER, EscapeRtf( Wizard.AgencyAssesorName ) );
			// The date and the numeric values below are inserted without escaping. The date uses
			// the current culture's long date format.
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( DATE_PLACEHOLDER, Wizard.AssessmentDate.ToLongDateString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( EVALUATION_TEMPERATURE_PLACEHOLDER, Wizard.Temperature.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( TEMPERATURE_SCALE_PLACEHOLDER, Wizard.TempScale.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( TEMPERATURE_PRECENTILE_PLACEHOLDER, Wizard.TempPercentile.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( TEMPERATURE_BASED_ON_PLACEHOLDER, Wizard.TempBasedOn.ToString() );
			// Strategy enums are not printed by name. Their ToString text is used as a key into
			// the wizard's resource strings to get display text.
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( APPLICATION_STRATEGY_PLACEHOLDER, Wizard.ResourceString( Wizard.SelectedStrategy.ToString() ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( APPLICATION_STRATEGY_TYPE_PLACEHOLDER, Wizard.ResourceString( Wizard.SelectedStrategyType.ToString() ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AQUATIC_LIFE_PLACEHOLDER, Wizard.OperationalObjectiveAquaticLifePercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( DRINKING_WATER_PLACEHOLDER, Wizard.OperationalObjectiveDrinkingWaterPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( AIR_QUALITY_PLACEHOLDER, Wizard.OperationalObjectiveAirQualityPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( VEGETATION_PLACEHOLDER, Wizard.OperationalObjectiveVegetationPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SOIL_PLACEHOLDER, Wizard.OperationalObjectiveSoilPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( TERRESTRIAL_FAUNA_PLACEHOLDER, Wizard.OperationalObjectiveTerrestrialFaunaPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( VEHICLES_PLACEHOLDER, Wizard.OperationalObjectiveVehiclesPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( METAL_INFRASTRUCTURE_PLACEHOLDER, Wizard.OperationalObjectiveMetalInfrastructurePercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CONCRETE_DEGRADE_PLACEHOLDER, Wizard.OperationalObjectiveConcreteDegrationPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CONCRETE_CORRODE_PLACEHOLDER, Wizard.OperationalObjectiveConcreteCorrosionPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( COST_PLACEHOLDER, Wizard.ObjectiveCostPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( PERFORMANCE_PLACEHOLDER, Wizard.ObjectivePerformancePercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( ENVIRONMENTAL_PRIORITY_PLACEHOLDER, Wizard.ObjectiveEnvironmentalImpactPercent.ToString() );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( INFRASTRUCTURE_PRIORITY_PLACEHOLDER, Wizard.ObjectiveInfrastructureImpactPercent.ToString() );

			// For the six built-in materials, an Unspecified matrix value prints as a blank cell
			// instead of the enum name.
			Matrix tmpMatrix = Wizard.GetMatrixValueForMaterial( Material.NaCl );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_MATRIX_NACL_PLACEHOLDER, tmpMatrix == Matrix.Unspecified ? string.Empty : tmpMatrix.ToString() );
			tmpMatrix = Wizard.GetMatrixValueForMaterial( Material.MgCl2 );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_MATRIX_MGCL2_PLACEHOLDER, tmpMatrix == Matrix.Unspecified ? string.Empty : tmpMatrix.ToString() );
			tmpMatrix = Wizard.GetMatrixValueForMaterial( Material.CaCl2 );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_MATRIX_CACL2_PLACEHOLDER, tmpMatrix == Matrix.Unspecified ? string.Empty : tmpMatrix.ToString() );
			tmpMatrix = Wizard.GetMatrixValueForMaterial( Material.CMA );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_MATRIX_CMA_PLACEHOLDER, tmpMatrix == Matrix.Unspecified ? string.Empty : tmpMatrix.ToString() );
			tmpMatrix = Wizard.GetMatrixValueForMaterial( Material.KA );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_MATRIX_KA_PLACEHOLDER, tmpMatrix == Matrix.Unspecified ? string.Empty : tmpMatrix.ToString() );
			tmpMatrix = Wizard.GetMatrixValueForMaterial( Material.Abrasives );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_MATRIX_ABRASIVE_PLACEHOLDER, tmpMatrix == Matrix.Unspecified ? string.Empty : tmpMatrix.ToString() );
			
			// Purity, economic, environmental and infrastructure scores are numbers formatted with
			// N2, so they always show two decimals.
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_PURITY_NACL_PLACEHOLDER, Wizard.GetPurityConcentrationForMaterial( Material.NaCl ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_PURITY_MGCL2_PLACEHOLDER, Wizard.GetPurityConcentrationForMaterial( Material.MgCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_PURITY_CACL2_PLACEHOLDER, Wizard.GetPurityConcentrationForMaterial( Material.CaCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_PURITY_CMA_PLACEHOLDER, Wizard.GetPurityConcentrationForMaterial( Material.CMA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_PURITY_KA_PLACEHOLDER, Wizard.GetPurityConcentrationForMaterial( Material.KA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_PURITY_ABRASIVE_PLACEHOLDER, Wizard.GetPurityConcentrationForMaterial( Material.Abrasives ).ToString( NUMERIC_FORMAT_STRING ) );
			
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ECONOMIC_NACL_PLACEHOLDER, Wizard.GetEconomicScoreForMaterial( Material.NaCl ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ECONOMIC_MGCL2_PLACEHOLDER, Wizard.GetEconomicScoreForMaterial( Material.MgCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ECONOMIC_CACL2_PLACEHOLDER, Wizard.GetEconomicScoreForMaterial( Material.CaCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ECONOMIC_CMA_PLACEHOLDER, Wizard.GetEconomicScoreForMaterial( Material.CMA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ECONOMIC_KA_PLACEHOLDER, Wizard.GetEconomicScoreForMaterial( Material.KA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ECONOMIC_ABRASIVE_PLACEHOLDER, Wizard.GetEconomicScoreForMaterial( Material.Abrasives ).ToString( NUMERIC_FORMAT_STRING ) );
			
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ENVIRONMENTAL_NACL_PLACEHOLDER, Wizard.GetEnvironmentalScoreForMaterial( Material.NaCl ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ENVIRONMENTAL_MGCL2_PLACEHOLDER, Wizard.GetEnvironmentalScoreForMaterial( Material.MgCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ENVIRONMENTAL_CACL2_PLACEHOLDER, Wizard.GetEnvironmentalScoreForMaterial( Material.CaCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ENVIRONMENTAL_CMA_PLACEHOLDER, Wizard.GetEnvironmentalScoreForMaterial( Material.CMA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ENVIRONMENTAL_KA_PLACEHOLDER, Wizard.GetEnvironmentalScoreForMaterial( Material.KA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_ENVIRONMENTAL_ABRASIVE_PLACEHOLDER, Wizard.GetEnvironmentalScoreForMaterial( Material.Abrasives ).ToString( NUMERIC_FORMAT_STRING ) );
			
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_INFRASTRUCTURE_NACL_PLACEHOLDER, Wizard.GetInfrastructureScoreForMaterial( Material.NaCl ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_INFRASTRUCTURE_MGCL2_PLACEHOLDER, Wizard.GetInfrastructureScoreForMaterial( Material.MgCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_INFRASTRUCTURE_CACL2_PLACEHOLDER, Wizard.GetInfrastructureScoreForMaterial( Material.CaCl2 ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_INFRASTRUCTURE_CMA_PLACEHOLDER, Wizard.GetInfrastructureScoreForMaterial( Material.CMA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_INFRASTRUCTURE_KA_PLACEHOLDER, Wizard.GetInfrastructureScoreForMaterial( Material.KA ).ToString( NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_INFRASTRUCTURE_ABRASIVE_PLACEHOLDER, Wizard.GetInfrastructureScoreForMaterial( Material.Abrasives ).ToString( NUMERIC_FORMAT_STRING ) );

			// Totals are formatted inside the wizard, with the format string passed in, not
			// through ToString here.
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_TOTAL_NACL_PLACEHOLDER, Wizard.GetFormattedFinalProductScoreForMaterial( Material.NaCl, NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_TOTAL_MGCL2_PLACEHOLDER, Wizard.GetFormattedFinalProductScoreForMaterial( Material.MgCl2, NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_TOTAL_CACL2_PLACEHOLDER, Wizard.GetFormattedFinalProductScoreForMaterial( Material.CaCl2, NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_TOTAL_CMA_PLACEHOLDER, Wizard.GetFormattedFinalProductScoreForMaterial( Material.CMA, NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_TOTAL_KA_PLACEHOLDER, Wizard.GetFormattedFinalProductScoreForMaterial( Material.KA, NUMERIC_FORMAT_STRING ) );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( SCORING_TOTAL_ABRASIVE_PLACEHOLDER, Wizard.GetFormattedFinalProductScoreForMaterial( Material.Abrasives, NUMERIC_FORMAT_STRING ) );

			// Must run before the recommendation replacement and after the template load, since it
			// relies on the candidate placeholders still being present.
			AddCandidateMaterialScores();

			_richTextBox.Rtf = _richTextBox.Rtf.Replace( RECOMMENDATION_PLACEHOLDER, Wizard.GetRecommendation() );
		}
		/// <summary>
		/// Fills the candidate-material rows, one column per user-defined material. For every item
		/// but the last, each placeholder is replaced by the value, a tab word and the placeholder
		/// again, so the next pass appends to the same row. For two materials A and B, the first
		/// pass leaves A, a tab and the header token. The second pass, where i equals count,
		/// replaces that token with B alone, so no token remains.
		/// </summary>
		private void AddCandidateMaterialScores()
		{
			ArrayList materialList = Wizard.GetUserDefinedMaterialList();
			// With no user-defined materials, the placeholders are removed so no bracketed token
			// shows in the report.
			if ( materialList == null || materialList.Count == 0 )
			{
				RemoveCandidateMaterialPlaceholders();
				return;
			}

			int i = 1;
			int count = materialList.Count;
			foreach ( object o in materialList )
			{
				// The material is identified by its string form, which selects the string
				// overloads of the wizard's score lookups, not the Material enum ones used for the
				// built-in columns.
				string material = o.ToString();
				// Only the header name is escaped, since it is user text. The matrix value is
				// concatenated directly, so its ToString result goes in as is.
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_HEADER_PLACEHOLDER, EscapeRtf( material ) + ( i < count ? TAB + CANDIDATE_MATERIAL_HEADER_PLACEHOLDER : string.Empty ) );
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_MATRIX_PLACEHOLDER, Wizard.GetMatrixValueForMaterial( material ) + ( i < count ? TAB + CANDIDATE_MATERIAL_MATRIX_PLACEHOLDER : string.Empty ) );
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_PURITY_PLACEHOLDER, Wizard.GetPurityConcentrationForMaterial( material ).ToString( NUMERIC_FORMAT_STRING ) + ( i < count ? TAB + CANDIDATE_MATERIAL_PURITY_PLACEHOLDER : string.Empty ) );
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_ECONOMIC_PLACEHOLDER, Wizard.GetEconomicScoreForMaterial( material ).ToString( NUMERIC_FORMAT_STRING ) + ( i < count ? TAB + CANDIDATE_MATERIAL_ECONOMIC_PLACEHOLDER : string.Empty ) );
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_ENVIRONMENTAL_PLACEHOLDER, Wizard.GetEnvironmentalScoreForMaterial( material ).ToString( NUMERIC_FORMAT_STRING ) + ( i < count ? TAB + CANDIDATE_MATERIAL_ENVIRONMENTAL_PLACEHOLDER : string.Empty ) );
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_INFRASTRUCTURE_PLACEHOLDER, Wizard.GetInfrastructureScoreForMaterial( material ).ToString( NUMERIC_FORMAT_STRING ) + ( i < count ? TAB + CANDIDATE_MATERIAL_INFRASTRUCTURE_PLACEHOLDER : string.Empty ) );
				_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_TOTAL_PLACEHOLDER, Wizard.GetFormattedFinalProductScoreForMaterial( material, NUMERIC_FORMAT_STRING ) + ( i < count ? TAB + CANDIDATE_MATERIAL_TOTAL_PLACEHOLDER : string.Empty ) );
				++i;
			}
		}
		// Text typed by the user, made plain text in RTF: backslashes and braces are escaped.
		private static string EscapeRtf( string text )
		{
			if ( text == null )
			{
				return null;
			}
			// Backslashes are escaped first. Otherwise the backslashes added in front of braces
			// would themselves be doubled.
			return text.Replace( "\\", "\\\\" ).Replace( "{", "\\{" ).Replace( "}", "\\}" );
		}
		/// <summary>
		/// Strips every candidate-row placeholder, leaving the template's surrounding row text
		/// empty.
		/// </summary>
		private void RemoveCandidateMaterialPlaceholders()
		{
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_HEADER_PLACEHOLDER, string.Empty );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_MATRIX_PLACEHOLDER, string.Empty );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_PURITY_PLACEHOLDER, string.Empty );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_ECONOMIC_PLACEHOLDER, string.Empty );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_ENVIRONMENTAL_PLACEHOLDER, string.Empty );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_INFRASTRUCTURE_PLACEHOLDER, string.Empty );
			_richTextBox.Rtf = _richTextBox.Rtf.Replace( CANDIDATE_MATERIAL_TOTAL_PLACEHOLDER, string.Empty );
		}

		/// <summary>
		/// Builds the save dialog's suggested name from the maintenance area and the short date.
		/// Path separators and forward slashes become periods, so a slash-separated date cannot be
		/// read as folders; a date shown as three slash-separated parts becomes three
		/// period-separated parts.
		/// </summary>
		private string DefaultSaveFileName
		{
			get
			{
				string file = Wizard.AgencyMaintenanceArea + "_" + Wizard.AssessmentDate.ToShortDateString();
				return file.Replace( Path.DirectorySeparatorChar, PERIOD ).Replace( FORWARD_SLASH, PERIOD );
			}
		}
		/// <summary>
		/// Dispatches toolbar clicks by tool key. The keys must match those given to the
		/// ButtonTools in InitializeComponent, and any other key falls through to default and does
		/// nothing.
		/// </summary>
		private void HandleToolClick( object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e )
		{
			switch ( e.Tool.Key )
			{
				case "Print":
					// A new dialog is created for each click and disposed after the try block,
					// whether printing succeeded or failed.
					PrintDialog printDialog = new PrintDialog();
					printDialog.Document = _printDocument;
					// Print-to-file is turned off; saving goes through the Save tool instead.
					printDialog.AllowPrintToFile = false;
					// Any exception from the dialog or from printing is caught here and reported
					// as a general print error, so a printer failure does not escape the handler.
					try
					{
						DialogResult result = printDialog.ShowDialog();
						if ( result == DialogResult.OK )
						{
							_printDocument.Print();
						}
					}
					catch
					{
						MessageBox.Show( this, "An error has occurred while printing", "Print Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
					printDialog.Dispose();
					break;
				case "PageSetup":
					// Edits the page settings of the shared print document, so a later print or
					// preview uses the chosen paper and margins.
					PageSetupDialog setupDialog = new PageSetupDialog();
					setupDialog.Document = _printDocument;
					setupDialog.ShowDialog();
					setupDialog.Dispose();
					break;
				case "PrintPreview":
					// The document is attached only while the preview is open and detached
					// afterwards, so the preview dialog does not hold it between uses.
					_ultraPrintPreviewDialog.Document = _printDocument;
					_ultraPrintPreviewDialog.ShowDialog( this );
					_ultraPrintPreviewDialog.Document = null;
					break;
				case "Save":
					// The save dialog is reused across retries within the loop. It is disposed on
					// Cancel, after a successful save, or when the user declines to retry.
					SaveFileDialog saveDialog = new SaveFileDialog();
					saveDialog.Filter = "Text Files (*.rtf)|*.rtf|All Files (*.*)|*.*";
					saveDialog.Title = "Save Report As";
					saveDialog.FileName = DefaultSaveFileName;			
					saveDialog.DefaultExt = RTF;
					saveDialog.AddExtension = true;

					// Loops so the user can pick another file name after a failed save. Each
					// continue reopens the dialog with the same settings.
					while ( true )
					{
						DialogResult result = saveDialog.ShowDialog();
						if ( result == DialogResult.Cancel )
						{
							saveDialog.Dispose();
							return;
						}

						string filename = saveDialog.FileName;
						string ext = Path.GetExtension( filename );
						if ( ext == null || ext.ToUpper() != RTF )
						{
							// Path.ChangeExtension gives the saved file the .rtf extension,
							// replacing any other.
							filename = Path.ChangeExtension( filename, RTF );
						}

						try
						{
							// SaveFile with only a path writes the box's contents in RTF format.
							_richTextBox.SaveFile( filename );
						}
						catch ( IOException ex )
						{
							Trace.WriteLine( ex.Message );
							// The resource message is formatted with the file name as argument 0
							// and a blank line as argument 1.
							string msg = string.Format( Wizard.ResourceString( "FileInUseMessage" ), filename, Environment.NewLine + Environment.NewLine );
							result = MessageBox.Show( msg,  "Save Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error );
							// Yes loops back to the dialog to try again; No ends the save without
							// writing a file.
							if ( result == DialogResult.No )
							{
								break;
							}
							continue;
						}
						break;
					}
					saveDialog.Dispose();
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Three title lines joined with Environment.NewLine, with no RTF markup.
		/// </summary>
		private string HeaderText
		{
			get
			{ 
				return
					"NCHRP Project 6-16 - Decision Tool" +
					Environment.NewLine +
					"Snow and Ice Control Material Selection Process" +
					Environment.NewLine + 
					"Summary of Inputs and Final Scoring";
			}
		}
		/// <summary>
		/// Starts an objectives section: a heading, a blank line, then the agency label followed by
		/// an RTF tab word.
		/// </summary>
		private string AgencyObjectivesGrid
		{
			get
			{
				StringBuilder sb = new StringBuilder( 256 );
				sb.Append( AGENCY_OBJECTIVES_LABEL );
				sb.Append( Environment.NewLine );
				sb.Append( Environment.NewLine );

				sb.Append( AGENCY_INFO_LABEL );
				sb.Append( TAB );
				return sb.ToString();
			}
		}
		
		/// <summary>
		/// Builds report text in code rather than from the template, mixing plain line breaks with
		/// RTF tab words. Address lines after the first are indented with three tab words so they
		/// line up under the agency value. Labels get one to four tab words depending on their
		/// length, to reach the same value column.
		/// </summary>
		private string ReportText
		{
			get
			{
				StringBuilder sb = new StringBuilder( 256 );
				sb.Append( HeaderText );
				sb.Append( Environment.NewLine );
				sb.Append( Environment.NewLine );

				sb.Append( AGENCY_INFO_LABEL );
				sb.Append( TAB );
				sb.Append( Wizard.AgencyName );
				sb.Append( Environment.NewLine );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( Wizard.Street );
				sb.Append( Environment.NewLine );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( Wizard.City );
				sb.Append( COMMA );
				sb.Append( Wizard.StateProvince );
				sb.Append( Environment.NewLine );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( Wizard.ZipPostalCode );
				sb.Append( Environment.NewLine );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( Wizard.Country );
				sb.Append( Environment.NewLine );
				sb.Append( Environment.NewLine );

				sb.Append( MAINTENANCE_AREA_LABEL );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( Wizard.AgencyMaintenanceArea );
				sb.Append( Environment.NewLine );

				sb.Append( COMPLETED_BY_LABEL );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( Wizard.AgencyAssesorName );
				sb.Append( Environment.NewLine );

				sb.Append( DATE_LABEL );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( Wizard.AssessmentDate.ToLongDateString() );
				sb.Append( Environment.NewLine );

				// The temperature line joins values with fixed words. With Temperature 20,
				// TempScale printing as F, TempPercentile 90 and TempBasedOn printing as X, it
				// reads "20 F. 90th percentile cold X temperature."
				sb.Append( EVALUATION_TEMPERATURE_LABEL );
				sb.Append( TAB );
				sb.Append( Wizard.Temperature );
				sb.Append( SPACE );
				sb.Append( Wizard.TempScale );
				sb.Append( PERIOD );
				sb.Append( SPACE );
				sb.Append( Wizard.TempPercentile );
				sb.Append( TH_LABEL );
				sb.Append( PERCENTILE_COLD_LABEL );
				sb.Append( Wizard.TempBasedOn );
				sb.Append( TEMPERATURE_LABEL );
				sb.Append( Environment.NewLine );

				sb.Append( APPLICATION_STRATEGY_LABEL );
				sb.Append( TAB );
				sb.Append( TAB );
				sb.Append( "To do- get this info" );
				sb.Append( Environment.NewLine );
				
				return sb.ToString();
			}
		}
	}
}
