/*
 * Describes the versioned OptimizerRequestMessageLink resource: one POST on an id-based URI that
 * returns the OptimizerRequestMessage resource's class name, built with the "_2019.2" version. No
 * InputType is set on the POST. The object is built on the first read of MetaData and cached.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class OptimizerRequestMessageLinkResource : BaseLinkResource
    {
        private const string ClassName = "OptimizerRequestMessageLink";

        private const string Version = "_2019.2";

        private const string QueryString = "id={id}";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // The versioned BuildClassName overload from ResourceBase pairs the target's Name
                // with Version. QueryString "id={id}" is given to GetUri.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(OptimizerRequestMessageLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, ResourceBase.BuildClassName(OptimizerRequestMessageResource.MetaData.Name, Version), ResourceBase.GetUri(ClassName, QueryString)) 
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(OptimizerRequestMessageLinkResource).FullName, supportedOperations)
                {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                // The ApiId becomes "OptimizerRequestMessageLink_2019.2".
                _metaData.ApiId = $"{ClassName}{Version}";
                return _metaData;
            }
        }
    }
}
