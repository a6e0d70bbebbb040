/*
 * Describes the RelatedNodes part of a search body: a single Algorithm field whose allowed values
 * come from a private enum. MetaData builds this schema once, caches it in _metaData and returns
 * the cached instance afterwards; SearchRequestResource reads it to describe its RelatedNodes
 * property.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    public class SearchRelatedNodesResource : ResourceBase
    {
        private enum RelatedNodesAlgorithm
        {
            AllRelated ,
            None,
        }
        private const string ClassName = "RelatedNodesInput";

        public const string Algorithm = "Algorithm";

        protected static DomainObjectMetadata _metaData;
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Already built: return the cached schema.
                if (_metaData != null)
                {
                    return _metaData;
                }

                _metaData = new DomainObjectMetadata(ClassName, typeof(SearchRelatedNodesResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                // The enum is private and nested, so its FullName has the form
                // namespace.SearchRelatedNodesResource+RelatedNodesAlgorithm, and that text is
                // what EnumType receives.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                          {
                                              Name = Algorithm,
                                              IsEnum = true,
                                              EnumType= typeof(RelatedNodesAlgorithm).FullName,
                                              Type = DomainObjectPropertyType.STRING,
                                              Description = "RelatedNodes Information.",
                                              ParentName = ClassName
                                          });
                return _metaData;
            }
        }
    }
}
