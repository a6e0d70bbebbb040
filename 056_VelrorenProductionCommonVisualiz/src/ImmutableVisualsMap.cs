/*
 * Immutable map from a node id to the set of connection ids linked to it. Each change returns a
 * new map over a new dictionary and leaves the current one as it was, while calls that change
 * nothing return the same instance. Readers reach it through IReadOnlyVisualsMap, which AsReadOnly
 * gives without copying.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal class ImmutableVisualsMap : IImmutableVisualsMap, IReadOnlyVisualsMap
    {
        private readonly IImmutableDictionary<Id, IImmutableSet<Id>> _mappings;

        public ImmutableVisualsMap() : this(ImmutableDictionary<Id, IImmutableSet<Id>>.Empty)
        {
        }

        private ImmutableVisualsMap(IImmutableDictionary<Id, IImmutableSet<Id>> mappings)
        {
            _mappings = mappings;
        }

        IImmutableVisualsMap IImmutableVisualsMap.AddMapping(Id nodeId, Id connectionId)
        {
            // A default node id is never stored: the call returns this map unchanged.
            if (nodeId == default(Id))
            {
                return this;
            }

            IImmutableSet<Id> connectionIds;
            if (!_mappings.TryGetValue(nodeId, out connectionIds))
            {
                connectionIds = ImmutableHashSet<Id>.Empty;
            }

            // Adding an existing connection id leaves the set as it is, since it is a hash set.
            return new ImmutableVisualsMap(_mappings.SetItem(nodeId, connectionIds.Add(connectionId)));
        }

        IImmutableVisualsMap IImmutableVisualsMap.RemoveMapping(Id nodeId, Id connectionId)
        {
            IImmutableSet<Id> connectionIds;
            if (!_mappings.TryGetValue(nodeId, out connectionIds))
            {
                // Unknown node or connection: this same instance is returned, so callers can
                // compare references to detect a no-op.
                return this;
            }

            if (!connectionIds.Contains(connectionId))
            {
                return this;
            }

            // Removing the last connection keeps the node key with an empty set; only RemoveKey
            // drops the key.
            return new ImmutableVisualsMap(_mappings.SetItem(nodeId, connectionIds.Remove(connectionId)));
        }

        IImmutableVisualsMap IImmutableVisualsMap.RemoveKey(Id nodeId)
        {
            return new ImmutableVisualsMap(_mappings.Remove(nodeId));
        }

        IReadOnlyVisualsMap IImmutableVisualsMap.AsReadOnly()
        {
            return this;
        }

        IEnumerable<Id> IReadOnlyVisualsMap.GetMappings(Id nodeId)
        {
            IImmutableSet<Id> connectionIds;
            if (!_mappings.TryGetValue(nodeId, out connectionIds))
            {
                // Unknown nodes give an empty set, never null.
                return ImmutableHashSet<Id>.Empty;
            }

            return connectionIds;
        }
    }
}
