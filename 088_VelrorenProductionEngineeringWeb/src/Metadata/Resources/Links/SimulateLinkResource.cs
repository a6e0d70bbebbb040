/*
 * Describes the SimulateLink resource: one POST whose input type is the SimulateRequest schema and
 * whose result is the SimulateResponse resource's class name. The request and response types
 * therefore come from two different resources. The object is cached after the first read of
 * MetaData.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class SimulateLinkResource : BaseLinkResource
    {
        private const string ClassName = "SimulateLink";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // Reading both SimulateResponseResource.MetaData and
                // SimulateRequestResource.MetaData here builds those objects too, if they do not
                // exist yet.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(SimulateLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(SimulateResponseResource.MetaData.Name), ResourceBase.GetUri(ClassName, null)) { InputType = SimulateRequestResource.MetaData.ClassMetaName}
                };

                // It gets the Hydra link return type and the MetaDataBase parent.
                _metaData = new DomainObjectMetadata(ClassName, typeof(SimulateLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
