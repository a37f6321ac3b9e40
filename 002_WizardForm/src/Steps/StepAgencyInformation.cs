/*
 * A wizard step that collects an agency's name, maintenance area, assessor, assessment date and
 * address, plus a cold-weather temperature with its scale, percentile and basis. The designer
 * setup places labels and editors in three grid-bag layouts inside expandable group boxes. The
 * scale, basis and percentile lists are filled the first time the step is shown, and a flag stops
 * them being filled again. Changing the scale converts the entered temperature and its maximum
 * through DataManager. Validation cancels leaving the step until all four temperature inputs hold
 * values, and read-only properties hand the entered data to callers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Layout;
using TordaRia.Obvotra.Data;

namespace TordaRia.Obvotra.Steps
{
	public class StepAgencyInformation : TordaRia.Wizard.InteriorStepBase
	{
		/// <summary>
		/// Stripped from percentile enum names to get both display text and the number, so
		/// TemperaturePercentile._85.ToString() gives "_85" and then "85".
		/// </summary>
		private readonly string UNDERSCORE = "_";

		/// <summary>
		/// Set only by PopulateTemperatureDropDowns and checked in HandleShowStep. ShowStep can
		/// fire each time the step is shown, so without this flag the combo lists would gain a
		/// duplicate set of items on every visit.
		/// </summary>
		private bool _dropdownsPopulated;

		public StepAgencyInformation()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Disposing the components container also disposes the three grid-bag layout managers,
		/// because each was constructed with that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private Infragistics.Win.Misc.UltraLabel _maintenanceAreaLabel;
        private Infragistics.Win.Misc.UltraLabel _agencyLabel;
        private Infragistics.Win.Misc.UltraLabel _dateLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _agency;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _maintenanceArea;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo _date;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _assessor;
        private Infragistics.Win.Misc.UltraLabel _assessorLabel;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox _addressExpandableGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox _agencyExpandableGroupBox;
        private Infragistics.Win.Misc.UltraLabel _streetLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _street;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _city;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _state;
        private Infragistics.Win.Misc.UltraLabel _stateLabel;
        private Infragistics.Win.Misc.UltraLabel _zipLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _zip;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel _temperaturePanel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox _tempuratureGroupBox;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor _temperatureEditor;
		private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager3;
		private Infragistics.Win.Misc.UltraLabel _temperatureScale;
		private Infragistics.Win.Misc.UltraLabel _percentileLabel;
        private Infragistics.Win.Misc.UltraLabel _spacer;
        private Infragistics.Win.Misc.UltraLabel _cityLabel;
        private Infragistics.Win.Misc.UltraLabel _countryLabel;
        private Infragistics.Win.Misc.UltraLabel _temperatureLabel;
        private Infragistics.Win.Misc.UltraLabel _basedOnLabel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _scaleComboEditor;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _percentileComboEditor;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _basedOnComboEditor;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _country;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel11;
        /// <summary>
        /// Owner of the layout managers created in InitializeComponent, released in Dispose.
        /// </summary>
        private IContainer components;

		/// <summary>
		/// Each group box panel has its own grid-bag manager, and each constraint places a control
		/// by column (OriginX) and row (OriginY). Labels sit in column 0 anchored west, and editors
		/// sit in column 1 filling horizontally with WeightX 1 so they take the spare width. The
		/// BeginInit and SuspendLayout calls at the start are matched by EndInit and ResumeLayout
		/// at the end, so layout runs once after every property is set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint8 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint9 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint10 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint11 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint12 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint13 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint14 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint15 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint16 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint17 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint18 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint19 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint20 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint21 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint22 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint23 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint24 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint25 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint26 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint27 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint28 = new Infragistics.Win.Layout.GridBagConstraint();
            this._maintenanceAreaLabel = new Infragistics.Win.Misc.UltraLabel();
            this._streetLabel = new Infragistics.Win.Misc.UltraLabel();
            this._agencyLabel = new Infragistics.Win.Misc.UltraLabel();
			this._dateLabel = new Infragistics.Win.Misc.UltraLabel();
			this._agency = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._street = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._maintenanceArea = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._date = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this._assessor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._assessorLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this._country = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._cityLabel = new Infragistics.Win.Misc.UltraLabel();
			this._city = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._state = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._stateLabel = new Infragistics.Win.Misc.UltraLabel();
			this._zipLabel = new Infragistics.Win.Misc.UltraLabel();
			this._zip = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._countryLabel = new Infragistics.Win.Misc.UltraLabel();
			this._agencyExpandableGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this._addressExpandableGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this.ultraExpandableGroupBoxPanel9 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraExpandableGroupBoxPanel10 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraGridBagLayoutManager2 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this._tempuratureGroupBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this._temperaturePanel = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this._spacer = new Infragistics.Win.Misc.UltraLabel();
			this._scaleComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this._temperatureLabel = new Infragistics.Win.Misc.UltraLabel();
			this._temperatureEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this._temperatureScale = new Infragistics.Win.Misc.UltraLabel();
			this._percentileLabel = new Infragistics.Win.Misc.UltraLabel();
			this._percentileComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this._basedOnComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this._basedOnLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ultraExpandableGroupBoxPanel11 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.ultraGridBagLayoutManager3 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this._agency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._street)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._maintenanceArea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._date)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._assessor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
			this.ultraExpandableGroupBoxPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._country)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._city)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._state)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._zip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._agencyExpandableGroupBox)).BeginInit();
			this._agencyExpandableGroupBox.SuspendLayout();
			this.ultraExpandableGroupBoxPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._addressExpandableGroupBox)).BeginInit();
			this._addressExpandableGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._tempuratureGroupBox)).BeginInit();
			this._tempuratureGroupBox.SuspendLayout();
			this._temperaturePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._scaleComboEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._temperatureEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._percentileComboEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._basedOnComboEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager3)).BeginInit();
			this.SuspendLayout();
			// 
			// _description
			// 
			this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(832, 72);
            this._description.Text = "Input the xth percentile (85th is recommended) cold winter temperature experienced in the maintenance area. This will be based on an assessement of historic winter pavement temperatures. Air temperatures may be used if pavement temperature is not available.";
            // 
            // _maintenanceAreaLabel
            // 
            gridBagConstraint1.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint1.Insets.Bottom = 2;
            gridBagConstraint1.Insets.Top = 2;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 2;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._maintenanceAreaLabel, gridBagConstraint1);
            this._maintenanceAreaLabel.Location = new System.Drawing.Point(8, 39);
            this._maintenanceAreaLabel.Name = "_maintenanceAreaLabel";
            this._maintenanceAreaLabel.Size = new System.Drawing.Size(140, 23);
            this._maintenanceAreaLabel.TabIndex = 1;
            this._maintenanceAreaLabel.Text = "Maintenance Area";
            // 
            // _streetLabel
            // 
            gridBagConstraint2.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint2.Insets.Bottom = 2;
            gridBagConstraint2.Insets.Top = 2;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._streetLabel, gridBagConstraint2);
            this._streetLabel.Location = new System.Drawing.Point(8, 11);
            this._streetLabel.Name = "_streetLabel";
            this._streetLabel.TabIndex = 3;
            this._streetLabel.Text = "Street";
            // 
            // _agencyLabel
            // 
            gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint3.Insets.Bottom = 2;
            gridBagConstraint3.Insets.Top = 2;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._agencyLabel, gridBagConstraint3);
            this._agencyLabel.Location = new System.Drawing.Point(8, 10);
            this._agencyLabel.Name = "_agencyLabel";
            this._agencyLabel.TabIndex = 4;
            this._agencyLabel.Text = "Name";
            // 
            // _dateLabel
            // 
            gridBagConstraint4.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint4.Insets.Bottom = 2;
            gridBagConstraint4.Insets.Top = 2;
            gridBagConstraint4.OriginX = 0;
            gridBagConstraint4.OriginY = 4;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._dateLabel, gridBagConstraint4);
            this._dateLabel.Location = new System.Drawing.Point(8, 96);
            this._dateLabel.Name = "_dateLabel";
            this._dateLabel.TabIndex = 1;
            this._dateLabel.Text = "Date";
            // 
            // _agency
            // 
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint5.Insets.Bottom = 2;
            gridBagConstraint5.Insets.Top = 2;
            gridBagConstraint5.OriginX = 1;
            gridBagConstraint5.OriginY = 0;
            gridBagConstraint5.WeightX = 1F;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._agency, gridBagConstraint5);
            this._agency.Location = new System.Drawing.Point(148, 9);
            this._agency.Name = "_agency";
            this.ultraGridBagLayoutManager2.SetPreferredSize(this._agency, new System.Drawing.Size(384, 25));
            this._agency.Size = new System.Drawing.Size(406, 25);
            this._agency.TabIndex = 0;
            // 
            // _street
            // 
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint6.Insets.Bottom = 2;
            gridBagConstraint6.Insets.Top = 2;
            gridBagConstraint6.WeightX = 1F;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._street, gridBagConstraint6);
            this._street.Location = new System.Drawing.Point(136, 10);
            this._street.Name = "_street";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this._street, new System.Drawing.Size(360, 25));
            this._street.Size = new System.Drawing.Size(396, 25);
            this._street.TabIndex = 0;
            // 
            // _maintenanceArea
            // 
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint7.Insets.Bottom = 2;
            gridBagConstraint7.Insets.Top = 2;
            gridBagConstraint7.OriginX = 1;
            gridBagConstraint7.OriginY = 2;
            gridBagConstraint7.WeightX = 1F;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._maintenanceArea, gridBagConstraint7);
            this._maintenanceArea.Location = new System.Drawing.Point(148, 38);
            this._maintenanceArea.Name = "_maintenanceArea";
            this.ultraGridBagLayoutManager2.SetPreferredSize(this._maintenanceArea, new System.Drawing.Size(360, 25));
            this._maintenanceArea.Size = new System.Drawing.Size(406, 25);
            this._maintenanceArea.TabIndex = 1;
            // 
            // _date
            // 
            this._date.BackColor = System.Drawing.SystemColors.Window;
            gridBagConstraint8.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint8.Insets.Bottom = 2;
            gridBagConstraint8.Insets.Top = 2;
            gridBagConstraint8.OriginX = 1;
            gridBagConstraint8.OriginY = 4;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._date, gridBagConstraint8);
            this._date.Location = new System.Drawing.Point(148, 96);
            this._date.Name = "_date";
            this._date.NonAutoSizeHeight = 22;
            this._date.TabIndex = 3;
            // 
            // _assessor
            // 
            gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint9.Insets.Bottom = 2;
            gridBagConstraint9.Insets.Top = 2;
            gridBagConstraint9.OriginX = 1;
            gridBagConstraint9.OriginY = 3;
            gridBagConstraint9.WeightX = 1F;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._assessor, gridBagConstraint9);
            this._assessor.Location = new System.Drawing.Point(148, 67);
            this._assessor.Name = "_assessor";
            this.ultraGridBagLayoutManager2.SetPreferredSize(this._assessor, new System.Drawing.Size(360, 25));
            this._assessor.Size = new System.Drawing.Size(406, 25);
            this._assessor.TabIndex = 2;
            // 
            // _assessorLabel
            // 
            gridBagConstraint10.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint10.Insets.Bottom = 2;
            gridBagConstraint10.Insets.Top = 2;
            gridBagConstraint10.OriginX = 0;
            gridBagConstraint10.OriginY = 3;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._assessorLabel, gridBagConstraint10);
            this._assessorLabel.Location = new System.Drawing.Point(8, 68);
            this._assessorLabel.Name = "_assessorLabel";
            this._assessorLabel.TabIndex = 9;
            this._assessorLabel.Text = "Assessor";
            // 
            // ultraGridBagLayoutManager1
            // 
            this.ultraGridBagLayoutManager1.ContainerControl = this.ultraExpandableGroupBoxPanel2;
            this.ultraGridBagLayoutManager1.Margins.Left = 8;
            this.ultraGridBagLayoutManager1.Margins.Right = 8;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._country);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._streetLabel);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._street);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._cityLabel);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._city);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._state);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._stateLabel);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._zipLabel);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._zip);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this._countryLabel);
            this.ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(3, 20);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(540, 162);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // _country
            // 
            gridBagConstraint11.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint11.Insets.Bottom = 2;
            gridBagConstraint11.Insets.Top = 2;
            gridBagConstraint11.OriginX = 1;
            gridBagConstraint11.OriginY = 4;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._country, gridBagConstraint11);
            this._country.Location = new System.Drawing.Point(136, 126);
            this._country.Name = "_country";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this._country, new System.Drawing.Size(100, 25));
            this._country.Size = new System.Drawing.Size(396, 25);
            this._country.TabIndex = 4;
            // 
            // _cityLabel
            // 
            gridBagConstraint12.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint12.Insets.Bottom = 2;
            gridBagConstraint12.Insets.Top = 2;
            gridBagConstraint12.OriginY = 1;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._cityLabel, gridBagConstraint12);
            this._cityLabel.Location = new System.Drawing.Point(8, 40);
            this._cityLabel.Name = "_cityLabel";
            this._cityLabel.TabIndex = 3;
            this._cityLabel.Text = "City";
            // 
            // _city
            // 
            gridBagConstraint13.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint13.Insets.Bottom = 2;
            gridBagConstraint13.Insets.Top = 2;
            gridBagConstraint13.OriginY = 1;
            gridBagConstraint13.WeightX = 1F;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._city, gridBagConstraint13);
            this._city.Location = new System.Drawing.Point(136, 39);
            this._city.Name = "_city";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this._city, new System.Drawing.Size(360, 25));
            this._city.Size = new System.Drawing.Size(396, 25);
            this._city.TabIndex = 1;
            // 
            // _state
            // 
            gridBagConstraint14.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint14.Insets.Bottom = 2;
            gridBagConstraint14.Insets.Top = 2;
            gridBagConstraint14.OriginX = 1;
            gridBagConstraint14.OriginY = 2;
            gridBagConstraint14.WeightX = 1F;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._state, gridBagConstraint14);
            this._state.Location = new System.Drawing.Point(136, 68);
            this._state.Name = "_state";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this._state, new System.Drawing.Size(360, 25));
            this._state.Size = new System.Drawing.Size(396, 25);
            this._state.TabIndex = 2;
            // 
            // _stateLabel
            // 
            gridBagConstraint15.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint15.Insets.Bottom = 2;
            gridBagConstraint15.Insets.Top = 2;
            gridBagConstraint15.OriginX = 0;
            gridBagConstraint15.OriginY = 2;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._stateLabel, gridBagConstraint15);
            this._stateLabel.Location = new System.Drawing.Point(8, 69);
            this._stateLabel.Name = "_stateLabel";
            this._stateLabel.Size = new System.Drawing.Size(128, 23);
            this._stateLabel.TabIndex = 3;
            this._stateLabel.Text = "State / Province";
            // 
            // _zipLabel
            // 
            gridBagConstraint16.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint16.Insets.Bottom = 2;
            gridBagConstraint16.Insets.Top = 2;
            gridBagConstraint16.OriginX = 0;
            gridBagConstraint16.OriginY = 3;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._zipLabel, gridBagConstraint16);
            this._zipLabel.Location = new System.Drawing.Point(8, 98);
            this._zipLabel.Name = "_zipLabel";
            this._zipLabel.Size = new System.Drawing.Size(128, 23);
            this._zipLabel.TabIndex = 3;
            this._zipLabel.Text = "Zip / Postal Code";
            // 
            // _zip
            // 
            gridBagConstraint17.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint17.Insets.Bottom = 2;
            gridBagConstraint17.Insets.Top = 2;
            gridBagConstraint17.OriginX = 1;
            gridBagConstraint17.OriginY = 3;
            gridBagConstraint17.WeightX = 1F;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._zip, gridBagConstraint17);
            this._zip.Location = new System.Drawing.Point(136, 97);
            this._zip.Name = "_zip";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this._zip, new System.Drawing.Size(360, 25));
            this._zip.Size = new System.Drawing.Size(396, 25);
            this._zip.TabIndex = 3;
            // 
            // _countryLabel
            // 
            gridBagConstraint18.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint18.OriginX = 0;
            gridBagConstraint18.OriginY = 4;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this._countryLabel, gridBagConstraint18);
            this._countryLabel.Location = new System.Drawing.Point(8, 127);
            this._countryLabel.Name = "_countryLabel";
            this._countryLabel.Size = new System.Drawing.Size(128, 23);
            this._countryLabel.TabIndex = 3;
            this._countryLabel.Text = "Country";
            // 
            // _agencyExpandableGroupBox
            // 
            this._agencyExpandableGroupBox.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this._agencyExpandableGroupBox.ExpandedSize = new System.Drawing.Size(568, 96);
            this._agencyExpandableGroupBox.Location = new System.Drawing.Point(32, 24);
            this._agencyExpandableGroupBox.Name = "_agencyExpandableGroupBox";
            this._agencyExpandableGroupBox.Size = new System.Drawing.Size(568, 336);
            this._agencyExpandableGroupBox.SupportThemes = false;
            this._agencyExpandableGroupBox.TabIndex = 11;
            this._agencyExpandableGroupBox.Text = "Agency";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._addressExpandableGroupBox);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._agencyLabel);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._agency);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._maintenanceAreaLabel);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._maintenanceArea);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._assessorLabel);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._assessor);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._dateLabel);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this._date);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 20);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(562, 313);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // _addressExpandableGroupBox
            // 
            this._addressExpandableGroupBox.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this._addressExpandableGroupBox.ExpandedSize = new System.Drawing.Size(200, 185);
            gridBagConstraint19.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint19.OriginX = 0;
            gridBagConstraint19.OriginY = 5;
            gridBagConstraint19.SpanX = 2;
            this.ultraGridBagLayoutManager2.SetGridBagConstraint(this._addressExpandableGroupBox, gridBagConstraint19);
            this._addressExpandableGroupBox.Location = new System.Drawing.Point(8, 121);
            this._addressExpandableGroupBox.Name = "_addressExpandableGroupBox";
            this.ultraGridBagLayoutManager2.SetPreferredSize(this._addressExpandableGroupBox, new System.Drawing.Size(200, 185));
            this._addressExpandableGroupBox.Size = new System.Drawing.Size(546, 185);
            this._addressExpandableGroupBox.SupportThemes = false;
            this._addressExpandableGroupBox.TabIndex = 7;
            this._addressExpandableGroupBox.Text = "Address";
            // 
            // ultraExpandableGroupBoxPanel9
            // 
            this.ultraExpandableGroupBoxPanel9.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel9.Name = "ultraExpandableGroupBoxPanel9";
            this.ultraExpandableGroupBoxPanel9.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel10
            // 
            this.ultraExpandableGroupBoxPanel10.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel10.Name = "ultraExpandableGroupBoxPanel10";
            this.ultraExpandableGroupBoxPanel10.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            // 
            // ultraGridBagLayoutManager2
            // 
            this.ultraGridBagLayoutManager2.ContainerControl = this.ultraExpandableGroupBoxPanel1;
            this.ultraGridBagLayoutManager2.Margins.Left = 8;
            this.ultraGridBagLayoutManager2.Margins.Right = 8;
            // 
            // _tempuratureGroupBox
            // 
            this._tempuratureGroupBox.Controls.Add(this._temperaturePanel);
            this._tempuratureGroupBox.ExpandedSize = new System.Drawing.Size(200, 185);
            this._tempuratureGroupBox.Location = new System.Drawing.Point(32, 408);
            this._tempuratureGroupBox.Name = "_tempuratureGroupBox";
            this._tempuratureGroupBox.Size = new System.Drawing.Size(288, 160);
            this._tempuratureGroupBox.SupportThemes = false;
            this._tempuratureGroupBox.TabIndex = 12;
            this._tempuratureGroupBox.Text = "Temperature";
            // 
            // _temperaturePanel
            // 
            this._temperaturePanel.Controls.Add(this._spacer);
            this._temperaturePanel.Controls.Add(this._scaleComboEditor);
            this._temperaturePanel.Controls.Add(this._temperatureLabel);
            this._temperaturePanel.Controls.Add(this._temperatureEditor);
            this._temperaturePanel.Controls.Add(this._temperatureScale);
            this._temperaturePanel.Controls.Add(this._percentileLabel);
            this._temperaturePanel.Controls.Add(this._percentileComboEditor);
            this._temperaturePanel.Controls.Add(this._basedOnComboEditor);
            this._temperaturePanel.Controls.Add(this._basedOnLabel);
            this._temperaturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._temperaturePanel.Location = new System.Drawing.Point(3, 20);
            this._temperaturePanel.Name = "_temperaturePanel";
            this._temperaturePanel.Size = new System.Drawing.Size(282, 137);
            this._temperaturePanel.TabIndex = 0;
            // 
            // _spacer
            // 
            gridBagConstraint20.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint20.OriginX = 2;
            gridBagConstraint20.OriginY = 0;
            gridBagConstraint20.WeightX = 1F;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._spacer, gridBagConstraint20);
            this._spacer.Location = new System.Drawing.Point(252, 13);
            this._spacer.Name = "_spacer";
            this.ultraGridBagLayoutManager3.SetPreferredSize(this._spacer, new System.Drawing.Size(100, 23));
            this._spacer.Size = new System.Drawing.Size(22, 23);
            this._spacer.TabIndex = 6;
            // 
            // _scaleComboEditor
            // 
            gridBagConstraint21.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint21.Insets.Bottom = 2;
            gridBagConstraint21.Insets.Top = 2;
            gridBagConstraint21.OriginX = 1;
            gridBagConstraint21.OriginY = 1;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._scaleComboEditor, gridBagConstraint21);
            this._scaleComboEditor.Location = new System.Drawing.Point(108, 41);
            this._scaleComboEditor.Name = "_scaleComboEditor";
            this._scaleComboEditor.Size = new System.Drawing.Size(144, 25);
            this._scaleComboEditor.TabIndex = 1;
            this._scaleComboEditor.ValueChanged += new System.EventHandler(this.HandleTempScaleChanged);
            // 
            // _temperatureLabel
            // 
            gridBagConstraint22.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint22.Insets.Bottom = 2;
            gridBagConstraint22.Insets.Top = 2;
            gridBagConstraint22.OriginX = 0;
            gridBagConstraint22.OriginY = 0;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._temperatureLabel, gridBagConstraint22);
            this._temperatureLabel.Location = new System.Drawing.Point(8, 13);
            this._temperatureLabel.Name = "_temperatureLabel";
            this._temperatureLabel.TabIndex = 4;
            this._temperatureLabel.Text = "Temperature";
            // 
            // _temperatureEditor
            // 
            gridBagConstraint23.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint23.Insets.Bottom = 2;
            gridBagConstraint23.Insets.Top = 2;
            gridBagConstraint23.OriginX = 1;
            gridBagConstraint23.OriginY = 0;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._temperatureEditor, gridBagConstraint23);
            this._temperatureEditor.Location = new System.Drawing.Point(108, 12);
            this._temperatureEditor.MaskInput = "{LOC}-nnn.nn";
            this._temperatureEditor.MaxValue = ((object)(-1.11));
            this._temperatureEditor.Name = "_temperatureEditor";
            this._temperatureEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this._temperatureEditor.PromptChar = ' ';
            this._temperatureEditor.Size = new System.Drawing.Size(100, 25);
            this._temperatureEditor.TabIndex = 0;
            this._temperatureEditor.Value = ((object)(-1.11));
            // 
            // _temperatureScale
            // 
            gridBagConstraint24.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint24.Insets.Bottom = 2;
            gridBagConstraint24.Insets.Top = 2;
            gridBagConstraint24.OriginX = 0;
            gridBagConstraint24.OriginY = 1;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._temperatureScale, gridBagConstraint24);
            this._temperatureScale.Location = new System.Drawing.Point(8, 42);
            this._temperatureScale.Name = "_temperatureScale";
            this._temperatureScale.TabIndex = 4;
            this._temperatureScale.Text = "Scale";
            // 
            // _percentileLabel
            // 
            gridBagConstraint25.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint25.Insets.Bottom = 2;
            gridBagConstraint25.Insets.Top = 2;
            gridBagConstraint25.OriginX = 0;
            gridBagConstraint25.OriginY = 2;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._percentileLabel, gridBagConstraint25);
            this._percentileLabel.Location = new System.Drawing.Point(8, 71);
            this._percentileLabel.Name = "_percentileLabel";
            this._percentileLabel.TabIndex = 4;
            this._percentileLabel.Text = "Percentile";
            // 
            // _percentileComboEditor
            // 
            gridBagConstraint26.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint26.Insets.Bottom = 2;
            gridBagConstraint26.Insets.Top = 2;
            gridBagConstraint26.OriginX = 1;
            gridBagConstraint26.OriginY = 2;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._percentileComboEditor, gridBagConstraint26);
            this._percentileComboEditor.Location = new System.Drawing.Point(108, 70);
            this._percentileComboEditor.Name = "_percentileComboEditor";
            this._percentileComboEditor.Size = new System.Drawing.Size(144, 25);
            this._percentileComboEditor.TabIndex = 2;
            // 
            // _basedOnComboEditor
            // 
            gridBagConstraint27.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint27.Insets.Bottom = 2;
            gridBagConstraint27.Insets.Top = 2;
            gridBagConstraint27.OriginX = 1;
            gridBagConstraint27.OriginY = 3;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._basedOnComboEditor, gridBagConstraint27);
            this._basedOnComboEditor.Location = new System.Drawing.Point(108, 99);
            this._basedOnComboEditor.Name = "_basedOnComboEditor";
            this._basedOnComboEditor.Size = new System.Drawing.Size(144, 25);
            this._basedOnComboEditor.TabIndex = 3;
            // 
            // _basedOnLabel
            // 
            gridBagConstraint28.Anchor = Infragistics.Win.Layout.AnchorType.West;
            gridBagConstraint28.Insets.Bottom = 2;
            gridBagConstraint28.Insets.Top = 2;
            gridBagConstraint28.OriginX = 0;
            gridBagConstraint28.OriginY = 3;
            this.ultraGridBagLayoutManager3.SetGridBagConstraint(this._basedOnLabel, gridBagConstraint28);
            this._basedOnLabel.Location = new System.Drawing.Point(8, 100);
            this._basedOnLabel.Name = "_basedOnLabel";
            this._basedOnLabel.TabIndex = 4;
            this._basedOnLabel.Text = "Based On";
            // 
            // ultraExpandableGroupBoxPanel11
            // 
            this.ultraExpandableGroupBoxPanel11.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel11.Name = "ultraExpandableGroupBoxPanel11";
            this.ultraExpandableGroupBoxPanel11.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            // 
            // ultraGridBagLayoutManager3
            // 
            this.ultraGridBagLayoutManager3.ContainerControl = this._temperaturePanel;
            this.ultraGridBagLayoutManager3.Margins.Left = 8;
            this.ultraGridBagLayoutManager3.Margins.Right = 8;
            // 
            // StepAgencyInformation
            // 
            this.Controls.Add(this._tempuratureGroupBox);
            this.Controls.Add(this._agencyExpandableGroupBox);
            this.Name = "StepAgencyInformation";
            this.NextStepName = "StepObjectives";
            this.PreviousStepName = "StepWelcome";
            this.Size = new System.Drawing.Size(848, 632);
            this.StepDescription = "Input the xth percentile (85th is recommended) cold winter temperature experience" +
                "d in the maintenance area. This will be based on an assessement of historic wint" +
                "er pavement temperatures. Air temperatures may be used if pavement temperature i" +
                "s not available.";
            this.StepTitle = "Enter agency and temperature information";
            this.ValidateStep += new System.ComponentModel.CancelEventHandler(this.HandleValidateStep);
            this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
            this.Controls.SetChildIndex(this._description, 0);
            this.Controls.SetChildIndex(this._agencyExpandableGroupBox, 0);
            this.Controls.SetChildIndex(this._tempuratureGroupBox, 0);
			((System.ComponentModel.ISupportInitialize)(this._agency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._street)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._maintenanceArea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._date)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._assessor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
			this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._country)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._city)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._state)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._zip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._agencyExpandableGroupBox)).EndInit();
			this._agencyExpandableGroupBox.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._addressExpandableGroupBox)).EndInit();
			this._addressExpandableGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._tempuratureGroupBox)).EndInit();
			this._tempuratureGroupBox.ResumeLayout(false);
			this._temperaturePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._scaleComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._temperatureEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._percentileComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._basedOnComboEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager3)).EndInit();
			this.ResumeLayout(false);

		}

		#region Set values
        /// <summary>
        /// Each combo item stores the enum value as its data value, which the Temp* properties cast
        /// back. Scale and basis text comes from Wizard.ResourceString keyed by the enum name. The
        /// selected defaults are Fahrenheit, Pavement and 85.
        /// </summary>
        private void PopulateTemperatureDropDowns()
        {
            // populate scale
            Infragistics.Win.ValueListItem defaultItem = this._scaleComboEditor.Items.Add(TemperatureScale.Fahrenheit,
                Wizard.ResourceString(TemperatureScale.Fahrenheit.ToString()));
            this._scaleComboEditor.Items.Add(TemperatureScale.Celsius,
                Wizard.ResourceString(TemperatureScale.Celsius.ToString()));
            // Once an item is selected, TempScale reads this item instead of falling back to its
            // null default.
            _scaleComboEditor.SelectedItem = defaultItem;

            // populate based on
            this._basedOnComboEditor.Items.Add(TemperatureBasedOn.Air,
                Wizard.ResourceString(TemperatureBasedOn.Air.ToString()));
            defaultItem = this._basedOnComboEditor.Items.Add(TemperatureBasedOn.Pavement,
                Wizard.ResourceString(TemperatureBasedOn.Pavement.ToString()));
            _basedOnComboEditor.SelectedItem = defaultItem;

            // populate percentile
            this._percentileComboEditor.Items.Add(TemperaturePercentile._75,
                TemperaturePercentile._75.ToString().Replace(UNDERSCORE, string.Empty));
            this._percentileComboEditor.Items.Add(TemperaturePercentile._80,
                TemperaturePercentile._80.ToString().Replace(UNDERSCORE, string.Empty));
            defaultItem = this._percentileComboEditor.Items.Add(TemperaturePercentile._85,
                TemperaturePercentile._85.ToString().Replace(UNDERSCORE, string.Empty));
            this._percentileComboEditor.Items.Add(TemperaturePercentile._90,
                TemperaturePercentile._90.ToString().Replace(UNDERSCORE, string.Empty));
            this._percentileComboEditor.Items.Add(TemperaturePercentile._95,
                TemperaturePercentile._95.ToString().Replace(UNDERSCORE, string.Empty));
            this._percentileComboEditor.Items.Add(TemperaturePercentile._99,
                TemperaturePercentile._99.ToString().Replace(UNDERSCORE, string.Empty));
            this._percentileComboEditor.SelectedItem = defaultItem;

            _dropdownsPopulated = true; // this method is only called once
        }

        /// <summary>
        /// The lists are filled here rather than in the constructor. This handler is the only
        /// caller of the population method, guarded by the flag.
        /// </summary>
        private void HandleShowStep(object sender, Wizard.ShowStepEventArgs e)
        {
            if (!_dropdownsPopulated)
            {
                PopulateTemperatureDropDowns();
            }
        }
        #endregion

		#region Validation
        /// <summary>
        /// Cleanly flag the four temperature fields as mandatory.
        /// 
        /// If any of them are not populated, the user will not be allowed
        /// to click the "Next" button.
        /// </summary>
        /// <returns>True, if a user can move onto the next step. False otherwise.</returns>
        private bool CanMoveNext()
        {
            // Each check only tests for null. A temperature of 0.0 or any selected item counts as
            // present, and an empty editor or unselected combo blocks the step.
            bool hasTemperature = !(this._temperatureEditor.Value == null);
            bool hasScale = !(this._scaleComboEditor.Value == null);
            bool hasPercentile = !(this._percentileComboEditor.Value == null);
            bool hasBasedOn = !(this._basedOnComboEditor.Value == null);
            if (hasTemperature && hasScale && hasPercentile && hasBasedOn)
                return true;
            return false;
        }

        /// <summary>
        /// Setting Cancel on the standard CancelEventArgs tells the wizard to stay on this step.
        /// Leaving it untouched lets navigation continue.
        /// </summary>
        private void HandleValidateStep(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanMoveNext())
                e.Cancel = true;
        }
        #endregion

		#region Events
        /// <summary>
        /// TempScale already reflects the newly selected item. The current value is assumed to be
        /// in the other scale and is converted: picking Fahrenheit runs FarenheitFromCelcius, and
        /// picking Celsius runs CelciusFromFarenheit. The maximum is derived from
        /// DataManager.MAX_TEMP, which is passed to CelciusFromFarenheit for Celsius and so is
        /// treated as a Fahrenheit figure. The is-double test skips conversion when the editor is
        /// empty.
        /// </summary>
        private void HandleTempScaleChanged(object sender, EventArgs e)
        {
            switch (TempScale)
            {
                case TemperatureScale.Fahrenheit:
                    _temperatureEditor.MaxValue = DataManager.MAX_TEMP;
                    if (_temperatureEditor.Value is double)
                        _temperatureEditor.Value = DataManager.FarenheitFromCelcius((double)_temperatureEditor.Value);
                    break;
                case TemperatureScale.Celsius:
                    _temperatureEditor.MaxValue = DataManager.CelciusFromFarenheit(DataManager.MAX_TEMP);
                    if (_temperatureEditor.Value is double)
                        _temperatureEditor.Value = DataManager.CelciusFromFarenheit((double)_temperatureEditor.Value);
                    break;
            }
        }
        #endregion

        #region Properties
        public double Temperature
		{
            // Unboxing a null Value to double throws NullReferenceException, so read this only
            // after validation has confirmed a value.
            get { return (double)this._temperatureEditor.Value; }
            set { this._temperatureEditor.Value = value; }
        }
		public Data.TemperatureScale TempScale
		{
            // Returns Fahrenheit when nothing is selected, for example before the step has first
            // been shown.
            get { return (_scaleComboEditor.SelectedItem == null) ? 
                TemperatureScale.Fahrenheit : (TemperatureScale)_scaleComboEditor.SelectedItem.DataValue; }
        }
		public Data.TemperatureBasedOn TempBasedOn
		{
            // Returns Air when nothing is selected, while the filled list starts on Pavement, so
            // the result before and after the first show can differ.
            get { return (_basedOnComboEditor.SelectedItem == null) ? 
                TemperatureBasedOn.Air : (TemperatureBasedOn)_basedOnComboEditor.SelectedItem.DataValue; }
        }
		public Data.TemperaturePercentile TempPercentile 
		{
            get
            {
                // Returns _85 when nothing is selected, the same member the filled list selects by
                // default.
                return (_percentileComboEditor.SelectedItem == null) ? 
                    TemperaturePercentile._85 : (TemperaturePercentile)_percentileComboEditor.SelectedItem.DataValue;
            }
        }
        public int TempPercentileAsInt
        {
            // The enum name is stripped and parsed, so _90 becomes "_90", then "90", then 90.
            // int.Parse throws FormatException if a member name holds anything but digits after
            // the underscore is removed.
            get { return int.Parse(TempPercentile.ToString().Replace(UNDERSCORE, string.Empty)); }
        }

        /// <summary>
        /// These text properties return the editor text exactly as typed, with no trimming. They
        /// can be empty because validation checks only the temperature inputs.
        /// </summary>
        public string AgencyName
        {
            get { return this._agency.Text; }
		}

        public string AgencyMaintenanceArea
        {
            get { return this._maintenanceArea.Text; }
        }
        public string AgencyAssesorName
        {
            get { return this._assessor.Text; }
        }
        public DateTime AssessmentDate
        {
            // The date is not checked by CanMoveNext. A null Value throws NullReferenceException
            // when unboxed to DateTime.
            get { return (DateTime)this._date.Value; }
        }

        /// <summary>
        /// The address fields come from the editors inside the Address group box and are read the
        /// same way as the agency fields.
        /// </summary>
        public string Street
        {
            get { return this._street.Text; }
        }
        public string City
        {
            get { return this._city.Text; }
        }
        public string StateProvince
        {
            get { return this._state.Text; }
        }
        public string ZipPostalCode
        {
            get { return this._zip.Text; }
        }
        public string Country
        {
            get { return this._country.Text; }
        }
        #endregion
    }
}
