/*
 * Results view model for the gas lift constraint type: passes the name to the base class and sets
 * NeedsTotal.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
  public class WellOptimizerGasliftResultsViewModel : WellOptimizerResultsBase
  {
    public WellOptimizerGasliftResultsViewModel(string name) : base(name)
    {
      _constraintType = OptimizerConstraintTypes.Gaslift;
      NeedsTotal = true;
    }
  }
}
