/*
 * Polygon feed limited to PolygonStyle.Shape; for any other style TryGetLines fails, so those
 * polygons can only produce deleted events.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    public sealed class PolygonShapesFeed : PolygonFeedBase
    {
        protected override bool TryGetLines(IReadOnlyPolygon polygon, out IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> lines)
        {
            lines = null;
            return polygon.Style == PolygonStyle.Shape && base.TryGetLines(polygon, out lines);
        }
    }
}
