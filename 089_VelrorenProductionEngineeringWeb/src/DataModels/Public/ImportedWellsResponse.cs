/*
 * Turns a deserialized list of imported wells into web API links. Json.NET fills the private
 * _members from "members", each holding the raw "@id" and "@type" text; Populate must then be
 * called with a service, because Wells is null until it runs. Each member's "@type" is resolved to
 * a metadata type through the service's type store.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class ImportedWellsResponse : IImportedWellsResponse
    {
        [JsonProperty(PropertyName = "members")]
        private IEnumerable<WebApiLinkJson> _members { get; set; }

        private IEnumerable<IWebApiLink> _wells;

        public IEnumerable<IWebApiLink> Wells => _wells;

        public void Populate(IPipesimWebService service)
        {
            // This stores an iterator and not a list, so the type lookups run, and new WebApiLink
            // objects are made, on every enumeration of Wells.
            _wells = GetWells(service);
        }

        private IEnumerable<IWebApiLink> GetWells(IPipesimWebService service)
        {
            foreach (var well in _members)
            {
                // Both the type and the id are read as relative Uris, for example "@id" "Wells/W1"
                // becomes a relative Uri with that text.
                var uri = new Uri(well.Type, UriKind.Relative);
                var metaType = service.Metadata.TypeStore.GetWebApiType(uri);
                yield return new WebApiLink(service, new Uri(well.Id, UriKind.Relative), metaType);
            }
        }

        internal class WebApiLinkJson
        {
            [JsonProperty(PropertyName = "@id")]
            public string Id { get; set; }

            [JsonProperty(PropertyName = "@type")]
            public string Type { get; set; }
        }
    }
}
