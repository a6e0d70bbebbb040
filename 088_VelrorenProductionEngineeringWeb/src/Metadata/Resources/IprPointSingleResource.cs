using System;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// The ipr single point resource
    /// </summary>
    public class IprPointSingleResource : ResourceBase
    {
        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "IprPointSingle";

        /// <summary>
        /// The API version
        /// </summary>
        private const string Version = "_2017.3";

        /// <summary>
        /// The pressure
        /// </summary>
        private const string Pressure = "Pressure";

        /// <summary>
        /// The rate
        /// </summary>
        private const string Rate = "Rate";

        /// <summary>
        /// The index of the pressure rate point
        /// </summary>
        private const string Index = "Index";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// The meta data.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="IprPointSingleResource"/> class.
        /// </summary>
        /// <param name="pressure">The pressure value.</param>
        /// <param name="rate">The rate value.</param>
        /// <param name="index">The index value.</param>
        public IprPointSingleResource(double pressure, double rate, int index)
        {
            // Index keeps the position of this pressure and rate pair, so arrays of points can be
            // rebuilt in order after serialization.
            Add(Pressure, pressure);
            Add(Rate, rate);
            Add(Index, index);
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

                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName, "value and index", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(IprPointSingleResource).FullName, supportedOperations) {Description = "Payload for a value and index(used in arrays)."};
                // ApiId adds the version suffix, here giving "IprPointSingle_2017.3", so this
                // shape stays distinct from other versions of the same class name.
                _metaData.ApiId = ClassName + Version;
                // ParentName uses _metaData.Name, which must already be set, so these properties
                // are added only after the object above is built.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Pressure, Type = DomainObjectPropertyType.Double, CustomType = "http://www.w3.org/2001/XMLSchema#double", Description = "Pressure value of type double.", ParentName = _metaData.Name});
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Rate, Type = DomainObjectPropertyType.Double, CustomType = "http://www.w3.org/2001/XMLSchema#double", Description = "Rate value of type double.", ParentName = _metaData.Name});
                // Index is tagged with the XML Schema integer type, while pressure and rate use
                // the XML Schema double type.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Index, Type = DomainObjectPropertyType.Integer, CustomType = "http://www.w3.org/2001/XMLSchema#integer", Description = "The index of the values.", ParentName = _metaData.Name});

                return _metaData;
            }
        }
    }
}
