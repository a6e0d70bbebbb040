/*
 * Handles moving a connection's start, end or internal points on a network canvas. Each method
 * first maps the visual id to a durable model id through the visual dictionary, and a failed
 * lookup makes it return false or do nothing. The CanUpdate checks open a data transaction, detach
 * the moving end from its current equipment, and then ask the presentation service whether the
 * connection can be completed to the new node and port. The Update methods hand either a new node
 * and port, or plain coordinates, to the presentation service.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Connection = Velroren.Production.Engineering.Model.StandardDomain.Connection;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    /// <summary>
    /// Implements the move strategy on top of the shared connection interaction base, which
    /// supplies the visual dictionary, the presentation service and the point conversion.
    /// </summary>
    public class MoveConnectionInteraction
        : ConnectionInteractionBase, IMoveConnectionStrategy
    {
        public MoveConnectionInteraction(IVisualDictionary visualDictionary, IPresentationService presentationService)
            : base(visualDictionary, presentationService)
        {}

        /// <summary>
        /// Returns false when the connection or the new node has no durable id. Otherwise it frees
        /// the end side and checks the connection as source, with no port, against the new node as
        /// target on the requested port.
        /// </summary>
        public bool CanUpdateEnd(Id connectionId, IConnectionEndpoint newEnd)
        {
            DurableId connectionDurableId, endEquipmentDurableId;
            if (!_visualDictionary.TryGetDurableId(connectionId, out connectionDurableId))
                return false;
            if (!_visualDictionary.TryGetDurableId(newEnd.Node, out endEquipmentDurableId))
                return false;
            // The model lookup, the disconnects and the final check all run inside this
            // transaction, which is disposed when the method returns.
            using (var transaction = NuDataManager.NewTransaction())
            {
                var connectionItem = FacadeAccessor.Resolve<ModelItem>(connectionDurableId);

                // disconnect the equipment attached to the outlet port
                if (connectionItem is Flowline)
                {
                    var connection = connectionItem as Flowline;
                    var outlets = connection.GetConnectedEquipment(connection.OutletPort);
                    // Each entry's Item1 is the attached equipment, and null entries are skipped
                    // so Disconnect only gets real items.
                    foreach (var other in outlets.Select(x => x.Item1).Where(x => x != null))
                    {
                        PresentationService.Disconnect(connection.DurableId, other.DurableId);
                    }
                }
                
                // disconnect connection from the EndEquipment
                if (connectionItem is Connection)
                {
                    var connection = connectionItem as Connection;
                    PresentationService.Disconnect(connection.DurableId, connection.EndEquipment.DurableId);
                }
                // The port comes from casting the endpoint's Port.Parameter to ModelItemPort, so
                // that parameter must hold a ModelItemPort value.
                return PresentationService.CanCompleteConnection(connectionDurableId, ModelItemPort.None, endEquipmentDurableId, (ModelItemPort)newEnd.Port.Parameter, networkCanvas: true);
            }
        }

        /// <summary>
        /// This mirrors CanUpdateEnd for the start side. It frees the inlet-side equipment and the
        /// StartEquipment link, then checks the new node as source against the connection as
        /// target.
        /// </summary>
        public bool CanUpdateStart(Id connectionId, IConnectionEndpoint newEnd)
        {
            DurableId connectionDurableId, startEquipmentDurableId;
            if (!_visualDictionary.TryGetDurableId(connectionId, out connectionDurableId))
                return false;
            if (!_visualDictionary.TryGetDurableId(newEnd.Node, out startEquipmentDurableId))
                return false;
            using (var transaction = NuDataManager.NewTransaction())
            {
                var connectionItem = FacadeAccessor.Resolve<ModelItem>(connectionDurableId);

                // disconnect the equipment attached to the inlet port
                if (connectionItem is Flowline)
                {
                    var connection = connectionItem as Flowline;
                    var outlets = connection.GetConnectedEquipment(connection.InletPort);
                    foreach (var other in outlets.Select(x => x.Item1).Where(x => x != null))
                    {
                        PresentationService.Disconnect(connection.DurableId, other.DurableId);
                    }
                }
                // disconnect connection from the StartEquipment
                if (connectionItem is Connection)
                {
                    var connection = connectionItem as Connection;
                    // The argument order is equipment first, then connection, the reverse of the
                    // end-side call, because the start equipment is upstream of the connection.
                    PresentationService.Disconnect(connection.StartEquipment.DurableId,connection.DurableId);
                }

                // Here the new node carries the requested port and the connection side uses
                // ModelItemPort.None.
                return PresentationService.CanCompleteConnection(startEquipmentDurableId, (ModelItemPort)newEnd.Port.Parameter, connectionDurableId, ModelItemPort.None, networkCanvas: true);
            }
        }

        /// <summary>
        /// This overload moves the end to free coordinates instead of attaching it to a node.
        /// </summary>
        public void UpdateEnd(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, IDisposable finishedMarker)
        {
            UpdateConnection(connectionId, points, ConnectionEndPointType.End, finishedMarker);
        }

        public void UpdateEnd(Id connectionId, IConnectionEndpoint newEnd, IDisposable finishedMarker)
        {
            UpdateConnection(connectionId, newEnd, ConnectionEndPointType.End, finishedMarker);
        }

        /// <summary>
        /// Converts all the given points and replaces the flowline's point list with them. If the
        /// conversion yields no points, nothing is sent.
        /// </summary>
        public void UpdateInternalPoints(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, Int32 pointIndex, IDisposable finishedMarker)
        {
            DurableId connectionDurableId;
            if (!_visualDictionary.TryGetDurableId(connectionId, out connectionDurableId))
                return;
            var geographicPoints = ConvertPoints(points);
            if (!geographicPoints.Any())
                return;
            PresentationService.SetFlowlinePoints(connectionDurableId, geographicPoints.ToArray(), finishedMarker);
        }

        /// <summary>
        /// Internal points can be edited for any connection id, with no lookup.
        /// </summary>
        public Boolean CanUpdateInternalPoints(Id connectionId)
        {
            return true;
        }

        /// <summary>
        /// This overload moves the start to free coordinates instead of attaching it to a node.
        /// </summary>
        public void UpdateStart(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, IDisposable finishedMarker)
        {
            UpdateConnection(connectionId, points, ConnectionEndPointType.Start, finishedMarker);
        }

        public void UpdateStart(Id connectionId, IConnectionEndpoint newEnd, IDisposable finishedMarker)
        {
            UpdateConnection(connectionId, newEnd, ConnectionEndPointType.Start, finishedMarker);
        }

        /// <summary>
        /// Reattaches the chosen end to the new node and port. Nothing happens if either id does
        /// not resolve.
        /// </summary>
        private void UpdateConnection(Id connectionId, IConnectionEndpoint newEnd, ConnectionEndPointType endPointType, IDisposable finishedMarker)
        {
            DurableId connectionDurableId, otherEndItem;
            if (!_visualDictionary.TryGetDurableId(connectionId, out connectionDurableId))
                return;
            if (!_visualDictionary.TryGetDurableId(newEnd.Node, out otherEndItem))
                return;
            PresentationService.UpdateConnection(connectionDurableId, otherEndItem, (ModelItemPort)(newEnd.Port.Parameter), endPointType, finishedMarker);
        }

        /// <summary>
        /// For a Flowline, only the chosen end point moves to the converted coordinates. For a
        /// Connection, the connection is deleted instead of being moved.
        /// </summary>
        private void UpdateConnection(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, ConnectionEndPointType endPointType, IDisposable finishedMarker)
        {
            DurableId connectionDurableId;
            if (!_visualDictionary.TryGetDurableId(connectionId, out connectionDurableId))
                return;

            var connectionItem = FacadeAccessor.Resolve<ModelItem>(connectionDurableId);
            if (connectionItem is Flowline)
            {
                PresentationService.UpdateConnectionEndPointLocation(connectionDurableId, ConvertPoints(points).ToArray(),
                                                                     endPointType, finishedMarker);
            }
            if (connectionItem is Connection)
            {
                // Delete takes an array, so the single id is wrapped in a one-element array.
                PresentationService.Delete(new []{connectionDurableId});
            }
        }
    }
}
