/*
 * Describes the versioned SimulationResultsLink resource: a GET and a DELETE on the same id-based
 * URI, both returning the SimulationResults resource's class name. Neither operation sets an input
 * type. The metadata is built on the first read of MetaData and cached in a class-own static
 * field.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class SimulationResultsLinkResource : BaseLinkResource
    {
        private const string ClassName = "SimulationResultsLink";
        private const string QueryString = "id={id}";

        private const string Version = "_2019.2";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // The return class is built with the unversioned
                // DomainObjectMetadata.BuildClassName, so Version affects only the ApiId here.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(SimulationResultsLinkResource.ClassName, SupportedOperationMetadata.Get, SupportedOperationMetadata.OperationType.GET,DomainObjectMetadata.BuildClassName(SimulationResultsResource.MetaData.Name), ResourceBase.GetUri(ClassName, QueryString)),
                    new SupportedOperationMetadata(SimulationResultsLinkResource.ClassName, SupportedOperationMetadata.Delete, SupportedOperationMetadata.OperationType.DELETE, DomainObjectMetadata.BuildClassName(SimulationResultsResource.MetaData.Name), ResourceBase.GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(SimulationResultsLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };
                // The ApiId becomes "SimulationResultsLink_2019.2".
                _metaData.ApiId = $"{ClassName}{Version}";
                return _metaData;
            }
        }
    }
}
