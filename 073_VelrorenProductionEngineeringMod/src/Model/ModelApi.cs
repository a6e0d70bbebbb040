/*
 * Holds the service endpoints for a model as strings, filled from the JSON object under "api" in
 * an open-model message; each property is read from the JSON key named in its attribute, such as
 * "modelFiles" or "operationalData".
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.Model
{
    internal class ModelApi : IModelApi
    {
        [JsonProperty(PropertyName = "modelFiles")]
        public string ModelFilesUrl { get; set; }

        [JsonProperty(PropertyName = "onpremFiles")]
        public string OnPremFilesUrl { get; set; }

        [JsonProperty(PropertyName = "jobsMetadata")]
        public string JobsMetaDataUrl { get; set; }

        [JsonProperty(PropertyName = "jobServiceFiles")]
        public string JobServiceFilesUrl { get; set; }

        [JsonProperty(PropertyName = "simulationStart")]
        public string SimulationStartUrl { get; set; }

        [JsonProperty(PropertyName = "operationalData")]
        public string OperationalDataUrl { get; set; }
    }
}
