using System.ComponentModel;
using System.Windows.Forms;

namespace TordaRia.Wizard
{
	/// <summary>
	/// Base class for interior pages: the wizard shows their title and description
	/// in its top panel, and gives them a reference back to itself.
	/// </summary>
	public class InteriorStepBase : StepBase
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Hidden from the designer and not serialized, so it stays null until assigned at run
		/// time.
		/// </summary>
		private TordaRia.Obvotra.MaterialSelectionWizard _wizard;
		private string _stepTitle = string.Empty;
		private string _stepDescription = string.Empty;

		public InteriorStepBase()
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
		/// The wizard this step belongs to.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TordaRia.Obvotra.MaterialSelectionWizard Wizard
		{
			get { return this._wizard; }
			set { this._wizard = value; }
		}

		/// <summary>
		/// The title the wizard shows above this step.
		/// </summary>
		[DefaultValue("")]
		public string StepTitle
		{
			get { return this._stepTitle; }
			set { this._stepTitle = value; }
		}

		/// <summary>
		/// The description the wizard shows under the title of this step.
		/// </summary>
		[DefaultValue("")]
		public string StepDescription
		{
			get { return this._stepDescription; }
			set { this._stepDescription = value; }
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Hides the inherited description label, since an interior page's text comes from
		/// StepTitle and StepDescription, and marks the page as an interior page.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// _description
			// 
			this._description.Visible = false;
			// 
			// InteriorStepBase
			// 
			this.Name = "InteriorStepBase";
			this.PageLayout = TordaRia.Wizard.PageLayout.InteriorPage;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
