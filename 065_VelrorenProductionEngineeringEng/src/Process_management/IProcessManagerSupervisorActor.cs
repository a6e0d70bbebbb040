using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    /// <summary>
    /// Starts and stops the engine processes and keeps track of which simulation job each one
    /// serves.
    /// </summary>
    internal interface IProcessManagerSupervisorActor : IActiveObject
    {
        Task Initialize();
        Task StartSPANProcess();
        Task StopSPANProcess();
        Task StartSimulationProcess(SimulationJobIdentity identity, int numberOfProcesses);
        Task EndSimulationProcess(SimulationJobIdentity identity);
        Task<DisposableAction> SubscribeToProcessActorLifecycleEvents(ISimulationActor simulationActor, SimulationJobIdentity simulationJobIdentity);
        Task RegisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity simulationJobIdentity);
        Task UnregisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity simulationJobIdentity, bool isFailureReason);
        Task Terminate();
        Task AlterSpareProcessPoolSize(int sizeDelta);
        Task<int> GetCurrentSimulationProcessPoolSize();
        CancellationToken GetProcessStoppedCancellationToken(SimulationJobIdentity identity);
    }
}
