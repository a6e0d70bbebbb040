/*
 * Lists the wells that ExportWells reports, each giving a name and written path.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IExportedWellsResponse {
        IEnumerable<IExportedWellResponse> Wells { get; }
    }
}
