/*
 * Selects optimized, initial or difference results; Optimized, value 0, is the default.
 */
namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public enum ResultTypeEnum
    {
        Optimized,
        Initial,
        Diff
    }
}
