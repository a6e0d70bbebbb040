/*
 * Internal active-object service actor that is initialized, runs simulation requests
 * asynchronously and is terminated. It also reports engine messages, a fault flag and the number
 * of processes it uses.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.EngineService.Simulation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    internal interface ISimulationServiceActor: IActiveObject
    {
        Task Initialize();
        IEnumerable<MessageItem> EngineMessages { get; }
        Task<SimulationResponseMessage> Calculate(SimulationRequestMessage requestMessage);
        Task Terminate();
        bool IsAtFault { get; }
        int NumberOfProcesses { get; }
    }
}
