/*
 * Converts simulation message infos into the resource form returned to clients.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Metadata.Resources;

    public interface ISimulationResourceMessagesProvider
    {
        IEnumerable<SimulationMessageResource> GetSimulationMessages(IEnumerable<SimulationMessageInfo> messages);
    }
}
