/*
 * Supplies the concrete actor creation behind the base class's two factory hooks. Each hook
 * creates a child active object of this service from a name and an initial state, and returns the
 * task that yields the new actor through its interface.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    class EngineService : EngineServiceBase
    {
        protected override Task<IProcessManagerSupervisorActor> CreateProcessManagerSupervisor(string actorName, ProcessManagerSupervisorActorInitialState processManagerSupervisorActorInitialState)
        {
            // The three type arguments are the interface handed back, the concrete actor class to
            // create and its initial state type; the error kernel hook below differs only in
            // these.
            return this.CreateChildActiveObjectAsync<IProcessManagerSupervisorActor, ProcessManagerSupervisorActor, ProcessManagerSupervisorActorInitialState>(actorName, processManagerSupervisorActorInitialState);

        }

        protected override Task<ISimulationActorErrorKernel> CreateSimulationActorErrorKernel(string actorName, SimulationActorErrorKernelInitialState initialState)
        {
            return this.CreateChildActiveObjectAsync<ISimulationActorErrorKernel, SimulationActorErrorKernel, SimulationActorErrorKernelInitialState>(actorName, initialState);
        }
    }
}
