/*
 * Describes one where condition of a search body: a Property string and an In field. MetaData
 * builds the schema once, caches it in _metaData and returns that instance on later reads;
 * SearchRequestResource embeds it as its Where field. The schema carries a Description, unlike the
 * search body itself.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// The get query metadata.
    /// </summary>
    public class SearchWhereConditionsResource : ResourceBase
    {

        public const string Property = "Property";

        /// <summary>
        /// The constant is named InValues but the field name it stands for is In.
        /// </summary>
        public const string InValues = "In";

        /// <summary>
        /// The ClassName.
        /// </summary>
        private const string ClassName = "SearchWhereInput";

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
                // Already built: return the cached schema.
                if (_metaData != null)
                {
                    return _metaData;
                }

                _metaData = new DomainObjectMetadata(ClassName, typeof(SearchWhereConditionsResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Where clause information." };

                // A plain string; nothing here restricts which property names it may hold.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty()
                                      {
                                          Name = Property,
                                          Type = DomainObjectPropertyType.STRING,
                                          ParentName = ClassName,
                                          Description = "Where clause information"
                                      });
                // Declared embedded with CustomType set to the XML Schema string type, the same
                // form SearchRequestResource uses for Select, and no Target.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty()
                                      {
                                          Name = InValues,
                                          Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                          CustomType = "http://www.w3.org/2001/XMLSchema#string",
                                          ParentName = ClassName,
                                          Description = "In values information"
                                      });

                return _metaData;
            }
        }
    }
}
