/*
 * Declares a factory whose Create call returns a tile fetcher.
 */
namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITileFetcherFactory
    {
        ITileFetcher Create();
    }
}
