/*
 * Maintains an immutable map from node id to the ids of connections attached at either endpoint.
 * PushChange first runs the node step, which only moves the node id into or out of a garbage set.
 * It then runs the connection step on that result, which refiles the connection under its current
 * endpoints. GarbageCollect removes the keys of queued nodes and empties the set. Every call
 * returns a new index.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections.Immutable;
    using System.Linq;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>
    /// An index that allows navigation from nodes to connections.
    /// </summary>
    internal class ImmutableNodeConnectionIndex : IImmutableNodeConnectionIndex
    {
        /// <summary>
        /// A map of node id to connection ids.
        /// </summary>
        private readonly IImmutableVisualsMap _nodeToConnectionsMap;

        /// <summary>
        /// A set of node ids that need to be removed from the index.
        /// </summary>
        private readonly IImmutableSet<Id> _garbage;

        public ImmutableNodeConnectionIndex()
            : this(new ImmutableVisualsMap(), ImmutableHashSet<Id>.Empty)
        {
        }

        private ImmutableNodeConnectionIndex(
            IImmutableVisualsMap map,
            IImmutableSet<Id> garbage)
        {
            _nodeToConnectionsMap = map;
            _garbage = garbage;
        }

        IReadOnlyVisualsMap IImmutableNodeConnectionIndex.AsReadOnly()
        {
            return _nodeToConnectionsMap.AsReadOnly();
        }

        IImmutableNodeConnectionIndex IImmutableModelDataIndex<IImmutableNodeConnectionIndex>.PushChange(
            IReadOnlyPropertyBag newProperties,
            IReadOnlyPropertyBag oldProperties)
        {
            // The order matters: the connection step copies the garbage set of the instance
            // returned by the node step, so that step's change to the set is kept.
            return this
                .UpdateMappingForNodeChange(newProperties, oldProperties)
                .UpdateMappingForConnectionChange(newProperties, oldProperties);
        }
        
        IImmutableNodeConnectionIndex IImmutableModelDataIndex<IImmutableNodeConnectionIndex>.GarbageCollect()
        {
            var map = _garbage.Aggregate(_nodeToConnectionsMap, DeleteNode);
            var garbage = ImmutableHashSet.Create<Id>();
            return new ImmutableNodeConnectionIndex(map, garbage);
        }

        private static IImmutableVisualsMap DeleteNode(
            IImmutableVisualsMap map,
            Id nodeId)
        {
            return map.RemoveKey(nodeId);
        }

        private static Id GetEndpointId(IConnectionEndpoint endpoint)
        {
            // A missing endpoint, or one without a node, yields default(Id), so such ends are all
            // filed under that key.
            return endpoint?.Node ?? default(Id);
        }

        /// <summary>
        /// Only deleting or undeleting a node changes this index; other node edits keep it as is.
        /// </summary>
        private ImmutableNodeConnectionIndex UpdateMappingForNodeChange(
            IReadOnlyPropertyBag newProperties,
            IReadOnlyPropertyBag oldProperties)
        {
            if (!newProperties.TryResolve(out IReadOnlyNode updatedNode))
            {
                return this;
            }

            var nodeId = newProperties.Id;

            // Remove all connections previously related to the node.
            if (!updatedNode.IsDeleted)
            {
                // Undeleting a node takes it out of the garbage set, so its connection list
                // survives the next GarbageCollect.
                return new ImmutableNodeConnectionIndex(_nodeToConnectionsMap, _garbage.Remove(nodeId));
            }

            // Connection ids listed under a deleted node stay there until GarbageCollect removes
            // the whole key.
            return new ImmutableNodeConnectionIndex(_nodeToConnectionsMap, _garbage.Add(nodeId));
        }

        private ImmutableNodeConnectionIndex UpdateMappingForConnectionChange(
            IReadOnlyPropertyBag currentProperties,
            IReadOnlyPropertyBag previousProperties)
        {
            var map = _nodeToConnectionsMap;

            if (!currentProperties.TryResolve(out IReadOnlyConnection currentConnection))
            {
                return this;
            }

            // The connection's own id is the value stored under each of its endpoint nodes.
            var anchorId = currentProperties.Id;

            // We need to remove the mapping from the previous connection properties,
            // since the start and end ids have changed.
            if (previousProperties != null && previousProperties.TryResolve(out IReadOnlyConnection previousConnection))
            {
                var startId = GetEndpointId(previousConnection.Start);
                var endId = GetEndpointId(previousConnection.End);
                // Example: connection C rewired from A→B to A→D is removed under A and B here,
                // then added under A and D below, which leaves B without C.
                map = map.RemoveMapping(startId, anchorId);
                map = map.RemoveMapping(endId, anchorId);
            }
            
            if (!currentConnection.IsDeleted)
            {
                // A deleted connection skips this block, so it drops out of both endpoint lists
                // right away rather than at GarbageCollect.
                var startId = GetEndpointId(currentConnection.Start);
                var endId = GetEndpointId(currentConnection.End);
                map = map.AddMapping(startId, anchorId);
                map = map.AddMapping(endId, anchorId);
            }

            return new ImmutableNodeConnectionIndex(map, _garbage);
        }
    }
}
