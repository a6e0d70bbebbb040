/*
 * Carries the keyword model, process manager, message system and job identity that the error
 * kernel builds and SimulationActor copies into its fields on start.
 */
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  internal struct SimulationActorInitialState
  {
    public KeywordModel KeywordModel { get; set; }

    public IProcessManagerSupervisorActor ProcessManager { get; set; }

    public IMessageSystem MessageSystem { get; set; }

    public SimulationJobIdentity Identity { get; set; }
  }
}
