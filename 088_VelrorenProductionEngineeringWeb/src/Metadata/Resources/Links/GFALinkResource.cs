/*
 * Builds metadata for a link that advertises a POST operation returning the GFA resource and
 * declaring an empty request body. The record is created on the first read of MetaData, stored in
 * a static field, and given the shared base link record as its Parent.
 */
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    /// <summary>
    /// Graphical flow analysis link resource class.
    /// </summary>
    public class GFALinkResource : BaseLinkResource
    {
        private const string ClassName = "GFALink";
        protected static DomainObjectMetadata _metaData;


        /// <summary>Gets the dynamically updated metadata.</summary>
        public static new DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // The return class comes from GFAResource.MetaData.Name through
                    // BuildClassName, so that resource's metadata is built first if needed. GetUri
                    // receives null for the query part.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                            ClassName, "Post",
                            SupportedOperationMetadata.OperationType.POST,
                            DomainObjectMetadata.BuildClassName(GFAResource.MetaData.Name), GetUri(ClassName, null))
                        {
                            // The input type is set to EmptyRequestResource's class meta name, so
                            // the POST declares an empty request resource rather than leaving
                            // InputType unset.
                            InputType = EmptyRequestResource.MetaData.ClassMetaName
                        }

                    };

                    // It has no explicit properties because its only a link
                    _metaData = new DomainObjectMetadata(ClassName, typeof(GFALinkResource).FullName, operations)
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
