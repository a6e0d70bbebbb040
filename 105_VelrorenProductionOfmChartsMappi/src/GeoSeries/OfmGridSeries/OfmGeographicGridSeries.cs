// Written for this build: the first commit's grid layer draws its cells with this map series but no
// part holds it. Only the members that its callers use.
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmGridSeries
{
    /// <summary>The cells of a grid layer: shapes (each item's "Points") drawn by a hosted shape series.</summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeographicGridSeries : OfmGeographicMapGridHost<OfmShapeSeries.OfmShapeSeries>
    {
        protected override OfmShapeSeries.OfmShapeSeries CreateSeries()
        {
            return new OfmShapeSeries.OfmShapeSeries { ShapeMemberPath = "Points" };
        }
    }
}
