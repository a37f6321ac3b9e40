namespace TordaRia.Obvotra.Steps.Images
{
    /// <summary>
    /// A listing of all the different Wizard images used by the WizardForm
    /// program.
    /// </summary>
    public enum WizardImages
    {
        /// <summary>
        /// Ten members take values 0 to 9, and WizardSide, first, is the default.
        /// </summary>
        WizardSide,
        ObvotraWordsVertical,
        PlusSign,
        MinusSign,
        Logo,
        LogoSmall,
        Save,
        Print,
        PrintPreview,
        PageSetup
    }
}
