using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;


namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  internal sealed class TileDependenciesGrandFactory : ITileDependenciesGrandFactory
  {
    /// <summary>
    /// Factory method used to create a new instance of ITileDependenciesFactory using the model and server provided.
    /// As such, the creation of a new ITileDependenciesFactory is tied to the current model and current server.
    /// </summary>
    /// <param name="model">The <see cref="IModel"/>Used to create required Repository</param>
    /// <param name="server">Used by all operations created to run agains basemap server</param>
    /// <param name="imageFactory">Available to consume binary data as images</param>
    /// <param name="root">A view object delegate to customize view</param>
    /// <returns>A new instance of <see cref="ITileDependenciesFactory"/></returns>
    public ITileDependenciesFactory Create(
      IModel model,
      ITileServerConfiguration server,
      IImageFactory imageFactory,
      IViewObject root)
    {
      // Every dependency is taken from the given server and model, so changing either one requires
      // a new factory.
      return new TileDependenciesFactory(model,
          GetRateLimitingStrategy(server),
          GeTileServiceWorkerFactory(server, imageFactory),
          GetLayerDefinitions(server),
          GetModelToTileCoordinateConverter(server, model),
          GetTileToModelCoordinateConverter(server, model),
          GetLayerFullExtent(server),
          root);
    }

    #region private methods

    internal static IRateLimitingStrategy GetRateLimitingStrategy(ITileServerConfiguration server)
    {
      return server.GetRateLimitingStrategy();
    }

    internal IBounds<Coordinates2D<ModelCT>> GetLayerFullExtent(ITileServerConfiguration server)
    {
      return server.GetLayerFullExtent();
    }

    internal static IImmutableList<ITiledLayerDefinition> GetLayerDefinitions(ITileServerConfiguration server)
    {
      var provider = server.GetLayerDefinitionProvider();

      // A server that has no layer definition provider yields an empty list. Note that the request
      // strategy built from that list then fails, because taking Min of no layers throws.
      return provider == null
        ? ImmutableList<ITiledLayerDefinition>.Empty
        : Enumerable.Range(0, provider.LayerCount)
        .Select(i => provider.GetLayer(i))
        .Cast<ITiledLayerDefinition>()
        .ToImmutableList();
    }

    internal static ITileServiceWorkerFactory GeTileServiceWorkerFactory(ITileServerConfiguration
        config, IImageFactory imageFactory)
    {
      return new TileServiceWorkerFactory(config.GetTileFetcherFactory(imageFactory));
    }

    internal static IModelToTileCoordinateConverter GetModelToTileCoordinateConverter(
      ITileServerConfiguration config, IModel model)
    {
      // Both converters are chosen from the model's coordinate system, which must therefore be
      // known before the factory is created.
      var mapType = model.GetCoordinateSystem();
      return config.GetModelToTileCoordinateConverter(mapType);
    }

    internal static ITileToModelCoordinateConverter GetTileToModelCoordinateConverter(
          ITileServerConfiguration config, IModel model)
    {
      var mapType = model.GetCoordinateSystem();
      return config.GetTileToModelCoordinateConverter(mapType);
    }

    #endregion
  }
}
