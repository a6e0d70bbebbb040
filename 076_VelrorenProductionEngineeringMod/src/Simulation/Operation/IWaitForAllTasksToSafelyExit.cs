/*
 * A single void call, with no arguments, for waiting until running tasks have exited.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    public interface IWaitForAllTasksToSafelyExit
    {
        void WaitForAllTasksToSafelyExit();
    }
}
