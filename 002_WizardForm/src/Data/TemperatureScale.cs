namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// Enumeration of the two temperature scales available in the
    /// WizardForm.
    /// </summary>
    public enum TemperatureScale
    {
        /// <summary>
        /// Fahrenheit is 0, so an unset value defaults to Fahrenheit.
        /// </summary>
        Fahrenheit,
        Celsius
    }
}
