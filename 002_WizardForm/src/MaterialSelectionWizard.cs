/*
 * Hosts the material-selection wizard as the application's main form: it registers the nine wizard
 * pages under string keys and then acts as the single point through which pages read each other's
 * data. During the base class's LoadSteps event each page is added, interior pages get a
 * back-reference to this form, and the phase-data page's MP-calculated event is routed to the
 * materials page. The typed accessors fetch pages by the same keys used at registration, so the
 * data members just forward to whichever page owns the value. Resize and Load handlers adjust the
 * footer logo and the side panel once designer setup has run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;


using TordaRia.Obvotra.Data;
using TordaRia.Wizard;
using TordaRia.Obvotra.Steps;
using TordaRia.Obvotra.Steps.Images;

namespace TordaRia.Obvotra
{
	/// <summary>
	/// Wizard form built on WizardBase; the pages, navigation buttons and panels it references
	/// (_back, _next, _bottomPanel, _sidePanel, Steps, AddStep, GetStep) come from the base class.
	/// </summary>
	public class MaterialSelectionWizard : WizardBase
	{
		/// <summary>
		/// Footer label in the bottom panel that shows the small logo image; it is re-centred
		/// horizontally whenever the form resizes.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel _footerLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Runs designer setup first because the footer label and the base panels it configures
		/// must exist before images are assigned to them.
		/// </summary>
		public MaterialSelectionWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Bitmap(Type, string) loads an embedded manifest resource whose name is scoped by the
            // namespace of WizardImages, so each resource name is the constant plus its file
            // extension.
            SideBarImage = new Bitmap(typeof(TordaRia.Obvotra.Steps.Images.WizardImages), WizardImages.WizardSide + ".jpg");
            SideBarLogo = new Bitmap(typeof(TordaRia.Obvotra.Steps.Images.WizardImages), WizardImages.Logo + ".jpg");

            // Only valid after InitializeComponent, since _footerLabel is created there and would
            // otherwise be null.
            _footerLabel.Appearance.Image = new Bitmap(typeof(TordaRia.Obvotra.Steps.Images.WizardImages), WizardImages.LogoSmall + ".jpg"); 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called from Dispose(), not from a
			// finalizer, following the standard dispose pattern.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// Always reaches the base class so the wizard's own controls are released too.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-generated layout for a 1016 by 734 client area; it also sets FirstStepName to
		/// "StepWelcome", which must match a key registered in HandleLoadSteps, and wires the
		/// Resize, Load and LoadSteps handlers at the end.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			this._footerLabel = new Infragistics.Win.Misc.UltraLabel();
			this._bottomPanel.SuspendLayout();
			this._wizardTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// _back
			// 
			this._back.Location = new System.Drawing.Point(824, 8);
			this._back.Name = "_back";
			// 
			// _bottomPanel
			// 
			this._bottomPanel.Controls.Add(this._footerLabel);
			this._bottomPanel.Location = new System.Drawing.Point(0, 694);
			this._bottomPanel.Name = "_bottomPanel";
			this._bottomPanel.Size = new System.Drawing.Size(1016, 40);
			this._bottomPanel.Controls.SetChildIndex(this._footerLabel, 0);
			this._bottomPanel.Controls.SetChildIndex(this._cancel, 0);
			this._bottomPanel.Controls.SetChildIndex(this._back, 0);
			this._bottomPanel.Controls.SetChildIndex(this._next, 0);
			// 
			// _panelStep
			// 
			this._panelStep.BackColor = System.Drawing.SystemColors.Control;
			this._panelStep.DockPadding.All = 8;
			this._panelStep.Name = "_panelStep";
			this._panelStep.Size = new System.Drawing.Size(1016, 628);
			// 
			// _sidePanel
			// 
			this._sidePanel.Name = "_sidePanel";
			// 
			// _wizardTop
			// 
			this._wizardTop.Name = "_wizardTop";
			this._wizardTop.Size = new System.Drawing.Size(1016, 64);
			// 
			// _stepDescription
			// 
			this._stepDescription.Name = "_stepDescription";
			this._stepDescription.Size = new System.Drawing.Size(936, 32);
			// 
			// _cancel
			// 
			this._cancel.Name = "_cancel";
			// 
			// _next
			// 
			this._next.Location = new System.Drawing.Point(920, 8);
			this._next.Name = "_next";
			// 
			// _title
			// 
			this._title.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._title.Name = "_title";
			this._title.Size = new System.Drawing.Size(78, 20);
			// 
			// _footerLabel
			// 
			appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
			this._footerLabel.Appearance = appearance13;
			this._footerLabel.Location = new System.Drawing.Point(412, 8);
			this._footerLabel.Name = "_footerLabel";
			this._footerLabel.Size = new System.Drawing.Size(250, 25);
			this._footerLabel.TabIndex = 13;
			this._footerLabel.Text = "Example Engineering Inc.";
			// 
			// MaterialSelectionWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
			this.BackVisible = true;
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.FirstStepName = "StepWelcome";
			this.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "MaterialSelectionWizard";
			this.Text = "NCHRP Project 6-16 - Snow and Ice Control Material Selection Tool";
			this.Resize += new System.EventHandler(this.HandleResize);
			this.Load += new System.EventHandler(this.HandleLoad);
			this.LoadSteps += new System.EventHandler(this.HandleLoadSteps);
			this._bottomPanel.ResumeLayout(false);
			this._wizardTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Windows Forms requires the STAThread attribute on this entry point; Run blocks until
			// the wizard form closes.
			Application.Run(new MaterialSelectionWizard());
		}

        /// <summary>
        /// Registers every page under a string key; those keys must stay identical to the ones used
        /// by the accessor properties below, or GetStep returns nothing and the typed accessors
        /// yield null.
        /// </summary>
        private void HandleLoadSteps(object sender, EventArgs e)
		{
			// Registration order here is the insertion order into Steps; navigation starts from
			// FirstStepName rather than from this order.
			AddStep("StepWelcome", new StepWelcome());
			AddStep("StepAgencyInformation", new StepAgencyInformation());
			AddStep("StepObjectives", new StepObjectives());
			AddStep("StepStrategy", new StepStrategy());
            AddStep("StepMaintenanceArea", new StepMaintenanceArea());
			AddStep("StepMaterials", new StepMaterials());
			AddStep("StepPhaseData", new StepPhaseData());
			AddStep("StepSummary", new StepSummary());
			AddStep("StepReport", new StepReport());

            //give each step a reference back to us

            foreach(System.Collections.DictionaryEntry item in Steps )
            {
                
               // The "as" cast skips any page that does not derive from InteriorStepBase, so such
               // pages never receive the Wizard back-reference.
               InteriorStepBase step = item.Value as InteriorStepBase;

                if ( step != null)
                {
                    // Gives each interior page a way back to this form so it can read other pages'
                    // data through the public members below.
                    step.Wizard = this;
                }
            }

            //  respond to PhaseDataStep's event notification CandidateMaterialMPCalulated event
            PhaseDataStep.CandidateMaterialMPCalculated += new StepPhaseData.CandiateMaterialMPCalculatedEventHandler(HandlePhaseDataStepCandidateMaterialMPCalculated);
		}

		/// <summary>
		/// Builds a transparent label holding the vertical wordmark image and docks it to the left
		/// of the side panel.
		/// </summary>
		private void HandleLoad(object sender, EventArgs e)
		{
            // The label is owned by the side panel's control collection once added, so it is
            // disposed with the form.
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            System.Drawing.Bitmap words = new Bitmap(typeof(TordaRia.Obvotra.Steps.Images.WizardImages),
                WizardImages.ObvotraWordsVertical + ".png");

            label.BackColor = Color.Transparent;
            label.Image = words;
            // Width matches the image so the docked label is exactly as wide as the artwork; the
            // image's height is not applied.
            label.Width = words.Width;
            label.Dock = DockStyle.Left;

            _sidePanel.Controls.Add(label);
            // Eight pixels of left padding push the docked label away from the panel edge.
            _sidePanel.DockPadding.Left = 8;
		}

        /// <summary>
        /// Exposes the objectives page's dataset so other pages can read it through the wizard.
        /// </summary>
        public ObjectivesDataset Objectives
        {
            get { return ObjectivesStep.Objectives; }
        }

        public MaterialDataset Material
        {
            get { return MaterialsStep.MaterialData; }
        }

        #region ------------- PhaseDataStep -------------


        public MaintenanceDataset MaintenanceSummary
        {
            get { return MaintenanceAreaStep.MaintenanceSummary; }
        }

        /// <summary>
        /// Get the MP (OAT) value for a given Material at a given temperature
        /// </summary>
        public double GetMPForMaterialAtTemperature(MaterialInformation material, double temperatureInFarenheit)
        {
            // The material's ToString() result is used as the lookup key, so it must produce the
            // same key the phase-data page stores MP values under.
            return GetMPForMaterialAtTemperature(material.ToString(), temperatureInFarenheit);
        }

        public double GetMPForMaterialAtTemperature(string materialKey, double temperatureInFarenheit)
        {
            // The phase-data page owns the MP tables; this only forwards the key and Fahrenheit
            // temperature.
            return this.PhaseDataStep.GetMPForMaterialAtTemperature(materialKey, temperatureInFarenheit);
        }


        /// <summary>
        /// Get whether the application should consider the specified material too cold for
        /// use at the specified temperature.
        /// </summary>
        /// <param name="materialKey">key string for the material</param>
        /// <param name="temperatureInFarenheit">user entered temperature</param>
        /// <remarks>
        /// For the moment, this is defined as the material having a MP of 0 or less.
        /// This may change.
        /// </remarks>
        public bool IsTooCold(string materialKey, double temperatureInFarenheit)
        {
            // A material counts as too cold when its MP at the given temperature is zero or below,
            // so an MP of exactly 0 returns true and 0.5 returns false.
            return this.GetMPForMaterialAtTemperature(materialKey, temperatureInFarenheit) <= 0;
        }
        #endregion

        #region - Convenience Accessor Methods -

        /// <summary>
        /// Each accessor looks its page up by registration key and casts with "as", returning null
        /// if the key is missing or the page has a different type.
        /// </summary>
        StepObjectives ObjectivesStep
        {
            get { return GetStep("StepObjectives") as StepObjectives; }
        }

        StepAgencyInformation AgencyAndTemperatureStep
        {
            get { return GetStep("StepAgencyInformation") as StepAgencyInformation; }
        }

        StepMaterials MaterialsStep
        {
            get { return GetStep("StepMaterials") as StepMaterials; }
        }

        StepPhaseData PhaseDataStep
        {
            get { return GetStep("StepPhaseData") as StepPhaseData; }
        }

        StepMaintenanceArea MaintenanceAreaStep
        {
            get { return GetStep("StepMaintenanceArea") as StepMaintenanceArea; }
        }

        StepStrategy StrategyStep
        {
            get { return GetStep("StepStrategy") as StepStrategy; }
        }      

        StepSummary SummaryStep
        {
            get { return GetStep("StepSummary") as StepSummary; }
        }

        #endregion


        #region - Access to Data -



        #region - Objectives -

        #region - Objectives Step Data -

        public string AgencyName
        {
            // Agency and temperature fields are read live from that page on every call, so callers
            // see whatever the user has currently entered.
            get { return this.AgencyAndTemperatureStep.AgencyName; }
        }

        public string AgencyMaintenanceArea
        {
            get { return this.AgencyAndTemperatureStep.AgencyMaintenanceArea; }
        }

        public string AgencyAssesorName
        {
            get { return this.AgencyAndTemperatureStep.AgencyAssesorName; }
        }

        public DateTime AssessmentDate
        {
            get { return this.AgencyAndTemperatureStep.AssessmentDate; }
        }

        public string Street
        {
            get { return this.AgencyAndTemperatureStep.Street; }
        }

        public string City
        {
            get { return this.AgencyAndTemperatureStep.City; }
        }

        public string StateProvince
        {
            get { return this.AgencyAndTemperatureStep.StateProvince; }
        }

        public string ZipPostalCode
        {
            get { return this.AgencyAndTemperatureStep.ZipPostalCode; }
        }

        public string Country
        {
            get { return this.AgencyAndTemperatureStep.Country; }
        }

        public double Temperature
        {
            get { return this.AgencyAndTemperatureStep.Temperature; }
        }

        public TemperatureScale TempScale
        {
            get { return this.AgencyAndTemperatureStep.TempScale;  }
        }


        public TemperatureBasedOn TempBasedOn
        {
            get { return this.AgencyAndTemperatureStep.TempBasedOn; }
        }

        public int TempPercentile
        {
            // Returns the page's integer form of the percentile rather than its raw input.
            get { return this.AgencyAndTemperatureStep.TempPercentileAsInt;  }
        }

       #endregion

        #endregion

        #region - Materials Step Data -


        /// <summary>
        /// Forwarded to the materials page, which keeps the list of user-defined materials.
        /// </summary>
        public System.Collections.ArrayList GetUserDefinedMaterialList()
        {
            return this.MaterialsStep.GetUserDefinedMaterialList();
        }

        /// <summary>
        /// find the matrix value for a given material name
        /// </summary>
        public Matrix GetMatrixValueForMaterial(Material m )
        {
            return this.MaterialsStep.GetMatrixValueForMaterial( m );
        }

        public Matrix GetMatrixValueForMaterial( String materialName )
        {
            return this.MaterialsStep.GetMatrixValueForMaterial( materialName );
        }

        /// <summary>
        /// Get the Purity/Concentration for a given material name
        /// </summary>
        public double GetPurityConcentrationForMaterial(Material m)
        {
            return this.MaterialsStep.GetPurityConcentrationForMaterial(m);
        }

        public double GetPurityConcentrationForMaterial(String materialName)
        {
            return this.MaterialsStep.GetPurityConcentrationForMaterial(materialName);
        }

        public double GetEconomicScoreForMaterial(Material m)
        {
            return this.MaterialsStep.GetEconomicScoreForMaterial(m);
        }

        public double GetEconomicScoreForMaterial(String materialName)
        {
            return this.MaterialsStep.GetEconomicScoreForMaterial(materialName);
        }

        public double GetBCValueForMaterial(Material m)
        {
            return this.MaterialsStep.GetBCValueForMaterial(m);
        }

        /// <summary>
        /// return the BCValue for a user defined material
        /// </summary>
        /// <param name="userMaterialKey">string key for the material</param>
        public double GetBCValueForUserDefinedMaterial(string userMaterialKey)
        {
            // User-defined materials are addressed by string key rather than by a Material value.
            return this.MaterialsStep.GetBCValueForUserDefinedMaterial(userMaterialKey);
        }

        // other material related methods in phase data section
        // MaterialsStep is also used to notify other materials when material
        // data changes
        
        /// <summary>
        ///  recalculate economic score's with user modified values of OAT, etc.
        /// </summary>
        public void RecalculateAllWeightedEconomicScores()
        {
            // Recomputes the materials page's weighted economic scores so they reflect the user's
            // edited OAT and related values.
            this.MaterialsStep.RecalculateAllWeightedEconomicScores();
        }

        /// <summary>
        /// When the phase-data page reports a newly calculated MP for a candidate material, the
        /// materials page recalculates that one material's values by name.
        /// </summary>
        private void HandlePhaseDataStepCandidateMaterialMPCalculated(object sender, CandiateMaterialMPCalculatedEventArgs e)
        {
            this.MaterialsStep.RecalculateMaterialValues(e.CandidateMaterialName);
        }


        #endregion // -- End Materials Step Data --


        #region - Maintenance Area Step Data -
        /// <summary>
        /// Unlike most forwarders here, the four objective lookups check the page first and return
        /// NaN when it is not registered.
        /// </summary>
        public double GetObjectivePercent(Objective o)
        {
            StepObjectives step = this.ObjectivesStep;
            if (step == null) return double.NaN;

            return step.GetObjectiveAsPercent(o);
        }

        public double GetObjectiveValue(Objective o)
        {
            StepObjectives step = this.ObjectivesStep;
            if (step == null) return double.NaN;

            return step.GetObjectiveValue(o);
        }

        public double GetOperationalObjectivePercent(OperationalObjective o)
        {
            StepObjectives step = this.ObjectivesStep;
            if (step == null) return double.NaN;

            return step.GetOperationalObjectiveAsPercent(o);
        }

        public double GetOperationalObjectiveValue(OperationalObjective o)
        {
            StepObjectives step = this.ObjectivesStep;
            if (step == null) return double.NaN;

            return step.GetOperationalObjectiveValue(o);
        }

        /// <summary>
        /// Each of these properties is a fixed-argument shortcut to the percent lookup above, so
        /// each can also yield NaN.
        /// </summary>
        public double OperationalObjectiveAirQualityPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.AirQuality); }
        }

        public double OperationalObjectiveAquaticLifePercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.AquaticLife); }
        }

        public double OperationalObjectiveConcreteCorrosionPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.ConcreteCorrosion); }
        }

        public double OperationalObjectiveConcreteDegrationPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.ConcreteDegration); }
        }

        public double OperationalObjectiveDrinkingWaterPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.DrinkingWater); }
        }

        public double OperationalObjectiveMetalInfrastructurePercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.MetalInfrastructure); }
        }

        public double OperationalObjectiveSoilPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.Soil); }
        }

        public double OperationalObjectiveTerrestrialFaunaPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.TerrestrialFauna); }
        }

        public double OperationalObjectiveVegetationPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.Vegetation); }
        }

        public double OperationalObjectiveVehiclesPercent
        {
            get { return this.GetOperationalObjectivePercent(OperationalObjective.Vehicles); }
        }

        public double ObjectiveCostPercent
        {
            get { return this.GetObjectivePercent(Objective.Cost); }
        }

        public double ObjectiveEnvironmentalImpactPercent
        {
            get { return this.GetObjectivePercent(Objective.EnvironmentalImpact); }
        }

        public double ObjectiveInfrastructureImpactPercent
        {
            get { return this.GetObjectivePercent(Objective.InfrastructureImpact); }
        }

        public double ObjectivePerformancePercent
        {
            get { return this.GetObjectivePercent(Objective.Performance); }
        }

        /// <summary>
        /// The Material overload reads from the maintenance-area page.
        /// </summary>
        public double GetEnvironmentalScoreForMaterial(Material m)
        {
            return this.MaintenanceAreaStep.GetEnvironmentalScoreForMaterial(m);
        }

        public double GetEnvironmentalScoreForMaterial(string materialName)
        {
            // The string overload reads from the summary page rather than the maintenance-area
            // page.
            return this.SummaryStep.GetEnvironmentalScoreForMaterial(materialName);
        }

        public double GetInfrastructureScoreForMaterial(Material m)
        {
            return this.MaintenanceAreaStep.GetInfrastructureScoreForMaterial(m);
        }

        public double GetInfrastructureScoreForMaterial(string materialName)
        {
            return this.SummaryStep.GetInfrastructureScoreForMaterial(materialName);
        }

        /// <summary>
        /// Returns the maintenance-area page's collection of weighted environmental scores as it
        /// stands at call time.
        /// </summary>
        public System.Collections.ICollection GetEnviromentalWeightedScoreValues()
        {
            return this.MaintenanceAreaStep.GetEnviromentalWeightedScoreValues();
        }

        public System.Collections.ICollection GetInfrastructureWeightedScoreValues()
        {
            return this.MaintenanceAreaStep.GetInfrastructureWeightedScoreValues();
        }

        #endregion // -- End Maintance Area Step Data --


        #region - Strategy Step Data -

        /// <summary>
        /// The strategy the user selected. This property calls the Strategy
        /// Step to get the Strategy item.
        /// </summary>
        public Strategy SelectedStrategy
        {
            get 
            {
                return this.StrategyStep.SelectedStrategy;  
            }
        }

        /// <summary>
        /// Forwarded to the strategy page, which holds the user's choice.
        /// </summary>
        public StrategyType SelectedStrategyType
        {
             get 
            {
                return this.StrategyStep.SelectedStrategyType;  
            }
        }

        /// <summary>
        /// return the <see cref="Material"/>s that are relevant for the current maintenance
        /// </summary>
        /// <remarks>
        /// the Material for solid or liquid is returned, the Material for Pretreated Solid
        /// depends on the Pretreator chosen, and can be the same as, or different from the
        /// selected solid or liquid Material.
        /// </remarks>
        /// <seealso cref="MaterialEvaluationEntry"/>
        /// <seealso cref="StrategyEvaluationEntry"/>
        /// <seealso cref="Material"/>
        public Material[] GetMaterialsForAssesment()
        {
            // Asks the strategy page for the materials to assess under the selected strategy.
            return this.StrategyStep.GetMaterialsForAssesment();
        }

        #endregion // -- End Strategy Step Data --


        #region - Summary Step Data -

        public double GetFinalProductScoreForMaterial(Material m)
        {
            // Final product scores are computed and held by the summary page; the overloads differ
            // only in how the material is identified.
            return this.SummaryStep.GetFinalProductScoreForMaterial(m);
        }

        public double GetFinalProductScoreForMaterial(string materialName)
        {
            return this.SummaryStep.GetFinalProductScoreForMaterial(materialName);
        }

        public string GetFormattedFinalProductScoreForMaterial(Material m, string formatString)
        {
            // Formatting is done by the summary page using the supplied format string.
            return this.SummaryStep.GetFormattedFinalProductScoreForMaterial(m, formatString);
        }

        public string GetFormattedFinalProductScoreForMaterial(string materialName, string formatString)
        {
            return this.SummaryStep.GetFormattedFinalProductScoreForMaterial(materialName, formatString);
        }

        /// <summary>
        /// Retrieve a summary string describing the materials, strategy, and 
        /// winning product
        /// </summary>
        /// <remarks>
        /// This method is intended for use by the ReportStep only.
        /// </remarks>
        public string GetRecommendation()
        {
            // Forwarded to the summary page.
            return this.SummaryStep.GetRecommendation();
        }

        #endregion // -- End Summary Step Data --

        #endregion // --- End Access to Data ---

        #region ----------------- Resource API -----------------
        /// <summary>
        /// Thin wrappers over StringResources so wizard pages can look up localized text through
        /// the form.
        /// </summary>
        protected internal string ResourceString(string resourceName)
        {
            return StringResources.ResourceString(resourceName);
        }

        protected internal bool ResourceStringExists(string resourceName)
        {
            return StringResources.ResourceStringExists(resourceName);
        }

        protected internal string ResourceString(string resourceName, params object[] formatArgs)
        {
            // The params overload passes formatArgs on for the resource string to be formatted
            // with.
            return StringResources.ResourceString(resourceName, formatArgs);
        }

        #endregion

        #region - Center Label -

        private void HandleResize(object sender, EventArgs e)
        {
            // Centres the label on the form's outer width: with Width 1016 and label width 250,
            // Left becomes 508 - 125 = 383.
            _footerLabel.Left = (this.Width / 2) - (_footerLabel.Width / 2);
        }

        #endregion

        /// <summary>
        /// Despite its name, the flag sets Hidden directly, so true hides and false shows every
        /// column of the first band only.
        /// </summary>
        public void SetAllTopBandColumnVisibility(UltraGrid grid, bool hidden)
        {
            // Returns without change when no grid is given or its layout has no band collection.
            if( grid == null || grid.DisplayLayout.Bands == null ) return;

            foreach( UltraGridColumn col in grid.DisplayLayout.Bands[0].Columns )
            {
                col.Hidden = hidden;
            }
        }






	} // end class
} // end namespace
