/*
 * Export request from CreateMultiWellExportRequest for ExportWells; wells are added either by name
 * or by link.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using TypeSystem;

    public interface IWellExportRequest: IISJsonLdSerializable {
        void AddRange(IEnumerable<string> wellNames);
        void AddRange(IEnumerable<IWebApiLink> items);

    }
}
