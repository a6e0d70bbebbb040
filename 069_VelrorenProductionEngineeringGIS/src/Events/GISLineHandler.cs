/*
 * Turns geographic line change events into visual connections inside a visual transaction and
 * removes the connections of deleted lines. Execute checks out each changed line through the
 * injected checkout factory, then the private helpers turn presentation data into visual values:
 * the well outlet end, the fluid marker, port positions and 2D points. Each part of a line
 * (presentation, vertexes, elevation points) is written only when its Has flag is set. Any part
 * whose flag is unset keeps the value already on the checked-out connection.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.GISNetwork.Extensions;
using Velroren.Production.Engineering.GISNetwork.Services;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    /// Processes a collection of geographic line domain events.
    /// </summary>
    public class GISLineHandler :
        IGISItemHandler
    {
        private readonly IVisualCheckoutFactory<IConnection> visualCheckoutFactory;

        /// <summary>
        /// Initialises a new instance of the GISLineHandler class.
        /// </summary>
        public GISLineHandler()
            : this(new VisualLineCheckoutFactory())
        {
        }

        /// <summary>
        /// Initialises a new instance of the GISLineHandler class.
        /// </summary>
        /// <param name="visualCheckoutFactory">The factory for creating new visual lines or accessing existing ones.</param>
        public GISLineHandler(IVisualCheckoutFactory<IConnection> visualCheckoutFactory)
        {
            this.visualCheckoutFactory = visualCheckoutFactory;
        }

        /// <summary>
        /// Adds or updates the visual connection of each changed line (its label, state, end
        /// points, route and elevation profile) and removes those of the deleted lines.
        /// </summary>
        public void Execute(IEnumerable<IGeographicPresentation> changeEvents, IEnumerable<IGeographicPresentation> deleteEvents, IVisualTransaction visualTransaction)
        {
            foreach (var line in changeEvents.OfType<IGeographicLine>())
            {
                // Only the key picks the visual connection, and the same factory is passed to
                // Remove below, so adds, updates and deletes all reach the same visual object.
                var visualLine = visualTransaction.AddOrCheckout(line.Key, this.visualCheckoutFactory, out bool _);
                // Without a presentation, the label, validity, markers and endpoints are left as
                // they are on the visual line.
                if (line.HasPresentation)
                {
                    visualLine.Label = line.Presentation.Text;
                    visualLine.IsValid = line.Presentation.IsValid;
                    visualLine.EndPointMarkerPosition = TransformWellOutlet(line);
                    visualLine.FluidMarker = FirstFluidMarker(line);
                    // Only the first connection is used. If there is none, Start and End are not
                    // touched.
                    var connection = line.Presentation.GetConnections().FirstOrDefault();
                    if (connection != null)
                    {
                        // Each endpoint pairs the visual node found for the item's durable id with
                        // a port. The port's position comes from TransformToPortPosition, and
                        // Parameter keeps the raw model port.
                        visualLine.Start = new NodeEndpoint(visualTransaction.GetOrDefault(connection.StartItemDroid),
                            new Port { Position = TransformToPortPosition(connection.StartItemPort), Parameter = connection.StartItemPort });
                        visualLine.End = new NodeEndpoint(visualTransaction.GetOrDefault(connection.EndItemDroid),
                            new Port { Position = TransformToPortPosition(connection.EndItemPort), Parameter = connection.EndItemPort });
                    }
                }

                if (line.HasVertexes)
                {
                    // The whole point list is replaced, not merged, and the Z of each vertex is
                    // dropped.
                    visualLine.Points = line.Vertexes.Select(TransformCoordinates).ToImmutableList();
                }

                if (line.HasElevationPoints)
                {
                    visualLine.ElevationPoints = line.ElevationPoints.Select(TransformCoordinates).ToImmutableList();
                    // One NaN in X, Y or Z of any elevation point makes the whole profile invalid.
                    // An empty list counts as valid, because All is true on an empty sequence.
                    visualLine.AreElevationPointsValid = line.ElevationPoints.All(IsValidCoordinate);
                }
            }

            // Deletes run after all changes, so a key found in both lists ends up removed.
            foreach (var line in deleteEvents.OfType<IGeographicLine>())
            {
                visualTransaction.Remove(line.Key, this.visualCheckoutFactory);
            }
        }

        /// <summary>
        /// The start item is checked before the end item. For example, a Well start with a
        /// Separator end on the Gas port gives a marker at End with that port's colour. It returns
        /// null when neither end is a Separator or RiserPipe with a defined port.
        /// </summary>
        private IFluidMarker FirstFluidMarker(IGeographicLine line)
        {
            var firstConnection = line.Presentation.GetConnections().FirstOrDefault();
            if (firstConnection == null)
            {
                return null;
            }

            // A Separator or RiserPipe whose port is Undefined gets no start marker, and the end
            // is checked next.
            if (firstConnection.StartItemType == ModelItemType.Separator ||
                firstConnection.StartItemType == ModelItemType.RiserPipe)
            {
                if (firstConnection.StartItemPort != ModelItemPort.Undefined)
                {
                    return new FluidMarker(
                        EndPointPosition.Start,
                        SeparatorPresentationHelper.GetPortColor(
                            firstConnection.StartItemDroid,
                            firstConnection.StartItemPort),
                        SeparatorPresentationHelper.IsContinousFluid(
                            firstConnection.StartItemDroid,
                            firstConnection.StartItemPort));
                }
            }

            if (firstConnection.EndItemType == ModelItemType.RiserPipe ||
                firstConnection.EndItemType == ModelItemType.Separator)
            {
                if (firstConnection.EndItemPort != ModelItemPort.Undefined)
                {
                    return new FluidMarker(
                        EndPointPosition.End,
                        SeparatorPresentationHelper.GetPortColor(
                            firstConnection.EndItemDroid,
                            firstConnection.EndItemPort),
                        SeparatorPresentationHelper.IsContinousFluid(
                            firstConnection.EndItemDroid,
                            firstConnection.EndItemPort));
                }
            }

            return null;
        }

        /// <summary>
        /// A line that is not a well outlet always gives NotDefined. Otherwise port 0 maps to
        /// Start, 1 to End, and any other value to NotDefined.
        /// </summary>
        private static EndPointPosition TransformWellOutlet(IGeographicLine line)
        {
            var isWellOutlet = line.Presentation.IsWellOutlet;
            var port = line.Presentation.WellOutletPort;
            if (!isWellOutlet)
            {
                return EndPointPosition.NotDefined;
            }

            switch (port)
            {
                case 0:
                    return EndPointPosition.Start;
                case 1:
                    return EndPointPosition.End;
                default:
                    return EndPointPosition.NotDefined;
            }
        }

        /// <summary>
        /// Port values not listed here stay NotDefined. Undefined itself maps to TopLeft, not
        /// NotDefined.
        /// </summary>
        private static PortPosition TransformToPortPosition(ModelItemPort modelItemPort)
        {
            var portPosition = PortPosition.NotDefined;

            switch (modelItemPort)
            {
                case ModelItemPort.Undefined:
                    portPosition = PortPosition.TopLeft;
                    break;
                case ModelItemPort.Gas:
                    portPosition = PortPosition.TopRight;
                    break;
                case ModelItemPort.Oil:
                    portPosition = PortPosition.BottomLeft;
                    break;
                case ModelItemPort.Water:
                    portPosition = PortPosition.BottomRight;
                    break;
            }

            return portPosition;
        }

        /// <summary>
        /// Only X and Y are carried over, and Z is discarded.
        /// </summary>
        private static Coordinates2D<ModelCT> TransformCoordinates(Coordinates r)
        {
            return new Coordinates2D<ModelCT>(r.X, r.Y);
        }

        /// <summary>
        /// Z is checked as well, though TransformCoordinates does not keep it.
        /// </summary>
        private static bool IsValidCoordinate(Coordinates g)
        {
            return (!double.IsNaN(g.X) && !double.IsNaN(g.Y) && !double.IsNaN(g.Z));
        }
    }
}
