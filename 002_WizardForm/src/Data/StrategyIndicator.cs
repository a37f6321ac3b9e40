/*
 * Two one-letter strategy indicators, P and S, valued 0 and 1.
 */
namespace TordaRia.Obvotra.Data
{
    public enum StrategyIndicator
    {
        P,
        S
    }
}
