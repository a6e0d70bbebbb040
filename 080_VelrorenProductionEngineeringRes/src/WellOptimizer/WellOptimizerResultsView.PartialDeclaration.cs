namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public partial class WellOptimizerResultsView
    {
    }
}
