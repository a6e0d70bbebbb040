/*
 * Holds the model objects as an immutable property graph together with three indexes derived from
 * it: node to connections, cluster anchor to members, and legend to connections. PushChanges folds
 * each update into a new instance. It overwrites the object's properties and passes the new and
 * old bags to every index, so the indexes stay in step with the graph. Ids whose stored properties
 * are marked deleted collect in a garbage set until GarbageCollect removes them from the graph and
 * collects each index. GetSnapshot wraps the current graph and the read-only index views into a
 * ReadOnlyModel that is linked to the previous snapshot.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using Primitives;

    /// <summary>
    /// An immutable truth source.
    /// </summary>
    internal class ImmutableModelData : IImmutableModelData
    {
        private readonly IImmutableNodeConnectionIndex _nodeConnectionIndex;
        private readonly IImmutableClusterMemberIndex _clusterMemberIndex;
        private readonly IImmutableLegendConnectionIndex _legendConnectionIndex;
        private readonly IImmutablePropertyGraph _modelObjects;
        private readonly IImmutableSet<Id> _garbage;
        
        public ImmutableModelData()
            : this(
                new ImmutablePropertyGraph(),
                new ImmutableNodeConnectionIndex(),
                new ImmutableClusterMemberIndex(),
                new ImmutableLegendConnectionIndex(),
                ImmutableHashSet<Id>.Empty)
        {
        }

        internal ImmutableModelData(
            IImmutablePropertyGraph modelObjects,
            IImmutableNodeConnectionIndex nodeConnectionIndex,
            IImmutableClusterMemberIndex clusterMemberIndex,
            IImmutableLegendConnectionIndex legendConnectionIndex,
            IImmutableSet<Id> garbage)
        {
            _modelObjects = modelObjects;
            _nodeConnectionIndex = nodeConnectionIndex;
            _clusterMemberIndex = clusterMemberIndex;
            _legendConnectionIndex = legendConnectionIndex;
            _garbage = garbage;
        }

        IImmutablePropertyGraph IImmutableModelData.ModelData => _modelObjects;

        IReadOnlyModel IImmutableModelData.GetSnapshot(IReadOnlyModel previousSnapshot)
        {
            var snapshot = new ReadOnlyModel(
                _modelObjects,
                _nodeConnectionIndex.AsReadOnly(),
                _clusterMemberIndex.AsReadOnly(),
                _legendConnectionIndex.AsReadOnly(),
                previousSnapshot);
            return snapshot;
        }

        IImmutableModelData IImmutableModelData.PushChanges(IEnumerable<IReadOnlyPropertyBag> updates)
        {
            // Updates are applied in order, each on the result of the one before, so two updates
            // to the same id in one batch see each other; an empty sequence returns this.
            return updates.Aggregate(this, PushChange);
        }

        IImmutableModelData IImmutableModelData.GarbageCollect()
        {
            if (_garbage == null)
            {
                return this;
            }

            // Delete re-checks the IsDeleted flag, so an id undeleted by a later update stays in
            // the graph even though it was never taken out of the garbage set.
            var modelObjects = _garbage.Aggregate(_modelObjects, Delete);
            var garbage = ImmutableHashSet.Create<Id>();

            // Each index empties its own garbage set, which it filled from the bags it was given,
            // independent of this one.
            var nodeConnections = _nodeConnectionIndex.GarbageCollect();
            var clusterMembers = _clusterMemberIndex.GarbageCollect();
            var legendConnections = _legendConnectionIndex.GarbageCollect();
            return new ImmutableModelData(modelObjects, nodeConnections, clusterMembers, legendConnections, garbage);
        }

        private static ImmutableModelData PushChange(ImmutableModelData modelData, IReadOnlyPropertyBag propertyUpdates)
        {
            var modelObjects = modelData._modelObjects;
            // The old bag is read before the overwrite; for an id not yet in the graph it is
            // absent, and the indexes check for a null previous bag.
            modelObjects.TryGetValue(propertyUpdates.Id, out IImmutablePropertyBag oldProperties);
            var newPropertyGraph = modelObjects.Overwrite(propertyUpdates.Id, propertyUpdates);
            // The indexes and the deleted check use the bag read back from the new graph rather
            // than the incoming update.
            newPropertyGraph.TryGetValue(propertyUpdates.Id, out IImmutablePropertyBag newProperties);

            var garbage = modelData._garbage;
            // Get yields default(false) when the flag is absent, so only objects explicitly
            // flagged as deleted are queued.
            if (newProperties.Get(Properties.IsDeleted))
            {
                garbage = garbage.Add(newProperties.Id);
            }

            var nodeIndex = modelData._nodeConnectionIndex.PushChange(newProperties, oldProperties);
            var clusterIndex = modelData._clusterMemberIndex.PushChange(newProperties, oldProperties);
            var legendIndex = modelData._legendConnectionIndex.PushChange(newProperties, oldProperties);

            return new ImmutableModelData(newPropertyGraph, nodeIndex, clusterIndex, legendIndex, garbage);
        }

        private static IImmutablePropertyGraph Delete(
            IImmutablePropertyGraph data,
            Id id)
        {
            if (data.TryGetValue(id, out IImmutablePropertyBag properties) &&
                properties.Get(Properties.IsDeleted))
            {
                return data.Remove(id);
            }
            else
            {
                return data;
            }
        }
    }
}
