/*
 * Builds a dependencies factory for one combination of model, tile server configuration, image
 * factory and root view object.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// Factory for the tile dependency factory.
    /// </summary>
    internal interface ITileDependenciesGrandFactory
    {
        ITileDependenciesFactory Create(IModel model, ITileServerConfiguration server, IImageFactory imageFactory, IViewObject root);
    }
}
