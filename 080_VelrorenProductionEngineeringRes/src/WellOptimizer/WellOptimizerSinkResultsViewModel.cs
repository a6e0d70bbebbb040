/*
 * Defines the results grid row for sink entries: it passes the name to the base class, tags the
 * row with the Sink constraint type and marks it as needing a total.
 */
using System.Reactive;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public class WellOptimizerSinkResultsViewModel : WellOptimizerResultsBase
    {
        public WellOptimizerSinkResultsViewModel(string name)
            : base(name)
        {
            _constraintType = OptimizerConstraintTypes.Sink;
            NeedsTotal = true;
        }

    }
}
