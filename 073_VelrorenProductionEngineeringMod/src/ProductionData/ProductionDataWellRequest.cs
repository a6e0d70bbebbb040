/*
 * Groups property requests under one well name, written as the JSON keys "well" and "properties".
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;


namespace Velroren.Production.Engineering.Model.Cloud.ProductionData
{
    public class ProductionDataWellRequest
    {
        [JsonIgnore]
        public const string WELL = "well";

        [JsonIgnore]
        public const string PROPERTIES = "properties";

        [JsonProperty(PropertyName = WELL)]
        private string _well;

        [JsonProperty(PropertyName = PROPERTIES)]
        private ProductionDataPropertyRequest[] _properties;

        [JsonIgnore]
        public string Well { get => _well; set => _well = value; }

        /// <summary>
        /// The setter copies the sequence into an array, so later changes to the source are not
        /// seen; null throws.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<ProductionDataPropertyRequest> Properties { get => _properties; set => _properties = value.ToArray(); }
    }
}
