using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// The measurement client.
    /// </summary>
    public class MeasurementClient : IMeasurementClient
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public IStrictOption<string> Id { get; set; }
    }
}
