using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
    /// <summary>
    /// The case to publish and what the web view needs to create a model from the files sent with
    /// it.
    /// </summary>
    public class CreateModelAdditionalData : PublishCaseMessage
    {
        [JsonProperty(PropertyName = "parentModelId")]
        public string ParentModelId { get; set; }
        [JsonProperty(PropertyName = "modelVersionId")]
        public string ModelVersionId { get; set; }
        /// <summary>The files in the order their bytes follow one another in the shared buffer.</summary>
        [JsonProperty(PropertyName = "files")]
        public FileData[] Files { get; set; }
    }

    /// <summary>
    /// Name, time of last change (Unix milliseconds) and length of one file sent to the web view.
    /// </summary>
    public class FileData
    {
        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }
        [JsonProperty(PropertyName = "lastModified")]
        public long LastModified { get; set; }
        [JsonProperty(PropertyName = "length")]
        public long Length { get; set; }
    }
}
