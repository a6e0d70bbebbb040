/*
 * Four valve states, whose default underlying values follow declaration order with Open as 0, so
 * reordering changes their numbers.
 */
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift
{
    public enum ValveStatus
    {
        Open,
        Closed,
        Submerged,
        Transition
    }
}
