/*
 * Requests recalculation of results, with a flag to delay the invocation.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IReCalculateResults
    {
        void ReCalculateResults(bool delayInvoke);
    }
}
