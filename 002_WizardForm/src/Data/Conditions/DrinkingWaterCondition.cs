namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the drinking water operational
    /// objective.
    /// </summary>
    public enum DrinkingWaterCondition
    {
        /// <summary>
        /// This is the only member, and its value 0 equals the enum's default.
        /// </summary>
        ShallowGroundwaterUsedForDrinking
    }
}
