namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// Enumeration detailing if the end-user of the WizardForm
    /// wishes to use Air or Pavement Temperatures. 
    /// </summary>
    public enum TemperatureBasedOn
    {
        /// <summary>
        /// Air is 0, so an unset value means air temperatures.
        /// </summary>
        Air,
        Pavement
    }
}
