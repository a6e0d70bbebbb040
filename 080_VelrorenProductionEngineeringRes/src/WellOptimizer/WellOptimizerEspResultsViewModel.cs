/*
 * Results view model for the ESP constraint type: passes the name to the base class and sets
 * NeedsTotal.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
  public class WellOptimizerEspResultsViewModel : WellOptimizerResultsBase
  {
    public WellOptimizerEspResultsViewModel(string name) : base(name)
    {
      _constraintType = OptimizerConstraintTypes.Esp;
      NeedsTotal = true;
    }
  }
}
