/*
 * Maintains an immutable map from profile legend id to the ids of connections that use it.
 * PushChange runs the legend step and then the connection step on its result; each step returns
 * its instance unchanged when the bag does not resolve to its type. A deleted legend only has its
 * id queued in a garbage set. Its key is removed at GarbageCollect, which also clears the set.
 * Connection changes move the connection id from its old legend to its new one.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections.Immutable;
    using System.Linq;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>
    /// An index that allows navigation from legends to connections.
    /// </summary>
    internal sealed class ImmutableLegendConnectionIndex : IImmutableLegendConnectionIndex
    {
        /// <summary>
        /// A map of legend id to connection ids.
        /// </summary>
        private readonly IImmutableVisualsMap _legendToConnectionsMap;

        /// <summary>
        /// A set of legend ids that need to be removed from the index.
        /// </summary>
        private readonly IImmutableSet<Id> _garbage;

        public ImmutableLegendConnectionIndex()
            : this(new ImmutableVisualsMap(), ImmutableHashSet<Id>.Empty)
        {
        }

        private ImmutableLegendConnectionIndex(
            IImmutableVisualsMap map,
            IImmutableSet<Id> garbage)
        {
            _legendToConnectionsMap = map;
            _garbage = garbage;
        }

        IReadOnlyVisualsMap IImmutableLegendConnectionIndex.AsReadOnly()
        {
            return _legendToConnectionsMap.AsReadOnly();
        }

        IImmutableLegendConnectionIndex IImmutableModelDataIndex<IImmutableLegendConnectionIndex>.PushChange(
            IReadOnlyPropertyBag newProperties,
            IReadOnlyPropertyBag oldProperties)
        {
            // The chain order matters: the connection step copies the garbage set of the instance
            // it runs on, so a legend queued by the first step is carried into the result.
            return this
                .UpdateMappingForLegendChange(newProperties, oldProperties)
                .UpdateMappingForConnectionChange(newProperties, oldProperties);
        }
        
        IImmutableLegendConnectionIndex IImmutableModelDataIndex<IImmutableLegendConnectionIndex>.GarbageCollect()
        {
            var map = _garbage.Aggregate(_legendToConnectionsMap, DeleteNode);
            var garbage = ImmutableHashSet.Create<Id>();
            return new ImmutableLegendConnectionIndex(map, garbage);
        }

        private static IImmutableVisualsMap DeleteNode(
            IImmutableVisualsMap map,
            Id nodeId)
        {
            return map.RemoveKey(nodeId);
        }

        private static Id GetEndpointId(IConnectionEndpoint endpoint)
        {
            return endpoint?.Node ?? default(Id);
        }

        private ImmutableLegendConnectionIndex UpdateMappingForLegendChange(
            IReadOnlyPropertyBag newProperties,
            IReadOnlyPropertyBag oldProperties)
        {
            if (!newProperties.TryResolve(out IReadOnlyLegend updatedLegend))
            {
                return this;
            }

            var legendId = newProperties.Id;

            // Remove all connections previously related to the legend.
            if (!updatedLegend.IsDeleted)
            {
                // A live legend returns this unchanged, map and garbage set alike.
                return this;
            }

            // The map is not touched yet, so connections stay listed under the deleted legend
            // until GarbageCollect removes the key.
            return new ImmutableLegendConnectionIndex(_legendToConnectionsMap, _garbage.Add(legendId));
        }

        private ImmutableLegendConnectionIndex UpdateMappingForConnectionChange(
            IReadOnlyPropertyBag currentProperties,
            IReadOnlyPropertyBag previousProperties)
        {
            var map = _legendToConnectionsMap;

            if (!currentProperties.TryResolve(out IReadOnlyConnection currentConnection))
            {
                return this;
            }

            // The connection's own id is the value stored under its legend key.
            var anchorId = currentProperties.Id;

            // We need to remove the mapping from the previous connection properties,
            // since the start and end ids may have changed.
            if (previousProperties != null && previousProperties.TryResolve(out IReadOnlyConnection previousConnection))
            {
                // Dropping the old legend mapping first means a connection whose ProfileLegend
                // changed from A to B ends up listed only under B.
                map = map.RemoveMapping(previousConnection.ProfileLegend, anchorId);
            }

            if (!currentConnection.IsDeleted)
            {
                // A deleted connection is only removed, so it leaves its legend's list at once
                // instead of waiting for GarbageCollect.
                map = map.AddMapping(currentConnection.ProfileLegend, anchorId);
            }

            return new ImmutableLegendConnectionIndex(map, _garbage);
        }
    }
}
