/*
 * Results view model for the choke constraint type: passes the name to the base class and sets
 * NeedsTotal.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
  public class WellOptimizerChokeResultsViewModel : WellOptimizerResultsBase
  {
    public WellOptimizerChokeResultsViewModel(string name) : base(name)
    {
      _constraintType = OptimizerConstraintTypes.Choke;
      NeedsTotal = true;
    }
  }
}
