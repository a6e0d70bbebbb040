/*
 * Marker coordinate type for tile column and row values; it adds no members.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    internal sealed class ColumnRowCT : CoordinatesType
    {
        
    }
}
