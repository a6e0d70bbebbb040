using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    ///     Implements common properties to all resources that will be sent through the rest api.
    /// </summary>
    public abstract class ResourceBase : Dictionary<string, object>, IOdtDictionary
    {
        /// <summary>
        /// Property name looked up by HasWarningsProperty; resources advertise warnings by adding a
        /// metadata property with this exact name.
        /// </summary>
        public const string Warnings = "Warnings";

        /// <summary>
        /// Prefix of the link relations that name an action on a resource, e.g. "$Keywords".
        /// </summary>
        public const string RootRelation = "$";

        /// <summary>
        /// The check is by exact, case-sensitive name match over the metadata's properties.
        /// </summary>
        public static bool HasWarningsProperty(string fullObjectName, Model.StandardDomain.IDomainObjectMetadataProvider provider)
        {
            var md = provider.GetDomainObject(fullObjectName);
            return md.Properties.Select(w => w.Name).Contains(Warnings);
        }

        public string ObjectType
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// A null query string yields just the path, for example "/api/Foo"; an empty string still
        /// appends "?".
        /// </summary>
        public static string GetUri(string className, string queryString = null)
        {
            var result = "/api/" + className;
            if (queryString != null)
                return result + "?" + queryString;
            else
                return result;
        }

        public Uri HeaderLocation { get; protected set; }

        public HttpStatusCode Code { get; set; }

        /// <summary>
        /// The name and version are joined with no separator, so "Well" with "2" gives
        /// "stingray:Well2".
        /// </summary>
        public static string BuildClassName(string name, string version)
        {
            return "stingray:" + name + version;
        }

    }
}
