using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The class definition of the WebApi simple version object, providing the app version.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class WebApiAppVersionMetadata
    {
        public const string WebApiAppVersionClass = "stingray:WebApiAppVersion";

        //Special characters are not supported in parameter names, so use :_
        internal const string ResourcePrefix = "stingray:";

        /// <summary>
        /// Returns a new dictionary on each read. It is typed rdf:Property with a string range, the
        /// same shape as the database version.
        /// </summary>
        public static Dictionary<string, object> WebApiAppVersionDefinition
        {
            get
            {
                var webApiAppVersionDefinition = new Dictionary<string, object>
                {
                    { "@id", WebApiAppVersionClass },
                    { "@type", "rdf:Property" },
                    { "label", "WebApiAppVersion" },
                    { "description", "The WebApi version." },
                    { "range", "http://www.w3.org/2001/XMLSchema#string" }
                };
                return webApiAppVersionDefinition;
            }
        }
    }
}
