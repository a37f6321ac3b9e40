namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the vegetation operational
    /// objective.
    /// </summary>
    public enum VegetationCondition
    {
        /// <summary>
        /// Values 0 to 2 follow declaration order, so agricultural lands is the default.
        /// </summary>
        AgriculturalLandsWithin10mOfTheRoadway,
        ProtectedVegetationWithin10mOfTheRoadway,
        AestheticObjectives
    }
}
