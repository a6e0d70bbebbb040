/*
 * Carries the details of the model to open, read from the "model" object of an open-model message,
 * with each property bound to the JSON key named in its attribute.
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.Model
{
    // Contains model details.
    internal class ModelMessage : IModelMessage
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "caseName")]
        public string CaseName { get; set; }

        [JsonProperty(PropertyName = "caseType")]
        public string CaseType { get; set; }

        [JsonProperty(PropertyName = "projectName")]
        public string ProjectName { get; set; }

        [JsonProperty(PropertyName = "updateOperationalDataOnStartup")]
        public bool UpdateOperationalDataOnStartup { get; set; }

        [JsonProperty(PropertyName = "version")]
        public int Version { get; set; }

        /// <summary>
        /// Same fixed value for every instance; with no setter, deserialization never changes it.
        /// </summary>
        public string ModelFolderName => "abc";
    }
}
