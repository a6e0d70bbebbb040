/*
 * Results view model for the flowline constraint type: passes the name to the base and leaves
 * NeedsTotal unchanged.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
  public class WellOptimizerFlowlineResultsViewModel : WellOptimizerResultsBase
  {
    public WellOptimizerFlowlineResultsViewModel(string name) : base(name)
    {
      _constraintType = OptimizerConstraintTypes.Flowline;
    }
  }
}
