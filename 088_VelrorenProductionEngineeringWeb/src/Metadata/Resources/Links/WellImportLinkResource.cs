/*
 * Describes the WellImportLink resource: one POST, on a parameterless URI, that takes the
 * WellImportRequest schema as input and returns the WellImport resource's class name. The object
 * is built on the first read of MetaData and cached.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links {
    public class WellImportLinkResource : BaseLinkResource {
        private const string ClassName = "WellImportLink";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // Reading WellImportRequestResource.MetaData here also builds that request schema
                // the first time.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(WellImportLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(Metadata.Resources.WellImportResource.MetaData.Name), ResourceBase.GetUri(ClassName)) { InputType = WellImportRequestResource.MetaData.ClassMetaName}
                };

                // It gets the Hydra link return type and the MetaDataBase parent, with no ApiId.
                _metaData = new DomainObjectMetadata(ClassName, typeof(WellImportLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
