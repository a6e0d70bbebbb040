/*
 * Holds the model, the layer list, the coordinate converters, the full extent and the view root.
 * From these it hands out the strategies, repository and services that a tile supervisor
 * registers. The tile service and tile view are not built here: callers pass a constructor
 * delegate, and this factory only supplies the service's initialization, so the caller decides
 * which object is created. Each Create call returns a new instance.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Default implementation for tile services. 
  /// </summary>
  internal class TileDependenciesFactory : ITileDependenciesFactory
  {
    public readonly IModel Model;
    public readonly IRateLimitingStrategy RateLimitingStrategy;
    public readonly ITileServiceWorkerFactory TileServiceWorkerFactory;
    public readonly IImmutableList<ITiledLayerDefinition> LayerDefinitions;
    public readonly IModelToTileCoordinateConverter ModelToTileConverter;
    public readonly ITileToModelCoordinateConverter TileToModelConverter;

    private readonly IBounds<Coordinates2D<ModelCT>> _fullExtent;
    private readonly IViewObject _root;

    public TileDependenciesFactory(IModel model,
      IRateLimitingStrategy rateLimitingStrategy,
      ITileServiceWorkerFactory tileServiceWorkerFactory,
      IImmutableList<ITiledLayerDefinition> layerDefinitions,
      IModelToTileCoordinateConverter modelToTileConverter,
      ITileToModelCoordinateConverter tileToModelConverter,
      IBounds<Coordinates2D<ModelCT>> fullExtent,
      IViewObject root)
    {
      Model = model;
      RateLimitingStrategy = rateLimitingStrategy;
      TileServiceWorkerFactory = tileServiceWorkerFactory;
      ModelToTileConverter = modelToTileConverter;
      TileToModelConverter = tileToModelConverter;
      LayerDefinitions = layerDefinitions;
      _fullExtent = fullExtent;
      _root = root;
    }

    ITileService ITileDependenciesFactory.CreateTileService(TileServiceConstructor constructor)
    {
      // Both signal-context injections are set to do nothing. The rate limiter and the worker
      // factory come from the constructor's arguments.
      var initialization = new TileServiceInitialization(
        RateLimitingStrategy,
        TileServiceWorkerFactory,
        SignalContextInjection.DoNothing,
        SignalContextInjection.DoNothing);

      return constructor(initialization);
    }

    ITileRequestStrategy ITileDependenciesFactory.CreateRequestStrategy()
    {
      return new TileRequestStrategy(LayerDefinitions, ModelToTileConverter, _fullExtent);
    }

    ITileResponseStrategy ITileDependenciesFactory.CreateResponseStrategy()
    {
      // The response strategy gets the tile-to-model converter, the reverse of the request
      // strategy's converter, plus the root that tiles are drawn under.
      return new TileResponseStrategy(LayerDefinitions, TileToModelConverter, _root);
    }

    ITileView ITileDependenciesFactory.CreateTileView(TileViewConstructor constructor)
    {
      return constructor();
    }

    ITileRepository ITileDependenciesFactory.CreateRepository()
    {
      // Each repository starts with its own empty request-to-tile map, so repositories from
      // separate calls share no cached tiles.
      return new TileRepository(Model, new TileFactory(), new Dictionary<TileRequest, ICachedTile>());
    }

    ITileCleanupStrategy ITileDependenciesFactory.CreateCleanupStrategy()
    {
      return new TileCleanupStrategy();
    }
  }
}
