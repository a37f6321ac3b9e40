namespace TordaRia.Wizard
{
    /// <summary>
    /// Enumeration used to describe the direction the user is traveling
    /// in the Wizard.
    /// </summary>
    public enum StepDirection
    {
        /// <summary>
        /// InitialStep is 0, so an unset direction reads as the initial step.
        /// </summary>
        InitialStep,
        PreviousStep,
        NextStep,
        Jump       
    }
}
