/*
 * Turns a change notification for one model id into connection feed events and publishes them.
 * Update tries the id as a node, then as a legend, then as a connection. A node's events come from
 * the subclass, a legend yields one event per connection attached to it, and a connection yields
 * one event for itself. A connection event is a deletion when the connection is flagged deleted or
 * has no route points. Otherwise it is an update carrying the points, the profile and the resolved
 * legend, built by the injected change factory.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl {
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using Velroren.Production.Common.Visualization.Primitives;
    public abstract class ConnectionFeed : Feed<IConnectionFeedEvent>, IConnectionFeed {
        private readonly IConnectionChangeFactory _factory;
        private readonly IPositionsProvider _positionsProvider;

        // Constructors
        protected ConnectionFeed(IPositionsProvider positionsProvider) : this(positionsProvider, new ConnectionChangeFactory()) {
        }

        protected ConnectionFeed(IPositionsProvider positionsProvider, IConnectionChangeFactory factory) {
            this._factory = factory;
            this._positionsProvider = positionsProvider;
        }

        /// <summary>
        /// Events are published in a fixed order: node events first, then legend-connection events,
        /// then the event for the id as a connection.
        /// </summary>
        public override void Update(Id id, IReadOnlyModel queryable) {
            IEnumerable<IConnectionFeedEvent> nodeEvents = this.GetNodeEvents(id, queryable);
            this.PublishEvents(nodeEvents);
            IEnumerable<IConnectionFeedEvent> legendEvents = this.GetLegendEvents(id, queryable);
            this.PublishEvents(legendEvents);
            IConnectionFeedEvent connectionEvent = this.GetConnectionEvent(id, queryable);
            this.PublishEvent(connectionEvent);
        }

        protected IConnectionFeedEvent GetConnectionEvent(Id id, IReadOnlyModel queryable) {
            IReadOnlyConnection connection;
            if (!queryable.TryResolve(id, out connection)) {
                return null;
            }
            if (connection.IsDeleted) {
                return this.CreatedDeletedEvent(connection, queryable);
            } else {
                return this.CreateUpdatedEvent(connection, queryable);
            }
        }

        /// <summary>
        /// Because this is an iterator, nothing is resolved until PublishEvents enumerates it. The
        /// model is therefore queried at publish time, one connection at a time.
        /// </summary>
        private IEnumerable<IConnectionFeedEvent> GetLegendEvents(Id id, IReadOnlyModel queryable) {
            IReadOnlyLegend legend;
            if (!queryable.TryResolve(id, out legend)) {
                yield break;
            }
            IEnumerable<Id> connectionIds = queryable.GetLegendConnections(legend.Id);
            foreach (Id connectionId in connectionIds) {
                yield return this.GetConnectionEvent(connectionId, queryable);
            }
        }

        protected abstract IEnumerable<IConnectionFeedEvent> GetNodeEvents(IReadOnlyNode node, IReadOnlyModel queryable);

        /// <summary>
        /// Resolves the id and hands the node to the abstract overload; an id that is not a node
        /// gives null instead of an empty sequence.
        /// </summary>
        private IEnumerable<IConnectionFeedEvent> GetNodeEvents(Id nodeId, IReadOnlyModel queryable) {
            IReadOnlyNode node;
            if (queryable.TryResolve(nodeId, out node)) {
                return this.GetNodeEvents(node, queryable);
            }
            return null;
        }

        private IConnectionFeedEvent CreatedDeletedEvent(IReadOnlyConnection connection, IReadOnlyModel queryable) {
            return this._factory.CreateConnectionDeleted(connection.Id);
        }

        private IConnectionFeedEvent CreateUpdatedEvent(IReadOnlyConnection changeLog, IReadOnlyModel queryable) {
            Id connectionId = changeLog.Id;
            IImmutableList<Coordinates2D<ModelCT>> points = this.GetConnectionPoints(changeLog, queryable);
            // A connection that is not flagged deleted but has no points is still reported to
            // listeners as deleted.
            if (!points.Any()) {
                return this._factory.CreateConnectionDeleted(connectionId);
            }
            // A null profile becomes an empty list, so the factory never receives null for it.
            IImmutableList<IProfileSegment> profile = changeLog.Profile ?? ImmutableList<IProfileSegment>.Empty;
            IReadOnlyLegend legend;
            // The TryResolve result is ignored, so a ProfileLegend that does not resolve still
            // yields an update with whatever the out value holds.
            queryable.TryResolve(changeLog.ProfileLegend, out legend);
            return this._factory.CreateConnectionUpdated(changeLog, points, profile, legend);
        }

        private IImmutableList<Coordinates2D<ModelCT>> GetConnectionPoints(IReadOnlyConnection connection, IReadOnlyModel queryable) {
            IConnectionEndpoint source;
            IConnectionEndpoint target;
            // The source and target endpoints are discarded; only the point list is used.
            return this._positionsProvider.GetConnectionPoints(connection, queryable, out source, out target);
        }
    }
}
