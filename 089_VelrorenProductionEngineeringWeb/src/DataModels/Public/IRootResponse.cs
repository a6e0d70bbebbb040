/*
 * Internal root reply carrying the web API and database version strings.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    internal interface IRootResponse {
        string WebApiVersion { get; }

        string DataBaseVersion { get; }
    }
}
