using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The class definition of the WebApi entry point, describing its GET operation.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class ApiEntryPointMetadata
    {
        public const string ApiEntryPointClass = "stingray:ApiEntryPoint";
        //Special characters are not supported in parameter names, so use :_
        internal const string ResourcePrefix = "stingray:";

        /// <summary>
        /// A new dictionary is built on every read. The single GET operation expects no body (null)
        /// and returns this same class, so the entry point describes itself.
        /// </summary>
        public static Dictionary<string, object> EntryPointDefinition
        {
            get
            {
                Dictionary<string, object> ret = new Dictionary<string, object>();

                ret.Add("@id", ApiEntryPointClass);
                ret.Add("@type", "hydra:Class");
                ret.Add("label", "ApiEntryPoint");
                ret.Add("description", "The Stingray Web API operations, classes and properties are described below. Submit bugs to Jordan Blake.");
                // The operation id is ResourcePrefix plus "entry_point", so changing the prefix
                // changes the id clients match on.
                ret.Add("supportedOperation", new Dictionary<string, object>[] { new Dictionary<string, object> {
                    { "@id", ResourcePrefix + "entry_point" },
                    { "@type", "hydra:Operation" },
                    { "method" , "GET" },
                    { "label", "EntryPoint" },
                    { "description", "API GET Description" },
                    { "expects", null },
                    { "returns", ApiEntryPointClass },
                    { "statusCodes", Enumerable.Empty<object>() },
                    { "uri", "/api/root" }
                }
                   });

                return ret;
            }
        }
    }
}
