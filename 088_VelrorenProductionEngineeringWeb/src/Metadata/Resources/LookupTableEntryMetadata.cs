/*
 * Exposes one entry of the unit lookup table as three linked resources: its unit system, unit and
 * measurement. Each is wrapped from the matching info object of a LookupTableEntry. MetaData
 * builds and caches a schema with one GET operation and three Uri properties. Their targets are
 * the names of the UnitSystemResource, UnitResource and MeasurementResourceMetadata schemas, so
 * reading it also requests those schemas.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.WebApi.Stingray.Units;

    /// <summary>
    /// A resource for lookup table entry metadata.
    /// </summary>
    public class LookupTableEntryMetadata : ResourceBase
    {
        /// <summary>
        /// The system property.
        /// </summary>
        private const string System = "System";

        /// <summary>
        /// The unit property.
        /// </summary>
        private const string Unit = "Unit";

        /// <summary>
        /// The measurement property.
        /// </summary>
        private const string Measurement = "Measurement";

        /// <summary>
        /// Class name.
        /// </summary>
        private const string ClassName = "LookupTableEntry";

        /// <summary>
        /// The meta data.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupTableEntryMetadata"/> class.
        /// </summary>
        /// <param name="lookupTableEntry">
        /// The lookup table entry.
        /// </param>
        public LookupTableEntryMetadata(LookupTableEntry lookupTableEntry)
        {
            // lookupTableEntry is dereferenced without a check, so a null entry throws
            // NullReferenceException here before anything is added.
            this.Add(System, new UnitSystemResource(lookupTableEntry.SystemInfo));
            this.Add(Unit, new UnitResource(lookupTableEntry.UnitInfo));
            // MeasurementResourceMetadata takes its Id from the info and stores only the name as a
            // property.
            this.Add(Measurement, new MeasurementResourceMetadata(lookupTableEntry.MeasurementInfo));
        }

        /// <summary>
        /// Gets the metadata for the resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // This null check alone prevents a rebuild; once set, _metaData is never cleared
                // in this class.
                if (_metaData != null)
                {
                    return _metaData;
                }

                // GetUri is called without a query string here, unlike the measurement schema,
                // which passes one with an id placeholder.
                SupportedOperationMetadata[] operations = 
                    {
                        new SupportedOperationMetadata(
                        ClassName,
                        "Gets the unit lookup table",
                        SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName)) 
                    };

                _metaData = new DomainObjectMetadata(ClassName, typeof(LookupTableEntryMetadata).FullName, operations)
                {
                    Description = "Get unit lookup table."
                };

                // Reading UnitSystemResource.MetaData for the Target means that schema is
                // requested while this one is being built; the same holds for the unit and
                // measurement properties below.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = System,
                        Type = DomainObjectPropertyType.Uri,
                        Target = UnitSystemResource.MetaData.Name,
                        Description = "The unit system.",
                        ParentName = ClassName
                    });

                _metaData.AddProperty(
                new DomainObjectMetadataProperty
                {
                    Name = Unit,
                    Type = DomainObjectPropertyType.Uri,
                    Target = UnitResource.MetaData.Name,
                    Description = "The unit.",
                    ParentName = ClassName
                });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Measurement,
                        Type = DomainObjectPropertyType.Uri,
                        Target = MeasurementResourceMetadata.MetaData.Name,
                        Description = "The measurement.",
                        ParentName = ClassName
                    });

                // Later reads return this same instance.
                return _metaData;
            }
        }
    }
}
