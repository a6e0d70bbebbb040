/*
 * Describes the response of the dual string function, which pairs wells together, and carries only
 * a status code chosen by the caller. MetaData lazily builds one shared description with a POST
 * operation that takes the dual string request type, a versioned API id and a Warnings property.
 */
using System.Net;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// JSON object returned for dualstring functions.
    /// </summary>
    public class DualStringResource : ResourceBase
    {
        private static DomainObjectMetadata _metaData;
        private const string ClassName = "DualString";
        /// <summary>
        /// Public link name made by prefixing the class name with $, giving $DualString.
        /// </summary>
        public const string SetDualString = "$" + ClassName;
        /// <summary>
        /// Suffix appended to the class name both for the operation's return type and for the API
        /// id.
        /// </summary>
        private const string Version = "_2019.2";

        /// <summary>
        /// Constructor
        /// </summary>        
        /// <param name="code">Status code</param>
        public DualStringResource(HttpStatusCode code)
        {
            // The constructor adds no entries, so the instance carries only the given status code.
            Code = code;
        }

        /// <summary>
        /// Get the meta data description of the resource.
        /// </summary>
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
                    new SupportedOperationMetadata(ClassName,  "Pairs wells(dual string) together ", SupportedOperationMetadata.OperationType.POST, BuildClassName(ClassName, Version), GetUri(ClassName, null))
                        {
                            InputType = DualStringRequestResource.MetaData.ClassMetaName
                        }
                  };

                _metaData = new DomainObjectMetadata(ClassName, typeof(DualStringResource).FullName, supportedOperations)
                {
                    Description = "Pairs wells(dual string) together."
                };

                // since there is no text api for this, this setter is necessary
                _metaData.ApiId = ClassName + Version;

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Warnings,
                    Type = DomainObjectPropertyType.Object,
                    CustomType = "http://www.w3.org/2001/XMLSchema#string",
                    Description = "Dual string warnings.",
                    ParentName = _metaData.Name
                }, string.Empty
                );
                return _metaData;
            }
        }
    }
}
