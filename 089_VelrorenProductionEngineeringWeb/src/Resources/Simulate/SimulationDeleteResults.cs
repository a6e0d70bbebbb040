using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    /// <summary>
    /// Class to hold the outcome of deleting simulation results.
    /// </summary>
    internal class SimulationDeleteResults : ISimulationDeleteResults
    {
        /// <summary>
        /// Mirrors the service's Success flag for a delete request.
        /// </summary>
        public bool Success { get; set; }
    }
}
