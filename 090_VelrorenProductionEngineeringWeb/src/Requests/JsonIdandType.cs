/*
 * Represents a reference to an object by its id and type, which Newtonsoft.Json writes and reads
 * under the keys "@id" and "@type".
 */
using System;
using Newtonsoft.Json;

#nullable disable

namespace Velroren.Production.Engineering.WebApiCommon.Requests
{
    public class JsonIdAndType
    {
        #region Constants
        [JsonIgnore]
        private const string ID = "@id";
        [JsonIgnore]
        private const string TYPE = "@type";
        #endregion Constants

        [JsonProperty(PropertyName = ID)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = TYPE)]
        public string Type { get; set; }
    }
}
