/*
 * Builds one branch-name entry from a JSON object, copying BranchName and EngineBranchName only
 * when each key is present. A missing key leaves its property null, because no empty option is
 * assigned.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.BoundaryPairFactory
{
    public class NetworkConstraintBranchNamesClient : INetworkConstraintBranchName
    {
        public NetworkConstraintBranchNamesClient(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");
            // TokenExists checks by JSON path while Get<string> reads the direct key. The two
            // agree for plain names like these.
            if (json.TokenExists("BranchName")) { BranchName = StrictOption.Some(json.Get<string>("BranchName")); }
            if (json.TokenExists("EngineBranchName")) { EngineBranchName = StrictOption.Some(json.Get<string>("EngineBranchName")); }
        }

        public IStrictOption<string> BranchName { get; set; }
        public IStrictOption<string> EngineBranchName { get; set; }
    }
}
