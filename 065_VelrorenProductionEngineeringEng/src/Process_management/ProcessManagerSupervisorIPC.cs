/*
 * Defines the concrete supervisor actor and the initial-state structs it works with. The actor
 * overrides two factory hooks of its base so that the SPAN and simulation process managers are
 * created as its child active objects. Each child receives a ProcessManagerInitialState carrying
 * the message system, executable locations, arguments, filter and the shared ProcessFactory.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    /// <summary>
    /// Because this is a struct, it is copied when passed, but its MessageSystem and ProcessFactory
    /// references still point at the same shared objects.
    /// </summary>
    internal struct ProcessManagerSupervisorActorInitialState
    {
        public IMessageSystem MessageSystem { get; set; }
        public string RootDir { get; set; }
        public ProcessFactory ProcessFactory { get; set; }
        public bool LoggingEnabled { get; set; }
    }

    internal class ProcessManagerSupervisorActor : ProcessManagerSupervisorActorBase
    {
        protected override async System.Threading.Tasks.Task<ISPANProcessManager>
            CreateSPANProcessManager(ProcessManagerInitialState initialState)
        {
            // The child is built from the concrete SPANProcessManager type, returned through its
            // interface, and given initialState; the simulation manager below follows the same
            // pattern.
            return await this.CreateChildActiveObjectAsync<ISPANProcessManager, SPANProcessManager, ProcessManagerInitialState>(
                "SPAN process manager", initialState).ConfigureAwait(false);
        }

        protected override async System.Threading.Tasks.Task<ISimulationProcessManager>
            CreateSimulationProcessManager(ProcessManagerInitialState initialState)
        {
            return await this.CreateChildActiveObjectAsync<ISimulationProcessManager, SimulationProcessManager, ProcessManagerInitialState>(
                    "Simulation process manager", initialState).ConfigureAwait(false);
        }
    }

    internal struct ProcessManagerInitialState
    {
        public ProcessManagerSupervisorActorBase ProcessManagerSupervisor { get; set; }
        public IMessageSystem MessageSystem { get; set; }
        public string ServerProcessLocation { get; set; }
        public string MPIProcessLocation { get; set; }
        public string ProcessArguments { get; set; }
        public Filter Filter { get; set; }
        public ProcessFactory ProcessFactory { get; set; }
    }
}
