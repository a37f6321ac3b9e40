/*
 * Twenty aquatic life conditions. The twelve streams cover every combination of size, temperature
 * and substrate. Wetlands follow, then lakes, each split into nutrient-poor and nutrient-rich.
 */
namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration that lists all the Aquatic Life conditions.
    /// </summary>
    public enum AquaticLifeCondition
    {
        /// <summary>
        /// Among streams, substrate varies fastest, then temperature, then size, so their values
        /// follow that nesting.
        /// </summary>
        SmallColdwaterStreamCoarseSubstrate,
        SmallColdwaterStreamFineSubstrate,
        SmallWarmwaterStreamCoarseSubstrate,
        SmallWarmwaterStreamFineSubstrate,
        IntermediateColdwaterStreamCoarseSubstrate,
        IntermediateColdwaterStreamFineSubstrate,
        IntermediateWarmwaterStreamCoarseSubstrate,
        IntermediateWarmwaterStreamFineSubstrate,
        LargeColdwaterStreamCoarseSubstrate,
        LargeColdwaterStreamFineSubstrate,
        LargeWarmwaterStreamCoarseSubstrate,
        LargeWarmwaterStreamFineSubstrate,
        /// <summary>
        /// Wetlands, unlike streams and lakes, have no size split.
        /// </summary>
        WetlandNutrientPoor,
        WetlandNutrientRich,
        SmallLakeNutrientPoor,
        SmallLakeNutrientRich,
        IntermediateLakeNutrientPoor,
        IntermediateLakeNutrientRich,
        LargeLakeNutrientPoor,
        LargeLakeNutrientRich
    }
}
