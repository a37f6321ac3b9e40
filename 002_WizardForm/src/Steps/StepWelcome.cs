/*
 * Builds the wizard's first page: a bold title docked at the top, the inherited description text,
 * and a bulleted list of the eight wizard steps filling the rest. NextStepName sends Next to the
 * agency-information step.
 */
using System.Windows.Forms;

namespace TordaRia.Obvotra.Steps
{
	/// <summary>
	/// The first page of the wizard: what the tool does and the steps it walks through.
	/// </summary>
	public class StepWelcome : TordaRia.Wizard.ExteriorStepBase
	{
		private System.Windows.Forms.Label _title;
		private TordaRia.Wizard.BulletList _stepList;
		private System.ComponentModel.IContainer components = null;

		public StepWelcome()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this._title = new System.Windows.Forms.Label();
			this._stepList = new TordaRia.Wizard.BulletList();
			this.SuspendLayout();
			// 
			// _description
			// 
			this._description.Name = "_description";
			this._description.Size = new System.Drawing.Size(808, 96);
			this._description.Text = "This tool helps an agency choose the snow and ice control material that best suits" +
				" a maintenance area. It scores the candidate materials on cost, performance, envi" +
				"ronmental impact and infrastructure impact, from what you enter in the following" +
				" steps, recommends the best-scoring material and writes a report.";
			// 
			// _title
			// 
			this._title.Dock = System.Windows.Forms.DockStyle.Top;
			this._title.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._title.Location = new System.Drawing.Point(16, 16);
			this._title.Name = "_title";
			this._title.Size = new System.Drawing.Size(808, 56);
			this._title.TabIndex = 1;
			this._title.Text = "Welcome to the Snow and Ice Control Material Selection Tool";
			// 
			// _stepList
			// 
			this._stepList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._stepList.Items.AddRange(new string[] {
				"Agency and temperature information",
				"Agency objectives and their priorities",
				"Snow and ice control strategy",
				"Maintenance area conditions",
				"Material information",
				"Phase data",
				"Summary and recommendations",
				"Final report"});
			this._stepList.Location = new System.Drawing.Point(16, 168);
			this._stepList.Name = "_stepList";
			this._stepList.Size = new System.Drawing.Size(808, 240);
			this._stepList.TabIndex = 2;
			this._stepList.Text = "The wizard walks through these steps; click Next to begin.";
			// 
			// StepWelcome
			// 
			this.Controls.Add(this._stepList);
			this.Controls.Add(this._title);
			this.DockPadding.All = 16;
			this.Name = "StepWelcome";
			this.NextStepName = "StepAgencyInformation";
			this.Size = new System.Drawing.Size(840, 424);
			this.Controls.SetChildIndex(this._stepList, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
