namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the metal infrastructure corrosion
    /// operational objective.
    /// </summary>
    public enum MetalInfrastructureCondition
    {
        /// <summary>
        /// SteelBridges is 0 and the default, and the catch-all member comes last.
        /// </summary>
        SteelBridges,
        OtherMetalInfrastructureOfConcern
    }
}
