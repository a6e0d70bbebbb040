/*
 * Publishes repository events for comment equipment placed at surface locations in one network. On
 * connection it subscribes to equipment creation and change, surface location change and deletion,
 * and transaction completion. It then primes the network's equipment and locations and emits an
 * updated event for each comment that sits on a surface location. A shared map from location id to
 * comment id is filled whenever such a comment is seen and pruned when locations are deleted. That
 * map lets later coordinate changes on a location be turned into updated events for its comment,
 * while completed transactions are forwarded as marker events.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using static Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor;
using static Velroren.Production.Engineering.Model.StandardDomain.EquipmentAccessor;
using static Velroren.Production.Engineering.Model.StandardDomain.NetworkAccessor;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Represents a stream of geographical <see cref="IGeographicComment"/>.
	/// </summary>
    /// <remarks>
    /// This class has an internal visibility. Consider this class as an internal implementation detail.
    /// </remarks>
    internal class GeographicCommentStream : StreamBase<IRepositoryEvent<IGeographicComment, IGeographicMarker>>
    {
        /// <summary>
        /// Source of the initial comments; its facade host also supplies the equipment and surface
        /// location accessors that the subscriptions watch.
        /// </summary>
        private readonly Network _network;

        // Key = Location.DurableId, Value = Comment.DurableId
        private readonly ConcurrentDictionary<DurableId, DurableId> _locationToCommentMap = new ConcurrentDictionary<DurableId, DurableId>();

        /// <summary>
        /// Owns every subscription created in OnConnected, because OnConnected hands back an empty
        /// disposable instead of them.
        /// </summary>
        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        /// <summary>
		/// Initializes a new instance of the <see cref="GeographicCommentStream"/> class.
		/// </summary>
        /// <param name="network">The <see cref="Network"/> object from where the <see cref="IGeographicComment"/> will be retrieved.</param>
        public GeographicCommentStream(Network network)
        {
            _network = network;
        }

        /// <inheritdoc />
        protected override void OnDisposed()
        {
            // Releases the accessor and transaction subscriptions so no handler calls OnNext after
            // the stream is disposed.
            _disposables.Dispose();
            base.OnDisposed();
        }

        /// <inheritdoc />
        protected override IDisposable OnConnected()
        {
            // The host is resolved from the network, so the accessors subscribed to below belong
            // to the same host as the network.
            IDomainObjectHost host = ((IDomainObject)_network).FacadeAccessor.Host;

            #region EquipmentAccesor

            _disposables.Add(new AccessorCreatedSubscription(EquipmentAccessor.GetFacadeAccessor(host), OnEquipmentCreated, false));

            _disposables.Add(new AccessorChangedSubscription(EquipmentAccessor.GetFacadeAccessor(host), OnEquipmentChanged, false));

            #endregion EquipmentAccesor

            #region SurfaceLocationAccesor

            // Location changes are only meaningful for locations already in the map, and deletions
            // remove map entries so they stop matching.
            _disposables.Add(new AccessorChangedSubscription(SurfaceLocationAccessor.GetFacadeAccessor(host), OnSurfaceLocationChanged, false));

            _disposables.Add(new AccessorDeletedSubscription(SurfaceLocationAccessor.GetFacadeAccessor(host), OnSurfaceLocationDeleted, false));

            #endregion SurfaceLocationAccesor

            #region Transactions

            _disposables.Add(new TransactionCompletedSubscription(TransactionManager, OnTransactionCompleted, false));

            #endregion

            #region Initial state

            // The priming scope is held in a using block so it ends even if loading throws.
            using (FacadeAccessor.StartPriming())
            {
                // The network is passed as a one-element sequence and only Comment instances are
                // kept. The list is materialized because it is read twice, once by PrimeLocation
                // and once by the loop.
                var comments =
                    PrimeEquipment(_network.RepeatOnce(), null)
                        .OfType<Comment>()
                        .ToList();

                // Loads the comments' locations so that comment.Location can be inspected and cast
                // below.
                PrimeLocation(comments, null);

                // AddToMap drops comments whose location is not a SurfaceLocation and records the
                // rest, which is what makes the cast in the next line valid.
                foreach (var comment in comments.Where(AddToMap))
                {
                    OnNext(RepositoryEvent.ToRepositoryUpdatedEvent(ToGeographicComment(comment.DurableId, (SurfaceLocation)comment.Location)));
                }
            }

            #endregion

            return Disposable.Empty;
        }

        /// <summary>
        /// A change to any one of these names, for example only Height, triggers a physical
        /// coordinate update.
        /// </summary>
        private static readonly HashSet<string> PhysicalCoordinatesProperties = new HashSet<string>
        {
            "PhysicalLongitude",
            "PhysicalLatitude",
            "Height",
        };

        private static readonly HashSet<string> SchematicCoordinatesProperties = new HashSet<string>
        {
            "SchematicLongitude",
            "SchematicLatitude",
        };

        /// <summary>
        /// The transforms are applied in order to one comment. Each one fires only when the changed
        /// property names overlap its set and the changed object is a SurfaceLocation. When it
        /// fires, it reads the coordinates from that object and writes them onto the comment.
        /// </summary>
        private static readonly IConditionalTransform<DomainObjectChangeEventArgs, IGeographicComment>[] Transforms =
        {
            new ConditionalTransform<DomainObjectChangeEventArgs, IGeographicComment, Coordinates>(
                f => PhysicalCoordinatesProperties.Overlaps(f.PropertyNames) && f.AffectedObject is SurfaceLocation,
                GetPhysicalCoordinates,
                (comment, coordinates) => comment.SetPhysicalLocation(coordinates)),

            new ConditionalTransform<DomainObjectChangeEventArgs, IGeographicComment, Coordinates>(
                f => SchematicCoordinatesProperties.Overlaps(f.PropertyNames) && f.AffectedObject is SurfaceLocation,
                GetSchematicCoordinates,
                (comment, coordinates) => comment.SetSchematicLocation(coordinates))
        };

        private static Coordinates GetPhysicalCoordinates(DomainObjectChangeEventArgs e)
        {
            return GetPhysicalCoordinates((SurfaceLocation)e.AffectedObject);
        }

        private static Coordinates GetPhysicalCoordinates(SurfaceLocation loc)
        {
            return new Coordinates(loc.PhysicalLongitude, loc.PhysicalLatitude, loc.Height);
        }

        private static Coordinates GetSchematicCoordinates(DomainObjectChangeEventArgs e)
        {
            return GetSchematicCoordinates((SurfaceLocation)e.AffectedObject);
        }

        private static Coordinates GetSchematicCoordinates(SurfaceLocation loc)
        {
            // Schematic coordinates carry no height, so zero is used.
            return new Coordinates(loc.SchematicLongitude, loc.SchematicLatitude, 0);
        }

        private static bool ContainsEquipmentEntityNameProperty(DomainObjectChangeEventArgs o)
        {
            return o.PropertyNames.Contains("Name");
        }

        private void OnEquipmentChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Only renames re-emit the comment; changes to any other equipment property are
            // ignored here.
            if (!ContainsEquipmentEntityNameProperty(e))
            {
                return;
            }

            var equipment = (Equipment)e.AffectedObject;

            if (AddToMap(equipment))
            {
                this.OnNext(RepositoryEvent.ToRepositoryUpdatedEvent(ToGeographicComment(equipment.DurableId, (SurfaceLocation)equipment.Location)));
            }
        }

        /// <summary>
        /// Records a mapping only for a Comment located at a SurfaceLocation. A second comment at
        /// the same location overwrites the key, so the map keeps the latest one seen.
        /// </summary>
        private bool AddToMap(Equipment equipment)
        {
            if (!(equipment.Location is SurfaceLocation && equipment is Comment))
            {
                return false;
            }

            _locationToCommentMap[((OdtDomainObjectBase)equipment.Location).DurableId] = equipment.DurableId;
            return true;
        }

        private static IGeographicComment ToGeographicComment(DurableId commentId, SurfaceLocation location)
        {
            // Builds a complete comment with both physical and schematic coordinates, unlike the
            // partial updates produced in OnSurfaceLocationChanged.
            return GeographicComment.Empty(commentId)
                .SetPhysicalLocation(GetPhysicalCoordinates(location))
                .SetSchematicLocation(GetSchematicCoordinates(location));
        }

        private void OnEquipmentCreated(object sender, DomainObjectEventGroup e)
        {
            // Only creation events are considered, and each created comment on a surface location
            // is both mapped and emitted.
            foreach (var equipment in e.OfType<DomainObjectCreatedEventArgs>()
                .Select(x => x.AffectedObject)
                .OfType<Comment>()
                .Where(AddToMap))
            {
                OnNext(RepositoryEvent.ToRepositoryUpdatedEvent(ToGeographicComment(equipment.DurableId, (SurfaceLocation)equipment.Location)));
            }
        }

        private void OnSurfaceLocationChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Changes to locations that hold no known comment are ignored.
            if (_locationToCommentMap.TryGetValue(((OdtDomainObjectBase)e.AffectedObject).DurableId, out var commentId) == false)
            {
                return;
            }

            IGeographicComment original = GeographicComment.Empty(commentId);
            // Starts from an empty comment and lets each transform add the coordinate group it
            // covers. The reference check below emits only when the result differs from that
            // starting instance.
            IGeographicComment modified = Transforms.Aggregate(original, (target, xform) => xform.Execute(e, target));

            if (!ReferenceEquals(original, modified))
            {
                // The emitted comment carries only the coordinate groups touched by this change,
                // starting from an empty comment.
                OnNext(RepositoryEvent.ToRepositoryUpdatedEvent(modified));
            }
        }

        private void OnSurfaceLocationDeleted(object sender, DomainObjectEventGroup e)
        {
            foreach (var locChange in e.OfType<DomainObjectDeletedEventArgs>())
            {
                // Keys are deleted location ids, and removing an absent key does nothing, so later
                // changes to that location no longer produce comment events.
                _locationToCommentMap.TryRemove(locChange.DurableId, out _);
            }
        }

        private void OnTransactionCompleted(object sender, NuTransactionEventArgs e)
        {
            // All markers from the completed transaction are collected and emitted together as one
            // repository event.
            var markers = GeographicMarker.FromTransaction(e.Transaction).ToList();

            this.OnNext(RepositoryEvent.ToRepositoryEvent<IGeographicComment, IGeographicMarker>(markers));
        }
    }
}
