using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// The filter node resource
    /// </summary>
    public class FilterNodeResource : ResourceBase
    {
        /// <summary>
        /// The filter
        /// </summary>
        private const string NodesFilter = "NodesFilter";

        /// <summary>
        /// The run
        /// </summary>
        private const string Run = "Run";

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "Nodes";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// The meta data.
        /// </summary>
        private static DomainObjectMetadata _metaData;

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
                    new SupportedOperationMetadata(ClassName, "Gets the simulation status", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                // No constructor exists on this type, so it serves only to describe the Nodes
                // shape and its Get operation.
                _metaData = new DomainObjectMetadata(ClassName, typeof(FilterNodeResource).FullName, supportedOperations) {Description = "Description of the filter."};

                // NodesFilter is a Link whose target is the Filter metadata name, so reading it
                // builds FilterResource metadata first if needed.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = NodesFilter, Type = DomainObjectPropertyType.Link, Target = FilterResource.MetaData.Name, ParentName = ClassName});
                // Run is declared as Integer with no description, so clients see only its name and
                // type.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Run, Type = DomainObjectPropertyType.Integer, ParentName = ClassName});
                return _metaData;
            }
        }
    }

    /// <summary>
    /// The filter resource
    /// </summary>
    public class FilterResource : ResourceBase
    {
        /// <summary>
        /// The member
        /// </summary>
        private const string Member = "member";

        /// <summary>
        /// The run
        /// </summary>
        private const string Run = "Run";

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "Filter";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// The meta data.
        /// </summary>
        private static DomainObjectMetadata _metaData;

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
                    new SupportedOperationMetadata(ClassName, "Gets the simulation status", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                // Building this metadata also builds NodeBaseClassResource metadata through the
                // CustomType lookup below.
                _metaData = new DomainObjectMetadata(ClassName, typeof(FilterResource).FullName, supportedOperations) {Description = "Description of the filter."};
                // The lower case "member" key differs in casing from the other property names;
                // clients that match names exactly must use it as written.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Member, Type = DomainObjectPropertyType.Object, CustomType = NodeBaseClassResource.MetaData.ClassMetaName, ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Run, Type = DomainObjectPropertyType.Integer, ParentName = ClassName});
                
                return _metaData;
            }
        }
    }
}
