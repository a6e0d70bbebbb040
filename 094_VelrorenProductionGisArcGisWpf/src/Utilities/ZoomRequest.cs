using ESRI.ArcGIS.Client.Geometry;

namespace Velroren.Production.Gis.ArcGisWpf.Utilities
{
    /// <summary>
    /// A zoom asked of the map: the extent requested, the extent the map is expected to show for
    /// it, and how many more times it may be redone when the map lands elsewhere.
    /// </summary>
    internal class ZoomRequest
    {
        public ZoomRequest()
        {
            RedoCount = 2;
        }

        public Envelope Requested { get; set; }

        public Envelope Expected { get; set; }

        public int RedoCount { get; set; }
    }
}
