namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the terrestrial fauna operational
    /// objective.
    /// </summary>
    public enum TerrestrialFaunaCondition
    {
        /// <summary>
        /// Values 0 and 1 follow declaration order, and the first is the default.
        /// </summary>
        PotentialForEffectsOnTerrestrialSpecies,
        RoadkillForMammalsOrBirdsIsAConcern
    }
}
