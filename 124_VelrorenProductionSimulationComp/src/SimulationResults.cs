namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Base of the results a simulation component hands back from SimulateSystem.
    /// </summary>
    internal abstract class SimulationResults
    {
    }
}
