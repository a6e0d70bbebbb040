/*
 * Keeps a keyed copy of geographic nodes built from incoming repository events, recomputes
 * clusters over that copy and republishes the changes with cluster bindings applied. OnNext only
 * enqueues. The queue hands batches to UpdateClusters through the scheduler set up in the
 * constructor. UpdateClusters first folds every event into geographicNodes through TrackChanges,
 * then asks the cluster engine for clusters over the non-link nodes, and rebinds only those
 * clusters that were not in the previous result. The node dictionary and the previous cluster list
 * carry over from batch to batch, and IsIdle combines the idle state of the queue and of the
 * monitor.
 */
namespace Velroren.Production.Engineering.GISNetwork.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;

    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;

    public class GeographicClusterMap : SubjectBase<IRepositoryEvent<IGeographicNode, IGeographicMarker>, IRepositoryEvent<IGeographicNode, IGeographicMarker>>
    {
        private readonly IGeographicClusterEngine<IGeographicNode> clusterEngine;

        private readonly DeferredQueue<IRepositoryEvent<IGeographicNode, IGeographicMarker>> events = new DeferredQueue<IRepositoryEvent<IGeographicNode, IGeographicMarker>>(false);

        private readonly IdleMonitor idleMonitor = new();

        /// <summary>
        /// Latest copy of each node by key. It is both the input to clustering and the source from
        /// which anchors and members are rebuilt, so every cluster key must be present here.
        /// </summary>
        private readonly Dictionary<DurableId, IGeographicNode> geographicNodes = new();

        /// <summary>
        /// Clusters from the previous batch. The next batch rebinds only clusters that differ from
        /// these under the cluster type's equality.
        /// </summary>
        private IEnumerable<IGeographicCluster<IGeographicNode>> clusters = new List<IGeographicCluster<IGeographicNode>>();

        /// <summary>
        /// Maps model item types to domain types. WaterLine and GasLine both map to Flowline.
        /// </summary>
        private static readonly Dictionary<ModelItemType, Type> supportedModelItems = new()
        {
            { ModelItemType.Junction, typeof(Junction) },
            { ModelItemType.Source, typeof(Source) },
            { ModelItemType.Sink, typeof(Sink) },
            { ModelItemType.Wellhead, typeof(WellHead) },
            { ModelItemType.Connection, typeof(Connection) },
            { ModelItemType.WaterLine, typeof(Flowline) },
            { ModelItemType.GasLine, typeof(Flowline) }
        };

        public GeographicClusterMap(IGeographicClusterEngine<IGeographicNode> clusterEngine)
        {
            this.clusterEngine = clusterEngine;

            // Each emission of the queue is a batch of events, which is passed whole to
            // UpdateClusters.
            events.ObserveOn(new SequentialScheduler()).Subscribe(x => UpdateClusters(x));
        }

        public bool IsIdle => CheckIdle([() => events.IsIdle, () => idleMonitor.IsIdle]);

        public override void OnNext(IRepositoryEvent<IGeographicNode, IGeographicMarker> value) => events.Enqueue(value);

        private void UpdateClusters(IEnumerable<IRepositoryEvent<IGeographicNode, IGeographicMarker>> updates)
        {
            // The scope from Enter is held for the whole batch and released on exit, including on
            // error.
            using var _ = idleMonitor.Enter();

            var added = new HashSet<IGeographicNode>();
            var deleted = new HashSet<IGeographicNode>();
            var associatedMarkers = new List<IGeographicMarker>();

            foreach (var update in updates)
            {
                TrackChanges(update.AddedItems, update.UpdatedItems, update.RemovedItems);
                added.UnionWith(update.AddedItems);
                deleted.UnionWith(update.RemovedItems);
                associatedMarkers.AddRange(update.AssociatedMarkers);
            }

            try
            {
                // Link-type nodes are left out of clustering but stay in geographicNodes, so the
                // connection provider still sees them. ToList fixes the result, so the Except
                // below and the assignment to clusters use the same list.
                var calculatedClusters = clusterEngine.GetClusters(geographicNodes.Values.Where(x => !x.Presentation.Type.IsLink()), new GeographicNodeConnectionProvider(geographicNodes)).ToList();

                var displayMembers = new List<IGeographicNode>();

                // For a new cluster with anchor A, members B and C, and Count 3: A gets an empty
                // anchor key and count 3, B and C get anchor key A and count 0, and displayMembers
                // becomes [A, B, C].
                foreach (var cluster in calculatedClusters.Except(clusters))
                {
                    displayMembers.Add(BindNewAnchor(cluster));
                    displayMembers.AddRange(BindClusterMembers(cluster));
                }

                clusters = calculatedClusters;

                // No event is published when the batch added, removed, rebound and marked nothing.
                if (added.Any() || displayMembers.Any() || deleted.Any() || associatedMarkers.Any())
                {
                    InnerSubject.OnNext(RepositoryEvent.FromCollections(added, displayMembers, deleted, associatedMarkers));
                }
            }
            catch (Exception ex)
            {
                // A failure from the engine or a missing key during binding reaches subscribers as
                // an error rather than escaping the scheduler callback.
                InnerSubject.OnError(ex);
            }
        }

        private IGeographicNode BindNewAnchor(IGeographicCluster<IGeographicNode> cluster)
        {
            // Throws KeyNotFoundException if the anchor's key is not in geographicNodes. The
            // exception is caught in UpdateClusters.
            var updatedAnchor = geographicNodes[cluster.Anchor.Key].SetAnchorKey(DurableId.Empty).SetClusterCount(cluster.Count);

            geographicNodes[cluster.Anchor.Key] = updatedAnchor;

            return updatedAnchor;
        }

        private IEnumerable<IGeographicNode> BindClusterMembers(IGeographicCluster<IGeographicNode> cluster)
        {
            // The Select is lazy, so each stored-node write happens only as the caller enumerates.
            // AddRange in UpdateClusters forces this before clusters is replaced.
            var updatedMembers = cluster.Members.Select(x => geographicNodes[x.Key].SetAnchorKey(cluster.Anchor.Key).SetClusterCount(0));

            foreach (var updated in updatedMembers)
            {
                geographicNodes[updated.Key] = updated;

                yield return updated;
            }
        }

        private void TrackChanges(
            IEnumerable<IGeographicNode> addedItems, 
            IEnumerable<IGeographicNode> updatedItems, 
            IEnumerable<IGeographicNode> removedItems)
        {
            // Added and updated nodes replace any stored copy, so the latest copy is held.
            // Removals run last, so a key both added and removed is gone.
            foreach (var value in addedItems.Concat(updatedItems))
            {
                geographicNodes[value.Key] = value;
            }

            foreach (var key in removedItems)
            {
                geographicNodes.Remove(key.Key);
            }
        }
    }
}
