/*
 * Combines repository events for geographic lines, nodes and comments into one stream of
 * presentation events. Each handler pushes its event into a deferred queue, and
 * OnQueuedStreamDataChanged takes a queued batch, merges its items into a cache keyed by DurableId
 * and its markers into a cache keyed by transaction, then publishes one event holding the items
 * that became ready and the markers that completed. An item seen for the first time is reported as
 * added once it is ready, and as updated after that. Removed items and completed markers are
 * dropped from the caches only after the event has been sent.
 */
namespace Velroren.Production.Engineering.GISNetwork.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Linq;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;

    public partial class GeographicEventStream
        : StreamBase<IRepositoryEvent<IGeographicPresentation, IGeographicMarker>>
    {
        /// <summary>
        /// A merged marker is released only on the merge that makes its Counter equal to this
        /// value, and it is removed from the cache once that batch has been published.
        /// </summary>
        private const int maxInitialValueCount = 5;

        private readonly IActiveStream<IRepositoryEvent<IGeographicPresentation, IGeographicMarker>> initialStream;
        private readonly IActiveStream<IRepositoryEvent<IGeographicLine, IGeographicMarker>> geographicLineStream;
        private readonly IActiveStream<IRepositoryEvent<IGeographicNode, IGeographicMarker>> geographicNodeStream;
        private readonly IActiveStream<IRepositoryEvent<IGeographicComment, IGeographicMarker>> geographicCommentStream;

        private readonly DeferredQueue<IRepositoryEvent<IGeographicPresentation, IGeographicMarker>> queuedStream;

        private readonly IDisposable eventStreamDisposable;
        private readonly IDisposable boundaryEventStreamDisposable;

        private readonly IdleMonitor updateIdler;

        private readonly IActiveStream<IRepositoryEvent<IGeographicNode, IGeographicMarker>> geographicAnchorNodeStream;
        private readonly IActiveStream<IRepositoryEvent<IGeographicComment, IGeographicMarker>> geographicBoundaryCommentsStream;

        /// <summary>
        /// Holds the latest merged state of each item; published events take their objects from
        /// here, so removed items must still be present when an event is built.
        /// </summary>
        private readonly Dictionary<DurableId, IGeographicPresentation> currentItems;
        /// <summary>
        /// Partial markers per transaction, built up across batches until they reach the release
        /// count.
        /// </summary>
        private readonly Dictionary<INuTransaction, IGeographicMarker> currentMarkers;

        /// <summary>
        /// Keys seen for the first time but not yet published; membership decides whether a ready
        /// item is reported as added or as updated.
        /// </summary>
        private readonly HashSet<DurableId> newIds;

        public GeographicEventStream(Network network)
            : this(network, ServiceDirectory.GetService<IPresentationEventService>())
        {
        }

        /// <summary>
        /// Idle only when every source stream that is set, the queue and the batch section are all
        /// idle; a stream left null counts as idle.
        /// </summary>
        public override bool IsIdle => this.CheckIdle(
            () => this.geographicAnchorNodeStream == null || this.geographicAnchorNodeStream.IsIdle,
            () => this.initialStream == null || this.initialStream.IsIdle,
            () => this.geographicLineStream == null || this.geographicLineStream.IsIdle,
            () => this.geographicNodeStream == null || this.geographicNodeStream.IsIdle,
            () => this.geographicBoundaryCommentsStream == null || this.geographicBoundaryCommentsStream.IsIdle,
            () => this.geographicCommentStream == null || this.geographicCommentStream.IsIdle,
            () => this.queuedStream.IsIdle,
            () => this.updateIdler.IsIdle);

        protected override void OnDisposed()
        {
            this.boundaryEventStreamDisposable.Dispose();
            // The event subscription may be absent, so it is disposed only when set.
            if (this.eventStreamDisposable != null)
            {
                this.eventStreamDisposable.Dispose();
            }

            base.OnDisposed();
        }

        /// <summary>
        /// Skips keys that are not cached, and runs lazily, so callers must materialize the result
        /// before the cache changes.
        /// </summary>
        private IEnumerable<IGeographicPresentation> PresentationList(IEnumerable<DurableId> keyCollection)
        {
            foreach (var id in keyCollection)
            {
                if (this.currentItems.TryGetValue(id, out var item))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Lazy iterator that merges each marker into the per-transaction cache and yields only
        /// those whose merged Counter has just reached the release count.
        /// </summary>
        private IEnumerable<IGeographicMarker> Merge(IEnumerable<IGeographicMarker> markerCollection)
        {
            foreach (var m in markerCollection)
            {
                // m - marker with new information
                if (this.currentMarkers.TryGetValue(m.Transaction, out var cm) == false)
                {
                    // We got a new marker - simply update the current marker with the update marker.
                    cm = m;
                }
                else
                {
                    // We found an existing marker - merge the updated marker with the current marker.
                    cm = cm.MergeWith(m);
                }

                this.currentMarkers[cm.Transaction] = cm;

                if (cm.Counter == maxInitialValueCount)
                {
                    yield return cm;
                }
            }
        }

        /// <summary>
        /// Lazy iterator that adds each item to the cache or merges it there and yields the keys of
        /// items ready to publish; an item that is not yet ready stays cached and can be yielded by
        /// a later merge.
        /// </summary>
        private IEnumerable<DurableId> Merge(IEnumerable<IGeographicPresentation> itemCollection)
        {
            foreach (var m in itemCollection)
            {
                // m - object with new information
                if (this.currentItems.TryGetValue(m.Key, out var cm) == false)
                {
                    // We got a new item that didn't exist before.
                    // Add this item to the new ID's collection - the primary source for the initial update of the IIntegration
                    this.newIds.Add(m.Key);
                    cm = m;
                }
                else
                {
                    // We found an existing item.
                    // Merge the updated object with the object we currently keep stored
                    cm = cm.MergeWith(m);
                }

                this.currentItems[cm.Key] = cm;
                if (cm.ReadyToPublish)
                {
                    yield return cm.Key;
                }
            }
        }

        /// <summary>
        /// Each handler only enqueues, so events of every kind are handled together in one batch
        /// when the queue delivers them.
        /// </summary>
        private void line_OnGeographicLineEvent(IRepositoryEvent<IGeographicLine, IGeographicMarker> r)
        {
            this.queuedStream.Enqueue(r);
        }

        private void node_OnNodeEvent(IRepositoryEvent<IGeographicNode, IGeographicMarker> r)
        {
            this.queuedStream.Enqueue(r);
        }

        private void comment_OnTextEvent(IRepositoryEvent<IGeographicComment, IGeographicMarker> r)
        {
            this.queuedStream.Enqueue(r);
        }

        private void boundary_OnNodeEvent(IRepositoryEvent<IGeographicNode, IGeographicMarker> r)
        {
            this.queuedStream.Enqueue(r);
        }

        private void boundaryComment_OnTextEvent(IRepositoryEvent<IGeographicComment, IGeographicMarker> r)
        {
            this.queuedStream.Enqueue(r);
        }

        private void OnQueuedStreamDataChanged(IEnumerable<IRepositoryEvent<IGeographicPresentation, IGeographicMarker>> events)
        {
            // Holding the idler marks the stream as busy, so IsIdle returns false while a batch is
            // being processed.
            using (this.updateIdler.Enter())
            {
                var addedIds = new HashSet<DurableId>();
                var removedIds = new HashSet<DurableId>();
                var markerList = new List<IGeographicMarker>();
                foreach (var e in events)
                {
                    // UnionWith enumerates the whole iterator, so every item is cached even though
                    // only ready keys reach addedIds.
                    addedIds.UnionWith(this.Merge(e.AddedItems.Concat(e.UpdatedItems)));
                    removedIds.UnionWith(e.RemovedItems.Select(x => x.Key));
                    markerList.AddRange(this.Merge(e.AssociatedMarkers));
                }

                // Example: key K first arrives not ready and goes into newIds only; a later batch
                // makes it ready, so K is published as added and leaves newIds; any later ready
                // merge of K is published as updated.
                var newInitialAddedIds = new HashSet<DurableId>(addedIds.Intersect(this.newIds));
                this.newIds.ExceptWith(newInitialAddedIds);
                var addedItems = this.PresentationList(newInitialAddedIds).ToList();
                var updatedItems = this.PresentationList(addedIds.Except(newInitialAddedIds)).ToList();
                // Removed items are resolved from the cache here, before Remove runs, and keys
                // that were never cached are left out.
                var removedItems = this.PresentationList(removedIds).ToList();

                // Skips publishing when the batch produced nothing, such as when no item became
                // ready and no marker completed.
                if (!addedItems.Any() && !updatedItems.Any() && !removedItems.Any() && !markerList.Any())
                {
                    return;
                }

                this.OnNext(RepositoryEvent.FromCollections(addedItems, updatedItems, removedItems, markerList));

                // Cleanup runs after publishing, so a later marker for the same transaction starts
                // a new merge.
                this.Remove(removedIds, markerList);
            }
        }

        private void Remove(IEnumerable<DurableId> removedIdCollection, IEnumerable<IGeographicMarker> markerList)
        {
            // Remove all removed items from the cache
            foreach (var item in removedIdCollection)
            {
                this.currentItems.Remove(item);
            }

            // All included markers has finished its lifetime.
            // Remove all information about that marker from the cache
            foreach (var m in markerList)
            {
                this.currentMarkers.Remove(m.Transaction);
            }
        }
    }
}
