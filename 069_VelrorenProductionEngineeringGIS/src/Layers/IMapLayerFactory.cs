/*
 * Builds a LayerResult for one layer view model, given image and tile layer managers and a web
 * client factory.
 */
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;

namespace Velroren.Production.Engineering.GISNetwork.Layers
{
    internal interface IMapLayerFactory
    {
        LayerResult Create( IImageLayerManager layerManager, ITileLayerManager tiledLayerManager, BaseLayerViewModel layer, IWebClientFactory webClientFactory );
    }
}
