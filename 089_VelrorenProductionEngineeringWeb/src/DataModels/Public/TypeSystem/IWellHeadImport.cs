/*
 * Defines the request shapes for exporting and importing a well head file; both are serializable
 * through IISJsonLdSerializable.
 */
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem
{
    public interface IWellHeadExportRequest : IISJsonLdSerializable
    {
        string FileUrl { get; }
    }

    public interface IWellHeadImportRequest : IISJsonLdSerializable
    {
        string FileUrl { get; }
        /// <summary>
        /// An unset enum value falls back to the zero members, CreateNew and Overwrite.
        /// </summary>
        OnFluidConflict OnFludiConflict { get; }
        OnPvtFluidConflict OnPvtFluidConflict { get; }

    }
}
