using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.Misc;

using TordaRia.Obvotra.Data;
using TordaRia.Wizard;

namespace TordaRia.Obvotra.Steps
{
	/// <summary>
	/// Wizard step for entering material information.
	/// </summary>
	public class StepMaterials : TordaRia.Wizard.InteriorStepBase
	{
		/// <summary>
		/// When calculating everything, material column widths must be at least this size
		/// </summary>
		private int MIN_MATERIAL_COLUMN_WIDTH = 60;

		/// <summary>
		/// When calculating everything, the user defined group must be at least this size
		/// </summary>
		private int MIN_USER_DEFINED_GROUP_WIDTH = 120;

		/// <summary>
		/// When calculting everything, the selection strategy group must be at least this size
		/// </summary>
		private int MIN_SELECTION_STRATEGY_GROUP_WIDTH = 250;

        /// <summary>
        /// Pounds per ton
        /// </summary>
        private int POUNDS_PER_TONNE = 2000;

		/// <summary>
		/// Container for the material panel.
		/// </summary>
		private Panel StepBase_Fill_Panel;
		/// <summary>
		/// Toolbars dock area left.
		/// </summary>
		private UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Left;
		/// <summary>
		/// Toolbars dock area right.
		/// </summary>
		private UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Right;
		/// <summary>
		/// Toolbars dock area top.
		/// </summary>
		private UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Top;
		/// <summary>
		/// Toolbars dock area bottom.
		/// </summary>
		private UltraToolbarsDockArea _StepBase_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Dataset holding the material information shown in the grid.
		/// </summary>
		private MaterialDataset _materialDataset;
        /// <summary>
        /// The ultragrid for visualizing material information.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid _materialGrid;
        /// <summary>
        /// The container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Editor control for concentration and percent purity cells.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor _ultraNumericEditor;
        /// <summary>
        /// Toolbars manager for the step.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager _ultraToolbarsManager;
		/// <summary>
		/// The valuelist containing the set of user-selectable matrices.
		/// </summary>
		private ValueList _matrixValueList;
		/// <summary>
		/// Editor control for price cells.
		/// </summary>
		private UltraNumericEditor _ultraNumericEditorPrice;
        /// <summary>
        /// Collection of column keys corresponding to the columns from the selection 
        /// strategy step.
        /// </summary>
        private ArrayList _columnsFromStrategy = new ArrayList();
        /// <summary>
        /// Reference to the header that was right clicked to activate a context menu.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.ColumnHeader _clickedColumnHeader = null;
        /// <summary>
        /// Name for the container of user-selected materials.
        /// </summary>
        private string USER_DEFINED_GROUP_NAME = "UserDefined";
        /// <summary>
        /// Name for the container of the materials and their properties.
        /// </summary>
        private string INFO_GROUP_NAME = "Info";
        /// <summary>
        /// Name for the container of the materials from the strategy step.
        /// </summary>
        private string STRATEGY_GROUP_NAME = "Strategy";
		/// <summary>
		/// Text denoting a temperature that is too cold.
		/// </summary>
        public static string TOO_COLD = "Too Cold";
		/// <summary>
		/// This variable is used to track changes in the econ values used object function 
		/// weightings for this step.  If it has changed, the next step is shown and the
		/// weighted economic scores are recalculated.
		/// </summary>
		private double _valueUsedInEconomicObjectivePercentCalculation = 0.0;
        /// <summary>
        /// Collection of keys of user-added materials.
        /// </summary>
        private ArrayList _userDefinedMaterials = new ArrayList();

		#region Step Specific

        /// <summary>
        /// Construct a new instance of the StepMaterials object.
        /// </summary>
		public StepMaterials() 
		{
			// InitializeComponent creates _materialDataset, so it must run before the dataset is
			// populated.
			InitializeComponent();

			// populate the dataset
			DataManager.PopulateMaterialDataset(_materialDataset);

            // add grid cut/paste handler
            GridKeyHandler gKey = new GridKeyHandler(_materialGrid, true);
            // The handler is attached after the grid exists and adds cut/paste keys to it.
            _materialGrid.KeyDown += new KeyEventHandler(gKey.HandleKeyDown);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether or not to compiler should dispose.</param>
        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
            {
                // Components in this container include the toolbars manager, so it is disposed
                // here.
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbarMaterials = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbarMaterials");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertCandidateMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteCandidateMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertCandidateMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteCandidateMaterial");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteCandidateMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertCandidateMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteMaterial");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Material", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Display");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Info");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SortOrder");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            this._ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._materialGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._materialDataset = new TordaRia.Obvotra.Data.MaterialDataset();
            this.StepBase_Fill_Panel = new System.Windows.Forms.Panel();
            this._ultraNumericEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this._ultraNumericEditorPrice = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this._StepBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._StepBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._StepBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._StepBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this._ultraToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialDataset)).BeginInit();
            this.StepBase_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditorPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // _description
            // 
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(792, 72);
            this._description.Text = "Optionally add additional candidate materials by clicking the \'Insert Candidate M" +
                "aterial...\' button. Phase and concentration data must be input in a subsequent s" +
                "tep for each candidate material added.";
            // 
            // _ultraToolbarsManager
            // 
            this._ultraToolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            appearance25.FontData.Name = "Verdana";
            appearance25.FontData.SizeInPoints = 9.75F;
            this._ultraToolbarsManager.Appearance = appearance25;
            this._ultraToolbarsManager.DesignerFlags = 1;
            this._ultraToolbarsManager.DockWithinContainer = this;
            this._ultraToolbarsManager.ShowFullMenusDelay = 500;
            this._ultraToolbarsManager.ShowQuickCustomizeButton = false;
            this._ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbarMaterials.DockedColumn = 0;
            ultraToolbarMaterials.DockedRow = 0;
            ultraToolbarMaterials.Text = "UltraToolbarMaterials";
            buttonTool2.InstanceProps.IsFirstInGroup = true;
            ultraToolbarMaterials.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            this._ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbarMaterials});
            this._ultraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this._ultraToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this._ultraToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this._ultraToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this._ultraToolbarsManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            this._ultraToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this._ultraToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this._ultraToolbarsManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
            this._ultraToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this._ultraToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            this._ultraToolbarsManager.ToolbarSettings.PaddingLeft = 4;
            this._ultraToolbarsManager.ToolbarSettings.PaddingTop = 4;
            buttonTool3.SharedProps.Caption = "Insert Candidate Material...";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool3.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            buttonTool4.SharedProps.Caption = "Delete Candidate Material...";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool4.SharedProps.Enabled = false;
            buttonTool4.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            popupMenuTool1.SharedProps.Caption = "ContextMenu";
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool7,
            buttonTool8});
            buttonTool5.SharedProps.Caption = "Delete Material";
            this._ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4,
            popupMenuTool1,
            buttonTool5});
            this._ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.HandleToolClick);
            this._ultraToolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.HandleBeforeToolDropdown);
            this._ultraToolbarsManager.SetContextMenuUltra(this._materialGrid, "ContextMenu");
            // 
            // _materialGrid
            // 
            this._materialGrid.DataMember = "Material";
            this._materialGrid.DataSource = this._materialDataset;
            appearance4.BackColor = System.Drawing.Color.White;
            this._materialGrid.DisplayLayout.Appearance = appearance4;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.MinWidth = 230;
            ultraGridColumn1.TabStop = false;
            ultraGridColumn1.Width = 230;
            ultraGridColumn14.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn14.Header.Fixed = true;
            ultraGridColumn14.Header.VisiblePosition = 1;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn14.MinWidth = 100;
            ultraGridColumn14.Width = 150;
            appearance10.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn2.CellAppearance = appearance10;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.MaxWidth = 80;
            ultraGridColumn2.MinWidth = 60;
            ultraGridColumn2.Width = 80;
            appearance11.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn3.CellAppearance = appearance11;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.MaxWidth = 80;
            ultraGridColumn3.MinWidth = 60;
            ultraGridColumn3.Width = 80;
            appearance12.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn4.CellAppearance = appearance12;
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.MaxWidth = 80;
            ultraGridColumn4.MinWidth = 60;
            ultraGridColumn4.Width = 80;
            appearance13.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn5.CellAppearance = appearance13;
            ultraGridColumn5.Header.VisiblePosition = 5;
            ultraGridColumn5.MaxWidth = 80;
            ultraGridColumn5.MinWidth = 60;
            ultraGridColumn5.Width = 80;
            appearance14.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn6.CellAppearance = appearance14;
            ultraGridColumn6.Header.VisiblePosition = 6;
            ultraGridColumn6.MaxWidth = 80;
            ultraGridColumn6.MinWidth = 60;
            ultraGridColumn6.Width = 80;
            appearance24.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn7.CellAppearance = appearance24;
            ultraGridColumn7.Header.VisiblePosition = 7;
            ultraGridColumn7.MaxWidth = 80;
            ultraGridColumn7.MinWidth = 70;
            ultraGridColumn7.Width = 80;
            ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn12.Header.VisiblePosition = 8;
            ultraGridColumn12.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn14,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn12});
            ultraGridBand1.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
            this._materialGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._materialGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._materialGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._materialGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._materialGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this._materialGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._materialGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this._materialGrid.DisplayLayout.Override.CardAreaAppearance = appearance29;
            appearance31.BorderColor = System.Drawing.Color.LightGray;
            this._materialGrid.DisplayLayout.Override.CellAppearance = appearance31;
            this._materialGrid.DisplayLayout.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
            appearance30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance30.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance30.FontData.BoldAsString = "True";
            appearance30.FontData.Name = "Arial";
            appearance30.FontData.SizeInPoints = 10F;
            appearance30.ForeColor = System.Drawing.Color.White;
            appearance30.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this._materialGrid.DisplayLayout.Override.HeaderAppearance = appearance30;
            this._materialGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance32.BackColor = System.Drawing.Color.AliceBlue;
            appearance32.BorderColor = System.Drawing.Color.AliceBlue;
            this._materialGrid.DisplayLayout.Override.RowAlternateAppearance = appearance32;
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.BorderColor = System.Drawing.Color.White;
            this._materialGrid.DisplayLayout.Override.RowAppearance = appearance33;
            appearance34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance34.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._materialGrid.DisplayLayout.Override.RowSelectorAppearance = appearance34;
            this._materialGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._materialGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance35.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._materialGrid.DisplayLayout.Override.SelectedRowAppearance = appearance35;
            this._materialGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._materialGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._materialGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._materialGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this._materialGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._materialGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._materialGrid.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._materialGrid.Location = new System.Drawing.Point(0, 0);
            this._materialGrid.Name = "_materialGrid";
            this._materialGrid.Size = new System.Drawing.Size(808, 386);
            this._materialGrid.TabIndex = 1;
            this._materialGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleCellChange);
            this._materialGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleAfterCellUpdate);
            this._materialGrid.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleAfterCellListCloseUp);
            this._materialGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleGridKeyPress);
            this._materialGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleGridMouseDown);
            // 
            // _materialDataset
            // 
            this._materialDataset.DataSetName = "MaterialDataset";
            this._materialDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // StepBase_Fill_Panel
            // 
            this.StepBase_Fill_Panel.Controls.Add(this._description);
            this.StepBase_Fill_Panel.Controls.Add(this._ultraNumericEditor);
            this.StepBase_Fill_Panel.Controls.Add(this._materialGrid);
            this.StepBase_Fill_Panel.Controls.Add(this._ultraNumericEditorPrice);
            this.StepBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.StepBase_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StepBase_Fill_Panel.Location = new System.Drawing.Point(16, 38);
            this.StepBase_Fill_Panel.Name = "StepBase_Fill_Panel";
            this.StepBase_Fill_Panel.Size = new System.Drawing.Size(808, 386);
            this.StepBase_Fill_Panel.TabIndex = 0;
            this.StepBase_Fill_Panel.Controls.SetChildIndex(this._ultraNumericEditorPrice, 0);
            this.StepBase_Fill_Panel.Controls.SetChildIndex(this._materialGrid, 0);
            this.StepBase_Fill_Panel.Controls.SetChildIndex(this._ultraNumericEditor, 0);
            this.StepBase_Fill_Panel.Controls.SetChildIndex(this._description, 0);
            // 
            // _ultraNumericEditor
            // 
            this._ultraNumericEditor.FormatString = "";
            this._ultraNumericEditor.Location = new System.Drawing.Point(96, 128);
            this._ultraNumericEditor.MaskInput = "{LOC}nnn.nn";
            this._ultraNumericEditor.MaxValue = 100;
            this._ultraNumericEditor.MinValue = 0;
            this._ultraNumericEditor.Name = "_ultraNumericEditor";
            this._ultraNumericEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._ultraNumericEditor.Size = new System.Drawing.Size(100, 25);
            this._ultraNumericEditor.TabIndex = 2;
            this._ultraNumericEditor.Visible = false;
            // 
            // _ultraNumericEditorPrice
            // 
            this._ultraNumericEditorPrice.FormatString = "";
            this._ultraNumericEditorPrice.Location = new System.Drawing.Point(216, 120);
            this._ultraNumericEditorPrice.MaskInput = "{LOC}nn,nnn,nnn.nn";
            this._ultraNumericEditorPrice.MaxValue = 10000000;
            this._ultraNumericEditorPrice.MinValue = 0;
            this._ultraNumericEditorPrice.Name = "_ultraNumericEditorPrice";
            this._ultraNumericEditorPrice.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._ultraNumericEditorPrice.Size = new System.Drawing.Size(100, 25);
            this._ultraNumericEditorPrice.TabIndex = 2;
            this._ultraNumericEditorPrice.Visible = false;
            // 
            // _StepBase_Toolbars_Dock_Area_Left
            // 
            this._StepBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StepBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._StepBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._StepBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StepBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(16, 38);
            this._StepBase_Toolbars_Dock_Area_Left.Name = "_StepBase_Toolbars_Dock_Area_Left";
            this._StepBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 386);
            this._StepBase_Toolbars_Dock_Area_Left.ToolbarsManager = this._ultraToolbarsManager;
            // 
            // _StepBase_Toolbars_Dock_Area_Right
            // 
            this._StepBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StepBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._StepBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._StepBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StepBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(824, 38);
            this._StepBase_Toolbars_Dock_Area_Right.Name = "_StepBase_Toolbars_Dock_Area_Right";
            this._StepBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 386);
            this._StepBase_Toolbars_Dock_Area_Right.ToolbarsManager = this._ultraToolbarsManager;
            // 
            // _StepBase_Toolbars_Dock_Area_Top
            // 
            this._StepBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StepBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._StepBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._StepBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StepBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(16, 8);
            this._StepBase_Toolbars_Dock_Area_Top.Name = "_StepBase_Toolbars_Dock_Area_Top";
            this._StepBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(808, 30);
            this._StepBase_Toolbars_Dock_Area_Top.ToolbarsManager = this._ultraToolbarsManager;
            // 
            // _StepBase_Toolbars_Dock_Area_Bottom
            // 
            this._StepBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._StepBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._StepBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._StepBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._StepBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(16, 424);
            this._StepBase_Toolbars_Dock_Area_Bottom.Name = "_StepBase_Toolbars_Dock_Area_Bottom";
            this._StepBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(808, 0);
            this._StepBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._ultraToolbarsManager;
            // 
            // StepMaterials
            // 
            this.Controls.Add(this.StepBase_Fill_Panel);
            this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._StepBase_Toolbars_Dock_Area_Bottom);
            this.DockPadding.Bottom = 8;
            this.DockPadding.Left = 16;
            this.DockPadding.Right = 16;
            this.DockPadding.Top = 8;
            this.Name = "StepMaterials";
            this.NextStepName = "StepPhaseData";
            this.PreviousStepName = "StepMaintenanceArea";
            this.Size = new System.Drawing.Size(840, 432);
            this.StepDescription = "Optionally add additional candidate materials by clicking the \'Insert Candidate M" +
                "aterial...\' button. Phase and concentration data must be input in a subsequent s" +
                "tep for each candidate material added.";
            this.StepTitle = "Input material information";
            this.Load += new System.EventHandler(this.HandleLoad);
            this.ValidateStep += new System.ComponentModel.CancelEventHandler(this.HandleValidateStep);
            this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
            ((System.ComponentModel.ISupportInitialize)(this._ultraToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._materialDataset)).EndInit();
            this.StepBase_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditorPrice)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Retrieve the material dataset from this step.
        /// </summary>
        public MaterialDataset MaterialData
        {
            // The same dataset instance the grid is bound to, so changes show in the grid.
            get { return _materialDataset; }
        }

        /// <summary>
        /// Retrieve the complete list of user-defined material keys, including materials
        /// that may have been deleted.
        /// </summary>
        /// <returns>list of user defined material keys</returns>
        public ArrayList GetUserDefinedMaterialList()
        {
            // This is the live internal list, not a copy. Keys removed by DeleteCandidateMaterial
            // disappear from it.
            return _userDefinedMaterials;
        }

		#region Setup grid

        /// <summary>
        /// Execute initialization stuff when this step is first shown.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event arguments</param>
		private void HandleLoad(object sender, System.EventArgs e)
		{
			// record keys of columns from strategy step
			foreach ( UltraGridColumn column in TopBand.Columns )
			{
				// At load, the designer hides Info and SortOrder. This list therefore holds
				// Display plus the built-in material columns, and CreateGroups later filters out
				// Display.
				if ( !column.Hidden )
					_columnsFromStrategy.Add( column.Key );
			}

			// prepare the material matrix row
			UltraGridRow matrixRow = FindRowForMaterial( MaterialInformation.Matrix );
			if ( matrixRow != null )
			{
				foreach ( UltraGridColumn column in matrixRow.Band.Columns )
				{
					if ( !column.Key.Equals( _materialDataset.Material.InfoColumn.ColumnName ) &&
						!column.Key.Equals( _materialDataset.Material.DisplayColumn.ColumnName ) )
					{
                        ValueList vl = GetMatrixValueList(column.Key);
						matrixRow.Cells[column].ValueList = vl;
                        // With only one choice, the value is filled in so the column does not fail
                        // the matrix check.
                        if (vl.ValueListItems.Count == 1)       // only one choice so set it for them
                        {
                            matrixRow.Cells[column].Value = vl.ValueListItems[0].DisplayText;
                        }
					}
				}
			}

			// hide the purity concentration summary string
			UltraGridRow purityConcentrationRow = FindSummaryRowForMaterial( 
				MaterialInformationSummary.PurityConcentration );
			if ( purityConcentrationRow != null )
				purityConcentrationRow.Hidden = true;

			// mark the display caption
			if ( TopBand.Columns.Exists( _materialDataset.Material.DisplayColumn.ColumnName ) )
			{
				TopBand.Columns[ _materialDataset.Material.DisplayColumn.ColumnName ].Header.Caption =
                    Wizard.ResourceString( "MaterialInformation" );
			}

			// set cell editors
			SetCellEditor( FindRowForMaterial( MaterialInformation.Purity ), _ultraNumericEditor, false );
			SetCellEditor( FindRowForMaterial( MaterialInformation.Moisture ), _ultraNumericEditor, false );
			SetCellEditor( FindRowForMaterial( MaterialInformation.Concentration ), 
				_ultraNumericEditor, false );
			SetCellEditor( FindRowForMaterial( MaterialInformation.CostPerTonne ), _ultraNumericEditorPrice,
				false );
			SetCellEditor( FindRowForMaterial( MaterialInformation.SaturatedConcentration ), 
				_ultraNumericEditor, true );

			// gray out B/C values for materials that can not be saturated
			UltraGridRow saturatedConcentrationRow = FindRowForMaterial( 
				MaterialInformation.SaturatedConcentration );

			Material[] materials = ( Material[] )Enum.GetValues( typeof( Material ) );
			foreach ( Material m in materials )
			{
				// The B/C row must exist, and every Material member must have a column here,
				// because neither lookup is checked.
				UltraGridCell cell = saturatedConcentrationRow.Cells[ m.ToString() ];

                if (m != Material.Abrasives)
                {
                    // A transparent disabled fore color hides the disabled B/C text. Abrasives
                    // keeps the default color, so its value remains readable.
                    cell.Appearance.ForeColorDisabled = Color.Transparent;
                }
				cell.Appearance.BackColor = Color.WhiteSmoke;
				// B/C cells are never edited directly on this step.
				cell.Activation = Activation.Disabled;
			}

			// hide the weighted MP rows
			UltraGridRow purchasePriceRow = FindSummaryRowForMaterial( 
				MaterialInformationSummary.PurchasePricePerDryPound );
			// These summary rows are still written by RecalculateColumn and read through the
			// getters. They are only kept out of view.
			purchasePriceRow.Hidden = true;
			UltraGridRow meltingPotentialRow = FindSummaryRowForMaterial( 
				MaterialInformationSummary.MeltingPotential );
			meltingPotentialRow.Hidden = true;
			UltraGridRow MPPerDryPoundRow = FindSummaryRowForMaterial( 
				MaterialInformationSummary.MPDividedByPurchasePricePerDryPound );
			MPPerDryPoundRow.Hidden = true;
			UltraGridRow weightedScoreRow = FindSummaryRowForMaterial( 
				MaterialInformationSummary.WeightedEconomicScore );
			weightedScoreRow.Hidden = true;

			// prepare images for add/delete windows
			InsertCandidateMaterialTool.SharedProps.AppearancesSmall.Appearance.Image = 
				new Bitmap( typeof( TordaRia.Obvotra.Steps.Images.WizardImages ), 
				Images.WizardImages.PlusSign + ".png" );
			DeleteCandidateMaterialTool.SharedProps.AppearancesSmall.Appearance.Image =
				new Bitmap( typeof( TordaRia.Obvotra.Steps.Images.WizardImages ),
				Images.WizardImages.MinusSign + ".png" );
		}

        /// <summary>
        /// Set the editor for an entire row of cells.
        /// </summary>
        /// <param name="row">row with cells to edit</param>
        /// <param name="editor">control to edit with</param>
        /// <param name="isSaturatedConcentrationRow">whether or not the row is for the
        /// saturated concentration</param>
		private void SetCellEditor( UltraGridRow row, Control editor, bool isSaturatedConcentrationRow ) 
		{
			if ( row == null ) return;

			foreach ( UltraGridColumn column in row.Band.Columns )
			if ( !column.Key.Equals( _materialDataset.Material.InfoColumn.ColumnName ) &&
				!column.Key.Equals( _materialDataset.Material.DisplayColumn.ColumnName ) && 
				!column.Key.Equals( _materialDataset.Material.SortOrderColumn.ColumnName ) )
			{
				// In the B/C row, Abrasives gets no numeric editor.
				if ( !isSaturatedConcentrationRow ||
					!column.Key.Equals( _materialDataset.Material.AbrasivesColumn.ColumnName ) )
				{
					SetCellEditor( row, column, editor );
				}
			}
		}

        /// <summary>
        /// Set a cell editor for a particular cell in a row.
        /// </summary>
        /// <param name="row">row containing the cell</param>
        /// <param name="column">column for the cell to edit</param>
        /// <param name="editor">editor to use</param>
		private void SetCellEditor( UltraGridRow row, UltraGridColumn column, Control editor )
		{
			row.Cells[ column ].EditorControl = editor;
			// ButtonDisplayStyle is a column setting, so it applies to every row of the column,
			// not just the edited cell.
			column.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
		}

        /// <summary>
        /// Locate a row containing material atrribute cells given the information type.
        /// </summary>
        /// <param name="material">information type of the row containing the material attributes</param>
        /// <returns>row containing the given material attribute row, if any</returns>
        private UltraGridRow FindRowForMaterial(MaterialInformation material)
        {
            foreach (UltraGridRow row in _materialGrid.Rows)
            {
                if (row.Cells[_materialDataset.Material.InfoColumn.ColumnName].Value.Equals(material.ToString()))
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Locate a row containing material attributes given the summary type.
        /// </summary>
        /// <param name="summary">information summary type of the row containing the material attributes</param>
        /// <returns>row containing the given material attributes</returns>
        private UltraGridRow FindSummaryRowForMaterial(MaterialInformationSummary summary)
        {
            foreach (UltraGridRow row in _materialGrid.Rows)
            {
                if (row.Cells[_materialDataset.Material.InfoColumn.ColumnName].Value.Equals(summary.ToString()))
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Create a valuelist to assign to matrix cells.
        /// </summary>
        /// <param name="columnKey">key of the column we are getting a valuelist for; liquid-only
        /// and solid-only materials get a fixed single-item list</param>
        /// <returns>a valuelist with the matrix values for the column</returns>
        private ValueList GetMatrixValueList(string columnKey)
        {
            // MgCl2 and KA are fixed to liquid and Abrasives to solid. Each gets its own one-item
            // list, so the user cannot choose anything else.
            if (columnKey.Equals(Material.MgCl2.ToString()) || columnKey.Equals(Material.KA.ToString()))             // liquid
            {
                // user can't change selection
                ValueList liquidVL = new ValueList();
                liquidVL.ValueListItems.Add(Wizard.ResourceString(Matrix.Liquid.ToString()));
                return liquidVL;
            }
            if (columnKey.Equals(Material.Abrasives.ToString()))
            {
                // user can't change selection
                ValueList solidVL = new ValueList();
                solidVL.ValueListItems.Add(Wizard.ResourceString(Matrix.Solid.ToString()));
                return solidVL;
            }
            
            // if the list has been created already
            if (_matrixValueList != null)
            {
                // All other columns share a single ValueList instance, built once. A change to it
                // affects every such column.
                return _matrixValueList;
            }

            // find the values
            _matrixValueList = new ValueList();
            Matrix[] matrices = (Matrix[])Enum.GetValues(typeof(Matrix));
            foreach (Matrix m in matrices)
            {
                // Unspecified is never offered as a choice.
                if (m != Matrix.Unspecified)
                {
                    _matrixValueList.ValueListItems.Add(Wizard.ResourceString(m.ToString()));
                }
            }

            return _matrixValueList;
        }

        /// <summary>
        /// Find out if groups have been created for this step.
        /// </summary>
        private bool GroupsExist
        {
            // Any group counts, since the three are always created and removed together.
            get { return TopBand.Groups.Count > 0; }
        }

        /// <summary>
        /// Create groups for this step.
        /// </summary>
        private void CreateGroups()
        {
            // prepare the material info group
            UltraGridGroup infoGroup = TopBand.Groups.Add(INFO_GROUP_NAME, string.Empty);
            // Once the band has groups, columns are laid out through groups. Info and Display go
            // into a fixed first group so they stay at the left while scrolling.
            infoGroup.Columns.Add(TopBand.Columns[_materialDataset.Material.InfoColumn.ColumnName]);
            infoGroup.Columns.Add(TopBand.Columns[_materialDataset.Material.DisplayColumn.ColumnName]);

            infoGroup.Header.Appearance.BackColor = Color.White;
            infoGroup.Header.Appearance.BackColor2 = Color.White;
            infoGroup.Header.Appearance.ForeColor = Color.Black;
            infoGroup.Header.Fixed = true;

            // prepare the group of columns selected in the strategy step
            UltraGridGroup columnsFromStrategyGroup = TopBand.Groups.Add(STRATEGY_GROUP_NAME,
                "Materials from strategy selection");
            foreach (object key in _columnsFromStrategy)
            {
                if (!key.ToString().Equals(_materialDataset.Material.InfoColumn.ColumnName) && 
                    !key.ToString().Equals(_materialDataset.Material.DisplayColumn.ColumnName) )
                {
                    columnsFromStrategyGroup.Columns.Add(TopBand.Columns[key.ToString()]);
                }
            }

            // force this group to resize itself to fit its contents
            int resizeLow = 0;
            int resizeHigh = 0;
            columnsFromStrategyGroup.GetResizeRange(ref resizeLow, ref resizeHigh);
            // The designer capped material columns at MaxWidth 80. Those caps are cleared so the
            // group can actually reach 250.
            if (resizeLow < MIN_SELECTION_STRATEGY_GROUP_WIDTH)
            {
                // reset all column max widths to the default value
                foreach (UltraGridColumn column in columnsFromStrategyGroup.Columns)
                {
                    column.ResetMaxWidth();
                }
                columnsFromStrategyGroup.Width = MIN_SELECTION_STRATEGY_GROUP_WIDTH;
            }

            // prepare for the group of user selected columns
            TopBand.Groups.Add(USER_DEFINED_GROUP_NAME,
                "User defined");
        }

        /// <summary>
        /// Remove groups from this step.
        /// </summary>
        private void RemoveGroups()
        {
            TopBand.Groups.Remove(INFO_GROUP_NAME);
            TopBand.Groups.Remove(STRATEGY_GROUP_NAME);
            TopBand.Groups.Remove(USER_DEFINED_GROUP_NAME);
        }

        /// <summary>
        /// Retrieve the top band in the grid for this step.
        /// </summary>
        private UltraGridBand TopBand
        {
            // All material rows and columns live in the first band.
            get { return _materialGrid.DisplayLayout.Bands[0]; }
        }

        /// <summary>
        /// Add a user-specified material to the grid.
        /// </summary>
        /// <param name="newMaterialKey">new material to add</param>
        private void AddNewCandidateMaterial(string newMaterialKey)
        {
            // add the new candidate to the dataset
            DataManager.AddUserDefinedMaterial(_materialDataset, newMaterialKey);

            // DataManager must have added a dataset column under this key, because the bound
            // band's column is looked up by the same key.
            UltraGridColumn candidateMaterialColumn = TopBand.Columns[newMaterialKey];
            candidateMaterialColumn.MinWidth = MIN_MATERIAL_COLUMN_WIDTH;
            // The width fits the contents of every row in the band, but never below
            // MIN_MATERIAL_COLUMN_WIDTH (60).
            candidateMaterialColumn.Width = candidateMaterialColumn.CalculateAutoResizeWidth(
                PerformAutoSizeType.AllRowsInBand, true);

            // add the new candidate to the grid
            TopBand.Groups[USER_DEFINED_GROUP_NAME].Columns.Add(candidateMaterialColumn);

            // force the user defined group to resize itself to fit its contents
            int resizeLow = 0;
            int resizeHigh = 0;
            TopBand.Groups[USER_DEFINED_GROUP_NAME].GetResizeRange(ref resizeLow, ref resizeHigh);
            if (resizeLow < MIN_USER_DEFINED_GROUP_WIDTH)
            {
                // The group is widened to 120 only when its smallest allowed width is below that.
                // Wider content is left alone.
                TopBand.Groups[USER_DEFINED_GROUP_NAME].Width = MIN_USER_DEFINED_GROUP_WIDTH;
            }

            candidateMaterialColumn.CellAppearance.TextHAlign = HAlign.Right;

            // prepare the material matrix row
            UltraGridRow matrixRow = FindRowForMaterial(MaterialInformation.Matrix);
            if (matrixRow != null)
            {
                matrixRow.Cells[candidateMaterialColumn].ValueList =
                    GetMatrixValueList(candidateMaterialColumn.Key);
            }

            // set cell editors
            SetCellEditor(FindRowForMaterial(MaterialInformation.Purity),
                candidateMaterialColumn, _ultraNumericEditor);
            SetCellEditor(FindRowForMaterial(MaterialInformation.Moisture),
                candidateMaterialColumn, _ultraNumericEditor);
            SetCellEditor(FindRowForMaterial(MaterialInformation.Concentration),
                candidateMaterialColumn, _ultraNumericEditor);
            SetCellEditor(FindRowForMaterial(MaterialInformation.CostPerTonne),
                candidateMaterialColumn, _ultraNumericEditorPrice);
            // The bool overload walks every column of the B/C row, skipping Abrasives, so this
            // also reassigns the editor for columns other than the new one.
            SetCellEditor(FindRowForMaterial(MaterialInformation.SaturatedConcentration),
                _ultraNumericEditor, true);

            // make sure delete tool is enabled
            DeleteCandidateMaterialTool.SharedProps.Enabled = true;

            // don't forget to keep track of user defined material internally
            _userDefinedMaterials.Add(newMaterialKey);

            // A new candidate starts with empty inputs, so this normally disables Next until they
            // are filled.
            Wizard.NextEnabled = CanMoveNext();
        }

        /// <summary>
        /// Handle any user-related tool clicking.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event parameters</param>
        private void HandleToolClick(object sender, ToolClickEventArgs e)
        {
            string toolKey = e.Tool.Key;

            switch (toolKey)
            {
                case ("InsertCandidateMaterial"):
                    {
                        // prepare dialog
                        PromptForCandidateMaterial prompter = new PromptForCandidateMaterial();
                        prompter.DuplicateWaringLabelVisible = false;

                        // loop until the name is not a duplicate, or else the user cancels
                        bool isDuplicate = false;
                        // The dialog is shown again with the warning label whenever the name
                        // matches any existing column key, hidden or visible. Cancel ends the loop
                        // with isDuplicate false.
                        do
                        {
                            isDuplicate = false;
                            if (prompter.ShowDialog(this) == DialogResult.OK)
                            {
                                isDuplicate = TopBand.Columns.Exists(prompter.CandidateMaterialName);

                                if (isDuplicate)
                                {
                                    prompter.DuplicateWaringLabelVisible = true;
                                }
                            }
                        } while (isDuplicate);
                        // Reached for both cancel and a unique name. Only OK continues to the
                        // insert.
                        if (prompter.DialogResult != DialogResult.OK)
                        {
                            prompter.Dispose();
                            break;
                        }

                        // create new columns only if this is the first one
                        if (!GroupsExist)
                        {
                            // Groups exist only while at least one user-defined material exists.
                            // The first insert creates them.
                            CreateGroups();
                        }

                        // add the column to the grid
                        AddNewCandidateMaterial(prompter.CandidateMaterialName);
                        prompter.Dispose();

                        break;
                    }
                case ("DeleteCandidateMaterial"):
                    {
                        // prepare dialog
                        DeleteCandidateMaterial deleteDialog = new DeleteCandidateMaterial();
                        deleteDialog.SetMaterials(GetUserDefinedMaterialsList());
                        if (deleteDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // delete all the columns
                            foreach (object o in deleteDialog.GetSelectedMaterials())
                            {
                                DeleteCandidateMaterial(o.ToString());
                            }
                        }
                        deleteDialog.Dispose();

                        break;
                    }
                case ("DeleteMaterial"):
                    {
                        // The header caption is used as the column key. The header is the one
                        // recorded by the last non-left mouse down.
                        DeleteCandidateMaterial(_clickedColumnHeader.Caption);
                        break;
                    }
            }
        }

        /// <summary>
        /// Delete a user-specified material from the grid.
        /// </summary>
        /// <param name="key">key of the material to remove</param>
        private void DeleteCandidateMaterial(string key)
        {
            // make sure the key exists as a column
            if (!TopBand.Columns.Exists(key))
            {
                // Unknown keys are ignored. This covers a context-menu caption that does not match
                // any column key.
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // remove the column from the model (and the group as well)
                _materialDataset.Material.Columns.Remove(key);

                // remove the group if no columns exist in it anymore
                if (TopBand.Groups[USER_DEFINED_GROUP_NAME].Columns.Count == 0)
                {
                    // Removing the last user column drops all three groups and returns the band to
                    // its ungrouped layout. The next insert recreates them through CreateGroups.
                    RemoveGroups();
                    DeleteCandidateMaterialTool.SharedProps.Enabled = false;
                }
                else
                {
                    // maintain size of remaining columns
                    int resizeLow = 0;
                    int resizeHigh = 0;
                    // The user group is kept at no less than 120 wide after a column leaves it.
                    TopBand.Groups[USER_DEFINED_GROUP_NAME].GetResizeRange(ref resizeLow, ref resizeHigh);
                    if (resizeLow < MIN_USER_DEFINED_GROUP_WIDTH)
                    {
                        TopBand.Groups[USER_DEFINED_GROUP_NAME].Width = MIN_USER_DEFINED_GROUP_WIDTH;
                    }
                }

                // don't forget to remove from internal array
                _userDefinedMaterials.Remove(key);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Retrieve an array containing the keys of all currently visible user selected materials.
        /// </summary>
        /// <returns>array containing keys of all visible user selected materials</returns>
        private string[] GetUserDefinedMaterialsList()
        {
            // return an empty array if there are no user defined materials
            if (!TopBand.Groups.Exists(USER_DEFINED_GROUP_NAME))
            {
                // An empty array, not null, when no user-defined material has been added.
                return new string[0];
            }

            string[] columnKeys = new string[TopBand.Groups[USER_DEFINED_GROUP_NAME].Columns.Count];
            int iKeys = 0;
            foreach (UltraGridColumn c in TopBand.Groups[USER_DEFINED_GROUP_NAME].Columns)
            {
                // Keys are returned in group column order.
                columnKeys[iKeys++] = c.Key;
            }

            return columnKeys;
        }

        /// <summary>
        /// Handle any mouse clicks in the grid intelligently.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event parameters</param>
        private void HandleGridMouseDown(object sender, MouseEventArgs e)
        {
            // ignore left clicks
            if (e.Button == MouseButtons.Left)
            {
                // Left clicks keep the previously recorded header.
                return;
            }

            // retrieve the element that generated the event, if any
            UIElement element = _materialGrid.DisplayLayout.UIElement.ElementFromPoint(
                new Point(e.X, e.Y));

            if (element != null)
            {
                // navigate from element to the header that was clicked
                HeaderUIElement headerUIElement = element.GetAncestor(typeof(
                    HeaderUIElement)) as HeaderUIElement;
                // A right click anywhere other than a header clears the header, which hides Delete
                // in the context menu.
                _clickedColumnHeader = (headerUIElement == null ? null :
                    headerUIElement.SelectableItem as Infragistics.Win.UltraWinGrid.ColumnHeader);
            }
        }

        /// <summary>
        /// Retrieve the delete material tool associated with this step.
        /// </summary>
        private ButtonTool DeleteMaterialTool
        {
            get { return _ultraToolbarsManager.Tools[ "DeleteMaterial" ] as ButtonTool; }
        }

        /// <summary>
        /// Retrieve the insert candidate material tool associated with this step.
        /// </summary>
        private ButtonTool InsertCandidateMaterialTool
        {
            get { return _ultraToolbarsManager.Tools[ "InsertCandidateMaterial" ] as ButtonTool; }
        }

        /// <summary>
        /// Retrieve the delete candidate material tool associated with this step.
        /// </summary>
        private ButtonTool DeleteCandidateMaterialTool
        {
            get { return _ultraToolbarsManager.Tools["DeleteCandidateMaterial"] as ButtonTool; }
        }

        /// <summary>
        /// Find out if the header clicked by the user is one from the selection strategy
        /// step, and not user defined.
        /// </summary>
        private bool ClickedColumnIsNotUserDefined
        {
            get
            {
                // is the clicked header one of the ones from the selection strategy step?
                foreach (object o in _columnsFromStrategy)
                {
                    // The match is on caption text against the column keys recorded at load.
                    if (_clickedColumnHeader.Caption.Equals(o.ToString()))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Handle anything special when a tool is dropped down.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">tool drop down event</param>
        private void HandleBeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // no header was clicked, so there is no material to delete
            if (_clickedColumnHeader == null)
            {
                DeleteMaterialTool.SharedProps.Visible = false;
                return;
            }

            // delete only visible on user defined materials
            DeleteMaterialTool.SharedProps.Visible = !ClickedColumnIsNotUserDefined;

            // maintain the delete caption
            DeleteMaterialTool.SharedProps.Caption = "Delete Material '"+
                _clickedColumnHeader.Caption.Replace(Environment.NewLine," ")+ "'";
        }
		#endregion

		#region Respond to user input

        /// <summary>
        /// Change appearance and activation of a cell based on the enabled flag.
        /// </summary>
        /// <param name="cell">cell for which to change settings</param>
        /// <param name="enabled">new status of cell</param>
        private void SetCellEnabled(UltraGridCell cell, bool enabled)
        {
            if (enabled)
            {
                // Reset drops every appearance setting on the cell, not just the WhiteSmoke back
                // color set on disable.
                cell.Appearance.Reset();
                if (cell.Tag != null)
                {
                    cell.Value = cell.Tag;
                }
            }
            else
            {
                cell.Appearance.BackColor = Color.WhiteSmoke;
                // Disabling stashes the current value in Tag and blanks the cell. Enabling
                // restores the value from Tag, so switching the matrix back and forth keeps what
                // the user typed.
                cell.Tag = cell.Value;
                cell.Value = string.Empty;
            }

            cell.Activation = (enabled ? Activation.AllowEdit : Activation.Disabled);
        }

        /// <summary>
        /// Handle after a matrix move to keep things logically consistent.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event parameters</param>
        private void HandleAfterCellListCloseUp(object sender, CellEventArgs e)
        {
            // force the cell to update its value in order to prepare the display value
            _materialGrid.PerformAction(UltraGridAction.CommitRow);

            // prepare rows
            UltraGridRow concentrationRow = FindRowForMaterial(MaterialInformation.Concentration);
            UltraGridRow matrixRow = FindRowForMaterial(MaterialInformation.Matrix);
            UltraGridRow purityRow = FindRowForMaterial(MaterialInformation.Purity);
            UltraGridRow moistureRow = FindRowForMaterial(MaterialInformation.Moisture);
            UltraGridRow saturatedConcentrationRow = FindRowForMaterial(
                MaterialInformation.SaturatedConcentration);

            // only interested in the matrix cell
            if (e.Cell.Row != matrixRow)
            {
                return;
            }
            if (e.Cell.Text == null || e.Cell.Text.Length == 0)
            {
                return;
            }

            // Enum.Parse throws unless the shown text is a Matrix member name. The list items come
            // from Wizard.ResourceString, so those strings have to match the enum names for this
            // to work.
            Matrix selectedMatrix = (Matrix)Enum.Parse(typeof(Matrix), e.Cell.Text);
            // Values other than Solid and Liquid leave the row's enabled state as it was.
            switch (selectedMatrix)
            {
                // Solids are entered by purity and moisture, so concentration is blanked and
                // disabled. The B/C cell stays disabled, but its text is shown in DarkGray.
                case Matrix.Solid:
                    {
                        // handle purity and concentration editting
                        SetCellEnabled(purityRow.Cells[e.Cell.Column], true);
                        SetCellEnabled(moistureRow.Cells[e.Cell.Column], true);
                        SetCellEnabled(concentrationRow.Cells[e.Cell.Column], false);

                        // B/C row
                        saturatedConcentrationRow.Cells[e.Cell.Column].Appearance.ForeColorDisabled =
                            Color.DarkGray;

                        break;
                    }
                // Liquids are entered by concentration, so purity and moisture are blanked and
                // disabled. A transparent disabled fore color hides the B/C text.
                case Matrix.Liquid:
                    {
                        // handle purity and concentration editting
                        SetCellEnabled(concentrationRow.Cells[e.Cell.Column], true);
                        SetCellEnabled(purityRow.Cells[e.Cell.Column], false);
                        SetCellEnabled(moistureRow.Cells[e.Cell.Column], false);

                        // B/C row
                        saturatedConcentrationRow.Cells[e.Cell.Column].Appearance.ForeColorDisabled =
                            Color.Transparent;

                        break;
                    }
            }
        }

        /// <summary>
        /// Find out if the selected material is solid, meaning it uses purity values.
        /// </summary>
        /// <param name="column">the column with the matrix value</param>
        /// <returns>true if it is solid, false if liquid</returns>
        private bool IsSolid(UltraGridColumn column)
        {
            // find the matrix cell for the material
            UltraGridRow matrixRow = FindRowForMaterial(MaterialInformation.Matrix);
            if (matrixRow == null)
            {
                // Without a matrix row, every material is treated as liquid.
                return false;
            }
            // The stored value is compared with the enum name. A DBNull matrix cell does not equal
            // it, so an unset matrix reads as not solid.
            return matrixRow.Cells[column].Value.Equals(Matrix.Solid.ToString());
        }

        /// <summary>
        /// Find out if the material in the column with the given key is solid.
        /// </summary>
        /// <param name="materialKey">key of the material column</param>
        /// <returns>true if it is solid, false if liquid</returns>
        private bool IsSolid(string materialKey)
        {
            return IsSolid(TopBand.Columns[materialKey]);
        }

        /// <summary>
        /// Handle when the user changes a cell value to update dependent values.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event parameters</param>
        private void HandleAfterCellUpdate(object sender, CellEventArgs e)
        {
            // prepare rows
            UltraGridRow matrixRow = FindRowForMaterial(MaterialInformation.Matrix);
            UltraGridRow concentrationRow = FindRowForMaterial(MaterialInformation.Concentration);
            UltraGridRow purityRow = FindRowForMaterial(MaterialInformation.Purity);
            UltraGridRow costPerTonneRow = FindRowForMaterial(MaterialInformation.CostPerTonne);
            UltraGridRow moistureRow = FindRowForMaterial(MaterialInformation.Moisture);

            // handle matrix vs concentration enabled/disabled
            if (e.Cell.Row == matrixRow)
            {
                // A matrix edit committed without the dropdown (for example by paste) still goes
                // through the same enable/disable logic.
                HandleAfterCellListCloseUp(sender, e);
            }

            // handle percent concentration and purity
            if (concentrationRow == null || purityRow == null || costPerTonneRow == null)
            {
                // This returns before the try, so the cursor is never changed on this path.
                return;
            }

            try
            {
                // Only the four input rows feed the calculation. Edits to any other row skip
                // recalculation.
                if (e.Cell.Row == concentrationRow || e.Cell.Row == purityRow || e.Cell.Row == costPerTonneRow || e.Cell.Row == moistureRow)
                {
                    // handle the display or hide the "purity concentration" cell text
                    UltraGridRow purityConcentrationRow = FindSummaryRowForMaterial(
                        MaterialInformationSummary.PurityConcentration);
                    // The hidden purity-concentration summary row takes purity for solids and
                    // concentration for everything else. RecalculateColumn reads this one row
                    // either way.
                    if (IsSolid(e.Cell.Column))
                    {
                        purityConcentrationRow.Cells[e.Cell.Column].Value =
                            purityRow.Cells[e.Cell.Column].Value;
                    }
                    else
                    {
                        purityConcentrationRow.Cells[e.Cell.Column].Value =
                            concentrationRow.Cells[e.Cell.Column].Value;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    RecalculateColumn(e.Cell.Column);
                    RecalculateAllWeightedEconomicScores();
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Recalculate the material values for a newly entered material.
        /// </summary>
        /// <param name="candidateMaterialName">material to recalculate</param>
        public void RecalculateMaterialValues(string candidateMaterialName)
        {
            if (!TopBand.Columns.Exists(candidateMaterialName))
            {
                return;
            }
            // Only this column is recalculated, against whatever maximum the ratio row currently
            // holds.
            RecalculateColumn(TopBand.Columns[candidateMaterialName]);
        }

        /// <summary>
        /// Recalculate the weighted economic score for one column.
        /// </summary>
        /// <param name="column">column to recalculate</param>
        private void RecalculateColumn(UltraGridColumn column)
        {
            try
            {
                // Grid events are off while summary cells are written, so these writes do not
                // raise AfterCellUpdate and start another recalculation. Every early return below
                // still reaches the finally block.
                _materialGrid.EventManager.AllEventsEnabled = false;

                // prepare rows
                UltraGridRow purityConcentrationRow = FindSummaryRowForMaterial(
                    MaterialInformationSummary.PurityConcentration);
                UltraGridRow costPerTonneRow = FindRowForMaterial(
                    MaterialInformation.CostPerTonne);
                if (purityConcentrationRow == null || costPerTonneRow == null)
                {
                    return;
                }

                UltraGridRow purchasePriceRow = FindSummaryRowForMaterial(
                    MaterialInformationSummary.PurchasePricePerDryPound);
                if (purchasePriceRow == null)
                {
                    return;
                }

                // calculate the purchase price
                object costValue = costPerTonneRow.Cells[column].Value;
                double costTonne = 0.0;
                if (costValue != DBNull.Value && costValue != null && costValue.ToString().Length > 0)
                {
                    costTonne = double.Parse(costValue.ToString());
                }

                object purityConcentrationValue = purityConcentrationRow.Cells[column].Value;
                double purityConcentration = 0.0;
                if (purityConcentrationValue != DBNull.Value &&
                    purityConcentrationValue != null && purityConcentrationValue.ToString().Length > 0)
                {
                    purityConcentration = double.Parse(purityConcentrationValue.ToString());
                }

                // When cost or purity/concentration is empty or zero, the method returns before
                // writing anything. The price, MP, ratio and score cells for this column then keep
                // whatever they held before.
                if (costTonne == 0.0 || purityConcentration == 0.0)
                {
                    // divide by zero detected
                    return;
                }

                // Purchase price per dry pound is cost per tonne over the dry pounds in a tonne,
                // with POUNDS_PER_TONNE at 2000. For example, a cost of 100 at 95 percent purity
                // gives 100 / (2000 * 0.95) = 100 / 1900, about 0.0526.
                double purchasePriceValue = costTonne / (POUNDS_PER_TONNE * 
                    (purityConcentration / 100.0));
                purchasePriceRow.Cells[column].Value = purchasePriceValue.ToString();

                // calculate melting potential of the material
                UltraGridRow meltingPotentialRow = FindSummaryRowForMaterial(
                    MaterialInformationSummary.MeltingPotential);
                if (meltingPotentialRow == null)
                {
                    return;
                }
                // MP lookup takes Fahrenheit. A Celsius wizard temperature is converted first.
                double farenheit;
                if (Wizard.TempScale == TemperatureScale.Fahrenheit)
                {
                    farenheit = Wizard.Temperature;
                }
                else
                {
                    farenheit = DataManager.FarenheitFromCelcius(Wizard.Temperature);
                }
                double mpValue = Wizard.GetMPForMaterialAtTemperature(column.Key, farenheit);
                if (double.IsNaN(mpValue))
                {
                    // An unknown MP leaves the MP, ratio and score cells for this column
                    // untouched.
                    return;
                }
                meltingPotentialRow.Cells[column].Value = mpValue.ToString();

                // calculate mp/price ratio
                UltraGridRow MPPerDryPoundRow = FindSummaryRowForMaterial(
                    MaterialInformationSummary.MPDividedByPurchasePricePerDryPound);
                if (MPPerDryPoundRow == null)
                {
                    return;
                }

                // MP per dry-pound price. For example, an MP of 50 at a price of 0.0526 gives
                // about 950. The price is nonzero here because zero cost or zero purity returned
                // earlier.
                double mpPricePoundDryBasisValue = mpValue / purchasePriceValue;
                MPPerDryPoundRow.Cells[column].Value = mpPricePoundDryBasisValue.ToString();

                // calculate weighted economic score
                UltraGridRow weightedScoreRow = FindSummaryRowForMaterial(
                    MaterialInformationSummary.WeightedEconomicScore);
                if (weightedScoreRow == null)
                {
                    return;
                }
                // A non-positive MP gives a fixed score of "0.00" and skips the ratio-over-maximum
                // step.
                if (mpValue <= 0)
                {
                    weightedScoreRow.Cells[column].Value="0.00";
                }
                else
                {
                    // The score scales this column's ratio against the largest ratio in the row,
                    // then by the economic objective percent. For example, a ratio of 950, a
                    // maximum of 1900 and a percent of 60 give 0.5 * 60 = 30. The column holding
                    // the maximum always gets the full percent.
                    weightedScoreRow.Cells[column].Value = ((mpPricePoundDryBasisValue /
                        MaxMPPerPurchasePriceValue) * this.EconomicObjectivePercent).ToString();
                }

                // don't recalculate again unless a forced refresh has been detected
                _valueUsedInEconomicObjectivePercentCalculation = EconomicObjectivePercent;
            }
            finally
            {
                // Events come back on for every exit path, including the early returns and any
                // exception from double.Parse.
                _materialGrid.EventManager.AllEventsEnabled = true;
            }
        }

        /// <summary>
        /// Find out if the econ percent value has changed.
        /// </summary>
        private bool HasEconObjectiveValueChanged
        {
            // Exact floating-point comparison. The tracked value starts at 0.0, so the first show
            // recalculates unless the objective percent is also zero.
            get { return !(_valueUsedInEconomicObjectivePercentCalculation == EconomicObjectivePercent); }
        }
        
		/// <summary>
		/// Recalculate all weighted MP values.
		/// </summary>
		public void RecalculateAllWeightedEconomicScores()
		{
			// refresh all weighted MP values for all columns (twice: the first pass brings every
			// column's MP / price up to date, the second divides each by their true maximum)
			for ( int pass = 0; pass < 2; pass++ )
			foreach ( UltraGridColumn column in TopBand.Columns )
			{
				// don't worry about these columns
				if ( column.Key.Equals( _materialDataset.Material.InfoColumn.ColumnName ) ||
						column.Key.Equals( _materialDataset.Material.DisplayColumn.ColumnName ) ||
						column.Key.Equals( _materialDataset.Material.SortOrderColumn.ColumnName ) )
				{
					continue;
				}

				// The column loop skips only the Info, Display and SortOrder keys. Hidden material
				// columns are recalculated too, so they still take part in the maximum.
				RecalculateColumn( column );
			}
		}

		#endregion

		#region Verification

        /// <summary>
        /// Verify that all material values exist.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">cancel parameters</param>
		private void HandleValidateStep( object sender, System.ComponentModel.CancelEventArgs e )
		{
			if ( !CanMoveNext() )
			{
				e.Cancel = true;
			}
		}

        /// <summary>
        /// Check a single grid cell for entered values.
        /// </summary>
        /// <param name="cell">cell to check</param>
        /// <returns>true if the value exists, false otherwise</returns>
		private bool IsCellValueValid( UltraGridCell cell )
		{
			if ( cell == null )
			{
				return false;
			}

			string value = cell.Text;

			// CellChange fires while the user is still typing, before the value is committed. So
			// the active cell is judged by its displayed text with the mask prompt characters
			// removed.
			if ( cell.IsActiveCell )
			{
                // remove all chars that are prompt chars
                value = value.Replace(_ultraNumericEditor.PromptChar.ToString(), string.Empty);

                // extra check for nothing left, or a decimal char but nothing behind it
                if (value.Length == 0 || (value.Length == 1 && value.StartsWith(".")))
                {
                    // A mask holding only prompts and the decimal point reduces to "." and counts
                    // as no input.
                    return false;
                }
			}
			else if ( cell.Value == null || cell.Value == DBNull.Value || cell.Value.ToString().Length == 0 )
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Check an entire grid column for entered values.
        /// </summary>
        /// <param name="column">column to check</param>
        /// <returns>true if the value exists for every cell in the column, false otherwise</returns>
		private bool IsColumnInputComplete( UltraGridColumn column )
		{
			// matrix row checks
			UltraGridCell cell = null;

			// find matrix row
			UltraGridRow matrixRow = FindRowForMaterial( MaterialInformation.Matrix );
			if ( matrixRow == null )
			{
				return false;
			}
			
			// check matrix cell against matrix type
			cell = matrixRow.Cells[ column ];
			if ( !IsCellValueValid( cell ) )
			{
				return false;
			}

			// if the material is solid, do the purity check
			if ( IsSolid( column ) )
			{
				// purity row check
				UltraGridRow purityRow = FindRowForMaterial( MaterialInformation.Purity );
				cell = purityRow.Cells[ column ];
				if ( !IsCellValueValid( cell ) )
				{
					return false;
				}

                // moisture data check
                UltraGridRow moistureRow = FindRowForMaterial(MaterialInformation.Moisture);
                cell = moistureRow.Cells[column];
                if (!IsCellValueValid(cell))
                {
                    return false;
                }
			}

			// if the material is liquid, do the concentration check
			else
			{
				// concentration row check
				UltraGridRow concentrationRow = FindRowForMaterial( 
					MaterialInformation.Concentration );
				cell = concentrationRow.Cells[ column ];
				if ( !IsCellValueValid( cell ) )
				{
					return false;
				}
			}

            // cost row check
            UltraGridRow costPerTonneRow = FindRowForMaterial( 
                MaterialInformation.CostPerTonne );
            cell = costPerTonneRow.Cells[ column ];
            if ( !IsCellValueValid( cell ) )
            {
                return false;
            }

			// saturated concentration row check
			UltraGridRow saturatedConcRow = FindRowForMaterial(
				MaterialInformation.SaturatedConcentration);
			// The B/C row is required for every visible column, solid or liquid, even though its
			// cells are disabled for editing.
			cell = saturatedConcRow.Cells[ column ];
			if ( !IsCellValueValid( cell ) )
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Update when a label cell value is changed to check for completed input.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event parameters</param>
		private void HandleCellChange( object sender, CellEventArgs e )
		{
			// This runs on every keystroke, so Next tracks partially typed values through
			// IsCellValueValid.
			Wizard.NextEnabled = CanMoveNext();
		}

        /// <summary>
        /// Check to see if all input is ready to move to the next step.
        /// </summary>
        /// <returns>true if it is ok to move to the next step, false otherwise</returns>
		private bool CanMoveNext()
		{
			// check all visible material columns
			foreach ( UltraGridColumn column in TopBand.Columns )
			{
				// Hidden columns are skipped, so materials not chosen for assessment never block
				// moving on.
				if ( !column.Key.Equals( _materialDataset.Material.InfoColumn.ColumnName ) &&
					!column.Key.Equals( _materialDataset.Material.DisplayColumn.ColumnName ) &&
					!column.Key.Equals( _materialDataset.Material.SortOrderColumn.ColumnName ) &&
					!column.Hidden )
				{
					if ( !IsColumnInputComplete( column ) )
					{
						return false;
					}
				}
			}

			return true;
		}

        /// <summary>
        /// Disallow editting the temp value for the matrix row.
        /// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event parameters</param>
        private void HandleGridKeyPress(object sender, KeyPressEventArgs e)
        {
            // short circuit if the active cell doesn't exist
            if (_materialGrid.ActiveCell == null)
            {
                return;
            }

            // find the matrix row
            UltraGridRow matrixRow = FindRowForMaterial(MaterialInformation.Matrix);
            if (_materialGrid.ActiveCell.Row == matrixRow)
            {
                // Typing into the matrix row is swallowed, so its value changes only through the
                // value list.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Calculate how much to weight the economic score based on user settings.
        /// </summary>
        private double EconomicObjectivePercent
        {
            // The economic weight is the sum of the Cost and Performance objective percentages set
            // elsewhere in the wizard.
            get { return this.Wizard.GetObjectivePercent(Objective.Cost) +
                    this.Wizard.GetObjectivePercent(Objective.Performance); }
        }

        /// <summary>
        /// Calculate the value with the most MPD/Purchase Price.
        /// </summary>
        public double MaxMPPerPurchasePriceValue
        {
            get
            {
                // find the row containing the m.p./purchase price
                UltraGridRow rowMpPerDry = FindSummaryRowForMaterial(
                    MaterialInformationSummary.MPDividedByPurchasePricePerDryPound);
                if (rowMpPerDry == null)
                {
                    // A missing ratio row gives NaN, and NaN carries into every score divided by
                    // it.
                    return double.NaN;
                }

                // find the max
                double max = double.MinValue;
                foreach (UltraGridCell cell in rowMpPerDry.Cells)
                {
                    // find value in each column excluding the display and information columns
                    if (!cell.Column.Key.Equals(_materialDataset.Material.DisplayColumn.ColumnName) &&
                        !cell.Column.Key.Equals(_materialDataset.Material.InfoColumn.ColumnName) &&
                        !cell.Column.Key.Equals(_materialDataset.Material.SortOrderColumn.ColumnName))
                    {
                        double value = 0.0;
                        if (cell.Value != DBNull.Value && cell.Value != null)
                        {
                            if (cell.Value.ToString().Length > 0)
                            {
                                try
                                {
                                    value = double.Parse(cell.Value.ToString());
                                }
                                catch (FormatException) { }
                            }

                            // check the max
                            if (value > max)
                                max = value;
                        }
                    }
                }
                return max;
            }
        }

        /// <summary>
        /// Retrieve the matrix value for a material.
        /// </summary>
        /// <param name="m">Material to check</param>
        /// <returns>Matrix value for the material</returns>
        public Matrix GetMatrixValueForMaterial(Material m)
        {
            return GetMatrixValueForMaterial(m.ToString());
        }

        /// <summary>
        /// Retrieve the matrix value for a material given a material key.
        /// </summary>
        /// <param name="materialName">key of the material to check</param>
        /// <returns>Matrix value for the material</returns>
        public Matrix GetMatrixValueForMaterial(string materialName)
        {
            UltraGridRow row = FindRowForMaterial(MaterialInformation.Matrix);
            object value = row.Cells[materialName].Value;
            if (value == null || value == DBNull.Value || value.ToString().Length == 0)
            {
                return Matrix.Unspecified;
            }

            // Enum.Parse throws if the stored text is not a Matrix member name.
            return (Matrix)Enum.Parse(typeof(Matrix), value.ToString());
        }

        /// <summary>
        /// Retrieve the purity concentration value for a material.
        /// </summary>
        /// <param name="m">material to check</param>
        /// <returns>purity concentration for the material</returns>
        public double GetPurityConcentrationForMaterial(Material m)
        {
            return GetPurityConcentrationForMaterial(m.ToString());
        }

        /// <summary>
        /// Retrieve the purity concentration value for a material based on the material key.
        /// </summary>
        /// <param name="materialName">material key to lookup value for</param>
        /// <returns>purity concentration for the material</returns>
        public double GetPurityConcentrationForMaterial(string materialName)
        {
            UltraGridRow row = FindSummaryRowForMaterial(MaterialInformationSummary.PurityConcentration);
            object value = row.Cells[materialName].Value;
            if (value == null || value == DBNull.Value || value.ToString().Length == 0)
            {
                return 0.0;
            }

            // An empty cell reads as 0. Any other text must parse as a double.
            return double.Parse(value.ToString());
        }

        /// <summary>
        /// Retrieve the economic score for a material based on the material.
        /// </summary>
        /// <param name="m">Material to get score for</param>
        /// <returns>economic score for the material</returns>
        public double GetEconomicScoreForMaterial(Material m)
        {
            return GetEconomicScoreForMaterial(m.ToString());
        }

        /// <summary>
        /// Retrieve the economic score for a material based on the material key.
        /// </summary>
        /// <param name="materialName">key of material to get economic score for</param>
        /// <returns>economic score for the material</returns>
        public double GetEconomicScoreForMaterial(string materialName)
        {
            UltraGridRow row = FindSummaryRowForMaterial(MaterialInformationSummary.WeightedEconomicScore);
            object value = row.Cells[materialName].Value;
            if (value == null || value == DBNull.Value || value.ToString().Length == 0)
            {
                return 0.0;
            }

            return double.Parse(value.ToString());
        }

        /// <summary>
        /// Retrieve the B/C value for a material based on the material.
        /// </summary>
        /// <param name="m">Material to retrieve for</param>
        /// <returns>B/C value for the material</returns>
        public double GetBCValueForMaterial(Material m)
        {
            UltraGridRow rowBC = FindRowForMaterial(MaterialInformation.SaturatedConcentration);
            UltraGridRow rowConc = FindRowForMaterial(MaterialInformation.Concentration);

            object value = null;
            // For solids the B/C value comes from the saturated-concentration row, and for liquids
            // from the concentration row. NA_VALUE reads as 0.
            if (IsSolid(m.ToString()))
            {
                value = rowBC.Cells[m.ToString()].Value;
            }
            else
            {
                value = rowConc.Cells[m.ToString()].Value;
            }
            if (value == null || value == DBNull.Value || value.Equals(DataManager.NA_VALUE) ||
                value.ToString().Length == 0)
            {
                return 0.0;
            }

            return double.Parse(value.ToString());
        }

        /// <summary>
        /// Retrieve the B/C value for a material based on a material key.
        /// </summary>
        /// <param name="userMaterialKey">material key to search for</param>
        /// <returns>B/C value for the material</returns>
        public double GetBCValueForUserDefinedMaterial(string userMaterialKey)
        {
            UltraGridRow rowBC = FindRowForMaterial(MaterialInformation.SaturatedConcentration);
            UltraGridRow rowConc = FindRowForMaterial(MaterialInformation.Concentration);

            object value = null;
            // Same rule as GetBCValueForMaterial, applied to a user-defined column key.
            if (IsSolid(userMaterialKey))
            {
                value = rowBC.Cells[userMaterialKey].Value;
            }
            else
            {
                value = rowConc.Cells[userMaterialKey].Value;
            }
            if (value == null || value == DBNull.Value || value.Equals(DataManager.NA_VALUE) ||
                value.ToString().Length == 0)
            {
                return 0.0;
            }

            return double.Parse(value.ToString());
        }

		/// <summary>
		/// Execute anything special before this step is shown.
		/// </summary>
        /// <param name="sender">object sending this event</param>
        /// <param name="e">event parameters</param>
		private void HandleShowStep( object sender, TordaRia.Wizard.ShowStepEventArgs e )
		{
			// prepare for re-show the grid by recalculating the weighted economic scores
			if ( HasEconObjectiveValueChanged )
			{
				// Scores are redone only when the objective weighting changed since the last
				// calculation.
				RecalculateAllWeightedEconomicScores();
			}

			// show only materials used
			ShowOnlyMaterialsForAssesment();

			// Next is re-evaluated after column visibility changes, since hidden columns are not
			// checked.
			Wizard.NextEnabled = CanMoveNext();
		}

        /// <summary>
        /// Search for any visible column that isn't a material column.
        /// </summary>
        /// <returns>list of column keys of all columns that aren't materials</returns>
        private ArrayList GetNonMaterialVisbleColumnNames()
        {
            ArrayList nonMaterialArray = new ArrayList();

            // display column is always non material
            nonMaterialArray.Add(_materialDataset.Material.DisplayColumn.ColumnName);

            // if user defined group exists, add those columns to the non material list
            if (TopBand.Groups.Exists(USER_DEFINED_GROUP_NAME))
            {
                foreach (UltraGridColumn c in TopBand.Groups[USER_DEFINED_GROUP_NAME].Columns)
                {
                    nonMaterialArray.Add(c.Key);
                }
            }

            return nonMaterialArray;
        }

        /// <summary>
        /// Make only the materials needed for assesment visible.
        /// </summary>
        private void ShowOnlyMaterialsForAssesment()
        {
            // get the list of materials from the first part of the wizard
            Material[] materials = Wizard.GetMaterialsForAssesment();

            // get all columns other than user defined ones
            ArrayList allOtherColumns = GetNonMaterialVisbleColumnNames();

            // hide everything
            Wizard.SetAllTopBandColumnVisibility(_materialGrid, true);

            // display any non material columns
            foreach (object o in allOtherColumns)
            {
                // Hiding everything must come first. Display and the user-defined columns are then
                // always shown again.
                TopBand.Columns[o.ToString()].Hidden = false;
            }

            // a null list of columns from step two means all columns will be used
            if (materials == null)
            {
                // A null list from the earlier step means every built-in material is assessed.
                materials = (Material[])Enum.GetValues(typeof(Material));
            }

            // for each material selected from step two, make sure the corresponding
            // column is set to be visible
            foreach (Material m in materials)
            {
                // ignore this column if it doesn't exist as part of this step
                if (TopBand.Columns.Exists(m.ToString()))
                {
                    // Material members without a column in this grid are ignored.
                    TopBand.Columns[m.ToString()].Hidden = false;
                }
            }
        }

        #endregion

    }
}
