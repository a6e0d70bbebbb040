/*
 * Read-only flags telling whether an operation may currently be started or stopped.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public interface IStartStopOperation
    {
        bool CanStop { get; }
        bool CanStart { get; }
    }
}
