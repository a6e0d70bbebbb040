/*
 * Receives one exported well from JSON, mapping "WellName" onto Name and "FileName" onto Path.
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class ExportedWellResponse : IExportedWellResponse
    {
        [JsonProperty(PropertyName = "WellName")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "FileName")]
        public string Path { get; set; }
    }
}
