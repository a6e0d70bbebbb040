/*
 * Offers a series data rebuild and a separate full rebuild.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IRebuildSeriesData
    {
        void RebuildSeriesData();
        void FullRebuild();        
    }
}
