using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
    internal class PublishedCaseMessage : IPublishedCaseMessage
    {
        [JsonProperty(PropertyName = "caseId")]
        public string CaseId { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "projectId")]
        public string ProjectId { get; set; }
    }

    internal class PublishedProjectMessage : IPublishedProjectMessage
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
