using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData
{
    /// <summary>
    /// A model as the model service describes it.
    /// </summary>
    public class CloudModel : ICloudType
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "cloudType")]
        public string CloudType { get; set; }
        [JsonProperty(PropertyName = "endPoint")]
        public string EndPoint { get; set; }
    }
}
