/*
 * Describes the JSON layout of the VPC name cleanup file: two lists of old/new string pairs under
 * the keys "names" and "manufacturers". Each list can be turned into a lookup dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Catalogs.VPC.Cleanup
{
    class Mappings
    {
        [JsonIgnore]
        public const string NAMES = "names";
        [JsonIgnore]
        public const string MANUFACTURERS = "manufacturers";

        /// <summary>
        /// Json.NET fills these private arrays through JsonProperty, while the public wrappers are
        /// ignored during serialization.
        /// </summary>
        [JsonProperty(PropertyName = NAMES)]
        private NameMapping[] _names;
        [JsonIgnore]
        public IEnumerable<NameMapping> Names { get { return _names; } set { _names = value.ToArray(); } }

        [JsonProperty(PropertyName = MANUFACTURERS)]
        private NameMapping[] _manufacturers;
        [JsonIgnore]
        public IEnumerable<NameMapping> Manufacturers { get { return _manufacturers; } set { _manufacturers = value.ToArray(); } }

        /// <summary>
        /// A new dictionary is built on every call.
        /// </summary>
        public Dictionary<string, string> NameMapping() => MappingDictionary(Names);

        public Dictionary<string, string> ManufacturerNameMapping() => MappingDictionary(Manufacturers);

        private Dictionary<string, string> MappingDictionary(IEnumerable<NameMapping> mappingValues)
        {
            var mappingDictionary = new Dictionary<string, string>();
            // A missing list yields an empty dictionary, so lookups simply find nothing.
            if (mappingValues is null) return mappingDictionary;

            // Add throws on a repeated old value or a null old value, so the whole lookup fails
            // for such a file.
            foreach (var mappingValue in mappingValues) mappingDictionary.Add(mappingValue.OldValue, mappingValue.NewValue);

            return mappingDictionary;
        }

    }

    class NameMapping
    {
        [JsonIgnore]
        public const string OLD_VALUE = "old";
        [JsonIgnore]
        public const string NEW_VALUE = "new";

        [JsonProperty(PropertyName = OLD_VALUE)]
        private string _oldValue;
        [JsonIgnore]
        public string OldValue => _oldValue;

        [JsonProperty(PropertyName = NEW_VALUE)]
        private string _newValue;
        [JsonIgnore]
        public string NewValue => _newValue;

        /// <summary>
        /// Lets Json.NET create the object before it fills the private fields.
        /// </summary>
        public NameMapping() { }

        public NameMapping(string oldValue, string newValue)
        {
            _oldValue = oldValue;
            _newValue = newValue;
        }
    }
}
