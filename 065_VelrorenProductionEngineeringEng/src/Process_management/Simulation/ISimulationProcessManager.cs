/*
 * Internal active-object manager that starts and ends simulation processes for each job identity.
 * It tracks process actors as they register and unregister, noting whether an unregistration was
 * caused by a failure. It lets a simulation actor subscribe to their lifecycle events and manages
 * a spare process pool.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
    internal interface ISimulationProcessManager: IActiveObject
    {
        Task StartSimulationProcess(SimulationJobIdentity identity, int numberOfProcesses);
        Task EndSimulationProcess(SimulationJobIdentity identity);
        Task<DisposableAction> SubscribeToProcessActorLifecycleEvents(ISimulationActor simulationActor, SimulationJobIdentity identity);
        Task RegisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity identity);
        Task UnregisterProcessActor(ISimulationProcessActor processActor, SimulationJobIdentity identity, bool isFailureReason);
        /// <summary>
        /// sizeDelta is a relative change, not a target size, so a negative value lowers the
        /// current size.
        /// </summary>
        Task AlterSpareProcessPoolSize(int sizeDelta);
        Task<int> GetCurrentSimulationProcessPoolSize();
        Task Terminate();
        CancellationToken GetProcessStoppedCancellationToken(SimulationJobIdentity identity);
    }
}
