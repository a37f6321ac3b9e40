namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// The three ice control strategies.
    /// </summary>
    public enum Strategy
    {
        /// <summary>
        /// AntiIcing is 0 and so the default, while Deicing is last at 2.
        /// </summary>
        AntiIcing,
        AbrasiveUse,
        Deicing
    };
}
