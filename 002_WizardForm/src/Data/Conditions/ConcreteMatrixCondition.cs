namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the Concrete Matrix Corrosion
    /// operational objective.
    /// </summary>
    public enum ConcreteMatrixCondition
    {
        /// <summary>
        /// This is the only member, so its value 0 is also the default.
        /// </summary>
        ConcretePavementAndStructures
    }
}
