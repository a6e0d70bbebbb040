using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Data
{
    /// <summary>
    /// The unit of the map's coordinates, read from the map's layers when it is made.
    /// </summary>
    internal class MapUnit
    {
        public MapUnit(IMapControl mapControl)
        {
            Unit = MapUtilities.GetMapUnit(mapControl);
        }

        public Unit Unit { get; private set; }
    }
}
