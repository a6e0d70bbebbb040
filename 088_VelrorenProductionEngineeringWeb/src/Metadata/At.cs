/*
 * JSON-LD keyword constants; as const values they are copied into callers at compile time.
 */
using System;

namespace Velroren.Production.Engineering.WebApi.Metadata
{
    /// <summary>
    /// JSON-LD prefixes
    /// </summary>
    public static class At {
        public const string Value = "@value";
        public const string Id = "@id";
        public const string Type = "@type";
        public const string Context = "@context";
    }
}
