using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for the elevation request.
    /// </summary>
    public class ElevationRequestResource : ResourceBase, IResourceIdentifiable
    {
        /// <summary>
        /// Built once on first access to MetaData and then reused.
        /// </summary>
        protected static DomainObjectMetadata _metaData;
        private const string ClassName = "ElevationRequest";

        /// <summary>
        /// Constant for the QueryString value. It needs to have the same value as the object property.
        /// </summary>
        public const string Location = "Locations";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="location">The locations</param>
        public ElevationRequestResource(List<ElevationValueRequestResource> location)
        {
          // The list is serialized as given, and a null list is written under the same key.
          Add(Location, location);
        }

        /// <summary>
        /// Get the meta data description of the resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // No operations are listed, so this schema only describes a payload.
                _metaData = new DomainObjectMetadata(ClassName, typeof(ElevationRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                {
                  Description = "Elevation resource"
                };
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Location,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = "http://www.w3.org/2001/XMLSchema#double",
                        Description = "Location.",
                        ParentName = ClassName

                    }, string.Empty);
                return _metaData;
            }
        }
        /// <summary>
        /// Gets or sets the Id of the object
        /// </summary>
        public string Id { get; private set; }
    }
}
