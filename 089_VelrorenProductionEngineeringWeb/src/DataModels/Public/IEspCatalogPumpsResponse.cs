/*
 * Wraps the pump entries that the web service's EspCatalogPumps call returns.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    public interface IEspCatalogPumpsResponse {
        IEnumerable<IEspCatalogPumpResponse> EspCatalogPumpsResponses { get; }
    }
}
