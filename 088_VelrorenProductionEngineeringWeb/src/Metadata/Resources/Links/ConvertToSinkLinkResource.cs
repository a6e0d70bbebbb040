/*
 * Builds metadata for a link that advertises a POST operation converting a node, with
 * NodeConverterResource as the return class. The operation URI is built with a query template
 * naming the source node and the target type. The record is cached in a static field after the
 * first read and chained to the base link metadata.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    /// <summary>
    /// Convert to sink link resource class.
    /// </summary>
    public class ConvertToSinkLinkResource : BaseLinkResource
    {
        private const string ClassName = "ConvertToSinkLink";
        /// <summary>
        /// The query template has two placeholders, {id} and {toType}, that the client fills in.
        /// The same template is used by the source and wellhead conversion links.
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
                    // Reading NodeConverterResource.MetaData.Name builds the converter's metadata
                    // first if needed. The return class is derived from it by BuildClassName.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                            ClassName, "Post",
                            SupportedOperationMetadata.OperationType.POST,
                            DomainObjectMetadata.BuildClassName(NodeConverterResource.MetaData.Name), GetUri(ClassName, QueryString))
                    };                    
                    // It has no explicit properties because its only a link
                    _metaData = new DomainObjectMetadata(ClassName, typeof(ConvertToSinkLinkResource).FullName, operations)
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
