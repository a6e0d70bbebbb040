using System.Collections.Generic;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ProductionData
{
    /// <summary>
    /// Written for the build: the production data request of a model, as 077 sends it: the network
    /// (the model's name), the request of each well and the requests of the network's equipment.
    /// </summary>
    public class ProductionDataNetworkRequest
    {
        [JsonIgnore]
        public const string NETWORK = "network";

        [JsonIgnore]
        public const string WELLS = "wells";

        [JsonIgnore]
        public const string PROPERTIES = "properties";

        [JsonProperty(PropertyName = NETWORK, NullValueHandling = NullValueHandling.Ignore)]
        public string Network { get; set; }

        [JsonProperty(PropertyName = WELLS, NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<ProductionDataWellRequest> WellProperties { get; set; }

        [JsonProperty(PropertyName = PROPERTIES, NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<ProductionDataPropertyRequest> NetworkProperties { get; set; }
    }
}
