using System.Threading;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Base of every component that works on the engine: fluids, streams, handles and simulation
    /// components.
    /// </summary>
    internal abstract class PSComponent
    {
        private static int _lastMark;

        /// <summary>
        /// This component's own owner mark, with which it marks the engine data it keeps
        /// (boc_precious) and drops them again.
        /// </summary>
        protected readonly int m_myMark = Interlocked.Increment(ref _lastMark);
    }
}
