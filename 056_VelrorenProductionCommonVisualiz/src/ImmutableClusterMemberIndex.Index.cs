/*
 * Keeps an immutable map from cluster anchor id to member node ids and rebuilds it on each node
 * change. PushChange removes the node from its previous anchor's list and, unless the node is
 * deleted, adds it under its current anchor. Deleted node ids are collected in a garbage set.
 * GarbageCollect later removes those ids as keys of the map and starts a fresh empty set. Every
 * operation returns a new index and leaves this one unchanged.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections.Immutable;
    using System.Linq;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>
    /// An index that allows navigation from and to cluster members.
    /// </summary>
    internal sealed class ImmutableClusterMemberIndex : IImmutableClusterMemberIndex
    {
        /// <summary>
        /// A map of cluster anchor id to cluster members.
        /// </summary>
        private readonly IImmutableVisualsMap _anchorToMembersMap;

        /// <summary>
        /// A set of node ids that need to be removed from the index.
        /// </summary>
        private readonly IImmutableSet<Id> _garbage;

        public ImmutableClusterMemberIndex()
            : this(new ImmutableVisualsMap(), ImmutableHashSet<Id>.Empty)
        {
        }

        private ImmutableClusterMemberIndex(
            IImmutableVisualsMap map,
            IImmutableSet<Id> garbage)
        {
            _anchorToMembersMap = map;
            _garbage = garbage;
        }

        IReadOnlyVisualsMap IImmutableClusterMemberIndex.AsReadOnly()
        {
            return _anchorToMembersMap.AsReadOnly();
        }

        IImmutableClusterMemberIndex IImmutableModelDataIndex<IImmutableClusterMemberIndex>.PushChange(
            IReadOnlyPropertyBag newProperties,
            IReadOnlyPropertyBag oldProperties)
        {
            return UpdateMappingForNodeChange(newProperties, oldProperties);
        }

        IImmutableClusterMemberIndex IImmutableModelDataIndex<IImmutableClusterMemberIndex>.GarbageCollect()
        {
            var map = _garbage.Aggregate(_anchorToMembersMap, DeleteNode);
            var garbage = ImmutableHashSet.Create<Id>();
            return new ImmutableClusterMemberIndex(map, garbage);
        }

        private static Id GetAnchorId(IReadOnlyNode node)
        {
            // A null node, or one without an anchor, maps to default(Id), so all unclustered nodes
            // are filed under that single key.
            return node?.ClusterAnchorId ?? default(Id);
        }

        private IImmutableClusterMemberIndex UpdateMappingForNodeChange(
            IReadOnlyPropertyBag currentProperties,
            IReadOnlyPropertyBag previousProperties)
        {
            if (!currentProperties.TryResolve(out IReadOnlyNode currentNode))
            {
                return this;
            }

            var nodeId = currentNode.Id;
            var map = _anchorToMembersMap;

            // Removing the node under its old anchor first means an anchor change moves it,
            // instead of leaving it listed under both anchors.
            if (previousProperties != null && previousProperties.TryResolve(out IReadOnlyNode previousNode))
            {
                var previousAnchorId = GetAnchorId(previousNode);
                map = map.RemoveMapping(previousAnchorId, nodeId);
            }

            if (currentNode.IsDeleted)
            {
                return new ImmutableClusterMemberIndex(map, _garbage.Add(nodeId));
            }
            else
            {
                var anchorId = GetAnchorId(currentNode);
                map = map.AddMapping(anchorId, nodeId);
                // An undeleted node leaves the garbage set, so a later GarbageCollect does not
                // drop its key.
                return new ImmutableClusterMemberIndex(map, _garbage.Remove(nodeId));
            }
        }

        private IImmutableVisualsMap DeleteNode(IImmutableVisualsMap nodeToConnectionsMap, Id nodeId)
        {
            // Only the deleted id's key, that is the member list of a cluster it anchored, goes
            // here; its entry under its own anchor was already removed when the deletion was
            // pushed.
            return nodeToConnectionsMap.RemoveKey(nodeId);
        }
    }
}
