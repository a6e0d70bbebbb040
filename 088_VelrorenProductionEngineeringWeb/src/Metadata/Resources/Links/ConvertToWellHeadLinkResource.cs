/*
 * Builds metadata for a link that advertises a POST operation converting a node to a wellhead,
 * returning NodeConverterResource. The operation URI includes a query template for the node id and
 * target type. The metadata is cached in a static field after the first read, with the base link
 * record as its Parent.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    /// <summary>
    /// Convert to wellhead link resource class.
    /// </summary>
    public class ConvertToWellHeadLinkResource : BaseLinkResource
    {
        private const string ClassName = "ConvertToWellHeadLink";
        /// <summary>
        /// GetUri receives this template, which has the {id} and {toType} placeholders. It matches
        /// the one in the sink and source conversion links.
        /// </summary>
        private const string QueryString = "From={id}&ToType={toType}";
        protected static DomainObjectMetadata _metaData;


        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public static new DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // The return class is built from NodeConverterResource.MetaData.Name, so the
                    // converter's metadata is forced into existence before this operation is
                    // created.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                            ClassName, "Post",
                            SupportedOperationMetadata.OperationType.POST,
                            DomainObjectMetadata.BuildClassName(NodeConverterResource.MetaData.Name), GetUri(ClassName, QueryString))
                    };
                    // It has no explicit properties because its only a link
                    _metaData = new DomainObjectMetadata(ClassName, typeof(ConvertToWellHeadLinkResource).FullName, operations)
                    {
                        ReturnType = "hydra:Link",
                        Parent = MetaDataBase
                    };

                }
                return _metaData;
            }
        }
    }
}
