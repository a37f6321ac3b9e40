namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the soil operational
    /// objective.
    /// </summary>
    public enum SoilCondition
    {
        /// <summary>
        /// This is the sole member with value 0, so an unset field already holds it.
        /// </summary>
        PoorSoilStructureWithin10mOfTheRoadway
    }
}
