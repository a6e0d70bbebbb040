/*
 * Builds a list of simulation messages from a JSON facade, with an IStatus passed in alongside.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    public interface ISimulationMessageInfoBuilder
    {
        ISimulationMessageInfoList BuildSimulationMessages(IJsonMapFacade json, IStatus status);
    }
}
