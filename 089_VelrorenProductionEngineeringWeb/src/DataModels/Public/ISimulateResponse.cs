namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System;

    /// <summary>
    /// ISimulateResponse Interface
    /// </summary>
    public interface ISimulateResponse {
        /// <summary>
        /// Gets the Id.
        /// </summary>
        // ReSharper disable once UnusedMemberInSuper.Global
        Uri SimulationId { get; }
    }
}
