using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The property definition holding the actual property name in the object model.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class ActualPropertyNameMetadata
    {
        //Special characters are not supported in parameter names, so use :_
        internal const string ActualPropertyName = "stingray:Meta/ActualPropertyName";

        /// <summary>
        /// Returns a new dictionary on each read, so callers may change the result without
        /// affecting other callers.
        /// </summary>
        public static Dictionary<string, object> ActualPropertyNameDefinition
        {
            get
            {
                return new Dictionary<string, object>
                {
                    { "@id", ActualPropertyName },
                    { "@type", "rdf:Property" },
                    { "description", "Property name in the PIPESIM object model" },
                    { "domain", "hydra:Class" },
                    { "label", "ActualPropertyName" },
                    { "range", "http://www.w3.org/2001/XMLSchema#string" }
                };
            }
        }
    }
}
