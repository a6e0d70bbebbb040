/*
 * Describes the body of a validate request: the Items to check and the UnitSystem used for the
 * messages. MetaData builds the schema once, caches it in _metaData and returns the cached
 * instance afterwards; unlike the other request schemas here it also sets an ApiId. Items embeds
 * the schema reported by WebApiSensitivityPairsResource.MetaData, so reading this MetaData builds
 * that one first if needed.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Body of validate requests
    /// </summary>
    public class ValidateRequestResource : ResourceBase
    {
        /// <summary>
        /// Schema name passed to the metadata constructor and used as ParentName on both
        /// properties.
        /// </summary>
        private const string ClassName = "ValidateRequest";
        
        /// <summary>
        /// Objects to be validated
        /// </summary>
        public const string Items = "Items";

        /// <summary>
        /// The Unit system to display the messages
        /// </summary>
        public const string UnitSystem = "UnitSystem";

        private const string Version = "_2019.3";

        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Gets the metadata
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Already built: return the cached schema.
                if (_metaData != null)
                {
                    return _metaData;
                }

                // ApiId is a literal equal to ClassName followed by the Version constant; it is
                // not built from them, so changing either constant leaves ApiId as it is.
                _metaData = new DomainObjectMetadata(ClassName, typeof(ValidateRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                {
                    ApiId = "ValidateRequest_2019.3"
                };

                // CustomType and Target both come from WebApiSensitivityPairsResource.MetaData.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Items,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                    CustomType = WebApiSensitivityPairsResource.MetaData.ClassMetaName,
                    Target = WebApiSensitivityPairsResource.MetaData.Name,
                    Description = "Objects to be validated"
                });

                // A plain string: the three allowed unit systems appear only in the description,
                // so nothing here rejects other values.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = UnitSystem,
                    Type = DomainObjectPropertyType.STRING,
                    Description = "The Unit system to display the messages. Can be one of 'PIPESIM_FIELD', 'PIPESIM_METRIC' , 'PIPESIM_SI'",
                    ParentName = ClassName
                });

                return _metaData;
            }
        }
    }
}
