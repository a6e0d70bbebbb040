/*
 * An empty response type that holds no data from the patch reply.
 */
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public class ModelSettingsPatchResponse : IModelSettingsPatchResponse
    {
        public ModelSettingsPatchResponse()
        {
        }
    }
}
