/*
 * Internal active-object simulation actor: it is initialized, starts work with a given process
 * count, reacts to processes being added or removed, and ends the service. It also exposes engine
 * messages, a cancellation token and a fault flag.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    internal interface ISimulationActor : IActiveObject
    {
        Task Initialize();
        IEnumerable<MessageItem> EngineMessages { get; }
        Task StartSimulationProcess(int numberOfProcesses);
        Task EndSimulationService();
        Task OnAddedSimulationProcess();
        Task OnRemovedSimulationProcess();
        CancellationToken GetCancellationToken();
        bool IsAtFault { get; }
    }
}
