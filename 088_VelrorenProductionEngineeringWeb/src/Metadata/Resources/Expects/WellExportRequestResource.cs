using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    /// <summary>
    /// WellExportRequest resource.
    /// </summary>
    /// <remarks>
    /// Well export information.
    /// </remarks>
    public class WellExportRequestResource : ResourceBase
    {
        // Private constants
        private const string ClassName = "WellExportRequest";

        /// <summary>
        /// Gets the Url.
        /// </summary>
        /// <value>
        /// The Url.
        /// </value>
        public const string Url = "Url";

        // Private fields
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="WellExportRequestResource"/> class.
        /// </summary>
        /// <param name="path">The path of export file.</param>
        public WellExportRequestResource([NotNull]string path)
        {
            // The path is stored under the "Url" key, so the key name in the request body is Url
            // even though it holds a file path.
            this.Add(Url, path);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            // Cached in a static field on first read and never rebuilt; the unlocked null check
            // can let concurrent first reads build separate copies.
            get
            {
                if (_metaData != null)
                    return _metaData;

                _metaData = new DomainObjectMetadata(ClassName, typeof(WellExportRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Wellhead export information." };
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Url, Type = DomainObjectPropertyType.String, Description = "The path to exported file.", ParentName = ClassName });

                return _metaData;
            }
        }
    }
}
