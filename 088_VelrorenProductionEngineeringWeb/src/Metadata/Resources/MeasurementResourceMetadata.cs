namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.WebApi.Stingray.Units;

    /// <summary>
    /// Represents a measurement resource.
    /// </summary>
    public class MeasurementResourceMetadata : ResourceBase, IResourceIdentifiable
    {
        /// <summary>
        /// The name property.
        /// </summary>
        private const string Name = "Name";

        /// <summary>
        /// Class name.
        /// </summary>
        private const string ClassName = "Measurement";

        /// <summary>
        /// Query string.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// the meta data.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementResourceMetadata"/> class.
        /// </summary>
        /// <param name="info">
        /// The measurement info.
        /// </param>
        public MeasurementResourceMetadata(MeasurementInfo info)
        {
            // The Id is kept outside the property bag and is not serialised as a payload field,
            // but it identifies the resource through IResourceIdentifiable.
            this.Id = info.Id;

            // A null info throws NullReferenceException on the line above, before the name is
            // stored.
            this.Add(Name, info.Name);
        }

        /// <summary>
        /// Gets the metadata for the resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Single-item read addressed by the measurement id through the {id} placeholder.
                SupportedOperationMetadata[] operations = 
                    {
                        new SupportedOperationMetadata(
                        ClassName,
                        "Gets the measurements",
                        SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString)) 
                    };

                _metaData = new DomainObjectMetadata(ClassName, typeof(MeasurementResourceMetadata).FullName, operations)
                    {
                        Description = "Get measurement."
                    };

                // Only Name is declared; the id is carried by the resource identity instead.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Name,
                    Type = DomainObjectPropertyType.String,
                    Description = "Name of the measurement.",
                    ParentName = ClassName
                });

                return _metaData;
            }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public string Id { get; private set; }
    }
}
