using Velroren.Production.Common.Visualization.Basemaps;
using Velroren.Production.Common.Visualization.Basemaps.Impl;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Drives a layer with the tiles of an ArcGIS map service; the tile images are decoded into
    /// bitmaps for the canvas.
    /// </summary>
    public sealed class TileDriverFactory : ITileDriverFactory
    {
        public ITileDriver Create(IModel model, IArcGisTileServerInfoQuerier serverInfoQuerier, IViewObject root = null, Id id = new Id(), IWebRequestExceptionReporter exceptionReporter = null)
        {
            return new TileDriver(model, new ArcGisServerConfiguration(serverInfoQuerier, id, exceptionReporter), new OivImageFactory(), root);
        }
    }
}
