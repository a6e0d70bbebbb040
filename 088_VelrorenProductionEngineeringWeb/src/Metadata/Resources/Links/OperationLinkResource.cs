/*
 * Describes the OperationLink resource: one GET on an id-based URI template. The metadata is built
 * and cached on the first read of MetaData.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links {
    public class OperationLinkResource : BaseLinkResource {
        private const string ClassName = "OperationLink";

        private const string QueryString = "id={id}";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // The return class name is built from this link's own ClassName, "OperationLink",
                // not from a separate target resource as the other links do.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(OperationLinkResource.ClassName, SupportedOperationMetadata.Get, SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName( ClassName ), ResourceBase.GetUri(ClassName, QueryString)) 
                }; 

                // No ApiId is set here, so this metadata carries no version suffix.
                _metaData = new DomainObjectMetadata(ClassName, typeof(OperationLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
