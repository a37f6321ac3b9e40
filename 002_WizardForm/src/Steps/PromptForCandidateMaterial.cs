using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TordaRia.Obvotra.Steps
{
	/// <summary>
	/// Summary description for PromptForCandidateMaterial.
	/// </summary>
	public class PromptForCandidateMaterial : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _materialNameEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraButton _cancel;
		private Infragistics.Win.Misc.UltraButton _ok;
		private Infragistics.Win.Misc.UltraGridBagLayoutManager _ultraGridBagLayoutManager;
		private Infragistics.Win.Misc.UltraLabel _duplicateMaterialWarningLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PromptForCandidateMaterial()
		{
			InitializeComponent();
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
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
			this._ultraGridBagLayoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this._materialNameEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this._cancel = new Infragistics.Win.Misc.UltraButton();
			this._ok = new Infragistics.Win.Misc.UltraButton();
			this._duplicateMaterialWarningLabel = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._materialNameEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// _ultraGridBagLayoutManager
			// 
			this._ultraGridBagLayoutManager.ContainerControl = this;
			this._ultraGridBagLayoutManager.Margins.Bottom = 8;
			this._ultraGridBagLayoutManager.Margins.Left = 8;
			this._ultraGridBagLayoutManager.Margins.Right = 8;
			this._ultraGridBagLayoutManager.Margins.Top = 8;
			// 
			// _materialNameEditor
			// 
			gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint1.OriginX = 1;
			gridBagConstraint1.OriginY = 0;
			gridBagConstraint1.WeightX = 1F;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._materialNameEditor, gridBagConstraint1);
			this._materialNameEditor.Location = new System.Drawing.Point(192, 8);
			this._materialNameEditor.Name = "_materialNameEditor";
			this._ultraGridBagLayoutManager.SetPreferredSize(this._materialNameEditor, new System.Drawing.Size(100, 21));
			this._materialNameEditor.Size = new System.Drawing.Size(248, 25);
			this._materialNameEditor.TabIndex = 0;
			this._materialNameEditor.ValueChanged += new System.EventHandler(this.HandleMaterialNameChanged);
			// 
			// ultraLabel1
			// 
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel1.Appearance = appearance1;
			gridBagConstraint2.OriginX = 0;
			gridBagConstraint2.OriginY = 0;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this.ultraLabel1, gridBagConstraint2);
			this.ultraLabel1.Location = new System.Drawing.Point(8, 7);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(184, 23);
			this.ultraLabel1.TabIndex = 1;
			this.ultraLabel1.Text = "Candidate Material Name";
			// 
			// _cancel
			// 
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.Right;
			gridBagConstraint3.Insets.Left = 4;
			gridBagConstraint3.Insets.Top = 8;
			gridBagConstraint3.OriginX = 1;
			gridBagConstraint3.OriginY = 2;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._cancel, gridBagConstraint3);
			this._cancel.Location = new System.Drawing.Point(368, 65);
			this._cancel.Name = "_cancel";
			this._cancel.Size = new System.Drawing.Size(72, 23);
			this._cancel.TabIndex = 2;
			this._cancel.Text = "Cancel";
			// 
			// _ok
			// 
			this._ok.Enabled = false;
			gridBagConstraint4.Anchor = Infragistics.Win.Layout.AnchorType.Right;
			gridBagConstraint4.Insets.Right = 80;
			gridBagConstraint4.Insets.Top = 8;
			gridBagConstraint4.OriginX = 1;
			gridBagConstraint4.OriginY = 2;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._ok, gridBagConstraint4);
			this._ok.Location = new System.Drawing.Point(288, 65);
			this._ok.Name = "_ok";
			this._ok.Size = new System.Drawing.Size(72, 23);
			this._ok.TabIndex = 2;
			this._ok.Text = "OK";
			this._ok.Click += new System.EventHandler(this.HandleOKClick);
			// 
			// _duplicateMaterialWarningLabel
			// 
			appearance2.ForeColor = System.Drawing.Color.Red;
			appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
			this._duplicateMaterialWarningLabel.Appearance = appearance2;
			this._duplicateMaterialWarningLabel.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			gridBagConstraint5.Insets.Top = 8;
			gridBagConstraint5.OriginX = 1;
			gridBagConstraint5.OriginY = 1;
			gridBagConstraint5.SpanX = 2;
			gridBagConstraint5.WeightX = 1F;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._duplicateMaterialWarningLabel, gridBagConstraint5);
			this._duplicateMaterialWarningLabel.Location = new System.Drawing.Point(192, 36);
			this._duplicateMaterialWarningLabel.Name = "_duplicateMaterialWarningLabel";
			this._ultraGridBagLayoutManager.SetPreferredSize(this._duplicateMaterialWarningLabel, new System.Drawing.Size(100, 23));
			this._duplicateMaterialWarningLabel.Size = new System.Drawing.Size(248, 23);
			this._duplicateMaterialWarningLabel.TabIndex = 3;
			this._duplicateMaterialWarningLabel.Text = "A material already exists with that name";
			// 
			// PromptForCandidateMaterial
			// 
			this.AcceptButton = this._ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.CancelButton = this._cancel;
			this.ClientSize = new System.Drawing.Size(448, 94);
			this.ControlBox = false;
			this.Controls.Add(this._materialNameEditor);
			this.Controls.Add(this._duplicateMaterialWarningLabel);
			this.Controls.Add(this._cancel);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this._ok);
			this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.Name = "PromptForCandidateMaterial";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Input Required";
			((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._materialNameEditor)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>
		/// The OK button has no DialogResult of its own, unlike Cancel, so the result is set here
		/// before closing.
		/// </summary>
		private void HandleOKClick(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// OK stays disabled until the name has at least one non-whitespace character, so a name of
		/// only spaces can never be accepted.
		/// </summary>
		private void HandleMaterialNameChanged( object sender, System.EventArgs e )
		{
			_ok.Enabled = _materialNameEditor.Text != null && _materialNameEditor.Text.Trim().Length > 0;
		}

		public string CandidateMaterialName
		{ 
			get
			{
				// Callers always get the name without leading or trailing spaces, even though the
				// editor keeps what was typed.
				return _materialNameEditor.Text.Trim();
			}
			set
			{
				_materialNameEditor.Text = value;
			}
		}

		/// <summary>
		/// Only shows or hides the warning. It does not disable OK, so the caller decides what to
		/// do about a duplicate.
		/// </summary>
		public bool DuplicateWaringLabelVisible
		{
			get
			{
				return _duplicateMaterialWarningLabel.Visible;
			}
			set
			{
				_duplicateMaterialWarningLabel.Visible = value;
			}
		}
	}

}
