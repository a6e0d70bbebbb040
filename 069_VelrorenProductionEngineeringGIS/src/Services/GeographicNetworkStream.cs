/*
 * Turns changes in the engineering model into a stream of geographic node and marker events for
 * one network. On connect it subscribes to equipment creation and change, surface-location change
 * and deletion, and completed transactions. It then primes the network's equipment and emits one
 * full node for each piece of equipment that sits on a surface location. A concurrent map from
 * location id to equipment id is filled as equipment is seen. It lets later location edits be
 * reported under the equipment's key, and entries are dropped when locations are deleted. The
 * subscriptions are released only when the stream itself is disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using IGeographicNode = Velroren.Production.Engineering.GISNetwork.Services.IGeographicNode;
using IGeographicMarker = Velroren.Production.Engineering.GISNetwork.Services.IGeographicMarker;
using Coordinates = Velroren.Production.Common.Visualization.Primitives.Coordinates;
using SurfaceLocation = Velroren.Production.Engineering.Model.StandardDomain.SurfaceLocation;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    internal class GeographicNetworkStream : StreamBase<IRepositoryEvent<IGeographicNode, IGeographicMarker>>
    {
        /// <summary>
        /// Schematic latitude and longitude; a change to either re-sends the schematic coordinates.
        /// </summary>
        static readonly HashSet<string> watchedLocationProperties = new HashSet<string>
        {
            nameof(SurfaceLocation.SchematicLatitude),
            nameof(SurfaceLocation.SchematicLongitude)
        };
        /// <summary>
        /// Physical latitude, longitude and height; a change to any of them re-sends the physical
        /// coordinates, with height as the z value.
        /// </summary>
        static readonly HashSet<string> watchedLocationPropertiesForAnchorAll = new HashSet<string>
        {
            nameof(SurfaceLocation.PhysicalLatitude),
            nameof(SurfaceLocation.PhysicalLongitude),
            nameof(SurfaceLocation.Height)
        };

        /// <summary>
        /// Keyed by location id, valued by the id of the equipment placed there; if two pieces of
        /// equipment share a location, the one cached last wins.
        /// </summary>
        readonly ConcurrentDictionary<DurableId, DurableId> locationToEquipmentMap = new ConcurrentDictionary<DurableId, DurableId>();
        /// <summary>
        /// Holds every model subscription made in OnConnected; it is disposed only in OnDisposed.
        /// </summary>
        readonly CompositeDisposable subscriptions = new CompositeDisposable();
        readonly Network network;
        /// <summary>
        /// Applied in order to a fresh node when a location changes, physical first and schematic
        /// second. Each one checks that the change names one of its watched properties and that the
        /// changed object is a SurfaceLocation before it reads coordinates. One event can therefore
        /// set both locations, either one, or neither.
        /// </summary>
        readonly static IConditionalTransform<DomainObjectChangeEventArgs, IGeographicNode>[] toGeographicXform = new IConditionalTransform<DomainObjectChangeEventArgs, IGeographicNode>[]
        {
            new ConditionalTransform<DomainObjectChangeEventArgs, IGeographicNode, Coordinates>(
                e => watchedLocationPropertiesForAnchorAll.Overlaps(e.PropertyNames) && e.AffectedObject is SurfaceLocation,
                e => GetPhysicalCoordinates(e),
                (x, y) => x.SetPhysicalLocation(y)),
            new ConditionalTransform<DomainObjectChangeEventArgs, IGeographicNode, Coordinates>(
                e => watchedLocationProperties.Overlaps(e.PropertyNames) && e.AffectedObject is SurfaceLocation,
                e => GetSchematicCoordinates(e),
                (x, y) => x.SetSchematicLocation(y))
        };

        public GeographicNetworkStream(Network network)
        {
            this.network = network;
        }

        protected override void OnDisposed()
        {
            subscriptions.Dispose();
            base.OnDisposed();
        }

        /// <summary>
        /// Registers the handlers first, then emits the initial state. It returns an empty
        /// disposable, so the subscriptions are torn down only through OnDisposed.
        /// </summary>
        protected override IDisposable OnConnected()
        {
            var host = network.FacadeAccessor.Host;

            this.subscriptions.Add(new AccessorCreatedSubscription(
                    EquipmentAccessor.GetFacadeAccessor(host), this.HandleEquipmentCreated));

            this.subscriptions.Add(new AccessorChangedSubscription(
                    EquipmentAccessor.GetFacadeAccessor(host), this.HandleEquipmentChanged));

            this.subscriptions.Add(new AccessorChangedSubscription(
                    SurfaceLocationAccessor.GetFacadeAccessor(host), this.HandleLocationChanged));

            this.subscriptions.Add(new AccessorDeletedSubscription(
                    SurfaceLocationAccessor.GetFacadeAccessor(host), this.HandleLocationDeleted));

            this.subscriptions.Add(new TransactionCompletedSubscription(
                    NuDataManager.TransactionManager, this.HandleTransactionCompleted));

            using (FacadeAccessor.StartPriming())
            {
                // Materialised with ToList because the list is walked twice: once to prime
                // locations and once to emit nodes.
                var equipments = NetworkAccessor.PrimeEquipment(network.RepeatOnce())
                    .ToList();

                EquipmentAccessor.PrimeLocation(equipments);

                // CacheLocation both filters and records the location-to-equipment entry, so this
                // loop fills the map as a side effect. The cast below holds because CacheLocation
                // passes only equipment whose Location is a SurfaceLocation.
                foreach (var equipment in equipments.Where(CacheLocation))
                {
                    OnNext(
                        RepositoryEvent.ToRepositoryUpdatedEvent(
                            node: ToGeographicNode(equipment.DurableId, (SurfaceLocation)equipment.Location)));
                }
            }

            return Disposable.Empty;
        }

        /// <summary>
        /// Builds a complete node carrying both physical and schematic coordinates, unlike the
        /// partial nodes built in HandleLocationChanged.
        /// </summary>
        private static IGeographicNode ToGeographicNode(DurableId key, SurfaceLocation loc)
        {
            return GeographicNode.Empty(key: key)
                .SetPhysicalLocation(GetPhysicalCoordinates(loc))
                .SetSchematicLocation(GetSchematicCoordinates(loc));
        }

        private static Coordinates GetPhysicalCoordinates(DomainObjectChangeEventArgs e)
        {
            return GetPhysicalCoordinates((SurfaceLocation)e.AffectedObject);
        }

        /// <summary>
        /// Longitude maps to x, latitude to y and height to z.
        /// </summary>
        private static Coordinates GetPhysicalCoordinates(SurfaceLocation loc)
        {
            return new Coordinates(
                x: loc.PhysicalLongitude,
                y: loc.PhysicalLatitude,
                z: loc.Height);
        }

        private static Coordinates GetSchematicCoordinates(DomainObjectChangeEventArgs e)
        {
            return GetSchematicCoordinates((SurfaceLocation)e.AffectedObject);
        }

        /// <summary>
        /// Schematic positions are flat, so z is always 0.
        /// </summary>
        private static Coordinates GetSchematicCoordinates(SurfaceLocation loc)
        {
            return new Coordinates(
                x: loc.SchematicLongitude,
                y: loc.SchematicLatitude,
                z: 0);
        }

        /// <summary>
        /// Only changes that name the Location property matter. The equipment may now sit on a
        /// location it was not cached for, so CacheLocation runs again before anything is emitted.
        /// </summary>
        private void HandleEquipmentChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (!e.PropertyNames.Contains(nameof(Equipment.Location)))
            {
                return;
            }

            var equipment = (Equipment)e.AffectedObject;

            if (CacheLocation(equipment))
            {
                OnNext(
                    RepositoryEvent.ToRepositoryUpdatedEvent(
                        node: ToGeographicNode(equipment.DurableId, (SurfaceLocation)equipment.Location)));
            }
        }

        /// <summary>
        /// A created-event group may hold mixed events; only creations of Equipment with a
        /// qualifying surface location produce nodes.
        /// </summary>
        private void HandleEquipmentCreated(object sender, DomainObjectEventGroup e)
        {
            foreach (var equipment in e.OfType<DomainObjectCreatedEventArgs>()
                .Select(x => x.AffectedObject)
                .OfType<Equipment>()
                .Where(CacheLocation))
            {
                OnNext(
                    RepositoryEvent.ToRepositoryUpdatedEvent(
                        node: ToGeographicNode(equipment.DurableId, (SurfaceLocation)equipment.Location)));
            }
        }

        /// <summary>
        /// Locations that are not in the map, such as ones never seen attached to qualifying
        /// equipment, are ignored.
        /// </summary>
        private void HandleLocationChanged(object sender, DomainObjectChangeEventArgs e)
        {
            var loc = (OdtDomainObjectBase)e.AffectedObject;

            if (!locationToEquipmentMap.TryGetValue(loc.DurableId, out DurableId key))
            {
                return;
            }

            // The node is keyed by the equipment id, not the location id. It starts empty, so the
            // event carries only the coordinates that changed. Example: an edit to
            // PhysicalLatitude alone applies only the first transform, giving a node with a
            // physical location and no schematic location.
            IGeographicNode before = GeographicNode.Empty(key);

            var after = toGeographicXform.Aggregate(
               seed: before,
               func: (target, xform) => xform.Execute(e, target));

            // Every setter returns a new node, so an unchanged reference means no transform
            // applied and nothing is published.
            if (!ReferenceEquals(before, after))
            {
                OnNext(
                    RepositoryEvent.ToRepositoryUpdatedEvent(
                        node: after));
            }
        }

        /// <summary>
        /// A deleted location loses its map entry, so later change events for that id are ignored.
        /// TryRemove tolerates a missing entry.
        /// </summary>
        private void HandleLocationDeleted(object sender, DomainObjectEventGroup e)
        {
            foreach (var args in e.OfType<DomainObjectDeletedEventArgs>())
            {
                locationToEquipmentMap.TryRemove(args.DurableId, out var _);
            }
        }

        /// <summary>
        /// Accepts equipment that sits on a SurfaceLocation and is neither a Flowline nor a
        /// Comment, and records its location id against its own id. Any other equipment returns
        /// false without touching the map.
        /// </summary>
        private bool CacheLocation(Equipment o)
        {
            if (o.Location is SurfaceLocation && !(o is Flowline) && !(o is Comment))
            {
                locationToEquipmentMap[o.Location.DurableId] = o.DurableId;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Every completed transaction yields one marker event built from that transaction,
        /// separate from the node events.
        /// </summary>
        private void HandleTransactionCompleted(object sender, NuTransactionEventArgs e)
        {
            var graphicalMarkers = GeographicMarker.FromTransaction(e.Transaction).ToList();
            this.OnNext(RepositoryEvent.ToRepositoryEvent<IGeographicNode, IGeographicMarker>(graphicalMarkers));
        }
    }
}
