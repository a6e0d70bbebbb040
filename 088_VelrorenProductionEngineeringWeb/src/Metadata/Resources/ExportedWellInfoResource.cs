namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using System.Linq;

    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// A resource class for post and get.
    /// </summary>
    public class ExportedWellInfoResource : ResourceBase    
    {
        /// <summary>
        /// Cached after the first build; no operations are declared, so this schema only describes
        /// returned objects.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        private const string FileName = "FileName";

        private const string WellName = "WellName";

        private const string ClassName = "ExportedWellInfo";

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportedWellInfoResource"/> class.
        /// </summary>
        /// <param name="wellName">
        /// The well name.
        /// </param>
        /// <param name="filename">
        /// The file name.
        /// </param>
        public ExportedWellInfoResource(string wellName, string filename)
        {
            Preconditions.ArgumentNotNull(filename, "filename");
            Preconditions.ArgumentNotNull(filename, "wellName");

            // The well name is stored as given, so a null name goes into the payload unchecked.
            this.Add(WellName, wellName);
            // The file name was checked for null above, so this value is never null.
            this.Add(FileName, filename);
        }

        /// <summary>
        /// Gets the meta data for the ExportedWellInfo resource.
        /// </summary>
        /// <value>
        /// The meta data for the ExportedWellInfo resource.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // An empty operation list keeps this type out of the routable operations.
                _metaData = new DomainObjectMetadata(ClassName, typeof(ExportedWellInfoResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                {
                    Description = "Export the well."
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = WellName,
                        Type = DomainObjectPropertyType.String,
                        Description = "Name of the well.",
                        ParentName = ClassName
                    });

                // The value may hold a path as well as a file name, as the description states.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = FileName,
                        Type = DomainObjectPropertyType.String,
                        Description = "Name and path of file.",
                        ParentName = ClassName
                    });

                return _metaData;
            }
        }
    }
}
