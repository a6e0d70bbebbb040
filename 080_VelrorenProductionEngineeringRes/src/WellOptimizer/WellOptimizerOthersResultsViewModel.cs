using System.Reactive;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    /// <summary>
    /// Represents an instance of the viewmodel class for a others type row in the WellOptimizer Results grid.
    /// </summary>
    public class WellOptimizerOthersResultsViewModel : WellOptimizerResultsBase
    {
        /// <summary>
        /// Initializes a new instance of the WellOptimizerOthersResultsViewModel class with specified name, 
        /// and the title of Others.
        /// </summary>
        /// <param name="name">The name corresponding to the Others row.</param>
        public WellOptimizerOthersResultsViewModel(string name)
            : base(name)
        {
            // Others rows also get a total row. The chart clears and drops its definition whenever
            // this constraint type is shown.
            _constraintType = OptimizerConstraintTypes.Others;
            NeedsTotal = true;
        }

    }

}
