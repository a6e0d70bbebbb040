/*
 * Creates workers through a caller-supplied callback that takes a string id and initialization
 * data, and states the maximum worker count.
 */
namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal delegate ITileServiceWorker TileServiceWorkerFactoryCallback(string id, TileServiceWorkerInitialization init);

    internal interface ITileServiceWorkerFactory
    {
        int MaxWorkerCount { get; }
        ITileServiceWorker Create(TileServiceWorkerFactoryCallback constructor);
    }
}
