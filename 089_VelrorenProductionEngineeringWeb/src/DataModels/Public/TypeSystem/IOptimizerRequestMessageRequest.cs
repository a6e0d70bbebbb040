/*
 * Built by CreateOptimizerRequestMessageRequest: holds a folder URL, an export option and whether
 * engine files are exported too.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using Velroren.Production.Engineering.WebApiClient.Server;

    public interface IOptimizerRequestMessageRequest: IISJsonLdSerializable {
        string FolderUrl { get; set; }

        OptimizerExportOptionsTypes ExportOption { get; set; }

        bool ExportEngineFiles { get; set; }
    }
}
