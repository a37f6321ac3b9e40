/*
 * Runs a wizard as a form whose steps are user controls, kept in a name-keyed table and stacked
 * hidden in the fill panel. On load it raises LoadSteps so a handler can call AddStep, then shows
 * the step named by FirstStepName. Back and Next move by each step's neighbour names; Next first
 * raises the step's ValidateStep and closes the form when there is no next name. Closing asks the
 * user while AllowClose is Ask.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TordaRia.Wizard
{
	/// <summary>
	/// A wizard form: a side panel for exterior pages, a top panel with the title and
	/// description of interior pages, the panel holding the steps, and Back/Next/Cancel.
	/// </summary>
	/// <remarks>
	/// The steps are added in the <see cref="LoadSteps"/> event, which is raised before the
	/// first step shows. Next and Back follow each step's NextStepName and PreviousStepName.
	/// </remarks>
	public class WizardBase : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Panel _sidePanel;
		protected System.Windows.Forms.Panel _wizardTop;
		protected System.Windows.Forms.Label _title;
		protected System.Windows.Forms.Label _stepDescription;
		protected System.Windows.Forms.Panel _panelStep;
		protected System.Windows.Forms.Panel _bottomPanel;
		protected System.Windows.Forms.Button _back;
		protected System.Windows.Forms.Button _next;
		protected System.Windows.Forms.Button _cancel;
		private System.Windows.Forms.PictureBox _sideBarLogo;
		private TordaRia.Wizard.EtchedLine _topLine;
		private TordaRia.Wizard.EtchedLine _bottomLine;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Maps each step name to its StepBase. String keys compare case-sensitively, and a
		/// repeated name throws in AddStep.
		/// </summary>
		private Hashtable _steps = new Hashtable();
		/// <summary>
		/// Null until OnLoad shows the first step; the button handlers read it.
		/// </summary>
		private StepBase _currentStep;
		private string _firstStepName = string.Empty;
		private AllowClose _allowClose = AllowClose.Ask;

		/// <summary>
		/// Raised once, before the first step shows: the place to call <see cref="AddStep"/>.
		/// </summary>
		public event EventHandler LoadSteps;

		public WizardBase()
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
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._sidePanel = new System.Windows.Forms.Panel();
			this._sideBarLogo = new System.Windows.Forms.PictureBox();
			this._wizardTop = new System.Windows.Forms.Panel();
			this._title = new System.Windows.Forms.Label();
			this._stepDescription = new System.Windows.Forms.Label();
			this._topLine = new TordaRia.Wizard.EtchedLine();
			this._panelStep = new System.Windows.Forms.Panel();
			this._bottomPanel = new System.Windows.Forms.Panel();
			this._bottomLine = new TordaRia.Wizard.EtchedLine();
			this._back = new System.Windows.Forms.Button();
			this._next = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this._sidePanel.SuspendLayout();
			this._wizardTop.SuspendLayout();
			this._bottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _sidePanel
			// 
			this._sidePanel.BackColor = System.Drawing.Color.White;
			this._sidePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._sidePanel.Controls.Add(this._sideBarLogo);
			this._sidePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this._sidePanel.Location = new System.Drawing.Point(0, 0);
			this._sidePanel.Name = "_sidePanel";
			this._sidePanel.Size = new System.Drawing.Size(164, 694);
			this._sidePanel.TabIndex = 3;
			// 
			// _sideBarLogo
			// 
			this._sideBarLogo.BackColor = System.Drawing.Color.Transparent;
			this._sideBarLogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._sideBarLogo.Location = new System.Drawing.Point(0, 630);
			this._sideBarLogo.Name = "_sideBarLogo";
			this._sideBarLogo.Size = new System.Drawing.Size(164, 64);
			this._sideBarLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._sideBarLogo.TabStop = false;
			// 
			// _wizardTop
			// 
			this._wizardTop.BackColor = System.Drawing.Color.White;
			this._wizardTop.Controls.Add(this._title);
			this._wizardTop.Controls.Add(this._stepDescription);
			this._wizardTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._wizardTop.Location = new System.Drawing.Point(0, 0);
			this._wizardTop.Name = "_wizardTop";
			this._wizardTop.Size = new System.Drawing.Size(1016, 64);
			this._wizardTop.TabIndex = 2;
			// 
			// _title
			// 
			this._title.AutoSize = true;
			this._title.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this._title.Location = new System.Drawing.Point(16, 8);
			this._title.Name = "_title";
			this._title.Size = new System.Drawing.Size(78, 20);
			this._title.TabIndex = 0;
			// 
			// _stepDescription
			// 
			this._stepDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._stepDescription.Location = new System.Drawing.Point(40, 28);
			this._stepDescription.Name = "_stepDescription";
			this._stepDescription.Size = new System.Drawing.Size(936, 32);
			this._stepDescription.TabIndex = 1;
			// 
			// _topLine
			// 
			this._topLine.Dock = System.Windows.Forms.DockStyle.Top;
			this._topLine.Location = new System.Drawing.Point(0, 64);
			this._topLine.Name = "_topLine";
			this._topLine.Size = new System.Drawing.Size(1016, 2);
			this._topLine.TabIndex = 1;
			// 
			// _panelStep
			// 
			this._panelStep.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelStep.Location = new System.Drawing.Point(0, 66);
			this._panelStep.Name = "_panelStep";
			this._panelStep.Size = new System.Drawing.Size(1016, 628);
			this._panelStep.TabIndex = 0;
			// 
			// _bottomPanel
			// 
			this._bottomPanel.Controls.Add(this._bottomLine);
			this._bottomPanel.Controls.Add(this._cancel);
			this._bottomPanel.Controls.Add(this._back);
			this._bottomPanel.Controls.Add(this._next);
			this._bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._bottomPanel.Location = new System.Drawing.Point(0, 694);
			this._bottomPanel.Name = "_bottomPanel";
			this._bottomPanel.Size = new System.Drawing.Size(1016, 40);
			this._bottomPanel.TabIndex = 4;
			// 
			// _bottomLine
			// 
			this._bottomLine.Dock = System.Windows.Forms.DockStyle.Top;
			this._bottomLine.Location = new System.Drawing.Point(0, 0);
			this._bottomLine.Name = "_bottomLine";
			this._bottomLine.Size = new System.Drawing.Size(1016, 2);
			this._bottomLine.TabIndex = 3;
			// 
			// _back
			// 
			this._back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._back.Location = new System.Drawing.Point(824, 8);
			this._back.Name = "_back";
			this._back.Size = new System.Drawing.Size(88, 26);
			this._back.TabIndex = 1;
			this._back.Text = "< &Back";
			this._back.Click += new System.EventHandler(this.HandleBackClick);
			// 
			// _next
			// 
			this._next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._next.Location = new System.Drawing.Point(920, 8);
			this._next.Name = "_next";
			this._next.Size = new System.Drawing.Size(88, 26);
			this._next.TabIndex = 0;
			this._next.Text = "&Next >";
			this._next.Click += new System.EventHandler(this.HandleNextClick);
			// 
			// _cancel
			// 
			this._cancel.Location = new System.Drawing.Point(8, 8);
			this._cancel.Name = "_cancel";
			this._cancel.Size = new System.Drawing.Size(88, 26);
			this._cancel.TabIndex = 2;
			this._cancel.Text = "Cancel";
			this._cancel.Click += new System.EventHandler(this.HandleCancelClick);
			// 
			// WizardBase
			// 
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.Controls.Add(this._panelStep);
			this.Controls.Add(this._topLine);
			this.Controls.Add(this._wizardTop);
			this.Controls.Add(this._sidePanel);
			this.Controls.Add(this._bottomPanel);
			this.Name = "WizardBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wizard";
			this._sidePanel.ResumeLayout(false);
			this._wizardTop.ResumeLayout(false);
			this._bottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// The picture filling the side panel of exterior pages.
		/// </summary>
		public Image SideBarImage
		{
			get { return this._sidePanel.BackgroundImage; }
			set { this._sidePanel.BackgroundImage = value; }
		}

		/// <summary>
		/// The logo at the foot of the side panel.
		/// </summary>
		public Image SideBarLogo
		{
			get { return this._sideBarLogo.Image; }
			set
			{
				this._sideBarLogo.Image = value;
				if (value != null)
				{
					// The logo box is docked to the bottom, so matching its height to the image
					// keeps the whole picture visible. A null image leaves the last height.
					this._sideBarLogo.Height = value.Height;
				}
			}
		}

		/// <summary>
		/// Whether the Back button is shown at all.
		/// </summary>
		[DefaultValue(true)]
		public bool BackVisible
		{
			get { return this._back.Visible; }
			set { this._back.Visible = value; }
		}

		/// <summary>
		/// Whether the current step lets the user press Next (or Finish).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NextEnabled
		{
			get { return this._next.Enabled; }
			set { this._next.Enabled = value; }
		}

		/// <summary>
		/// The name of the step shown when the wizard opens.
		/// </summary>
		[DefaultValue("")]
		public string FirstStepName
		{
			get { return this._firstStepName; }
			set { this._firstStepName = value; }
		}

		/// <summary>
		/// Whether closing the wizard before its end asks the user first.
		/// </summary>
		[DefaultValue(AllowClose.Ask)]
		public AllowClose AllowClose
		{
			get { return this._allowClose; }
			set { this._allowClose = value; }
		}

		/// <summary>
		/// The steps by name.
		/// </summary>
		[Browsable(false)]
		public IDictionary Steps
		{
			get { return this._steps; }
		}

		#endregion

		#region Steps

		/// <summary>
		/// Adds a step under the name other steps use to lead to it.
		/// </summary>
		public void AddStep(string name, StepBase step)
		{
			// Each step is hidden when added, so only MoveToStep makes one visible.
			step.Dock = DockStyle.Fill;
			step.Visible = false;
			this._panelStep.Controls.Add(step);
			this._steps.Add(name, step);
		}

		public StepBase GetStep(string name)
		{
			return this._steps[name] as StepBase;
		}

		private static bool HasName(string name)
		{
			return name != null && name.Length > 0;
		}

		/// <summary>
		/// Hides the current step and shows the named one, with the title, description,
		/// panels and buttons that belong to it, then raises its ShowStep.
		/// </summary>
		private void MoveToStep(string name, StepDirection direction)
		{
			// The name must belong to an added step: for an unknown or empty name GetStep returns
			// null, and the PageLayout read below throws.
			StepBase step = this.GetStep(name);

			if (this._currentStep != null)
			{
				this._currentStep.Visible = false;
			}
			this._currentStep = step;

			// An ExteriorPage step shows the side panel and hides the top panel and its line. An
			// InteriorPage step does the reverse.
			this._sidePanel.Visible = step.PageLayout == PageLayout.ExteriorPage;
			this._wizardTop.Visible = step.PageLayout == PageLayout.InteriorPage;
			this._topLine.Visible = step.PageLayout == PageLayout.InteriorPage;

			InteriorStepBase interiorStep = step as InteriorStepBase;
			// Only interior step classes carry a title and description; for other steps the labels
			// keep their earlier text.
			if (interiorStep != null)
			{
				this._title.Text = interiorStep.StepTitle;
				this._stepDescription.Text = interiorStep.StepDescription;
			}

			// An empty PreviousStepName disables Back, and an empty NextStepName turns Next into
			// Finish, which HandleNextClick treats as the end.
			this._back.Enabled = HasName(step.PreviousStepName);
			this._next.Text = HasName(step.NextStepName) ? "&Next >" : "&Finish";
			// Next is re-enabled before ShowStep is raised, so a ShowStep handler can disable it
			// again for its step.
			this.NextEnabled = true;

			step.Visible = true;
			step.OnShowStep(new ShowStepEventArgs(direction));
		}

		#endregion

		#region Event Handlers

		protected virtual void OnLoadSteps(EventArgs e)
		{
			if (this.LoadSteps != null)
			{
				this.LoadSteps(this, e);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			// Steps are loaded before the base Load handlers and before the first MoveToStep,
			// which needs FirstStepName to name a loaded step.
			this.OnLoadSteps(EventArgs.Empty);
			base.OnLoad(e);
			this.MoveToStep(this._firstStepName, StepDirection.InitialStep);
		}

		private void HandleNextClick(object sender, EventArgs e)
		{
			CancelEventArgs args = new CancelEventArgs();
			// If a ValidateStep handler sets Cancel, the current step stays and the wizard neither
			// moves on nor closes.
			this._currentStep.OnValidateStep(args);
			if (args.Cancel)
			{
				return;
			}

			if (HasName(this._currentStep.NextStepName))
			{
				this.MoveToStep(this._currentStep.NextStepName, StepDirection.NextStep);
			}
			else
			{
				// Switching to AlwaysAllow before Close makes OnClosing skip the question, so
				// Finish closes without asking.
				this.AllowClose = AllowClose.AlwaysAllow;
				this.Close();
			}
		}

		private void HandleBackClick(object sender, EventArgs e)
		{
			this.MoveToStep(this._currentStep.PreviousStepName, StepDirection.PreviousStep);
		}

		private void HandleCancelClick(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.AllowClose == AllowClose.Ask)
			{
				// Only a Yes answer lets the close go on. For any AllowClose other than Ask, the
				// form closes without asking.
				e.Cancel = MessageBox.Show(this, "Do you want to leave the wizard?", this.Text,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
			}
			base.OnClosing(e);
		}

		#endregion
	}
}
