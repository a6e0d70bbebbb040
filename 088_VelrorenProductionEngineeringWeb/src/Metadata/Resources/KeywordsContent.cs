/*
 * Carries one keyword file for a simulation as a name, a content type and a body string, stored
 * under the same keys that MetaData declares. MetaData builds a three-property schema with no
 * operations on its first read and caches it. KeywordsResource uses this schema's class meta name
 * as the item type of its Parts array.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// A payload class for include data on the keywords content (base class).
    /// </summary>
    public class KeywordsContent : ResourceBase
    {
        /// <summary>
        /// Resolves to the type name KeywordsContent, which becomes the schema name.
        /// </summary>
        private static readonly string ClassName = typeof(KeywordsContent).Name;

        private const string ContentType = "ContentType";

        private const string Name = "Name";

        private const string Body = "Body";

        /// <summary>
        /// Null until the first MetaData read.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Gets Keywords Content metadata.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // No operations are declared for this type on its own.
                _metaData = new DomainObjectMetadata(ClassName, typeof(KeywordsContent).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                {
                    Description = "Base class for all keyword payload classes."
                };

                _metaData.AddProperty(
                new DomainObjectMetadataProperty
                {
                    Name = ContentType,
                    Type = DomainObjectPropertyType.String,
                    Description = "Describes the type of the content: base64,..",
                    ParentName = _metaData.Name
                });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Name,
                            Type = DomainObjectPropertyType.String,
                            Description = "file name",
                            ParentName = _metaData.Name
                        });

                _metaData.AddProperty(
                new DomainObjectMetadataProperty
                {
                    Name = Body,
                    Type = DomainObjectPropertyType.String,
                    Description = "Actual content",
                    ParentName = _metaData.Name
                });

                // Later reads return this cached instance.
                return _metaData;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeywordsContent"/> class.
        /// </summary>
        /// <param name="name">Name of the file.</param>
        /// <param name="content">The type of the content.</param>
        /// <param name="body">The actual content.</param>
        public KeywordsContent(string name, string content, string body)
        {
            // Values are not checked, so a null name or body reaches Add unchanged.
            this.Add(Name, name);
            // The content parameter is stored under ContentType, not under a key named after the
            // parameter.
            this.Add(ContentType, content);
            this.Add(Body, body);
        }
    }
}
