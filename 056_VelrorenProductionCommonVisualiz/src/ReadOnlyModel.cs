/*
 * Holds one snapshot of the visual model: a property graph, three id-to-id maps (node to
 * connections, anchor to cluster members, legend to connections), and optionally the snapshot
 * before it. Lookups resolve ids through the property graph's bags. GetDisconnections compares a
 * connection's endpoint nodes in the previous snapshot with those in this one to find the nodes it
 * no longer touches. The constructor asks the previous snapshot to drop its own previous snapshot,
 * so the chain is kept one link deep.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal class ReadOnlyModel : IReadOnlyModel
    {
        private readonly IImmutablePropertyGraph _visuals;
        private readonly IReadOnlyVisualsMap _nodeToConnectionsMap;
        private readonly IReadOnlyVisualsMap _anchorToMembersMap;
        private readonly IReadOnlyVisualsMap _legendToConnectionsMap;
        /// <summary>
        /// Not readonly because RemovePreviousSnapshot clears it when a newer snapshot is built on
        /// top of this one.
        /// </summary>
        private IReadOnlyModel _previousSnapshot;

        public ReadOnlyModel(IImmutablePropertyGraph visuals, IReadOnlyVisualsMap nodeToConnectionsMap, IReadOnlyVisualsMap anchorToMembersMap, IReadOnlyVisualsMap legendToConnectionsMap, IReadOnlyModel previousSnapshot)
        {
            _visuals = visuals;
            _nodeToConnectionsMap = nodeToConnectionsMap;
            _anchorToMembersMap = anchorToMembersMap;
            _legendToConnectionsMap = legendToConnectionsMap;

            previousSnapshot?.RemovePreviousSnapshot();
            _previousSnapshot = previousSnapshot;
        }

        IEnumerable<Id> IReadOnlyModel.GetConnections(Id nodeId) => _nodeToConnectionsMap.GetMappings(nodeId);

        IEnumerable<Id> IReadOnlyModel.GetDisconnections(Id connectionId)
        {
            // Nothing is reported if there is no earlier snapshot, or the connection was absent or
            // already deleted in it.
            if (_previousSnapshot == default ||
                !_previousSnapshot.TryResolve(connectionId, out IReadOnlyConnection previousConnection) ||
                previousConnection.IsDeleted)
            {
                return Enumerable.Empty<Id>();
            }

            // Default endpoints are skipped, so a connection with only a Start yields one node.
            var previousConnectionEndpoints = new[] { previousConnection.Start, previousConnection.End }
                .Where(e => e != default)
                .Select(e => e.Node);

            if (!((IReadOnlyModel)this).TryResolve(connectionId, out IReadOnlyConnection currentConnection) ||
                currentConnection.IsDeleted)
            {
                // If the connection is gone or deleted now, every previous endpoint node counts as
                // disconnected.
                return previousConnectionEndpoints;
            }

            var currentConnectionEndpoints = new[] { currentConnection.Start, currentConnection.End }
                .Where(e => e != default)
                .Select(e => e.Node);

            // Example: previously A to B, now A to C, gives B; Except also returns each node at
            // most once.
            return previousConnectionEndpoints.Except(currentConnectionEndpoints);
        }

        public IEnumerable<Id> GetClusterMembers(Id anchorId) => _anchorToMembersMap.GetMappings(anchorId);

        IEnumerable<Id> IReadOnlyModel.GetLegendConnections(Id legendId) => _legendToConnectionsMap.GetMappings(legendId);

        IEnumerable<Id> IReadOnlyModel.GetVisuals() => _visuals.Keys;

        bool IReadOnlyModel.TryResolve<T>(Id id, out T resolvedObject)
        {
            resolvedObject = default(T);
            // resolvedObject stays default when the id has no bag.
            return _visuals.TryGetValue(id, out var bag) && bag.TryResolve<T>(out resolvedObject);
        }

        public bool TryGet<T>(Id id, Property<T> property, out T  value)
        {
            value = default(T);
            return _visuals.TryGetValue(id, out var bag) && bag.Get(property, out value);
        }

        public void RemovePreviousSnapshot()
        {
            _previousSnapshot = null;
        }
    }
}
