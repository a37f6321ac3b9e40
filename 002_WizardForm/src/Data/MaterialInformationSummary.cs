namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// Enumeration of all the values summarized for a material in
    /// the results screen.
    /// </summary>
    public enum MaterialInformationSummary
    {
        /// <summary>
        /// Values 0 to 4 follow declaration order, and PurityConcentration is the default.
        /// </summary>
        PurityConcentration,
        PurchasePricePerDryPound,
        MeltingPotential,
        MPDividedByPurchasePricePerDryPound,
        WeightedEconomicScore
    }
}
