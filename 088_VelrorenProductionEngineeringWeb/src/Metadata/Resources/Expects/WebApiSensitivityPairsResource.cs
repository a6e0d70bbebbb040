/*
 * Describes a request shape for API discovery: a Variable array of sensitivity-variable objects
 * and a Values string. The MetaData getter builds this description on its first call, caches it in
 * a static field and returns that same instance on later calls.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    /// <summary>
    /// WebApiSensitivityPairsResource resource.
    /// </summary>
    /// <remarks>
    /// Resource for AddOperation entry point.
    /// </remarks>
    public class WebApiSensitivityPairsResource : ResourceBase
    {
        // Private constants
        private const string ClassName = "WebApiSensitivityPairs";
        public const string Variable = "Variable";
        public const string SensitivityValues = "Values";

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
            get
            {
                if (_metaData != null)
                    return _metaData;

                _metaData = new DomainObjectMetadata(ClassName, typeof(WebApiSensitivityPairsResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                // CustomType is read from WebApiSensitivityVariableResource.MetaData, so the first
                // call here also builds and caches that class's metadata.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Variable, Type = DomainObjectPropertyType.ArrayOfObjects, CustomType = WebApiSensitivityVariableResource.MetaData.ClassMetaName, Target = typeof(WebApiSensitivityVariableResource).Name, ParentName = ClassName, Description = "Sensitivity variables" });
                // Values is declared as a single string, not an array, and its custom type is the
                // XML Schema string URI.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = SensitivityValues, Type = DomainObjectPropertyType.String, CustomType = "http://www.w3.org/2001/XMLSchema#string", ParentName = ClassName, Description = "list of values for sensitivity" });

                return _metaData;
            }
        }
    }
}
