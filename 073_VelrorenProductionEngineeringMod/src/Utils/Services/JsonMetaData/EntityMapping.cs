using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData
{
    /// <summary>
    /// Links a model to an entity from a time on (Unix milliseconds).
    /// </summary>
    public class EntityMapping
    {
        [JsonProperty(PropertyName = "entityId")]
        public string EntityId { get; set; }
        [JsonProperty(PropertyName = "modelId")]
        public string ModelId { get; set; }
        [JsonProperty(PropertyName = "validFrom")]
        public long ValidFrom { get; set; }
    }
}
