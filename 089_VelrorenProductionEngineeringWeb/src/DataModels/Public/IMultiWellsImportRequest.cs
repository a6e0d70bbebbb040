/*
 * Import request from CreateMultiWellImportRequest, sent to ImportWells, choosing how fluid and
 * PVT fluid conflicts are handled.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server;

    public interface IMultiWellsImportRequest : IISJsonLdSerializable {
        OnFluidConflict FluidConflict { get; set; }

        OnPvtFluidConflict PvtFluidConflict { get; set; }
    }
}
