using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The property definition holding the unit of a property.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class UnitMetadata
    {
        //Special characters are not supported in parameter names, so use :_
        internal const string UnitProperty = "stingray:Meta/UnitProperty";

        /// <summary>
        /// Built anew on every read; the unit is sent as a plain string.
        /// </summary>
        public static Dictionary<string, object> UnitClassDefinition
        {
            get
            {
                return new Dictionary<string, object>
                {
                    { "@id", UnitProperty },
                    { "@type",  "rdf:Property" },
                    { "description", "Unit of a specific property" },
                    { "domain", "hydra:Class" },
                    { "label", "Unit" },
                    { "range", "http://www.w3.org/2001/XMLSchema#string" }
                };
            }
        }
    }
}
