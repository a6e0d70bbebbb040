using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The property definition marking a property as a collection.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class IsCollectionMetadata
    {
        //Special characters are not supported in parameter names, so use :_
        internal const string IsCollectionProperty = "stingray:Meta/IsCollection";

        /// <summary>
        /// Built anew on every read. Its boolean range tells clients that a true value means the
        /// marked property is a JSON array.
        /// </summary>
        public static Dictionary<string, object> IsCollectionClassDefinition
        {
            get
            {
                return new Dictionary<string, object>
                {
                    { "@id", IsCollectionProperty },
                    { "@type", "rdf:Property" },
                    { "hydra:title", "IsCollection" },
                    { "description", "Indicates that this property is a collection - that it will be serialized as an array in JSON-LD" },
                    { "domain", "hydra:Class" },
                    { "label", "IsCollection" },
                    { "range", "http://www.w3.org/2001/XMLSchema#boolean" }
                };
            }
        }
    }
}
