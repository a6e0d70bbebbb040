/*
 * Name and path of one well written out by a well export.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    public interface IExportedWellResponse {
        string Path { get; }
        string Name { get; }
    }
}
