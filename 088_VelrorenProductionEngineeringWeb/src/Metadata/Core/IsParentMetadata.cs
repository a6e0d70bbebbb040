using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The property definition marking a property as a parent link.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class IsParentMetadata
    {
        //Special characters are not supported in parameter names, so use :_
        internal const string IsParentProperty = "stingray:Meta/IsParent";

        /// <summary>
        /// Built anew on every read; its range is boolean, so the marker carries true or false.
        /// </summary>
        public static Dictionary<string, object> IsParentClassDefinition
        {
            get
            {
                return new Dictionary<string, object>
                {
                    { "@id", IsParentProperty },
                    { "@type", "rdf:Property" },
                    { "hydra:title", "IsParent" },
                    { "description", "Indicates that this property is a parent link" },
                    { "domain", "hydra:Class" },
                    { "label", "IsParent" },
                    { "range", "http://www.w3.org/2001/XMLSchema#boolean" }
                };
            }
        }
    }
}
