/*
 * Marker coordinate type with no members; it tags the Coordinates2D values in IArcGisInfo.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    internal class EsriMetersCT : CoordinatesType
    {
    }
}
