/*
 * Extends the shared layer contract so that image layers can be created from a query builder,
 * returning each new layer's Id.
 */
using Velroren.Production.Common.Visualization.Basemaps.Impl.ImageLayers;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IImageLayerManager : ILayerManager
   {
      Id Create(IImageMapServiceQueryBuilder imageMapServiceQueryBuilder, bool isVisible);
   }
}
