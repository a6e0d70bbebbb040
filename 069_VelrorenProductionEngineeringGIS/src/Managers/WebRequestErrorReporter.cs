using System;
using System.Linq;
using Velroren.Production.Common.Visualization.Basemaps.Impl;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.GISNetwork.Utilities;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>
    /// Logs a failed request of a map layer's tiles or images, under the name of the layer (or the
    /// base map) that made it once the managers are known.
    /// </summary>
    internal class WebRequestErrorReporter : IWebRequestExceptionReporter
    {
        private IBaseLayerManager layerManager;
        private BaseMapManager baseMapManager;

        public void SetLayerManager(IBaseLayerManager manager)
        {
            layerManager = manager;
        }

        public void SetBaseMapManager(BaseMapManager manager)
        {
            baseMapManager = manager;
        }

        public void ReportException(Id id, Exception exception)
        {
            var layer = layerManager?.LayerMaps.FirstOrDefault(x => x.VizLayerId == id);
            var name = layer != null ? layer.Name
                : baseMapManager != null && baseMapManager.BaseMapId == id ? baseMapManager.SelectedBaseMap?.Name : null;
            NuLogger.Error(string.Format(Resources.Text17, name ?? id.ToString(), MessageFormatter.AddFullStop(exception.Message)), LogCategories.Project);
        }
    }
}
