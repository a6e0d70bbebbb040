using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    /// <summary>
    /// WebApiSensitivityVariableResource resource.
    /// </summary>
    /// <remarks>
    /// Resource for AddOperation entry point.
    /// </remarks>
    public class WebApiSensitivityVariableResource : ResourceBase
    {
        // Private constants
        private const string ClassName = "WebApiSensitivityVariable";

        // Private fields
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            // Cached on first read; it declares no properties, so the variable schema has an empty
            // property list.
            get
            {
                if (_metaData != null)
                    return _metaData;

                _metaData = new DomainObjectMetadata(ClassName, typeof(WebApiSensitivityVariableResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                return _metaData;
            }
        }
    }
}
