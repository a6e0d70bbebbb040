/*
 * Describes the body of a search: a Where filter, a RelatedNodes selection and a Select list.
 * MetaData builds the schema on first read, caches it in _metaData and returns that instance
 * afterwards. Where and RelatedNodes embed the schemas of SearchWhereConditionsResource and
 * SearchRelatedNodesResource, so reading this MetaData also builds those two if they are not built
 * yet.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// The get query metadata.
    /// </summary>
    public class SearchRequestResource : ResourceBase
    {
        /// <summary>
        /// The "Where" property
        /// </summary>
        public const string Filter = "Where";

        /// <summary>
        /// The "Select" property
        /// </summary>
        public const string Select = "Select";

        /// <summary>
        /// The related nodes property
        /// </summary>
        public const string RelatedNodes = "RelatedNodes";

        /// <summary>
        /// The ClassName.
        /// </summary>
        private const string ClassName = "SearchInput";

        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Gets the metadata for the where clauses object
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Already built: return the cached schema so the three properties are not added
                // again.
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Created without a Description, unlike the where-condition schema it embeds.
                _metaData = new DomainObjectMetadata(ClassName, typeof(SearchRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                // The C# constant is Filter but the field name is its value, Where. CustomType
                // takes the embedded schema's ClassMetaName, while Target is typeof(...).Name, the
                // class name SearchWhereConditionsResource, not the ClassName constant that class
                // passes to its metadata.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = Filter,
                                          Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                          CustomType = SearchWhereConditionsResource.MetaData.ClassMetaName,
                                          Target = typeof(SearchWhereConditionsResource).Name,
                                          ParentName = ClassName,
                                          Description = "Where condition"
                                      });

                // Same embedding pattern, with Target set to the class name
                // SearchRelatedNodesResource.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = RelatedNodes,
                                          Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                          CustomType = SearchRelatedNodesResource.MetaData.ClassMetaName,
                                          Target = typeof(SearchRelatedNodesResource).Name,
                                          ParentName = ClassName,
                                          Description = "Related Nodes."
                                      });

                // Select has no Target; its CustomType names the XML Schema string type instead of
                // another resource's schema.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                          {
                                              Name = Select,
                                              Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                              CustomType = "http://www.w3.org/2001/XMLSchema#string",
                                              ParentName = ClassName,
                                              Description = "Select information"
                                          });

                return _metaData;
            }
        }
    }
}
