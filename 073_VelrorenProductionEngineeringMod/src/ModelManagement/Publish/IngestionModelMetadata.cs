using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
    /// <summary>
    /// ModelUpdateMetadata.json: the network model file and the well models exported beside it.
    /// </summary>
    internal class IngestionModelMetadata
    {
        [JsonProperty(PropertyName = "mainModelMetadata")]
        public IngestionMainModelMetadata MainModelMetadata { get; set; }
        [JsonProperty(PropertyName = "connectedModelMetaDataArray")]
        public IngestionConnectedModelMetaData[] ConnectedModelMetaDataArray { get; set; }
    }

    internal class IngestionMainModelMetadata
    {
        [JsonProperty(PropertyName = "filenames")]
        public string[] Filenames { get; set; }
    }

    internal class IngestionConnectedModelMetaData
    {
        [JsonProperty(PropertyName = "filenames")]
        public string[] Filenames { get; set; }
        [JsonProperty(PropertyName = "nameInsideFile")]
        public string NameInsideFile { get; set; }
        [JsonProperty(PropertyName = "status")]
        public IngestionModelChangeStatus Status { get; set; }
    }
}
