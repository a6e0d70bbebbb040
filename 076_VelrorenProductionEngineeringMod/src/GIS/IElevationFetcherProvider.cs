/*
 * Returns the elevation fetcher that serves a given elevation source type.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.GIS
{
    public interface IElevationFetcherProvider
    {
        IElevationFetcher GetElevationFetcher(ElevationSourceType sourceType);
    }
}
