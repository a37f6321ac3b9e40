namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the Concrete Reinforcing steel corrosion
    /// operational objective.
    /// </summary>
    public enum ConcreteReinforcingCondition
    {
        /// <summary>
        /// This is the sole member with value 0, which default(ConcreteReinforcingCondition) also
        /// yields.
        /// </summary>
        ReinforcingSteelBar
    }
}
