/*
 * Builds a tile driver for a model from an ArcGIS tile server info querier.
 */
using Velroren.Production.Common.Visualization.Basemaps;
using Velroren.Production.Common.Visualization.Basemaps.Impl;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface ITileDriverFactory
   {
      /// <summary>
      /// root and exceptionReporter default to null, and id defaults to new Id(), which is allowed
      /// only because Id is a value type, so it is Id's default value; callers may omit all three.
      /// </summary>
      ITileDriver Create(IModel model, IArcGisTileServerInfoQuerier serverInfoQuerier, IViewObject root = null, Id id = new Id(), IWebRequestExceptionReporter exceptionReporter = null);
   }
}
