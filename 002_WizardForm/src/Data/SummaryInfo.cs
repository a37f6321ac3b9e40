namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// Enumeration of the different types of final summaries that can
    /// be done for the Environmental and Infrastructure objectives.
    /// </summary>
    public enum SummaryInfo
    {
        /// <summary>
        /// Values 0 to 4 put the two total scores before MaxScore and the weighted scores.
        /// </summary>
        EnvironmentalTotalScore,
        InfrastructureTotalScore,
        MaxScore,
        WeightedEnvironmentScore,
        WeightedInfrastructureScore
    }
}
