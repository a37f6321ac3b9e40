/*
 * Shows a grid with one row per temperature, and for each material a group of BC, EC and MP
 * columns. The user enters EC values for user-defined materials through a dialog, and the step
 * computes MP = BC / EC - 1 on the row that matches the wizard's temperature. HandleShowStep
 * drives the flow: it refills the phase dataset when needed, then lays out the user-material
 * columns, keeps the BC and EC side tables in step, and either prompts for EC values or reapplies
 * the stored ones. _userECValuesEntered and the remembered temperature and scale decide whether
 * the next showing prompts again. CanMoveNext allows Next only when each user material has an MP
 * at the current temperature.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinEditors;

using TordaRia.Obvotra.Data;

namespace TordaRia.Obvotra.Steps {
	public class StepPhaseData : TordaRia.Wizard.InteriorStepBase {
		
		/// <summary>
		/// Raised by SetECValues after it writes or clears a material's EC and MP cells, carrying
		/// that material's name.
		/// </summary>
		public delegate void CandiateMaterialMPCalculatedEventHandler (Object sender, CandiateMaterialMPCalculatedEventArgs e);
		public event CandiateMaterialMPCalculatedEventHandler CandidateMaterialMPCalculated;
		
		Infragistics.Win.UltraWinGrid.UltraGrid _phaseDataGrid;
		/// <summary>
		/// Holds a UserValues table (Material, Value) kept in step with the user material list by
		/// CreateUserBCValuesDataTable.
		/// </summary>
		DataSet _userBCValuesDataSet = new DataSet();
		/// <summary>
		/// Same shape as the BC set. It is passed to the EC prompt dialog and replaced by the
		/// dialog's data set on OK; SetECValues reads its rows.
		/// </summary>
		DataSet _userECValuesDataSet = new DataSet();

		PhaseDataDataset _phaseDataDataset;
		
		readonly string USER_VALUES_TABLE_NAME = "UserValues";
		readonly string MATERIAL_COLUMN_NAME = "Material";
		readonly string VALUE_COLUMN_NAME = "Value";
		readonly string BC_CAPTION_BASE = "BC(%) = ";
		/// <summary>
		/// Key of the unbound column that heads the temperature group; DeleteOldUserMaterialColumns
		/// keeps it.
		/// </summary>
		string TEMPERATURE_HEADER_COLUMN_NAME = "Temperature";

		System.ComponentModel.Container components = null;

		/// <summary>
		/// Set on every mouse down in the grid and null when the click was not on a column header;
		/// HandleBeforeSortChange reads it to decide whether a header click may sort.
		/// </summary>
		Infragistics.Win.UltraWinGrid.ColumnHeader _clickedColumnHeader = null;
		/// <summary>
		/// True once the user confirms the EC dialog. It is cleared when the user material list no
		/// longer matches the dataset, which forces the next showing to prompt again.
		/// </summary>
		bool _userECValuesEntered = false;
		UltraNumericEditor _ultraNumericEditor;
		bool _dataLoaded = false;
		/// <summary>
		/// Temperature and scale as of the last HandleShowStep, used by HasTemperatureChanged.
		/// </summary>
		double _temperatureUsedForCalculations;
		TemperatureScale _temperatureScaleUsedForCalculations;


		public StepPhaseData() {
			InitializeComponent();
			// Attached after InitializeComponent because the grid only exists from that call on.
			GridKeyHandler keyHandler = new GridKeyHandler (_phaseDataGrid, true, false);
			_phaseDataGrid.KeyDown += new KeyEventHandler (keyHandler.HandleKeyDown);
		}

		protected virtual void OnCandiateMaterialMPCalculated (CandiateMaterialMPCalculatedEventArgs e) {
			if (CandidateMaterialMPCalculated != null) {
				CandidateMaterialMPCalculated (this, e);
			}
		}

		/// <summary>
		/// Compares value and scale separately. For example, a stored 32 in Fahrenheit against a
		/// current 0 in Celsius counts as changed, even though both are the same temperature.
		/// </summary>
		bool HasTemperatureChanged {
			get {
				return Wizard.Temperature != _temperatureUsedForCalculations ||
					Wizard.TempScale != _temperatureScaleUsedForCalculations;
			}
		}

		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}


		#region Designer generated code

		private void InitializeComponent() {
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("PhaseData", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Fahrenheit", -1, null, 651035782, 0, 0, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Celsius", -1, null, 651035782, 1, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl_BC", -1, null, 651035813, 0, 0);
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl_EC", -1, null, 651035813, 1, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl_MP", -1, null, 651035813, 2, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2_BC", -1, null, 651035844, 0, 0);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2_EC", -1, null, 651035844, 1, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2_MP", -1, null, 651035844, 2, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2_BC", -1, null, 651035845, 0, 0);
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2_EC", -1, null, 651035845, 1, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2_MP", -1, null, 651035845, 2, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA_BC", -1, null, 651035846, 0, 0);
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA_EC", -1, null, 651035846, 1, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA_MP", -1, null, 651035846, 2, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA_BC", -1, null, 651035847, 0, 0);
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA_EC", -1, null, 651035847, 1, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA_MP", -1, null, 651035847, 2, 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Temperature", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2", 2);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2", 3);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA", 4);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA", 5);
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup1 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("Temperature", 651035782);
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup2 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NaCl", 651035813);
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup3 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("CaCl2", 651035844);
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup4 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("MgCl2", 651035845);
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup5 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("KA", 651035846);
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup6 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("CMA", 651035847);
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			this._phaseDataDataset = new TordaRia.Obvotra.Data.PhaseDataDataset();
			this._phaseDataGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this._ultraNumericEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			((System.ComponentModel.ISupportInitialize)(this._phaseDataDataset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._phaseDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// _description
			// 
			this._description.Location = new System.Drawing.Point(24, 16);
			this._description.Name = "_description";
			this._description.Size = new System.Drawing.Size(792, 72);
			this._description.Text = "Enter the EC(%) for each candidate material, the values for MP will be calculate" +
				"d. To change user defined EC(%) values, click the corresponding column header.";
			// 
			// _phaseDataDataset
			// 
			this._phaseDataDataset.DataSetName = "PhaseDataDataset";
			this._phaseDataDataset.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// _phaseDataGrid
			// 
			this._phaseDataGrid.DataMember = "PhaseData";
			this._phaseDataGrid.DataSource = this._phaseDataDataset;
			appearance.BackColor = System.Drawing.Color.White;
			this._phaseDataGrid.DisplayLayout.Appearance = appearance;
			ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn1.Format = "N2";
			ultraGridColumn1.Header.Caption = "F";
			ultraGridColumn1.Header.Fixed = true;
			ultraGridColumn1.MaxWidth = 55;
			ultraGridColumn1.MinWidth = 50;
			ultraGridColumn1.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn1.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn1.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn1.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(65, 0);
			ultraGridColumn1.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(50, 0);
			ultraGridColumn1.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn1.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn1.TabStop = false;
			ultraGridColumn1.Width = 50;
			ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn2.Format = "N2";
			ultraGridColumn2.Header.Caption = "C";
			ultraGridColumn2.Header.Fixed = true;
			ultraGridColumn2.MaxWidth = 55;
			ultraGridColumn2.MinWidth = 50;
			ultraGridColumn2.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn2.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn2.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn2.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(60, 0);
			ultraGridColumn2.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn2.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn2.TabStop = false;
			ultraGridColumn2.Width = 50;
			ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn3.Format = "N1";
			ultraGridColumn3.Header.Caption = "BC(%)";
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			ultraGridColumn3.MergedCellAppearance = appearance1;
			ultraGridColumn3.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			ultraGridColumn3.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn3.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn3.RowLayoutColumnInfo.OriginY = 2;
			ultraGridColumn3.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn3.TabStop = false;
			ultraGridColumn3.Width = 50;
			ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn4.Format = "N1";
			ultraGridColumn4.Header.Caption = "EC(%)";
			ultraGridColumn4.MaxWidth = 60;
			ultraGridColumn4.MinWidth = 50;
			ultraGridColumn4.ProportionalResize = true;
			ultraGridColumn4.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn4.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn4.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn4.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(60, 0);
			ultraGridColumn4.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn4.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn4.TabStop = false;
			ultraGridColumn4.Width = 60;
			ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn5.Format = "N2";
			ultraGridColumn5.Header.Caption = "MP";
			ultraGridColumn5.MaxWidth = 60;
			ultraGridColumn5.MinWidth = 50;
			ultraGridColumn5.ProportionalResize = true;
			ultraGridColumn5.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn5.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn5.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn5.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(50, 0);
			ultraGridColumn5.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn5.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn5.TabStop = false;
			ultraGridColumn5.Width = 50;
			ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			appearance2.BorderColor = System.Drawing.Color.LightGray;
			ultraGridColumn6.CellAppearance = appearance2;
			ultraGridColumn6.Format = "N1";
			ultraGridColumn6.Header.Caption = "BC(%)";
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BorderColor = System.Drawing.Color.Transparent;
			ultraGridColumn6.MergedCellAppearance = appearance3;
			ultraGridColumn6.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			ultraGridColumn6.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn6.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn6.RowLayoutColumnInfo.OriginY = 2;
			ultraGridColumn6.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(132, 0);
			ultraGridColumn6.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn6.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn6.TabStop = false;
			ultraGridColumn6.Width = 77;
			ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn7.Format = "N1";
			ultraGridColumn7.Header.Caption = "EC(%)";
			ultraGridColumn7.MaxWidth = 60;
			ultraGridColumn7.MinWidth = 50;
			ultraGridColumn7.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn7.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn7.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn7.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(66, 0);
			ultraGridColumn7.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn7.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn7.TabStop = false;
			ultraGridColumn7.Width = 60;
			ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn8.Format = "N2";
			ultraGridColumn8.Header.Caption = "MP";
			ultraGridColumn8.MaxWidth = 60;
			ultraGridColumn8.MinWidth = 50;
			ultraGridColumn8.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn8.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn8.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn8.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(66, 0);
			ultraGridColumn8.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn8.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn8.TabStop = false;
			ultraGridColumn8.Width = 60;
			ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			appearance4.BorderColor = System.Drawing.Color.LightGray;
			ultraGridColumn9.CellAppearance = appearance4;
			ultraGridColumn9.Format = "N1";
			ultraGridColumn9.Header.Caption = "BC(%)";
			ultraGridColumn9.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			ultraGridColumn9.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn9.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn9.RowLayoutColumnInfo.OriginY = 2;
			ultraGridColumn9.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(140, 0);
			ultraGridColumn9.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn9.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn9.TabStop = false;
			ultraGridColumn9.Width = 62;
			ultraGridColumn10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn10.Format = "N1";
			ultraGridColumn10.Header.Caption = "EC(%)";
			ultraGridColumn10.MaxWidth = 60;
			ultraGridColumn10.MinWidth = 50;
			ultraGridColumn10.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn10.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn10.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn10.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(76, 0);
			ultraGridColumn10.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn10.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn10.TabStop = false;
			ultraGridColumn10.Width = 60;
			ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn11.Format = "N2";
			ultraGridColumn11.Header.Caption = "MP";
			ultraGridColumn11.MaxWidth = 60;
			ultraGridColumn11.MinWidth = 50;
			ultraGridColumn11.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn11.RowLayoutColumnInfo.OriginX = 14;
			ultraGridColumn11.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn11.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(64, 0);
			ultraGridColumn11.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn11.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn11.TabStop = false;
			ultraGridColumn11.Width = 60;
			ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			appearance5.BorderColor = System.Drawing.Color.LightGray;
			ultraGridColumn12.CellAppearance = appearance5;
			ultraGridColumn12.Format = "N1";
			ultraGridColumn12.Header.Caption = "BC(%)";
			ultraGridColumn12.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			ultraGridColumn12.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn12.RowLayoutColumnInfo.OriginX = 16;
			ultraGridColumn12.RowLayoutColumnInfo.OriginY = 2;
			ultraGridColumn12.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(127, 0);
			ultraGridColumn12.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn12.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn12.TabStop = false;
			ultraGridColumn12.Width = 58;
			ultraGridColumn13.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn13.Format = "N1";
			ultraGridColumn13.Header.Caption = "EC(%)";
			ultraGridColumn13.MaxWidth = 60;
			ultraGridColumn13.MinWidth = 50;
			ultraGridColumn13.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn13.RowLayoutColumnInfo.OriginX = 16;
			ultraGridColumn13.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn13.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(70, 0);
			ultraGridColumn13.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn13.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn13.TabStop = false;
			ultraGridColumn13.Width = 60;
			ultraGridColumn14.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn14.Format = "N2";
			ultraGridColumn14.Header.Caption = "MP";
			ultraGridColumn14.MaxWidth = 60;
			ultraGridColumn14.MinWidth = 50;
			ultraGridColumn14.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn14.RowLayoutColumnInfo.OriginX = 18;
			ultraGridColumn14.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn14.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(57, 0);
			ultraGridColumn14.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn14.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn14.TabStop = false;
			ultraGridColumn14.Width = 60;
			ultraGridColumn15.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			appearance6.BorderColor = System.Drawing.Color.LightGray;
			ultraGridColumn15.CellAppearance = appearance6;
			ultraGridColumn15.Format = "N1";
			ultraGridColumn15.Header.Caption = "BC(%)";
			ultraGridColumn15.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			ultraGridColumn15.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn15.RowLayoutColumnInfo.OriginX = 20;
			ultraGridColumn15.RowLayoutColumnInfo.OriginY = 2;
			ultraGridColumn15.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn15.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn15.TabStop = false;
			ultraGridColumn15.Width = 52;
			ultraGridColumn16.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn16.Format = "N1";
			ultraGridColumn16.Header.Caption = "EC(%)";
			ultraGridColumn16.MaxWidth = 60;
			ultraGridColumn16.MinWidth = 50;
			ultraGridColumn16.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn16.RowLayoutColumnInfo.OriginX = 20;
			ultraGridColumn16.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn16.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(51, 0);
			ultraGridColumn16.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn16.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn16.TabStop = false;
			ultraGridColumn16.Width = 60;
			ultraGridColumn17.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn17.Format = "N2";
			ultraGridColumn17.Header.Caption = "MP";
			ultraGridColumn17.MaxWidth = 60;
			ultraGridColumn17.MinWidth = 50;
			ultraGridColumn17.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Left;
			ultraGridColumn17.RowLayoutColumnInfo.OriginX = 22;
			ultraGridColumn17.RowLayoutColumnInfo.OriginY = 4;
			ultraGridColumn17.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn17.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn17.TabStop = false;
			ultraGridColumn17.Width = 60;
			ultraGridColumn18.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn18.Header.VisiblePosition = 17;
			ultraGridColumn18.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn18.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn18.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn18.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn18.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn18.TabStop = false;
			ultraGridColumn18.Width = 100;
			ultraGridColumn19.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn19.Header.VisiblePosition = 18;
			ultraGridColumn19.RowLayoutColumnInfo.AllowCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
			ultraGridColumn19.RowLayoutColumnInfo.AllowLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
			ultraGridColumn19.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn19.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn19.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn19.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 44);
			ultraGridColumn19.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn19.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn19.TabStop = false;
			ultraGridColumn20.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn20.Header.VisiblePosition = 19;
			ultraGridColumn20.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn20.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn20.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn20.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 44);
			ultraGridColumn20.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn20.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn20.TabStop = false;
			ultraGridColumn21.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn21.Header.VisiblePosition = 20;
			ultraGridColumn21.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn21.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn21.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn21.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 44);
			ultraGridColumn21.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn21.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn21.TabStop = false;
			ultraGridColumn22.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn22.Header.VisiblePosition = 21;
			ultraGridColumn22.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn22.RowLayoutColumnInfo.OriginX = 16;
			ultraGridColumn22.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn22.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 44);
			ultraGridColumn22.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn22.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn22.TabStop = false;
			ultraGridColumn23.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn23.Header.VisiblePosition = 22;
			ultraGridColumn23.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Bottom;
			ultraGridColumn23.RowLayoutColumnInfo.OriginX = 20;
			ultraGridColumn23.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn23.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 44);
			ultraGridColumn23.RowLayoutColumnInfo.SpanX = 4;
			ultraGridColumn23.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn23.TabStop = false;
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
															 ultraGridColumn12,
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
			ultraGridGroup1.Header.Fixed = true;
			ultraGridGroup1.Key = "Temperature";
			ultraGridGroup2.Key = "NaCl";
			ultraGridGroup3.Key = "CaCl2";
			ultraGridGroup4.Key = "MgCl2";
			ultraGridGroup5.Key = "KA";
			ultraGridGroup6.Key = "CMA";
			ultraGridBand1.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
															ultraGridGroup1,
															ultraGridGroup2,
															ultraGridGroup3,
															ultraGridGroup4,
															ultraGridGroup5,
															ultraGridGroup6});
			ultraGridBand1.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Horizontal;
			ultraGridBand1.Override.AllowRowLayoutCellSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
			ultraGridBand1.Override.AllowRowLayoutColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;
			ultraGridBand1.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Horizontal;
			ultraGridBand1.Override.AllowRowLayoutLabelSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
			ultraGridBand1.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridBand1.Override.MaxSelectedRows = 1;
			ultraGridBand1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			ultraGridBand1.UseRowLayout = true;
			this._phaseDataGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this._phaseDataGrid.DisplayLayout.MaxColScrollRegions = 1;
			this._phaseDataGrid.DisplayLayout.MaxRowScrollRegions = 1;
			this._phaseDataGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this._phaseDataGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this._phaseDataGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this._phaseDataGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance7.BackColor = System.Drawing.Color.Transparent;
			this._phaseDataGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
			this._phaseDataGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this._phaseDataGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
			this._phaseDataGrid.DisplayLayout.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
			appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance8.FontData.BoldAsString = "True";
			appearance8.FontData.Name = "Arial";
			appearance8.FontData.SizeInPoints = 10F;
			appearance8.ForeColor = System.Drawing.Color.White;
			appearance8.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this._phaseDataGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
			this._phaseDataGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			this._phaseDataGrid.DisplayLayout.Override.MaxSelectedRows = 1;
			appearance9.BackColor = System.Drawing.Color.AliceBlue;
			appearance9.BorderColor = System.Drawing.Color.AliceBlue;
			this._phaseDataGrid.DisplayLayout.Override.RowAlternateAppearance = appearance9;
			appearance10.BackColor = System.Drawing.Color.White;
			appearance10.BorderColor = System.Drawing.Color.White;
			this._phaseDataGrid.DisplayLayout.Override.RowAppearance = appearance10;
			appearance11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this._phaseDataGrid.DisplayLayout.Override.RowSelectorAppearance = appearance11;
			this._phaseDataGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this._phaseDataGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(230)), ((System.Byte)(148)));
			appearance12.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(149)), ((System.Byte)(21)));
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this._phaseDataGrid.DisplayLayout.Override.SelectedRowAppearance = appearance12;
			this._phaseDataGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this._phaseDataGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this._phaseDataGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this._phaseDataGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this._phaseDataGrid.DisplayLayout.UseFixedHeaders = true;
			this._phaseDataGrid.Dock = DockStyle.Fill;
			this._phaseDataGrid.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._phaseDataGrid.Location = new System.Drawing.Point(16, 8);
			this._phaseDataGrid.Name = "_phaseDataGrid";
			this._phaseDataGrid.Size = new System.Drawing.Size(808, 560);
			this._phaseDataGrid.TabIndex = 0;
			this._phaseDataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleGridMouseDown);
			this._phaseDataGrid.BeforeSortChange += new Infragistics.Win.UltraWinGrid.BeforeSortChangeEventHandler(this.HandleBeforeSortChange);
			// 
			// _ultraNumericEditor
			// 
			this._ultraNumericEditor.FormatString = "";
			this._ultraNumericEditor.Location = new System.Drawing.Point(370, 276);
			this._ultraNumericEditor.MaskInput = "{LOC}nnn.nn";
			this._ultraNumericEditor.MaxValue = 999;
			this._ultraNumericEditor.MinValue = -999;
			this._ultraNumericEditor.Name = "_ultraNumericEditor";
			this._ultraNumericEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this._ultraNumericEditor.Size = new System.Drawing.Size(100, 25);
			this._ultraNumericEditor.TabIndex = 3;
			this._ultraNumericEditor.TabStop = false;
			this._ultraNumericEditor.Visible = false;
			// 
			// StepPhaseData
			// 
			this.Controls.Add(this._ultraNumericEditor);
			this.Controls.Add(this._phaseDataGrid);
			this.DockPadding.Bottom = 8;
			this.DockPadding.Left = 16;
			this.DockPadding.Right = 16;
			this.DockPadding.Top = 8;
			this.Name = "StepPhaseData";
			this.NextStepName = "StepSummary";
			this.PreviousStepName = "StepMaterials";
			this.Size = new System.Drawing.Size(840, 576);
			this.StepDescription = "Enter the EC(%) for each candidate material, the values for MP will be calculate" +
				"d. To change user defined EC(%) values, click the corresponding column header.";
			this.StepTitle = "Input phase data information";
			this.Load += new System.EventHandler(this.HandleLoad);
			this.ValidateStep += new System.ComponentModel.CancelEventHandler(this.HandleValidateStep);
			this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
			this.Controls.SetChildIndex(this._phaseDataGrid, 0);
			this.Controls.SetChildIndex(this._description, 0);
			this.Controls.SetChildIndex(this._ultraNumericEditor, 0);
			((System.ComponentModel.ISupportInitialize)(this._phaseDataDataset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._phaseDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Installs the filter that draws group separator borders; see ColumnGroupsDrawFilter.
		/// </summary>
		private void HandleLoad(object sender, System.EventArgs e) {
			this._phaseDataGrid.DrawFilter = new ColumnGroupsDrawFilter();
		}


		/// <summary>
		/// Removes unbound columns whose key is not a Material name, not the temperature header and
		/// not in userMaterials; a null list removes all such columns. Columns are gathered first
		/// and removed afterwards so the collection is not changed while it is being enumerated.
		/// </summary>
		void DeleteOldUserMaterialColumns (ArrayList userMaterials) {
			ArrayList columnsForRemoval = new ArrayList();
			
			Material[] materialValues = (Material[]) Enum.GetValues (typeof (Material));
			StringCollection headerColumnNames = new StringCollection();

			foreach (Material mat in materialValues) {
				headerColumnNames.Add (mat.ToString());
			}
			headerColumnNames.Add (TEMPERATURE_HEADER_COLUMN_NAME); 

			foreach (UltraGridColumn col in this.TopBand.Columns) {
				if (!col.IsBound && !headerColumnNames.Contains (col.Key)) {
					if (userMaterials == null || !userMaterials.Contains (col.Key)) {
						columnsForRemoval.Add (col);
					}
				}
			}

			foreach (object o in columnsForRemoval) {
				this.TopBand.Columns.Remove ((UltraGridColumn) o);
			}
		}


		/// <summary>
		/// Places each user material as a 4-unit-wide group to the right of the built-in groups.
		/// The group header sits at y 0, BC at y 2, and EC and MP side by side at y 4. startX 24
		/// and visiblePosition 23 follow the CMA group (origin 20, span 4, position 22). For
		/// example, the second user material starts at x 28, with its MP at x 30.
		/// </summary>
		void GroupUserColumns (ArrayList userMaterials) {
			if (userMaterials == null || userMaterials.Count == 0) { return; }
			
			Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
			cellAppearance.BorderColor = Color.LightGray;

			int startX = 24;
			int visiblePosition = 23;
			foreach (Object o in userMaterials) {
				// HandleShowStep calls DataManager.SynchronizeUserDefinedMaterialsList before
				// this, and these lookups expect the three columns to be in the band.
				UltraGridColumn colBC = this.TopBand.Columns [o.ToString() + DataManager.PHASE_DATA_BC_EXTENSION];
				UltraGridColumn colEC = this.TopBand.Columns [o.ToString() + DataManager.PHASE_DATA_EC_EXTENSION];
				UltraGridColumn colMP = this.TopBand.Columns [o.ToString() + DataManager.PHASE_DATA_MP_EXTENSION];

				UltraGridColumn colGroupHeader = null;
				// The header column is reused when it already exists, so repeated showings do not
				// add duplicates.
				if (!this.TopBand.Columns.Exists (o.ToString())) {
					colGroupHeader = this.TopBand.Columns.Add (o.ToString(), o.ToString());
				}
				else {
					colGroupHeader = this.TopBand.Columns [o.ToString()];
				}
				
				colGroupHeader.CellActivation = Activation.NoEdit;
				colGroupHeader.Header.VisiblePosition = visiblePosition++;
				colGroupHeader.RowLayoutColumnInfo.AllowCellSizing = RowLayoutSizing.None;
				colGroupHeader.RowLayoutColumnInfo.AllowLabelSizing = RowLayoutSizing.None;
				colGroupHeader.RowLayoutColumnInfo.LabelPosition = LabelPosition.Bottom;
				colGroupHeader.RowLayoutColumnInfo.OriginX = startX;
				colGroupHeader.RowLayoutColumnInfo.OriginY = 0;
				colGroupHeader.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size (0, 44);
				colGroupHeader.RowLayoutColumnInfo.SpanX = 4;
				colGroupHeader.RowLayoutColumnInfo.SpanY = 2;
				colGroupHeader.TabStop = false;

				colBC.CellActivation = Activation.NoEdit;
				colBC.CellAppearance = cellAppearance;
				colBC.Format = "N1";
				colBC.Header.Caption = "BC(%)";
				colBC.MergedCellStyle = MergedCellStyle.Never; 
				colBC.RowLayoutColumnInfo.LabelPosition = LabelPosition.Bottom;
				colBC.RowLayoutColumnInfo.OriginX = startX;
				colBC.RowLayoutColumnInfo.OriginY = 2;
				colBC.RowLayoutColumnInfo.SpanX = 4;
				colBC.RowLayoutColumnInfo.SpanY = 2;
				colBC.Width = 52;
				colBC.TabStop = false;
				
				colEC.CellActivation = Activation.NoEdit;
				colEC.Format = "N1";
				colEC.Header.Caption = "EC(%)";
				colEC.MaxWidth = 60;
				colEC.MinWidth = 50;
				colEC.RowLayoutColumnInfo.LabelPosition = LabelPosition.Left;
				colEC.RowLayoutColumnInfo.OriginX = startX;
				colEC.RowLayoutColumnInfo.OriginY = 4;
				colEC.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size (51, 0);
				colEC.RowLayoutColumnInfo.SpanX = 2;
				colEC.RowLayoutColumnInfo.SpanY = 2;
				colEC.Width = 60;
				// EC cells edit through the hidden numeric editor, limited to -999..999 with two
				// decimals.
				colEC.EditorControl = _ultraNumericEditor;
				colEC.TabStop = false;

				colMP.CellActivation = Activation.NoEdit;
				colMP.Format = "N2";
				colMP.Header.Caption = "MP";
				colMP.MaxWidth = 60;
				colMP.MinWidth = 50;
				colMP.RowLayoutColumnInfo.LabelPosition = LabelPosition.Left;
				colMP.RowLayoutColumnInfo.OriginX = startX + 2;
				colMP.RowLayoutColumnInfo.OriginY = 4;
				colMP.RowLayoutColumnInfo.SpanX = 2;
				colMP.RowLayoutColumnInfo.SpanY = 2;
				colMP.TabStop = false;
		
				startX = startX + 4;
			}
		}


		/// <summary>
		/// With false, each built-in BC column's caption becomes the "BC(%) = " prefix plus the
		/// first row's text, so the grid needs at least one row. With true, each user material's BC
		/// value is written into every row before the caption is set. HandleGridMouseDown looks for
		/// that prefix to open the EC dialog.
		/// </summary>
		void SetBCValues (bool userValues) {
			if (!userValues) {
				Material[] mats = (Material[]) Enum.GetValues (typeof (Material));
	
				foreach (UltraGridColumn col in this.TopBand.Columns) {
					foreach (Material mat in mats) {
						string columnName = mat.ToString() + DataManager.PHASE_DATA_BC_EXTENSION;
						if (col.Key.Equals (columnName)) {
							col.Header.Caption = BC_CAPTION_BASE + this._phaseDataGrid.Rows[0].Cells[col].Text;
							break;
						}
					}
				}
			}
			else {
				ArrayList mats = Wizard.GetUserDefinedMaterialList();
				foreach (Object mat in mats) {
					string key = mat.ToString() + DataManager.PHASE_DATA_BC_EXTENSION;
					UltraGridColumn col = TopBand.Columns [key];
					double bcValue = 0;
					bcValue = Wizard.GetBCValueForUserDefinedMaterial (mat.ToString());
					foreach (UltraGridRow row in _phaseDataGrid.Rows) {
						row.Cells [col].Value = bcValue;
					}
					col.Header.Caption = BC_CAPTION_BASE + this._phaseDataGrid.Rows[0].Cells [col].Text;	
				}
			}
		}


		/// <summary>
		/// For each material in the EC table, the wizard temperature is converted to Fahrenheit and
		/// the matching row gets the EC value and MP = BC / EC - 1. Every other row has EC and MP
		/// cleared, so only one row per material holds values. Example: BC 30 and EC 20 give MP
		/// 0.5. EC 0 with a BC of 30 gives infinity, and with a BC of 0 gives NaN. If no row
		/// matches, all rows are cleared, and the event still fires.
		/// </summary>
		void SetECValues() {
			foreach (DataRow dr in this._userECValuesDataSet.Tables[USER_VALUES_TABLE_NAME].Rows) {
				string materialName = dr.ItemArray [dr.Table.Columns [MATERIAL_COLUMN_NAME].Ordinal].ToString();
				string ecColumnName =  materialName + DataManager.PHASE_DATA_EC_EXTENSION;
				string mpColumnName = materialName + DataManager.PHASE_DATA_MP_EXTENSION;
				string bcColumnName = materialName + DataManager.PHASE_DATA_BC_EXTENSION;
				UltraGridColumn col = TopBand.Columns [ecColumnName]; 

				object o = dr.ItemArray [dr.Table.Columns[VALUE_COLUMN_NAME].Ordinal];
				double ecValue = 0;
				// A null or DBNull value leaves ecValue at 0.
				if (o != null && o != DBNull.Value) { 
					ecValue = (double) dr.ItemArray [dr.Table.Columns[VALUE_COLUMN_NAME].Ordinal];
				}
				double temperatureInFarenheit = Wizard.Temperature;
				if (Wizard.TempScale == TemperatureScale.Celsius) {
					temperatureInFarenheit = DataManager.FarenheitFromCelcius (Wizard.Temperature);
				}
				UltraGridRow temperatureRow = FindTemperatureRow (temperatureInFarenheit);

				foreach (UltraGridRow row in _phaseDataGrid.Rows) {
					UltraGridCell mpCell = row.Cells[mpColumnName];
					UltraGridCell bcCell = row.Cells[bcColumnName];
					UltraGridCell ecCell = row.Cells[ecColumnName];
					
					if (row == temperatureRow) {
						ecCell.Value = ecValue;
						// BC is read back through its string form with the current culture.
						mpCell.Value = double.Parse(bcCell.Value.ToString())/ecValue - 1.0;
						// Activating and selecting the row highlights the row used for the
						// calculation.
						row.Activate();
						row.Selected = true;
					}
					else {
						ecCell.Value = DBNull.Value;
						mpCell.Value = DBNull.Value;
					}
				}
				OnCandiateMaterialMPCalculated (new CandiateMaterialMPCalculatedEventArgs (materialName));
			}
		}


		/// <summary>
		/// Returns a boxed NaN when no row matches the temperature or the material has no MP
		/// column. Otherwise it returns the raw cell value, which may be DBNull after SetECValues
		/// cleared it.
		/// </summary>
		public object GetValueInMPCell (string materialKey, double temperatureInFarenheit) {
			UltraGridRow row = FindTemperatureRow (temperatureInFarenheit); 
			if (row == null) { return Double.NaN; }
			string columnName = materialKey + DataManager.PHASE_DATA_MP_EXTENSION;
			if (!this.TopBand.Columns.Exists (columnName)) { return Double.NaN; }
			UltraGridColumn col = this.TopBand.Columns[columnName];
			return row.Cells[col].Value;
		}


		/// <summary>
		/// Maps DBNull, null, empty text and NaN text to 0.0 and parses anything else with the
		/// current culture.
		/// </summary>
		public double GetMPForMaterialAtTemperature (string materialKey, double temperatureInFarenheit) {
			object o = GetValueInMPCell (materialKey, temperatureInFarenheit);
			double val = 0.0;
			if (o != DBNull.Value && o != null && o.ToString().Length > 0) {
				if (!o.ToString().Equals (Double.NaN.ToString())) {
					val = double.Parse (o.ToString());
				}
			} 
			return val;
		}
		
		/// <summary>
		/// Returns the first row whose Fahrenheit cell equals the rounded temperature, or null.
		/// object.Equals needs the cell to hold a double, so 31.6 rounds to 32 and matches a row
		/// holding 32.0. Math.Round rounds halves to even, so 32.5 becomes 32.
		/// </summary>
		UltraGridRow FindTemperatureRow (double temperatureInFarenheit) {
			
			foreach (UltraGridRow row in this._phaseDataGrid.Rows) {
				if (row.Cells[this._phaseDataDataset.PhaseData.FahrenheitColumn.ColumnName].Value.
					Equals (Math.Round (temperatureInFarenheit))) {
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Sizes every column to the widest content among the visible rows.
		/// </summary>
		void MinimizeColumnWidths() {
			foreach (UltraGridColumn col in this.TopBand.Columns) {
				int minColWidth = col.CalculateAutoResizeWidth (PerformAutoSizeType.VisibleRows, false);
				col.Width = minColWidth; 
			} 
		}


		/// <summary>
		/// Runs after HandleGridMouseDown has recorded the header. Sorting is allowed only from EC,
		/// MP, C or F headers; BC headers and group headers cancel the sort.
		/// </summary>
		private void HandleBeforeSortChange (object sender, Infragistics.Win.UltraWinGrid.BeforeSortChangeEventArgs e) {
			if (this._clickedColumnHeader == null) { return; }

			bool isEcColumn = _clickedColumnHeader.Caption.IndexOf("EC(%)") != -1; 
			bool isMpColumn = _clickedColumnHeader.Caption.IndexOf("MP") != -1; 
			bool isCelsiusColumn = _clickedColumnHeader.Caption.Equals("C");
			bool isFarenheitColumn = _clickedColumnHeader.Caption.Equals("F");
 
			if (!(isEcColumn || isMpColumn || isCelsiusColumn || isFarenheitColumn)) {
				e.Cancel = true; 
			}
		}


		/// <summary>
		/// Compares the caption with each user material's ToString.
		/// </summary>
		bool IsUserDefinedMaterialColumn (string columnCaption) {
			ArrayList matList = this.Wizard.GetUserDefinedMaterialList(); 
			foreach (object o in matList) {
				if (o.ToString().Equals (columnCaption)) {
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Hit-tests the click and walks up to the enclosing header element. A click on any BC
		/// header, built-in or user, or on a user material group header opens the EC dialog, but
		/// only while at least one user material exists.
		/// </summary>
		private void HandleGridMouseDown (object sender, System.Windows.Forms.MouseEventArgs e) {
			UIElement clickedElement = _phaseDataGrid.DisplayLayout.UIElement.ElementFromPoint (new System.Drawing.Point (e.X, e.Y));
			if (clickedElement != null) {
				HeaderUIElement headerUIElement = (HeaderUIElement) clickedElement.GetAncestor (typeof(HeaderUIElement));
				this._clickedColumnHeader = headerUIElement == null ? null : headerUIElement.SelectableItem as Infragistics.Win.UltraWinGrid.ColumnHeader;
				if (this._clickedColumnHeader != null) {
					if (this._clickedColumnHeader.Caption.IndexOf (BC_CAPTION_BASE) != -1 || IsUserDefinedMaterialColumn (_clickedColumnHeader.Caption)) {
						if (this.Wizard.GetUserDefinedMaterialList().Count > 0) {  
							ShowPromptDialog(); 
						}
					}
				}
			}

		}


		/// <summary>
		/// Creates the table on first use, then adds a row with value 0 for each listed material
		/// missing from it. Apostrophes are doubled so the name stays a valid Select literal. Rows
		/// for materials no longer listed are deleted after the loop; deleting inside the loop
		/// would change the collection while it is being enumerated.
		/// </summary>
		void CreateUserBCValuesDataTable (ArrayList userDefinedMaterials) {
			DataTable dt = null;
 			
			if (!this._userBCValuesDataSet.Tables.Contains (this.USER_VALUES_TABLE_NAME)) {
				dt = this._userBCValuesDataSet.Tables.Add (this.USER_VALUES_TABLE_NAME);
				dt.Columns.Add (MATERIAL_COLUMN_NAME, typeof (string));
				dt.Columns.Add (VALUE_COLUMN_NAME, typeof (double));
			}
			if (dt == null) {
				dt = this._userBCValuesDataSet.Tables [this.USER_VALUES_TABLE_NAME];
			}
			string expression = string.Empty;
			foreach (Object o in userDefinedMaterials) {
				expression = MATERIAL_COLUMN_NAME + " = '" + o.ToString().Replace ("'", "''") + "'";
				DataRow[] drs = dt.Select (expression);
				if (drs == null || drs.Length == 0) {
					dt.Rows.Add (new Object[] { o.ToString(), 0 } );
				} 
			}
			ArrayList dataRowsForRemove = new ArrayList();
			foreach (DataRow dr in dt.Rows) {
				if (!userDefinedMaterials.Contains (dr [dt.Columns[MATERIAL_COLUMN_NAME].Ordinal].ToString())) {
					dataRowsForRemove.Add (dr);
				}
			}
			foreach (object o in dataRowsForRemove) {
				((DataRow) o).Delete();
			}
		}


		/// <summary>
		/// Same steps as CreateUserBCValuesDataTable applied to the EC set, whose table is what the
		/// prompt dialog receives.
		/// </summary>
		void CreateUserECValuesDataTable (ArrayList userDefinedMaterials) {
			DataTable dt = null;
 			
			if (!this._userECValuesDataSet.Tables.Contains (this.USER_VALUES_TABLE_NAME)) {
				dt = this._userECValuesDataSet.Tables.Add (this.USER_VALUES_TABLE_NAME);
				dt.Columns.Add (MATERIAL_COLUMN_NAME, typeof (string));
				dt.Columns.Add (VALUE_COLUMN_NAME, typeof (double));
			}
			if (dt == null) {
				dt = this._userECValuesDataSet.Tables [this.USER_VALUES_TABLE_NAME];
			}
			string expression = string.Empty;
			foreach (Object o in userDefinedMaterials) {
				expression = MATERIAL_COLUMN_NAME + " = '" + o.ToString().Replace ("'", "''") + "'";
				DataRow[] drs = dt.Select (expression);
				if (drs == null || drs.Length == 0) {
					dt.Rows.Add (new Object[] { o.ToString(), 0 } );
				} 
			}
			ArrayList dataRowsForRemove = new ArrayList();
			foreach (DataRow dr in dt.Rows) {
				if (!userDefinedMaterials.Contains (dr [dt.Columns[MATERIAL_COLUMN_NAME].Ordinal].ToString())) {
					dataRowsForRemove.Add (dr);
				}
			}
			foreach (object o in dataRowsForRemove) {
				((DataRow) o).Delete();
			}
		}

		/// <summary>
		/// HasTemperatureChanged is read here and at 917 before the remembered temperature is
		/// updated at 934, so both checks see the same state.
		/// </summary>
		private void HandleShowStep(object sender, TordaRia.Wizard.ShowStepEventArgs e) {
			if (HasTemperatureChanged || !_dataLoaded) {
				Material[] mats = (Material[]) Enum.GetValues (typeof (Material));
				Hashtable bcs = new Hashtable();
				foreach (Material mat in mats) {
					bcs[mat.ToString()] = this.Wizard.GetBCValueForMaterial (mat);
				}
				DataManager.PopulatePhaseDataset (this._phaseDataDataset, bcs);
				_phaseDataGrid.DataBind();
				MinimizeColumnWidths();
				SetBCValues (false);
			}

			ArrayList userMaterials =  this.Wizard.GetUserDefinedMaterialList(); 
			// A changed user material list invalidates earlier EC entries and forces the rebuild
			// branch below.
			if (!DataManager.IsUserMaterialListIsUpToDate (_phaseDataDataset, userMaterials)) {
				_userECValuesEntered = false;
			} 
			if (!_userECValuesEntered || HasTemperatureChanged) {
				DataManager.SynchronizeUserDefinedMaterialsList (this._phaseDataDataset, userMaterials);
				DeleteOldUserMaterialColumns (userMaterials); 

				if (userMaterials != null && userMaterials.Count > 0) {
					GroupUserColumns (this.Wizard.GetUserDefinedMaterialList());
					CreateUserBCValuesDataTable (userMaterials);
					CreateUserECValuesDataTable (userMaterials);
					SetBCValues (true);
					ShowPromptDialog();
				}
			}
			else {
				SetBCValues (true);
				SetECValues();
			}

			// Stored only after the rebuild so the next showing compares against the temperature
			// used here.
			this._temperatureUsedForCalculations = Wizard.Temperature;
			this._temperatureScaleUsedForCalculations = Wizard.TempScale;

			ShowOnlyMaterialsForAssesment();
			this.Wizard.NextEnabled = CanMoveNext();
		}

		/// <summary>
		/// On OK the dialog's data set replaces the stored one and MP is recomputed; Cancel leaves
		/// the grid and the flag as they were.
		/// </summary>
		void ShowPromptDialog() {
			PromptForCandidateMaterialECValues ecValuesDialog = new PromptForCandidateMaterialECValues (_userECValuesDataSet, this.Wizard.Temperature, this.Wizard.TempScale);
			if (DialogResult.OK == ecValuesDialog.ShowDialog (this)) {
				this._userECValuesDataSet = ecValuesDialog.GetGridDataSet();
				SetECValues();
				_userECValuesEntered = true;
				this.Wizard.NextEnabled = CanMoveNext();
	
			}
		}

		
		/// <summary>
		/// The grid has a single band, PhaseData, so band 0 holds every column.
		/// </summary>
		UltraGridBand TopBand {
			get {return this._phaseDataGrid.DisplayLayout.Bands[0]; }
		}


		/// <summary>
		/// Temperature columns and user material group headers stay visible regardless of the
		/// assessment list.
		/// </summary>
		private ArrayList GetNonMaterialVisbleColumnNames() {
			ArrayList columnNames = new ArrayList();
			columnNames.Add (this._phaseDataDataset.PhaseData.CelsiusColumn.ColumnName);
			columnNames.Add (this._phaseDataDataset.PhaseData.FahrenheitColumn.ColumnName);
			columnNames.Add (TEMPERATURE_HEADER_COLUMN_NAME);

			foreach (Object o in Wizard.GetUserDefinedMaterialList()) {
				columnNames.Add (o.ToString());
			}
			return columnNames;
		}


		/// <summary>
		/// After the wizard helper resets the grid's column visibility, the temperature columns,
		/// the user material groups and the assessed materials are unhidden. A null assessment list
		/// means every Material value. The names at 976 are indexed without an Exists check.
		/// </summary>
		void ShowOnlyMaterialsForAssesment() {
			Material[] mats = this.Wizard.GetMaterialsForAssesment();
			ArrayList visibleColumnNames = GetNonMaterialVisbleColumnNames();
			this.Wizard.SetAllTopBandColumnVisibility (this._phaseDataGrid, true);
			foreach (Object o in visibleColumnNames) {
				TopBand.Columns[o.ToString()].Hidden = false;
				if (this.TopBand.Columns.Exists (o.ToString() + DataManager.PHASE_DATA_BC_EXTENSION)) {
					TopBand.Columns[o.ToString() + DataManager.PHASE_DATA_BC_EXTENSION].Hidden = false;
				}
				if (this.TopBand.Columns.Exists (o.ToString() + DataManager.PHASE_DATA_EC_EXTENSION)) {
					TopBand.Columns[o.ToString() + DataManager.PHASE_DATA_EC_EXTENSION].Hidden = false;
				} 
				if (this.TopBand.Columns.Exists (o.ToString() + DataManager.PHASE_DATA_MP_EXTENSION)) {
					TopBand.Columns[o.ToString() + DataManager.PHASE_DATA_MP_EXTENSION].Hidden = false; 
				} 
			} 
			if (mats == null) {
				mats = (Material[]) Enum.GetValues (typeof (Material));
			} 
			foreach (Material mat in mats) {
				if (this.TopBand.Columns.Exists (mat.ToString())) {
					TopBand.Columns[mat.ToString()].Hidden = false;
				} 
				if (this.TopBand.Columns.Exists (mat.ToString() + DataManager.PHASE_DATA_BC_EXTENSION)) {
					TopBand.Columns[mat.ToString() + DataManager.PHASE_DATA_BC_EXTENSION].Hidden = false;
				} 
				if (this.TopBand.Columns.Exists (mat.ToString() + DataManager.PHASE_DATA_EC_EXTENSION)) {
					TopBand.Columns[mat.ToString() + DataManager.PHASE_DATA_EC_EXTENSION].Hidden = false;
				} 
				if (this.TopBand.Columns.Exists (mat.ToString() + DataManager.PHASE_DATA_MP_EXTENSION)) {
					TopBand.Columns[mat.ToString() + DataManager.PHASE_DATA_MP_EXTENSION].Hidden = false;
				} 
			}
		}


		private void HandleValidateStep(object sender, System.ComponentModel.CancelEventArgs e) {
			if (!CanMoveNext()) { e.Cancel = true; }
		}

		
		/// <summary>
		/// With no user materials this returns true. For each user material, a DBNull MP cell at
		/// the current temperature blocks Next.
		/// </summary>
		bool CanMoveNext() {
			double temperatureInFarenheit;
			if (Wizard.TempScale != TemperatureScale.Celsius) {
				temperatureInFarenheit = Wizard.Temperature;
			}
			else {
				temperatureInFarenheit = DataManager.FarenheitFromCelcius (Wizard.Temperature);
			}
			foreach (Object o in this.Wizard.GetUserDefinedMaterialList()) {
				if (GetValueInMPCell (o.ToString(), temperatureInFarenheit) == DBNull.Value) {
					return false;
				}
				double mp = GetMPForMaterialAtTemperature (o.ToString(), temperatureInFarenheit); 
				if (Double.IsNaN (mp)) {
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Only cells and headers are filtered. In BeforeDrawBorders, returning true for a cell
		/// suppresses its default borders, and headers keep theirs. In AfterDrawTheme, cells in
		/// columns captioned "C" or "MP" get a light-gray right border, which marks the right edge
		/// of the temperature group and of each material group.
		/// </summary>
		internal class ColumnGroupsDrawFilter : IUIElementDrawFilter {
			internal ColumnGroupsDrawFilter() {}

			DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams) {
				if (drawParams.Element is CellUIElement || drawParams.Element is HeaderUIElement) { 
					return DrawPhase.BeforeDrawBorders | DrawPhase.AfterDrawTheme; 
				}
				return DrawPhase.None;
			}

			bool IsEdgeColumn (UltraGridColumn c) {
				if (c == null) { return false; }
				return c.Header.Caption.Equals("C") || c.Header.Caption.Equals("MP");
			}

			bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams) {
				switch (drawPhase) {
					case DrawPhase.AfterDrawTheme:
						CellUIElement cellUIElement = drawParams.Element as CellUIElement; 
						if (cellUIElement != null && IsEdgeColumn (cellUIElement.Column)) {
 							drawParams.DrawBorders (UIElementBorderStyle.Solid, Border3DSide.Right, Color.LightGray, cellUIElement.Rect, drawParams.Element.ClipRect);
							return true;
						}
						return false;
					case DrawPhase.BeforeDrawBorders:
						CellUIElement cell = drawParams.Element as CellUIElement; 
						return cell != null;
					default:
						return false;
				}
			}
		}
	}
}
