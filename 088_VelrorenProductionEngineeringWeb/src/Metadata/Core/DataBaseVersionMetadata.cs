using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The class definition of the DataBase version, providing the database version.
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class DataBaseVersionMetadata
    {
        public const string DataBaseVersionClass = "stingray:DataBaseVersion";

        //Special characters are not supported in parameter names, so use :_
        internal const string ResourcePrefix = "stingray:";

        /// <summary>
        /// Returns a new dictionary on each call. It is typed rdf:Property even though its name and
        /// summary call it a class; clients see the property typing.
        /// </summary>
        public static Dictionary<string, object> DataBaseVersionDefinition
        {
            get
            {
                var dataBaseVersionDefinition = new Dictionary<string, object>
                {
                    { "@id", DataBaseVersionClass },
                    { "@type", "rdf:Property" },
                    { "label", "DataBaseVersion" },
                    { "description", "The DataBase version." },
                    { "range", "http://www.w3.org/2001/XMLSchema#string" }
                };
                return dataBaseVersionDefinition;
            }
        }
    }
}
