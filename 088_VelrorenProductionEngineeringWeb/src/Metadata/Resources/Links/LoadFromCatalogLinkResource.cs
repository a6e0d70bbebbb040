/*
 * Describes the LoadFromCatalogLink resource, which has a single POST operation whose result is
 * the LoadFromCatalog resource's class name. No InputType is set on that operation. The metadata
 * is built on the first read of MetaData and reused for every later read.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class LoadFromCatalogLinkResource : BaseLinkResource
    {
        private const string ClassName = "LoadFromCatalogLink";

        /// <summary>
        /// Unlike the id-based links, this template passes the {id} placeholder under the node
        /// query key.
        /// </summary>
        private const string QueryString = "node={id}";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(LoadFromCatalogLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(LoadFromCatalogResource.MetaData.Name), ResourceBase.GetUri(ClassName, QueryString))
                };

                // ReturnType marks this as a Hydra link, and Parent hangs it under the shared
                // MetaDataBase.
                _metaData = new DomainObjectMetadata(ClassName, typeof(LoadFromCatalogLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
