using System;

namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// Enum listing the available Strategy Types.
    /// </summary>
    public enum StrategyType
    {
        /// <summary>
        /// Values 0 to 4 follow declaration order, so SolidOnly is the default.
        /// </summary>
        SolidOnly,
        LiquidOnly,
        PreWetSolid,
        AbrasiveOnly,
        PreWetAbrasive
    }
}
