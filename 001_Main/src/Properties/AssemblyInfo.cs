using System.Runtime.CompilerServices;

// The tests run functions through UltraCalcFunction.PerformEvaluation, which is internal.
[assembly: InternalsVisibleTo("Tests")]
