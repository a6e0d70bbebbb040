/*
 * Result of ImportWells, listing a link for each imported well that can be resolved to its node.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IImportedWellsResponse {
        IEnumerable<IWebApiLink> Wells { get; }
    }
}
