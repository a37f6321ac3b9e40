/*
 * Shows a grid of strategy rows as a wizard step and lets the user tick one row's check box. On
 * load, DataManager fills the dataset and the columns are sized to their visible contents. Each
 * cell change commits the edit to the dataset, parses the checked row's Name and Strategy cells
 * into enums, and unticks that column on every other row. GetMaterialsForAssesment then reads the
 * checked row and returns the material columns whose text contains the P indicator. The
 * constructor also makes Enter act like Tab in the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TordaRia.Obvotra.Data;
using TordaRia.Wizard;

namespace TordaRia.Obvotra.Steps 
{
	/// <summary>
	/// This step is responsible for getting the strategy a user wants to assess.
	/// </summary>
	public class StepStrategy : InteriorStepBase
	{
		private Infragistics.Win.Misc.UltraLabel _primarySecondaryLabel;
		private Infragistics.Win.UltraWinGrid.UltraGrid _strategyGrid;
		private Infragistics.Win.Misc.UltraGridBagLayoutManager _ultraGridBagLayoutManager;
		private System.ComponentModel.IContainer components;
		
		#region Private Data Members
		private Strategy                     _selectedStrategy;
		private StrategyType                 _selectedStrategyType;
		private StrategyDataset              _strategyDataset;
		private VisualCueForm                _visualCue;
		private Point                        _arrowPoint;
		/// <summary>
		/// Lets OnShowArrow create the arrow cue only once per instance.
		/// </summary>
		private bool                         _visualClueShown;
		/// <summary>
		/// Set and cleared by HandleCellChange; null means no row is ticked.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGridRow _checkedRow;
		#endregion

		#region Constructor
		public StepStrategy() 
		{
			//
			// Required to support the Windows Forms Designer            
			//
			InitializeComponent();

			// Must run after InitializeComponent, because the grid has to exist before its key
			// mappings can be read.
			MakeEnterKeyWorkLikeTabKey();
		}

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Strategy", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Strategy");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayStrategy");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CheckOne");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NaCl");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CaCl2");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MgCl2");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CMA");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KA");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OrganicMatterFromBiomass");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Abrasives");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			this._strategyGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._strategyDataset = new TordaRia.Obvotra.Data.StrategyDataset();
            this._ultraGridBagLayoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this._primarySecondaryLabel = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this._strategyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._strategyDataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).BeginInit();
            this.SuspendLayout();
            // 
            // _description
            // 
            this._description.Location = new System.Drawing.Point(8, 144);
            this._description.Name = "_description";
            this._description.Size = new System.Drawing.Size(784, 72);
            this._description.Text = "This step establishes the material selection for subsequent assessment.  Only pr" +
                "imary materials will be selected. For example, if deicing with a solid is select" +
                "ed, only NaCl, CaCl2, MgCl2 and CMA will be assessed. Leave all boxes unchecked " +
                "to assess all materials.";
            // 
            // _strategyGrid
            // 
            this._strategyGrid.DataMember = "Strategy";
            this._strategyGrid.DataSource = this._strategyDataset;
            appearance1.BackColor = System.Drawing.Color.White;
            this._strategyGrid.DisplayLayout.Appearance = appearance1;
            this._strategyGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
            ultraGridColumn1.TabStop = false;
            ultraGridColumn1.Width = 35;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn2.Header.Caption = "Name";
            ultraGridColumn2.Header.VisiblePosition = 0;
            ultraGridColumn2.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
            ultraGridColumn2.Width = 138;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.TabStop = false;
            ultraGridColumn3.Width = 60;
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            ultraGridColumn4.Header.Caption = "Strategy";
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.Width = 53;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            ultraGridColumn5.CellAppearance = appearance2;
            ultraGridColumn5.Header.Caption = "Check One";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.MinWidth = 80;
            ultraGridColumn5.Width = 80;
            ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn6.CellAppearance = appearance3;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.MinWidth = 70;
            ultraGridColumn6.TabStop = false;
            ultraGridColumn6.Width = 70;
            ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance4.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn7.CellAppearance = appearance4;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.MinWidth = 70;
            ultraGridColumn7.TabStop = false;
            ultraGridColumn7.Width = 70;
            ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn8.CellAppearance = appearance5;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.MinWidth = 70;
            ultraGridColumn8.TabStop = false;
            ultraGridColumn8.Width = 70;
            ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance6.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn9.CellAppearance = appearance6;
            ultraGridColumn9.Header.VisiblePosition = 8;
            ultraGridColumn9.MinWidth = 70;
            ultraGridColumn9.TabStop = false;
            ultraGridColumn9.Width = 70;
            ultraGridColumn10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance7.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn10.CellAppearance = appearance7;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.MinWidth = 70;
            ultraGridColumn10.TabStop = false;
            ultraGridColumn10.Width = 70;
            ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance8.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn11.CellAppearance = appearance8;
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.MinWidth = 70;
            ultraGridColumn11.TabStop = false;
            ultraGridColumn11.Width = 75;
            ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance9.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn12.CellAppearance = appearance9;
            ultraGridColumn12.Header.VisiblePosition = 11;
            ultraGridColumn12.MinWidth = 70;
            ultraGridColumn12.TabStop = false;
            ultraGridColumn12.Width = 70;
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
            this._strategyGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._strategyGrid.DisplayLayout.MaxColScrollRegions = 1;
            this._strategyGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this._strategyGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this._strategyGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._strategyGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this._strategyGrid.DisplayLayout.Override.CardAreaAppearance = appearance10;
            appearance11.BorderColor = System.Drawing.Color.LightGray;
            this._strategyGrid.DisplayLayout.Override.CellAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.FontData.BoldAsString = "True";
            appearance12.FontData.Name = "Arial";
            appearance12.FontData.SizeInPoints = 10F;
            appearance12.ForeColor = System.Drawing.Color.White;
            appearance12.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this._strategyGrid.DisplayLayout.Override.HeaderAppearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.AliceBlue;
            appearance13.BorderColor = System.Drawing.Color.AliceBlue;
            this._strategyGrid.DisplayLayout.Override.RowAlternateAppearance = appearance13;
            appearance14.BorderColor = System.Drawing.Color.White;
            this._strategyGrid.DisplayLayout.Override.RowAppearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._strategyGrid.DisplayLayout.Override.RowSelectorAppearance = appearance15;
            this._strategyGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._strategyGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this._strategyGrid.DisplayLayout.Override.SelectedRowAppearance = appearance16;
            this._strategyGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this._strategyGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 0;
            gridBagConstraint1.WeightX = 1F;
            gridBagConstraint1.WeightY = 1F;
            this._ultraGridBagLayoutManager.SetGridBagConstraint(this._strategyGrid, gridBagConstraint1);
            this._strategyGrid.Location = new System.Drawing.Point(16, 8);
            this._strategyGrid.Name = "_strategyGrid";
            this._ultraGridBagLayoutManager.SetPreferredSize(this._strategyGrid, new System.Drawing.Size(550, 80));
            this._strategyGrid.Size = new System.Drawing.Size(768, 449);
            this._strategyGrid.TabIndex = 0;
            this._strategyGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleCellChange);
            // 
            // _strategyDataset
            // 
            this._strategyDataset.DataSetName = "StrategyDataset";
            this._strategyDataset.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // _ultraGridBagLayoutManager
            // 
            this._ultraGridBagLayoutManager.ContainerControl = this;
            this._ultraGridBagLayoutManager.Margins.Bottom = 8;
            this._ultraGridBagLayoutManager.Margins.Left = 16;
            this._ultraGridBagLayoutManager.Margins.Right = 16;
            this._ultraGridBagLayoutManager.Margins.Top = 8;
            // 
            // _primarySecondaryLabel
            // 
            appearance17.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance17.TextVAlign = Infragistics.Win.VAlign.Middle;
            this._primarySecondaryLabel.Appearance = appearance17;
            this._primarySecondaryLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Inset;
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint2.OriginX = 0;
            gridBagConstraint2.OriginY = 1;
            gridBagConstraint2.WeightX = 1F;
            this._ultraGridBagLayoutManager.SetGridBagConstraint(this._primarySecondaryLabel, gridBagConstraint2);
            this._primarySecondaryLabel.Location = new System.Drawing.Point(16, 457);
            this._primarySecondaryLabel.Name = "_primarySecondaryLabel";
            this._ultraGridBagLayoutManager.SetPreferredSize(this._primarySecondaryLabel, new System.Drawing.Size(100, 23));
            this._primarySecondaryLabel.Size = new System.Drawing.Size(768, 23);
            this._primarySecondaryLabel.TabIndex = 2;
            this._primarySecondaryLabel.Text = "P = Primary,  S = Secondary";
            // 
            // StepStrategy
            // 
            this.Controls.Add(this._primarySecondaryLabel);
            this.Controls.Add(this._strategyGrid);
            this.Name = "StepStrategy";
            this.NextStepName = "StepMaintenanceArea";
            this.PreviousStepName = "StepObjectives";
            this.Size = new System.Drawing.Size(800, 488);
            this.StepDescription = "This step establishes the material selection for subsequent assessment.  Only pr" +
                "imary materials will be selected. For example, if deicing with a solid is select" +
                "ed, only NaCl, CaCl2, MgCl2 and CMA will be assessed. Leave all boxes unchecked " +
                "to assess all materials.";
            this.StepTitle = "Identify one snow and ice control strategy material combination for assessment";
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.ShowStep += new TordaRia.Wizard.ShowStepEventHandler(this.HandleShowStep);
            this.Controls.SetChildIndex(this._strategyGrid, 0);
            this.Controls.SetChildIndex(this._primarySecondaryLabel, 0);
            this.Controls.SetChildIndex(this._description, 0);
            ((System.ComponentModel.ISupportInitialize)(this._strategyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._strategyDataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

		private void MakeEnterKeyWorkLikeTabKey()
		{
			foreach(Infragistics.Win.UltraWinGrid.GridKeyActionMapping map in _strategyGrid.KeyActionMappings)
			{
				if (map.KeyCode == Keys.Tab)
				{
					// Makes a copy of each Tab mapping for Enter, keeping the same action, state
					// and modifier-key conditions, so Enter moves through cells the way Tab does.
					Infragistics.Win.UltraWinGrid.GridKeyActionMapping m = 
						new Infragistics.Win.UltraWinGrid.GridKeyActionMapping(Keys.Enter,
						map.ActionCode, map.StateDisallowed, map.StateRequired, 
						map.SpecialKeysDisallowed, map.SpecialKeysRequired);

					_strategyGrid.KeyActionMappings.Add(m);
				}
			}
		}

		private void HandleFormLoad(object sender, EventArgs e)
		{
			// Filled before sizing, because the auto-size call below measures only the visible
			// rows.
			DataManager.PopulateStrategyDataset(_strategyDataset);

			_strategyGrid.DisplayLayout.Bands[0].Columns[_strategyDataset.Strategy.NameColumn.ColumnName].MinWidth = 100;
			_strategyGrid.DisplayLayout.Bands[0].Columns[_strategyDataset.Strategy.StrategyColumn.ColumnName].MinWidth = 200;
			_strategyGrid.DisplayLayout.Bands[0].Columns[_strategyDataset.Strategy.CheckOneColumn.ColumnName].MinWidth = 80;			

			_strategyGrid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;

			foreach(Infragistics.Win.UltraWinGrid.UltraGridColumn col in _strategyGrid.DisplayLayout.Bands[0].Columns)
				col.Width = col.CalculateAutoResizeWidth(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, true);
		}

		private void OnShowArrow(object sender, EventArgs e) 
		{
			// Returns when no point was set or the cue is already up.
			if (_arrowPoint.IsEmpty || _visualClueShown) 
				return;

			// Converts the grid-relative point to screen coordinates and overwrites the field, so
			// it is only valid for this one call.
			_arrowPoint = _strategyGrid.PointToScreen(_arrowPoint);

			_visualCue = new VisualCueForm(ArrowOrientation.Down, _arrowPoint, Color.Red, 2500);
            _visualCue.Show();

			_visualClueShown = true;
		}

		#region Events

		private void HandleShowStep(object sender, ShowStepEventArgs e)
		{
		}

		private void HandleCellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			// Commits the pending check-box edit so the cell values read below are current.
			_strategyGrid.UpdateData();

			// bool.Parse throws FormatException unless the text is "True" or "False".
			if(bool.Parse(e.Cell.Text))
			{
				_checkedRow = e.Cell.Row;
				// Enum.Parse throws ArgumentException if the Name cell matches no Strategy member.
				_selectedStrategy = (Strategy)Enum.Parse(typeof(Strategy), 
					e.Cell.Row.Cells[_strategyDataset.Strategy.NameColumn.ColumnName].Value.ToString());

				_selectedStrategyType = (StrategyType)Enum.Parse(typeof(StrategyType), 
					e.Cell.Row.Cells[_strategyDataset.Strategy.StrategyColumn.ColumnName].Value.ToString());

				// Unticks the same column on every other row, so only one row stays ticked.
				foreach(Infragistics.Win.UltraWinGrid.UltraGridRow row in _strategyGrid.Rows)
				{
					if(row != e.Cell.Row)
						row.Cells[e.Cell.Column].Value = false;
				}
			}
			else
			{
				// SelectedStrategy and SelectedStrategyType keep the last ticked row's values
				// after this.
				_checkedRow = null;
			}
		}

		#endregion

		#endregion

		#region Properties

		private Infragistics.Win.UltraWinGrid.UltraGridRow CheckedRow
		{
			get { return _checkedRow; }
		}

		#endregion
		/// <summary>
		/// Return an array of Material values that the user wishes to assess.
		/// </summary>
		public Material[] GetMaterialsForAssesment()
		{
			// Returns null rather than an empty array when no row is ticked.
			if( CheckedRow == null )
				return null;

			System.Collections.ArrayList mats = new System.Collections.ArrayList();

			foreach(Infragistics.Win.UltraWinGrid.UltraGridColumn col in CheckedRow.Band.Columns)
			{
				// Skips the five descriptive columns, so only material columns are tested. The P
				// test is a substring match. For example, if NaCl's text contains "P" and CaCl2's
				// does not, the result is just NaCl.
				if( !col.Key.Equals(_strategyDataset.Strategy.NameColumn.ColumnName) &&
					!col.Key.Equals(_strategyDataset.Strategy.DisplayNameColumn.ColumnName) &&
					!col.Key.Equals(_strategyDataset.Strategy.StrategyColumn.ColumnName) &&
					!col.Key.Equals(_strategyDataset.Strategy.DisplayStrategyColumn.ColumnName) &&
					!col.Key.Equals(_strategyDataset.Strategy.CheckOneColumn.ColumnName) &&
					CheckedRow.Cells[col].Text.IndexOf(StrategyIndicator.P.ToString()) != -1)
				{
					mats.Add(col.Key);
				}
			}

			Material[] mtls = new Material[mats.Count];
			int i = 0;

			foreach (object m in mats)
				mtls[i++] = (Material)Enum.Parse(typeof(Material), m.ToString());

			return mtls;
		}

		#region Public Properties

		/// <summary>
		/// Holds the enum's default value until a row has been ticked.
		/// </summary>
		public Strategy SelectedStrategy
		{
			get { return _selectedStrategy; }
		}

		public StrategyType SelectedStrategyType
		{
			get { return _selectedStrategyType; }
		}
		#endregion
	}
}
