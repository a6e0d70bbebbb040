/*
 * Describes the SensitivityVariablesLink resource: a single POST, built without a query template
 * or input type, that returns the SensitivityVariables resource's class name. The first read of
 * MetaData builds and caches the object.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class SensitivityVariablesLinkResource : BaseLinkResource
    {
        private const string ClassName = "SensitivityVariablesLink";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // GetUri receives null for the query, so the URI carries no parameters.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(SensitivityVariablesLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(Metadata.Resources.SensitivityVariablesResource.MetaData.Name), ResourceBase.GetUri(ClassName, null))
                };

                // No ApiId is assigned, unlike the versioned links such as
                // OperationApplyResultsLinkResource.
                _metaData = new DomainObjectMetadata(ClassName, typeof(SensitivityVariablesLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
