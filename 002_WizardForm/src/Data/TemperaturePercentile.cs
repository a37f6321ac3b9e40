namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// Enumeration of the percentiles available in WizardForm.
    /// </summary>
    public enum TemperaturePercentile
    {
        /// <summary>
        /// Leading underscores allow numeric names, and the underlying values are 0 to 5, not the
        /// percentiles.
        /// </summary>
        _75,
        _80,
        _85,
        _90,
        _95,
        _99
    }
}
