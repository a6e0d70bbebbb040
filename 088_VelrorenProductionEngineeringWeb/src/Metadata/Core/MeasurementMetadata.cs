using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The property definition holding the measurement of a property.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class MeasurementMetadata
    {
        //Special characters are not supported in parameter names, so use :_
        internal const string MeasurementProperty = "stingray:Meta/MeasurementProperty";

        /// <summary>
        /// Built anew on every read; the measurement is sent as a plain string.
        /// </summary>
        public static Dictionary<string, object> MeasurementClassDefinition
        {
            get
            {
                return new Dictionary<string, object>
                {
                    { "@id", MeasurementProperty },
                    { "@type", "rdf:Property" },
                    { "description", "Measurement of a specific property" },
                    { "domain", "hydra:Class" },
                    { "label", "Measurement" },
                    { "range", "http://www.w3.org/2001/XMLSchema#string" }
                };
            }
        }
    }
}
