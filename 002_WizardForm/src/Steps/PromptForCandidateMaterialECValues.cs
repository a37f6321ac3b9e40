/*
 * Shows a modal dialog in which the user types a percentage for each row of a bound data set. The
 * first grid column is read-only and the second is edited through a hidden numeric editor. The
 * constructor binds the data and puts the temperature into the instructions. OK stays disabled
 * until every row has a nonzero value, and each edit or committed cell update checks this again.
 * GetGridDataSet commits any pending edit before it returns the data set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using TordaRia.Wizard;
using TordaRia.Obvotra.Data;

namespace TordaRia.Obvotra.Steps
{
	/// <summary>
	/// Summary description for PromptForCandidateMaterialECValues.
	/// </summary>
	public class PromptForCandidateMaterialECValues : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton _cancel;
		private Infragistics.Win.Misc.UltraLabel _instructions;
		private Infragistics.Win.Misc.UltraGridBagLayoutManager _ultraGridBagLayoutManager;
		private TordaRia.Wizard.EtchedLine _bottomLine;
		private Infragistics.Win.Misc.UltraButton _ok;
		private Infragistics.Win.UltraWinGrid.UltraGrid _userECValuesGrid;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor _ultraNumericEditor;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PromptForCandidateMaterialECValues()
		{
			InitializeComponent();
		}

		/// <summary>
		/// this() must run first, because SetGridDataSet uses grid columns that InitializeComponent
		/// creates. The #temp# placeholder becomes the temperature with two decimals, so 37.5 shows
		/// as "37.50 degrees ", then the scale name and a period.
		/// </summary>
		public PromptForCandidateMaterialECValues(DataSet gridDataSet, double temperature, TemperatureScale tempScale) : this()
		{
			SetGridDataSet(gridDataSet);

			_instructions.Text = _instructions.Text.Replace("#temp#", temperature.ToString("N2") + " degrees " + tempScale.ToString() + "."); 

			GridKeyHandler keyHandler = new GridKeyHandler(_userECValuesGrid, true);
			_userECValuesGrid.KeyDown += new KeyEventHandler(keyHandler.HandleKeyDown);

			// Clicking a cell starts editing and selects its text, so typing replaces the old
			// value.
			_userECValuesGrid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
			this._ultraGridBagLayoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this._instructions = new Infragistics.Win.Misc.UltraLabel();
			this._ok = new Infragistics.Win.Misc.UltraButton();
			this._cancel = new Infragistics.Win.Misc.UltraButton();
			this._bottomLine = new TordaRia.Wizard.EtchedLine();
			this._userECValuesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this._ultraNumericEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._userECValuesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// _ultraGridBagLayoutManager
			// 
			this._ultraGridBagLayoutManager.ContainerControl = this;
			this._ultraGridBagLayoutManager.Margins.Bottom = 4;
			this._ultraGridBagLayoutManager.Margins.Left = 4;
			this._ultraGridBagLayoutManager.Margins.Right = 4;
			this._ultraGridBagLayoutManager.Margins.Top = 4;
			// 
			// _instructions
			// 
			gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint1.OriginX = 0;
			gridBagConstraint1.OriginY = 0;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._instructions, gridBagConstraint1);
			this._instructions.Location = new System.Drawing.Point(12, 12);
			this._instructions.Name = "_instructions";
			this._ultraGridBagLayoutManager.SetPreferredSize(this._instructions, new System.Drawing.Size(136, 32));
			this._instructions.Size = new System.Drawing.Size(520, 32);
			this._instructions.TabIndex = 0;
			this._instructions.Text = "Enter the Eutectic Concentration % (EC) value that corresponds to the material at" +
				" the assesment temperature of #temp#";
			// 
			// _ok
			// 
			this._ok.Enabled = false;
			gridBagConstraint2.Anchor = Infragistics.Win.Layout.AnchorType.Right;
			gridBagConstraint2.Insets.Right = 80;
			gridBagConstraint2.Insets.Top = 4;
			gridBagConstraint2.OriginX = 0;
			gridBagConstraint2.OriginY = 4;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._ok, gridBagConstraint2);
			this._ok.Location = new System.Drawing.Point(377, 231);
			this._ok.Name = "_ok";
			this._ok.TabIndex = 1;
			this._ok.Text = "OK";
			this._ok.Click += new System.EventHandler(this.HandleOKClick);
			// 
			// _cancel
			// 
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.Right;
			gridBagConstraint3.Insets.Top = 4;
			gridBagConstraint3.OriginX = 0;
			gridBagConstraint3.OriginY = 4;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._cancel, gridBagConstraint3);
			this._cancel.Location = new System.Drawing.Point(457, 231);
			this._cancel.Name = "_cancel";
			this._cancel.TabIndex = 2;
			this._cancel.Text = "Cancel";
			// 
			// _bottomLine
			// 
			gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint4.Insets.Left = 4;
			gridBagConstraint4.Insets.Right = 4;
			gridBagConstraint4.OriginX = 0;
			gridBagConstraint4.OriginY = 3;
			gridBagConstraint4.WeightX = 1F;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._bottomLine, gridBagConstraint4);
			this._bottomLine.Location = new System.Drawing.Point(16, 225);
			this._bottomLine.Name = "_bottomLine";
			this._ultraGridBagLayoutManager.SetPreferredSize(this._bottomLine, new System.Drawing.Size(486, 2));
			this._bottomLine.Size = new System.Drawing.Size(512, 2);
			this._bottomLine.TabIndex = 3;
			this._bottomLine.Text = "lineFrame1";
			// 
			// _userECValuesGrid
			// 
			appearance19.BackColor = System.Drawing.Color.White;
			this._userECValuesGrid.DisplayLayout.Appearance = appearance19;
			this._userECValuesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this._userECValuesGrid.DisplayLayout.MaxColScrollRegions = 1;
			this._userECValuesGrid.DisplayLayout.MaxRowScrollRegions = 1;
			this._userECValuesGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this._userECValuesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this._userECValuesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this._userECValuesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this._userECValuesGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance12.BackColor = System.Drawing.Color.Transparent;
			this._userECValuesGrid.DisplayLayout.Override.CardAreaAppearance = appearance12;
			appearance1.BorderColor = System.Drawing.Color.LightGray;
			this._userECValuesGrid.DisplayLayout.Override.CellAppearance = appearance1;
			appearance13.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance13.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance13.FontData.BoldAsString = "True";
			appearance13.FontData.Name = "Arial";
			appearance13.FontData.SizeInPoints = 10F;
			appearance13.ForeColor = System.Drawing.Color.White;
			appearance13.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
			this._userECValuesGrid.DisplayLayout.Override.HeaderAppearance = appearance13;
			this._userECValuesGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			appearance8.BackColor = System.Drawing.Color.AliceBlue;
			appearance8.BorderColor = System.Drawing.Color.AliceBlue;
			this._userECValuesGrid.DisplayLayout.Override.RowAlternateAppearance = appearance8;
			appearance9.BackColor = System.Drawing.Color.White;
			appearance9.BorderColor = System.Drawing.Color.White;
			this._userECValuesGrid.DisplayLayout.Override.RowAppearance = appearance9;
			appearance10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance10.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this._userECValuesGrid.DisplayLayout.Override.RowSelectorAppearance = appearance10;
			this._userECValuesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this._userECValuesGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(230)), ((System.Byte)(148)));
			appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(149)), ((System.Byte)(21)));
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this._userECValuesGrid.DisplayLayout.Override.SelectedRowAppearance = appearance11;
			this._userECValuesGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this._userECValuesGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this._userECValuesGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this._userECValuesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this._userECValuesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this._userECValuesGrid.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint5.Insets.Bottom = 8;
			gridBagConstraint5.Insets.Top = 8;
			gridBagConstraint5.OriginX = 0;
			gridBagConstraint5.OriginY = 1;
			gridBagConstraint5.WeightX = 1F;
			gridBagConstraint5.WeightY = 1F;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._userECValuesGrid, gridBagConstraint5);
			this._userECValuesGrid.Location = new System.Drawing.Point(12, 52);
			this._userECValuesGrid.Name = "_userECValuesGrid";
			this._ultraGridBagLayoutManager.SetPreferredSize(this._userECValuesGrid, new System.Drawing.Size(472, 176));
			this._userECValuesGrid.Size = new System.Drawing.Size(520, 165);
			this._userECValuesGrid.TabIndex = 0;
			this._userECValuesGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleCellChange);
			this._userECValuesGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.HandleAfterCellUpdate);
			// 
			// _ultraNumericEditor
			// 
			this._ultraNumericEditor.FormatString = "";
			this._ultraGridBagLayoutManager.SetIncludeInLayout(this._ultraNumericEditor, false);
			this._ultraNumericEditor.Location = new System.Drawing.Point(32, 232);
			this._ultraNumericEditor.MaskInput = "{LOC}nnn.nn";
			this._ultraNumericEditor.MaxValue = ((object)(100));
			this._ultraNumericEditor.MinValue = ((object)(0));
			this._ultraNumericEditor.Name = "_ultraNumericEditor";
			this._ultraNumericEditor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this._ultraNumericEditor.Size = new System.Drawing.Size(100, 25);
			this._ultraNumericEditor.TabIndex = 5;
			this._ultraNumericEditor.Visible = false;
			// 
			// PromptForCandidateMaterialECValues
			// 
			this.AcceptButton = this._ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.CancelButton = this._cancel;
			this.ClientSize = new System.Drawing.Size(544, 266);
			this.ControlBox = false;
			this.Controls.Add(this._ultraNumericEditor);
			this.Controls.Add(this._userECValuesGrid);
			this.Controls.Add(this._bottomLine);
			this.Controls.Add(this._ok);
			this.Controls.Add(this._instructions);
			this.Controls.Add(this._cancel);
			this.DockPadding.All = 8;
			this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximumSize = new System.Drawing.Size(600, 600);
			this.MinimumSize = new System.Drawing.Size(425, 200);
			this.Name = "PromptForCandidateMaterialECValues";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Input Required";
			this.VisibleChanged += new System.EventHandler(this.HandleVisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._userECValuesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ultraNumericEditor)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Band 0 needs at least two columns. Column 1 takes values from 0 to 100 through the
		/// masked editor. The last line sets OK's state, so data that is already complete starts
		/// with OK enabled.
		/// </summary>
		public void SetGridDataSet(DataSet gridDataSet)
		{
			_userECValuesGrid.DataSource = gridDataSet;
			UltraGridColumn col = _userECValuesGrid.DisplayLayout.Bands[0].Columns[1];
			col.EditorControl = _ultraNumericEditor;
			col.MinWidth = 60;
			col.MaxWidth = 100;
			col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			col.Header.Caption = "Value (%)";

			UltraGridColumn materialColumn = _userECValuesGrid.DisplayLayout.Bands[0].Columns[0];
			materialColumn.CellActivation = Activation.Disabled;

			_ok.Enabled = AllValuesEntered;
		}

		/// <summary>
		/// UpdateData commits the cell being edited, so a value typed but not yet left is kept.
		/// </summary>
		public DataSet GetGridDataSet()
		{
			if(_userECValuesGrid.DataSource == null) return null;
			_userECValuesGrid.UpdateData();
			return _userECValuesGrid.DataSource as DataSet;
		}

		private void HandleOKClick(object sender, EventArgs e)
		{
			// The OK button has no DialogResult of its own, so it is set here before Close ends
			// the dialog.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Returns false if any value cell is null, DBNull, empty or zero, and true for an empty
		/// grid. For example, rows of 12.5 and 0 give false. A cell in edit mode is skipped because
		/// HandleCellChange checks its live text.
		/// </summary>
		private bool AllValuesEntered
		{
			get
			{
				foreach(UltraGridRow row in _userECValuesGrid.Rows)
				{
					if(row.Cells[1].IsInEditMode) continue;
					object val = row.Cells[1].Value;
					if(val == null || val == System.DBNull.Value) return false;
					if(val.ToString().Length == 0) return false;
					double percent = Double.Parse(val.ToString());
					if(percent == 0) return false;
				}
				return true;
			}
		}

		private void HandleAfterCellUpdate(object sender, CellEventArgs e)
		{
			_ok.Enabled = AllValuesEntered;
		}

		/// <summary>
		/// When the form is shown, the first cell opens for editing with the caret at the end of
		/// its text.
		/// </summary>
		private void HandleVisibleChanged(object sender, EventArgs e)
		{
			if(this.Visible)
			{
				_userECValuesGrid.Focus();
				_userECValuesGrid.PerformAction(UltraGridAction.FirstCellInGrid);
				_userECValuesGrid.PerformAction(UltraGridAction.EnterEditMode);
				_userECValuesGrid.PerformAction(UltraGridAction.AppendText);
			}
		}

		private void HandleCellChange(object sender, CellEventArgs e)
		{
			// Removes prompt characters and the decimal point. For example, "0.00" becomes "000",
			// which parses to zero and disables OK, while "12.50" becomes "1250" and the other
			// rows are checked.
			string val = e.Cell.Text.Replace(_ultraNumericEditor.PromptChar.ToString(), string.Empty).Replace(".", string.Empty);
			if(val == null || val.Length == 0 || Double.Parse(val) == 0)
			{
				_ok.Enabled = false;
			}else {
				_ok.Enabled = AllValuesEntered;
			}
		}
	}
}
