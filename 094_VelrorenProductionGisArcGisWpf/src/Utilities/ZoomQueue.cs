using System.Collections.Generic;

namespace Velroren.Production.Gis.ArcGisWpf.Utilities
{
    /// <summary>
    /// A queue of zoom requests for one map.
    /// </summary>
    internal class ZoomQueue<T> : Queue<T>
    {
        public ESRI.ArcGIS.Client.Map Map { get; set; }
    }
}
