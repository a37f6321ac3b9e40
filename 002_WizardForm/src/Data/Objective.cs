/*
 * Declares four broad objectives and, separately, ten operational objectives. No code here links
 * an operational objective to a broad one.
 */
namespace TordaRia.Obvotra.Data
{
    public enum Objective
    {
        Cost,
        Performance,
        EnvironmentalImpact,
        InfrastructureImpact
    }
    
    public enum OperationalObjective
    {
        AquaticLife,
        DrinkingWater,
        AirQuality,
        Vegetation,
        Soil,
        TerrestrialFauna,
        Vehicles,
        MetalInfrastructure,
        ConcreteDegration,
        ConcreteCorrosion
    }
}
