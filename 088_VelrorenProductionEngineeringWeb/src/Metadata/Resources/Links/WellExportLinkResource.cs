/*
 * Describes the WellExportLink resource: one POST, on a URI built without a query template, that
 * takes the WellExportRequest schema as input and returns the WellExport resource's class name.
 * The first read of MetaData builds and caches the object.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links {
    public class WellExportLinkResource : BaseLinkResource {
        private const string ClassName = "WellExportLink";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // Reading WellExportRequestResource.MetaData here also builds that schema on first
                // use.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(WellExportLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(Metadata.Resources.WellExportResource.MetaData.Name), ResourceBase.GetUri(ClassName)) { InputType = WellExportRequestResource.MetaData.ClassMetaName}
                };

                // There is no ApiId, so this link carries no version suffix.
                _metaData = new DomainObjectMetadata(ClassName, typeof(WellExportLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
