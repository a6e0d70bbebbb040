/*
 * Describes the ResetBoundaryConditionsLink resource: one POST, with no input type and no query
 * template, whose result is the ResetBoundaryConditions resource's class name. The object is built
 * once on the first read of MetaData, and later reads return it.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class ResetBoundaryConditionsLinkResource : BaseLinkResource
    {
        private const string ClassName = "ResetBoundaryConditionsLink";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // null is passed to GetUri as the query template, since this link takes no
                // parameters.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(ResetBoundaryConditionsLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(Velroren.Production.Engineering.WebApi.Metadata.Resources.ResetBoundaryConditionsResource.MetaData.Name), ResourceBase.GetUri(ClassName, null))
                };

                // As in the sibling links, it gets the Hydra link return type and the MetaDataBase
                // parent.
                _metaData = new DomainObjectMetadata(ClassName, typeof(ResetBoundaryConditionsLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
