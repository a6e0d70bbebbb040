using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
    /// <summary>
    /// The web view's request to publish the open case.
    /// </summary>
    public class PublishCaseMessage
    {
        [JsonProperty(PropertyName = "caseId")]
        public string CaseId { get; set; }
        [JsonProperty(PropertyName = "caseName")]
        public string CaseName { get; set; }
        [JsonProperty(PropertyName = "caseType")]
        public string CaseType { get; set; }
        [JsonProperty(PropertyName = "projectId")]
        public string ProjectId { get; set; }
        [JsonProperty(PropertyName = "projectName")]
        public string ProjectName { get; set; }
        [JsonProperty(PropertyName = "pipProjectName")]
        public string PipProjectName { get; set; }
        [JsonProperty(PropertyName = "preferredEngine")]
        public string PreferredEngine { get; set; }
        [JsonProperty(PropertyName = "uploadRMO")]
        public bool UploadRMO { get; set; }
        [JsonProperty(PropertyName = "uploadParamStudy")]
        public bool UploadParamStudy { get; set; }
        [JsonProperty(PropertyName = "uploadSimulation")]
        public bool UploadSimulation { get; set; }
    }
}
