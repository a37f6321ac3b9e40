namespace TordaRia.Wizard
{
    /// <summary>
    /// Enumeration that lists the Exterior and Interior look that typical Wizard pages come in.
    /// </summary>
    public enum PageLayout
    {
        /// <summary>
        /// None is last at 2, so the default is InteriorPage, not None.
        /// </summary>
        InteriorPage,
        ExteriorPage,
        None
    }
       
}
