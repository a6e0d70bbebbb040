/*
 * Describes the NetworkBranchNamesLink resource: one POST operation that returns the
 * NetworkBranchNames resource's class name, set on a URI built without a query template. No
 * InputType is set. The first read of MetaData builds and caches the object, and later reads
 * return the cache.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class NetworkBranchNamesLinkResource : BaseLinkResource 
    {
        private const string ClassName = "NetworkBranchNamesLink";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // null is passed as the query template because this class defines no QueryString;
                // the link takes no id or node parameter.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(NetworkBranchNamesLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(Velroren.Production.Engineering.WebApi.Metadata.Resources.NetworkBranchNamesResource.MetaData.Name), ResourceBase.GetUri(ClassName, null))
                };

                // ReturnType marks a Hydra link, and Parent links this metadata under
                // MetaDataBase.
                _metaData = new DomainObjectMetadata(ClassName, typeof(NetworkBranchNamesLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
