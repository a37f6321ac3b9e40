using System.ComponentModel;
using System.Windows.Forms;

namespace TordaRia.Wizard
{
	/// <summary>
	/// Base class for every page of a wizard: its description, its layout and
	/// the names of the steps before and after it.
	/// </summary>
	public class StepBase : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Protected so derived steps can hide or change it; InteriorStepBase hides it.
		/// </summary>
		protected System.Windows.Forms.Label _description;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// These initial values match the DefaultValue attributes below, so the designer writes
		/// only values that differ.
		/// </summary>
		private PageLayout _pageLayout = PageLayout.InteriorPage;
		private string _nextStepName = string.Empty;
		private string _previousStepName = string.Empty;

		/// <summary>
		/// Raised before the wizard moves on to the next step; setting Cancel keeps this step.
		/// </summary>
		public event CancelEventHandler ValidateStep;

		/// <summary>
		/// Raised each time the wizard shows this step.
		/// </summary>
		public event ShowStepEventHandler ShowStep;

		public StepBase()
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

		#region Properties

		/// <summary>
		/// Whether the wizard shows this step as an exterior (side bar) or interior (title bar) page.
		/// </summary>
		[DefaultValue(PageLayout.InteriorPage)]
		public PageLayout PageLayout
		{
			get { return this._pageLayout; }
			set { this._pageLayout = value; }
		}

		/// <summary>
		/// The name of the step the Next button leads to; empty on the last step.
		/// </summary>
		[DefaultValue("")]
		public string NextStepName
		{
			get { return this._nextStepName; }
			set { this._nextStepName = value; }
		}

		/// <summary>
		/// The name of the step the Back button leads to; empty on the first step.
		/// </summary>
		[DefaultValue("")]
		public string PreviousStepName
		{
			get { return this._previousStepName; }
			set { this._previousStepName = value; }
		}

		#endregion

		#region Events raised by the wizard

		/// <summary>
		/// Overrides can act before or instead of the handlers; a handler that sets e.Cancel keeps
		/// the wizard on this step.
		/// </summary>
		protected internal virtual void OnValidateStep(CancelEventArgs e)
		{
			if (this.ValidateStep != null)
			{
				this.ValidateStep(this, e);
			}
		}

		/// <summary>
		/// Runs the handlers each time the step is shown; overrides should call the base to keep
		/// them running.
		/// </summary>
		protected internal virtual void OnShowStep(ShowStepEventArgs e)
		{
			if (this.ShowStep != null)
			{
				this.ShowStep(this, e);
			}
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this._description = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _description
			// 
			this._description.Dock = System.Windows.Forms.DockStyle.Top;
			this._description.Location = new System.Drawing.Point(0, 0);
			this._description.Name = "_description";
			this._description.Size = new System.Drawing.Size(150, 48);
			this._description.TabIndex = 0;
			// 
			// StepBase
			// 
			this.Controls.Add(this._description);
			this.Name = "StepBase";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
