/*
 * Turns a JSON array of message entries into a simulation message list, one message per element in
 * the order they are enumerated.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.WebApiClient.DataModels;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.Json;

    /// <summary>
    /// WebAPI SimulationMessageInfo Builder helper file
    /// </summary>
    public class SimulationMessageInfoBuilder : ISimulationMessageInfoBuilder
    {
        /// <inheritdoc />
        public ISimulationMessageInfoList BuildSimulationMessages(IJsonMapFacade json, IStatus status)
        {
            SimulationMessageInfoList messageInfoList = new SimulationMessageInfoList();
            // Every element becomes a message, with the same status object passed to each one; an
            // empty array adds nothing to the list.
            foreach (IJsonMapFacade jsonMap in json.Enumerate())
            {
                messageInfoList.Add(new Velroren.Production.Engineering.WebApiClient.Resources.Simulate.SimulationMessageInfo(jsonMap, status));
            }

            return messageInfoList;
        }
    }
}
