namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the air quality operational
    /// objective.
    /// </summary>
    public enum AirQualityCondition
    {
        /// <summary>
        /// Values 0 and 1 follow declaration order, and the first is the default.
        /// </summary>
        ExistingAirQualityProblemRelevantToParticulateMatter,
        PoorAirDispersionClosedAirShed
    }
}
