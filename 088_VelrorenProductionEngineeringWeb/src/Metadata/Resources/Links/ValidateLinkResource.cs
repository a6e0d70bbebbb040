/*
 * Describes the ValidateLink resource, versioned "_2019.3": a GET and a POST on the same
 * parameterless URI, both returning the Validate resource's class name. Only the POST declares an
 * input type, the ValidateRequest schema. The object is built on the first read of MetaData and
 * reused afterwards.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class ValidateLinkResource : BaseLinkResource
    {
        private const string ClassName = "ValidateLink";

        private const string Version = "_2019.3";

        /// <summary>
        /// This field is private and declared in this class, so its cache is separate from any
        /// base-class field of the same name.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // The single-argument GetUri overload is used, so no query template is passed for
                // either operation.
                SupportedOperationMetadata[] supportedOperations = {
                    new SupportedOperationMetadata(ValidateLinkResource.ClassName, SupportedOperationMetadata.Get, SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName( ValidateResource.MetaData.Name), ResourceBase.GetUri(ClassName)),
                    new SupportedOperationMetadata(ValidateLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName( ValidateResource.MetaData.Name), ResourceBase.GetUri(ClassName)) { InputType = ValidateRequestResource.MetaData.ClassMetaName}
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(ValidateLinkResource).FullName, supportedOperations)
                {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };
                // The ApiId becomes "ValidateLink_2019.3", a later suffix than the "_2019.2" used
                // by the other versioned links shown.
                _metaData.ApiId = $"{ClassName}{Version}";
                return _metaData;
            }
        }
    }
}
