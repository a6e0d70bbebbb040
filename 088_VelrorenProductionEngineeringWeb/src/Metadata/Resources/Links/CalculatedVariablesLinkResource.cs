/*
 * Builds metadata for a link that advertises a single POST operation returning the calculated
 * variables resource. The record is built once on the first read of MetaData, kept in a static
 * field, and chained to the shared BaseLink metadata as its Parent.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    /// <summary>
    /// Calculated variables link resource class.
    /// </summary>
    public class CalculatedVariablesLinkResource : BaseLinkResource
    {
        private const string ClassName = "CalculatedVariablesLink";
        protected static DomainObjectMetadata _metaData;


        /// <summary>Gets the dynamically updated metadata.</summary>
        public static new DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // The return class comes from CalculatedVariablesResource.MetaData.Name passed
                    // through BuildClassName, so that resource's metadata is built first if
                    // needed. No query string is passed to GetUri.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                            ClassName, "Post",
                            SupportedOperationMetadata.OperationType.POST,
                            DomainObjectMetadata.BuildClassName(CalculatedVariablesResource.MetaData.Name), GetUri(ClassName, null))
                    };

                    // It has no explicit properties because its only a link
                    _metaData = new DomainObjectMetadata(ClassName, typeof(CalculatedVariablesLinkResource).FullName, operations)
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
