namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Represents the outcome of deleting simulation results.
    /// </summary>
    public interface ISimulationDeleteResults {
        /// <summary>
        /// True when deleting the results succeeded.
        /// </summary>
        bool Success { get; }
    }
}
