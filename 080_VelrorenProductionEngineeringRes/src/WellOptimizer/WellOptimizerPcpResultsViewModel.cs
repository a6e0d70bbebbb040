/*
 * Sets up a WellOptimizerResultsBase view model under the given name that uses the PipePlugging
 * constraint type and asks for a total.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public class WellOptimizerPcpResultsViewModel : WellOptimizerResultsBase
    {
        public WellOptimizerPcpResultsViewModel(string name) : base(name)
        {
            _constraintType = OptimizerConstraintTypes.PipePlugging;
            NeedsTotal = true;
        }
    }
}
