namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Represents the webapi node create response.
    /// </summary>
    public interface INodeCreateResponse {
        /// <summary>
        /// Gets the web API node.
        /// </summary>
        IWebApiNode WebApiNode { get; }
    }
}
