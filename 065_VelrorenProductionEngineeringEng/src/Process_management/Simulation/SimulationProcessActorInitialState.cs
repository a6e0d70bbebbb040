/*
 * Carries the supervisor, message system, server and MPI launcher locations, server arguments,
 * output filter, process factory and process count that SimulationProcessActor copies on start; a
 * count above one selects the MPI launcher.
 */
using System;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
  internal struct SimulationProcessActorInitialState
  {
    public IProcessManagerSupervisorActor ProcessManagerSupervisor { get; set; }

    public IMessageSystem MessageSystem { get; set; }

    public string ProcessArguments { get; set; }

    public string ServerProcessLocation { get; set; }

    public string MPIProcessLocation { get; set; }

    public IObserver<string> Filter { get; set; }

    public ProcessFactory ProcessFactory { get; set; }

    public int NumberOfProcesses { get; set; }
  }
}
