/*
 * Builds the JSON body of a validation request from a list of links and a unit system. AddRange
 * adds to a private list. Each read of RequestContent reads that list and UnitSystem again and
 * returns a new StringContent.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class ClientValidationRequest : IClientValidationRequest, IISJsonLdSerializable
    {
        /// <summary>
        /// Duplicates are kept, and nothing here removes entries.
        /// </summary>
        private readonly List<IWebApiLink> _items = new List<IWebApiLink>();

        public void AddRange(IEnumerable<IWebApiLink> items)
        {
            _items.AddRange(items);
        }

        public IEnumerable<IWebApiLink> Items
        {
            get
            {
                // Returns the list itself rather than a copy, so later AddRange calls show
                // through.
                return _items;
            }
        }

        public UnitSystemTypes UnitSystem { get; set; }

        public Type Type
        {
            get { return typeof(IClientValidationRequest); }
        }

        public HttpContent RequestContent
        {
            get
            {
                var encodedDictionary = new Dictionary<string, object>();
                var unitSystemValue =  UnitSystemTypesToString.Value(UnitSystem);
                // The "UnitSystem" key is left out when the lookup gives null or an empty string.
                if (!string.IsNullOrEmpty(unitSystemValue))
                {
                    encodedDictionary.Add("UnitSystem", unitSystemValue);
                }
                encodedDictionary.Add(@"Items", EncodedItems);

                // EncodedItems is a deferred Select, so the items are enumerated here during
                // serialization.
                var jsonString = JsonConvert.SerializeObject(encodedDictionary);

                var content = new StringContent(jsonString);
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                return content;
            }
        }

        private IEnumerable<object> EncodedItems
        {
            get
            {
                // Each link becomes an object with "@id" set to its Id and "@type" set to its
                // Type's Id.
                return _items.Select(
                    outputVariable => new Dictionary<string, object>
                    {
                        {"@id", outputVariable.Id},
                        {"@type", outputVariable.Type.Id}
                    });
            }
        }
    }
}
