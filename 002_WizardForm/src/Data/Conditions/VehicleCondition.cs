namespace TordaRia.Obvotra.Data.Conditions
{
    /// <summary>
    /// Enumeration detailing all of the conditions of the vehicles operational
    /// objective.
    /// </summary>
    public enum VehicleCondition
    {
        /// <summary>
        /// This is the sole member, value 0, which matches the enum's default.
        /// </summary>
        Vehicles
    }
}
