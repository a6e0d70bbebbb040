using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// The elevation resource
    /// </summary>
    public class ElevationResource : ResourceBase
    {
        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "Elevation";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = "longitude={longitude}&latitude={latitude}";

        /// <summary>
        /// The locations
        /// </summary>
        public const string Locations = "Locations";

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevationResource" /> class.
        /// </summary>
        /// <param name="locations">The locations.</param>
        public ElevationResource(List<ElevationValueResource> locations)
        {
            // The list is stored under the Locations key as given, so later changes to the
            // caller's list show up in this payload unless the base class copies it.
            Add(Locations, locations);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Metadata is built once and cached in a static field; the check is not locked, so
                // two first callers can each build an instance and the last assignment wins.
                if (_metaData != null)
                {
                    return _metaData;
                }

                // The Get operation takes a single point through the longitude and latitude query
                // string, while Eval takes no query string and expects an ElevationRequestResource
                // body with a list of points.
                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName, "Gets the captured elevation point", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString)),
                    new SupportedOperationMetadata(ClassName, "Gets the captured elevation points for a given list of latitude and longitude", SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, null))
                    {
                        InputType = ElevationRequestResource.MetaData.ClassMetaName
                    }
                };

                // The cache field is assigned before properties are added, so a concurrent reader
                // that sees it non-null may get metadata whose property list is not yet complete.
                _metaData = new DomainObjectMetadata(ClassName, typeof(ElevationResource).FullName, supportedOperations)
                {
                    Description = "Captured elevation point"
                };

                // Reading ElevationValueResource.MetaData here builds that type's metadata first
                // if it has not been built, so the two caches fill in dependency order.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Locations,
                    Type = DomainObjectPropertyType.Object,
                    CustomType = ElevationValueResource.MetaData.ClassMetaName,
                    Target = typeof(ElevationValueResource).Name,
                    Description = "Locations is a collection of dictionaries with Latitude Longitude and Elevation values.",
                    ParentName = ClassName
                });
                return _metaData;
            }
        }
    }

    /// <summary>
    /// The elevation value request resource
    /// </summary>
    public class ElevationValueRequestResource : ResourceBase, IResourceIdentifiable
    {
        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "ElevationValueRequest";

        /// <summary>
        /// The longitude
        /// </summary>
        public const string Longitude = "Longitude";

        /// <summary>
        /// The latitude
        /// </summary>
        public const string Latitude = "Latitude";

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevationValueRequestResource" /> class.
        /// </summary>
        /// <param name="longitude">The longitude.</param>
        /// <param name="latitude">The latitude.</param>
        public ElevationValueRequestResource(double longitude, double latitude)
        {
            // Keys are added in the same order as the metadata declares them, longitude before
            // latitude.
            Add(Longitude, longitude);
            Add(Latitude, latitude);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // No operations are listed, so this type is described only as a shape and has no
                // endpoint of its own.
                _metaData = new DomainObjectMetadata(ClassName, typeof(ElevationValueRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) {Description = "Elevation value resource"};
                // Measurement reuses the property name, so clients look up the unit by the strings
                // "Longitude" and "Latitude".
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Longitude, Type = DomainObjectPropertyType.Double, Measurement = Longitude, Description = "Longitude.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Latitude, Type = DomainObjectPropertyType.Double, Measurement = Latitude, Description = "Latitude.", ParentName = ClassName });

                return _metaData;
            }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Id { get; private set; }
    }

    /// <summary>
    /// The elevation value resource
    /// </summary>
    public class ElevationValueResource : ResourceBase
    {
        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "ElevationValue";

        /// <summary>
        /// The longitude
        /// </summary>
        public const string Longitude = "Longitude";

        /// <summary>
        /// The latitude
        /// </summary>
        public const string Latitude = "Latitude";

        /// <summary>
        /// The elevation
        /// </summary>
        public const string Elevation = "Elevation";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevationValueResource" /> class.
        /// </summary>
        /// <param name="longitude">The longitude.</param>
        /// <param name="latitude">The latitude.</param>
        /// <param name="elevation">The elevation.</param>
        public ElevationValueResource(double longitude, double latitude, double elevation)
        {
            // The argument order is longitude, latitude, elevation; swapping the first two still
            // compiles because all three are doubles.
            Add(Longitude, longitude);
            Add(Latitude, latitude);
            Add(Elevation, elevation);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // The id query string matches the single-point Get that clients use to refetch one
                // value.
                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName, "Elevation value", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(ElevationValueResource).FullName, supportedOperations)
                {
                    Description = "Elevation value resource"
                };
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Longitude, Type = DomainObjectPropertyType.Double, Measurement = Longitude, Description = "Longitude.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Latitude, Type = DomainObjectPropertyType.Double, Measurement = Latitude, Description = "Latitude.", ParentName = ClassName });
                // Elevation has no Measurement tag, unlike the coordinates, so its unit is stated
                // only in the description text.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Elevation, Type = DomainObjectPropertyType.Double, Description = "Elevation (the elevation in meters, can be negative for bathymetry).", ParentName = ClassName });

                return _metaData;
            }
        }
    }
}
