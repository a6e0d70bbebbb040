using System;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// Holds XML Schema and Hydra IRIs used as range values in discovery output, so each constant
    /// must stay an exact IRI string.
    /// </summary>
    internal static class PrimitiveTypes
    {
        public const string String = "http://www.w3.org/2001/XMLSchema#string";
        public const string Boolean = "http://www.w3.org/2001/XMLSchema#boolean";
        public const string Double = "http://www.w3.org/2001/XMLSchema#double";
        public const string Integer = "http://www.w3.org/2001/XMLSchema#integer";
        public const string DateTime = "http://www.w3.org/2001/XMLSchema#dateTime";
        public const string Member = "http://www.w3.org/ns/hydra/core#member";
        public const string Collection = "http://www.w3.org/ns/hydra/core#collection";

        /// <summary>
        /// Gets the primitive type for the provided type. 
        /// </summary>
        /// <param name="type">The primitive type.</param>
        /// <returns>The primitive type everything should map to, or an empty string if the primitive type is unsupported.</returns>
        public static string GetPrimitiveType(string type)
        {
            // Matching is by case-insensitive substring, tested in order, and the first hit wins:
            // "Int32" maps to Integer, while "DateTime" never contains "int" and so reaches the
            // datetime check. A null type throws here.
            string t = type.ToLower();
            if (t.Contains("string"))
                return String;
            if (t.Contains("boolean"))
                return Boolean;
            if (t.Contains("double"))
                return Double;
            if (t.Contains("int"))
                return Integer;
            if (t.Contains("datetime"))
                return DateTime;
            // Unknown types such as "Guid" give an empty string rather than an exception, so
            // callers must check for it.
            return string.Empty;
        }
    }
}
