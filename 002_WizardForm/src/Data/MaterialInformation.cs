namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// Enumeration of the different building blocks a user can
    /// select for a material.
    /// </summary>
    public enum MaterialInformation
    {
        /// <summary>
        /// Values 0 to 5 follow declaration order, so Matrix is the default.
        /// </summary>
        Matrix,
        Purity,
        Moisture,
        Concentration,
        CostPerTonne,
        SaturatedConcentration
    }
}
