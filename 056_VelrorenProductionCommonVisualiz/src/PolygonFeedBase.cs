/*
 * Publishes at most one event for each changed polygon id. It sends an updated event with the
 * filtered lines, color, dash flag and root when TryGetLines succeeds, and a deleted event when
 * the polygon is deleted or hidden. Subclasses narrow TryGetLines to a single style, so a polygon
 * of any other style publishes nothing unless it is deleted or hidden.
 */
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    public abstract class PolygonFeedBase : Feed<IPolygonFeedEvent>, IPolygonFeed
    {
        public override void Update(Id id, IReadOnlyModel queryable)
        {
            if (!queryable.TryResolve<IReadOnlyPolygon>(id, out var polygon))
            {
                return;
            }

            IPolygonFeedEvent eventToPublish = null;

            if (TryGetLines(polygon, out var lines))
            {
                eventToPublish = new PolygonUpdated(id, lines, polygon.Color, polygon.IsDashed, polygon.Root);
            }

            // Runs after TryGetLines and replaces any updated event chosen above, so a deleted or
            // hidden polygon ends with a deleted event.
            if (polygon.IsDeleted || !polygon.IsVisible)
            {
                eventToPublish = new PolygonDeleted(id);
            }

            if (eventToPublish != null)
            {
                PublishEvent(eventToPublish);
            }
        }

        protected virtual bool TryGetLines(IReadOnlyPolygon polygon, out IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> lines)
        {
            lines = null;

            if (polygon.IsDeleted || !polygon.IsVisible || polygon.Lines == null)
            {
                return false;
            }

            // Null lines are skipped, invalid points are removed, and lines left empty are
            // dropped. If every line empties, the method returns false, and a visible polygon
            // publishes nothing.
            lines = polygon.Lines
                .Where(line => line != null)
                .Select(line => line.Where(point => point.IsValid2D()).ToImmutableList())
                .Where(line => line.Any())
                .ToImmutableList();

            return lines.Count != 0;
        }
    }
}
