/*
 * A modal dialog where the user checks items in a list and confirms their deletion. The caller
 * fills the list with SetMaterials, shows the form, and on DialogResult.OK reads the checked items
 * with GetSelectedMaterials. Delete stays disabled until at least one item is checked. ItemCheck
 * fires before the new state is applied, so a one-shot timer defers that test until CheckedItems
 * is current.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;

using TordaRia.Wizard;

namespace TordaRia.Obvotra.Steps
{
	public class DeleteCandidateMaterial : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton _delete;
		private Infragistics.Win.Misc.UltraButton _cancel;
		private Infragistics.Win.Misc.UltraLabel _instructions;
		private System.Windows.Forms.CheckedListBox _materials;
		private Infragistics.Win.Misc.UltraGridBagLayoutManager _ultraGridBagLayoutManager;
		private System.Windows.Forms.Timer _timer;
		private TordaRia.Wizard.EtchedLine _bottomLine;
		private Infragistics.Win.Misc.UltraButton _checkAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public DeleteCandidateMaterial()
		{
			//
			// Required for Windows Form Designer support
			//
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
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint14 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint15 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint32 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint33 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint28 = new Infragistics.Win.Layout.GridBagConstraint();
			this._ultraGridBagLayoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this._instructions = new Infragistics.Win.Misc.UltraLabel();
			this._materials = new System.Windows.Forms.CheckedListBox();
			this._delete = new Infragistics.Win.Misc.UltraButton();
			this._cancel = new Infragistics.Win.Misc.UltraButton();
			this._bottomLine = new TordaRia.Wizard.EtchedLine();
			this._timer = new System.Windows.Forms.Timer(this.components);
			this._checkAll = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).BeginInit();
			this.SuspendLayout();
			// 
			// _ultraGridBagLayoutManager
			// 
			this._ultraGridBagLayoutManager.ContainerControl = this;
			// 
			// _instructions
			// 
			gridBagConstraint14.Fill = Infragistics.Win.Layout.FillType.Horizontal;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._instructions, gridBagConstraint14);
			this._instructions.Location = new System.Drawing.Point(8, 8);
			this._instructions.Name = "_instructions";
			this._ultraGridBagLayoutManager.SetPreferredSize(this._instructions, new System.Drawing.Size(136, 16));
			this._instructions.Size = new System.Drawing.Size(272, 16);
			this._instructions.TabIndex = 0;
			this._instructions.Text = "Check the material(s) to delete";
			// 
			// _materials
			// 
			gridBagConstraint15.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint15.Insets.Top = 4;
			gridBagConstraint15.OriginX = 0;
			gridBagConstraint15.OriginY = 1;
			gridBagConstraint15.WeightX = 1F;
			gridBagConstraint15.WeightY = 1F;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._materials, gridBagConstraint15);
			this._materials.Items.AddRange(new object[] {
															"test1",
															"test2"});
			this._materials.Location = new System.Drawing.Point(8, 28);
			this._materials.Name = "_materials";
			this._ultraGridBagLayoutManager.SetPreferredSize(this._materials, new System.Drawing.Size(80, 58));
			this._materials.Size = new System.Drawing.Size(272, 130);
			this._materials.TabIndex = 1;
			this._materials.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.HandleItemChecked);
			// 
			// _delete
			// 
			this._delete.Enabled = false;
			gridBagConstraint32.Anchor = Infragistics.Win.Layout.AnchorType.SouthEast;
			gridBagConstraint32.Insets.Right = 80;
			gridBagConstraint32.Insets.Top = 4;
			gridBagConstraint32.OriginX = 0;
			gridBagConstraint32.OriginY = 4;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._delete, gridBagConstraint32);
			this._delete.Location = new System.Drawing.Point(125, 199);
			this._delete.Name = "_delete";
			this._delete.TabIndex = 2;
			this._delete.Text = "Delete";
			this._delete.Click += new System.EventHandler(this.HandleDeleteClick);
			// 
			// _cancel
			// 
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			gridBagConstraint33.Anchor = Infragistics.Win.Layout.AnchorType.SouthEast;
			gridBagConstraint33.Insets.Top = 4;
			gridBagConstraint33.OriginX = 0;
			gridBagConstraint33.OriginY = 4;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._cancel, gridBagConstraint33);
			this._cancel.Location = new System.Drawing.Point(205, 199);
			this._cancel.Name = "_cancel";
			this._cancel.TabIndex = 2;
			this._cancel.Text = "Cancel";
			// 
			// _bottomLine
			// 
			gridBagConstraint7.Insets.Left = 4;
			gridBagConstraint7.Insets.Right = 4;
			gridBagConstraint7.OriginX = 0;
			gridBagConstraint7.OriginY = 3;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._bottomLine, gridBagConstraint7);
			this._bottomLine.Location = new System.Drawing.Point(-99, 193);
			this._bottomLine.Name = "_bottomLine";
			this._bottomLine.Size = new System.Drawing.Size(486, 2);
			this._bottomLine.TabIndex = 3;
			this._bottomLine.Text = "lineFrame1";
			// 
			// _timer
			// 
			this._timer.Tick += new System.EventHandler(this.HandleTimerTick);
			// 
			// _checkAll
			// 
			gridBagConstraint28.Anchor = Infragistics.Win.Layout.AnchorType.NorthWest;
			gridBagConstraint28.Insets.Bottom = 4;
			gridBagConstraint28.OriginX = 0;
			gridBagConstraint28.OriginY = 2;
			this._ultraGridBagLayoutManager.SetGridBagConstraint(this._checkAll, gridBagConstraint28);
			this._checkAll.Location = new System.Drawing.Point(8, 166);
			this._checkAll.Name = "_checkAll";
			this._checkAll.Size = new System.Drawing.Size(88, 23);
			this._checkAll.TabIndex = 5;
			this._checkAll.Text = "Check All";
			this._checkAll.Click += new System.EventHandler(this.HandleCheckAllClick);
			// 
			// DeleteCandidateMaterial
			// 
			this.AcceptButton = this._delete;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.CancelButton = this._cancel;
			this.ClientSize = new System.Drawing.Size(288, 230);
			this.ControlBox = false;
			this.Controls.Add(this._checkAll);
			this.Controls.Add(this._bottomLine);
			this.Controls.Add(this._delete);
			this.Controls.Add(this._materials);
			this.Controls.Add(this._instructions);
			this.Controls.Add(this._cancel);
			this.DockPadding.All = 8;
			this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DeleteCandidateMaterial";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Selection Required";
			((System.ComponentModel.ISupportInitialize)(this._ultraGridBagLayoutManager)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Selection

		/// <summary>
		/// Replaces every listed item, including the designer's placeholder entries, so checks made
		/// on the old items are lost.
		/// </summary>
		public void SetMaterials(object [] itemsToAdd) {
			_materials.Items.Clear();
			_materials.Items.AddRange(itemsToAdd);
		}

		/// <summary>
		/// Returns a new array sized to the checked count, in list order; it is empty when nothing
		/// is checked.
		/// </summary>
		public object [] GetSelectedMaterials() {
			//	create a collection to hold our results
			object [] materials = new object [_materials.CheckedItems.Count];

			//	iterate through the checked items, copying those into the results collection
			int count = 0;
			foreach (object material in _materials.CheckedItems) {
					materials[count++] = material;
			}
			return materials;
		}

		#endregion

		#region Event handlers

		private void HandleDeleteClick(object sender, System.EventArgs e) {
			// Setting OK before closing lets the caller tell a confirmed delete from Cancel, whose
			// button returns DialogResult.Cancel.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void HandleItemChecked(object sender, System.Windows.Forms.ItemCheckEventArgs e) {
			//	can't read the values here...item is not checked yet, so start a timer
			_timer.Start();
		}

		/// <summary>
		/// By the time this tick runs, the pending check change has been applied, so the count
		/// below is accurate.
		/// </summary>
		private void HandleTimerTick(object sender, System.EventArgs e) {
			_timer.Stop();				//	one shot

			//	all done with the single item - enable the delete button
			_delete.Enabled = GetSelectedMaterials().Length > 0;
		}
		#endregion

		/// <summary>
		/// Each SetItemCheckState call raises ItemCheck, so these changes also reach the timer
		/// path.
		/// </summary>
		private void SetAllCheckedState(CheckState state) {
			int count = _materials.Items.Count;
			for (int i = 0; i < count; i++) 
			{
				_materials.SetItemCheckState(i, state);
			}
		}

		private void HandleCheckAllClick(object sender, System.EventArgs e) 
		{
			// The loop finishes before any timer tick can run, so checking every item ends in one
			// Delete-button update.
			SetAllCheckedState(CheckState.Checked);
		}
}
}
