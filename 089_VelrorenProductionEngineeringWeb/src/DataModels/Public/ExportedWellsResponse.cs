/*
 * Receives the "members" array of exported wells from JSON and exposes it unchanged as Wells
 * through the interface type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    internal class ExportedWellsResponse : IExportedWellsResponse
    {
        [JsonProperty(PropertyName = "members")]
        public IEnumerable<ExportedWellResponse> Members { get; set; }

        public IEnumerable<IExportedWellResponse> Wells => Members;
    }
}
