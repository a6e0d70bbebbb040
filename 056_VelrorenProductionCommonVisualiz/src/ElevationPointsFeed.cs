/*
 * Turns a model change for one id into point events for connection elevation profiles. Update
 * first treats the id as a node. It gathers the connections of that node and of its cluster
 * members, then publishes a delete for each one while the node is interacting, or that
 * connection's own event otherwise. It then treats the id as a connection and publishes that
 * connection's event. Ids that do not resolve yield null, which the base publish methods skip.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Drawing;
    using System.Linq;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>
    /// Feed that publishes elevation point events for connections.
    /// </summary>
    public sealed class ElevationPointsFeed : Feed<IPointsFeedEvent>, IPointsFeed
    {
        public override void Update(Id id, IReadOnlyModel queryable)
        {
            var nodeUpdates = this.GetNodeEvents(id, queryable);
            this.PublishEvents(nodeUpdates);

            var connectionUpdate = this.GetConnectionEvent(id, queryable);
            this.PublishEvent(connectionUpdate);
        }

        private IPointsFeedEvent GetConnectionEvent(Id id, IReadOnlyModel queryable)
        {
            if (queryable.TryResolve(id, out IReadOnlyConnection connection))
            {
                return this.GetConnectionEvent(connection);
            }

            return null;
        }

        private IPointsFeedEvent GetConnectionEvent(IReadOnlyConnection connection)
        {
            IImmutableList<Coordinates2D<ModelCT>> elevationPoints = connection.ElevationPoints;
            // A deleted connection, or one with a null or empty point list, yields PointsDeleted
            // rather than an update carrying no points.
            if (connection.IsDeleted || elevationPoints == null || elevationPoints.Count == 0)
            {
                return new PointsDeleted(connection.Id);
            }

            // Valid points use opaque pure green (alpha 255, red 0, green 255, blue 0); invalid
            // ones use Color.Red.
            var color = connection.AreElevationPointsValid ? Color.FromArgb(255, 0, 255, 0) : Color.Red;
            return new PointsUpdated(connection.Id, elevationPoints, color);
        }

        private IEnumerable<IPointsFeedEvent> GetNodeEvents(Id id, IReadOnlyModel queryable)
        {
            if (!queryable.TryResolve(id, out IReadOnlyNode node))
            {
                return null;
            }

            var connectionsIds = this.GetRelatedConnectionsIds(id, queryable);

            if (node.IsInteracting)
            {
                // The Select is lazy, so the delete events are only created when PublishEvents
                // enumerates them.
                var deleteEvents = connectionsIds.Select(c => new PointsDeleted(c));
                return deleteEvents;
            }

            return connectionsIds.Select(i => this.GetConnectionEvent(i, queryable));
        }

        private IEnumerable<Id> GetRelatedConnectionsIds(Id id, IReadOnlyModel queryable)
        {
            // The node itself is appended to its cluster members, and the connections of each are
            // flattened, so a connection linked to two of these nodes is listed, and published,
            // once per node.
            return queryable.GetClusterMembers(id).Concat(new[] { id }).SelectMany(queryable.GetConnections);
        }
    }
}
