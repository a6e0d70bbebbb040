using PipesimCSLink;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// The completion engine's "no value" markers: it writes either sign of 1e31 for a value it
    /// has not set.
    /// </summary>
    internal static class CompNoneValue
    {
        public const double DOUBLE = PsConstants.UNDEFINED;

        public const double DOUBLEPOS = PsConstants.INFINITY;
    }
}
