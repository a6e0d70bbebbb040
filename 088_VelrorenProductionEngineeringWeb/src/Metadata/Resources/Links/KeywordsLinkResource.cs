/*
 * Describes the KeywordsLink hyperlink resource: one URI template carrying an id query, and two
 * operations on it, a GET and a POST, both returning the Keywords resource's class name. Only the
 * POST names an input type, KeywordsRequestResource, whose schema holds the RecalculateFlowpath
 * property. The metadata is built on the first read of MetaData and then served from a class-own
 * static field.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    public class KeywordsLinkResource : BaseLinkResource
    {
        private const string ClassName = "KeywordsLink";

        /// <summary>
        /// Both operations use this template, so the GET and the POST are described on the same
        /// URI.
        /// </summary>
        private const string QueryString = "id={id}";

        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                SupportedOperationMetadata[] supportedOperations = {
                new SupportedOperationMetadata(KeywordsLinkResource.ClassName, SupportedOperationMetadata.Get, SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(Velroren.Production.Engineering.WebApi.Metadata.Resources.KeywordsResource.MetaData.Name), ResourceBase.GetUri(ClassName, QueryString)) ,
                new SupportedOperationMetadata(KeywordsLinkResource.ClassName, SupportedOperationMetadata.Post, SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(Velroren.Production.Engineering.WebApi.Metadata.Resources.KeywordsResource.MetaData.Name), ResourceBase.GetUri(ClassName, QueryString)) {InputType = KeywordsRequestResource.MetaData.ClassMetaName}
                };

                // Parent attaches the result to MetaDataBase from the base class, and ReturnType
                // marks the resource as a Hydra link.
                _metaData = new DomainObjectMetadata(ClassName, typeof(KeywordsLinkResource).FullName, supportedOperations) {
                    ReturnType = Hydra.HydraTypes.HydraLink,
                    Parent = MetaDataBase,
                };

                return _metaData;
            }
        }
    }
}
