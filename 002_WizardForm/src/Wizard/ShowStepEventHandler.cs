namespace TordaRia.Wizard
{
    /// <summary>
    /// Event for when all Steps want to display themselves. Used for personal
    /// implementations of Wizard.
    /// </summary>
    public delegate void ShowStepEventHandler(object sender,ShowStepEventArgs e);
}
