namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    /// <summary>
    /// An interface for calling a view model to reset internal state
    /// </summary>
    public interface IReset
    {
        /// <summary>
        /// Reset the internal state of the calling object
        /// </summary>
        void Reset();
    }
}
