/*
 * Turns logical node changes into cluster events for the schematic view, with positions taken from
 * SchematicPositionsProvider. On top of the base checks, an update event is only created when the
 * node's schematic location is a valid 2D point; deleted nodes become ClusterDeleted carrying only
 * the id.
 */
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Reports and manages an event feed that looks for changes to the logical model.
    /// </summary>
    public sealed class SchematicNodeFeed : NodeFeedBase<IClusterFeedEvent>, IClusterFeed
    {
        public SchematicNodeFeed() : base(new SchematicPositionsProvider())
        {
        }

        protected override bool CanCreateUpdatedEvent(IReadOnlyNode node)
        {
            return base.CanCreateUpdatedEvent(node) && node.SchematicLocation.IsValid2D();
        }

        protected override IClusterFeedEvent CreateUpdatedEvent(IReadOnlyNode node, IReadOnlyModel queryable, double angle, bool flipped)
        {
            // A null Ports collection becomes an empty list, so ClusterUpdated always receives a
            // list.
            var ports = node.Ports?.ToImmutableList() ?? Enumerable.Empty<Port>().ToImmutableList();
            return new ClusterUpdated(node.Id, 1, node.Label, node.Image, node.SchematicLocation, ports, node.IsSelected, node.IsCut, node.PortMarkerPositions, angle, flipped);
        }

        protected override IClusterFeedEvent CreateDeletedEvent(IReadOnlyNode node)
        {
            return new ClusterDeleted(node.Id);
        }
    }
}
