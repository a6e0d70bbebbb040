namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// This object represents the metadata for the resource expected by Stingray when patching a Stingray object
    /// </summary>
    public class PatchRequestResource : ResourceBase
    {
        /// <summary>
        /// Patch operations
        /// </summary>
        private enum PathOperationEnum
        {
            /// <summary>
            /// Replace
            /// </summary>
            replace,

            /// <summary>
            /// Test
            /// </summary>
            test
        }

        /// <summary>
        /// Schema name published for patch bodies.
        /// </summary>
        private const string ClassName = "PatchRequest";

        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Query String
        /// </summary>
        private const string QueryString = null;

        /// <summary>
        /// Patch operation to be performed
        /// </summary>
        public const string op = "op";

        /// <summary>
        /// Name of the property to change
        /// </summary>
        public const string path = "path";

        /// <summary>
        /// New value for the property
        /// </summary>
        public const string value = "value";

        /// <summary>
        /// Gets the metadata
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                _metaData = new DomainObjectMetadata(ClassName, typeof(PatchRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Body of patch requests" };

                // op is limited to the names of PathOperationEnum, which are written in lower case
                // ("replace", "test"), so clients must send them exactly in that form.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = op,
                            IsEnum = true,
                            EnumType = typeof(PathOperationEnum).FullName,
                            Type = DomainObjectPropertyType.STRING,
                            Description = "Patch operation type.",
                            ParentName = ClassName
                        });

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = path,
                            Type = DomainObjectPropertyType.STRING,
                            Description = "Name of property to change.",
                            ParentName = ClassName
                        });

                // value is declared as a string whatever the type of the property named by path.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = value,
                            Type = DomainObjectPropertyType.STRING,
                            Description = "New value.",
                            ParentName = ClassName
                        });

                return _metaData;
            }
        }
    }
}
