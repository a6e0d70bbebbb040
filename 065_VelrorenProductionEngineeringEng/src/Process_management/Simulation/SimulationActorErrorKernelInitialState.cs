/*
 * Bundles the engine service, job identity, keyword model, process manager and message system that
 * SimulationActorErrorKernel copies into its fields when it starts.
 */
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  internal struct SimulationActorErrorKernelInitialState
  {
    public IEngineService EngineService { get; set; }

    public SimulationJobIdentity Identity { get; set; }

    public KeywordModel KeywordModel { get; set; }

    public IProcessManagerSupervisorActor ProcessManager { get; set; }

    public IMessageSystem MessageSystem { get; set; }
  }
}
