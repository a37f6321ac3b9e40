/*
 * Base class for exterior wizard steps. It sets the page layout to ExteriorPage and makes the step
 * and its inherited description label white. The description label is 308 by 48.
 */
using System.Windows.Forms;

namespace TordaRia.Wizard
{
	/// <summary>
	/// Base class for exterior pages.
	/// </summary>
	public class ExteriorStepBase : StepBase
	{
		private System.ComponentModel.IContainer components = null;

		public ExteriorStepBase()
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
			this.SuspendLayout();
			// 
			// _description
			// 
			this._description.BackColor = System.Drawing.Color.White;
			this._description.Size = new System.Drawing.Size(308, 48);
			// 
			// BaseExteriorStep
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._description});
			this.Name = "BaseExteriorStep";
			this.PageLayout = TordaRia.Wizard.PageLayout.ExteriorPage;
			this.Size = new System.Drawing.Size(324, 313);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
