/*
 * Turns geographic node change events into visual nodes inside a visual transaction, and removes
 * both the node and its annotation for each deleted node. Execute sets the image, label, port
 * marker and rotation-flip status on every changed node. Physical and schematic locations, cluster
 * count and cluster anchor are written only when their Has flags are set. The port list is rebuilt
 * from ModelItemPortFactory each time. Changed nodes are handled in descending ClusterCount order
 * before any deletes.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Media.Imaging;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.GISNetwork.Extensions;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    /// Processes a collection of geographic node domain events, producing visual nodes within a visual transaction.
    /// </summary>
    public partial class GISNodeHandler :
        IGISItemHandler
    {
        private readonly IVisualCheckoutFactory<INode> visualCheckoutFactory;
        /// <summary>
        /// Used only to remove annotations keyed by a deleted node's key.
        /// </summary>
        private readonly IVisualCheckoutFactory<IAnnotation> visualAnnotationCheckoutFactory;

        /// <summary>
        /// Initialises a new instance of the GISNodeHandler class.
        /// </summary>
        public GISNodeHandler()
            : this(new VisualNodeCheckoutFactory(), new VisualAnnotationCheckoutFactory())
        {
        }

        /// <summary>
        /// Initialises a new instance of the GISNodeHandler class.
        /// </summary>
        /// <param name="visualCheckoutFactory">The factory for creating new visual nodes or accessing existing ones.</param>
        /// <param name="visualAnnotationCheckoutFactory">The factory for creating new visual annotations or accessing existing ones.</param>
        public GISNodeHandler(
            IVisualCheckoutFactory<INode> visualCheckoutFactory,
            IVisualCheckoutFactory<IAnnotation> visualAnnotationCheckoutFactory)
        {
            this.visualCheckoutFactory = visualCheckoutFactory;
            this.visualAnnotationCheckoutFactory = visualAnnotationCheckoutFactory;
        }

        /// <summary>
        /// Item types whose outlet port 1 is drawn at TopRight instead of BottomLeft.
        /// </summary>
        private readonly ModelItemType[] topRightOutletTypes = new[] {ModelItemType.RiserPipe, ModelItemType.Separator, ModelItemType.Pipe};

        /// <summary>
        /// Execute command that processes projection events.
        /// </summary>
        /// <param name="changeEvents">The projection domain change events to be executed.</param>
        /// <param name="deleteEvents">The projection domain delete events to be executed.</param>
        /// <param name="visualTransaction">The visual transaction in which projection events are executed.</param>
        public virtual void Execute(IEnumerable<IGeographicPresentation> changeEvents, IEnumerable<IGeographicPresentation> deleteEvents, IVisualTransaction visualTransaction)
        {
            // The most clustered nodes are checked out first. OrderByDescending is stable, so
            // nodes with equal counts keep their input order.
            foreach (var changeEvent in changeEvents.OfType<IGeographicNode>().OrderByDescending(x => x.ClusterCount))
            {
                var visualNode = visualTransaction.AddOrCheckout<INode>(changeEvent.Key, this.visualCheckoutFactory, out bool _);
                // The image is rebuilt on every change, and the second flag is true for an invalid
                // presentation. The "as" cast yields null if the source is not a BitmapSource.
                visualNode.Image = new BitmapSourceImageWrapper(changeEvent.Presentation.GetLargeImageSource(false, !changeEvent.Presentation.IsValid) as BitmapSource);
                visualNode.Label = changeEvent.Presentation.Text;
                visualNode.PortMarkerPositions = GetPortMarkerPositions(changeEvent);
                if (changeEvent.HasPhysicalLocation)
                {
                    visualNode.PhysicalLocation = new Coordinates2D<ModelCT>(changeEvent.PhysicalLocation.X, changeEvent.PhysicalLocation.Y);
                }

                if (changeEvent.HasSchematicLocation)
                {
                    visualNode.SchematicLocation = new Coordinates2D<ModelCT>(changeEvent.SchematicLocation.X, changeEvent.SchematicLocation.Y);
                }

                if (changeEvent.HasClusterCount)
                {
                    visualNode.ClusterCount = changeEvent.ClusterCount;
                }

                if (changeEvent.HasAnchorKey)
                {
                    // An empty anchor key sets the default Id. Any other key is resolved to its
                    // visual id through the transaction.
                    visualNode.ClusterAnchorId = changeEvent.AnchorKey == DurableId.Empty ? default(Id) : visualTransaction.GetOrDefault(changeEvent.AnchorKey);
                }

                visualNode.RFStatus = GetRFControllerStatus(changeEvent);

                //Added port
                UpdatePorts(visualNode, changeEvent);
            }

            foreach (var deleteEvent in deleteEvents.OfType<IGeographicNode>())
            {
                // Node and annotation share the node's key, so both go in one pass.
                visualTransaction.Remove<INode>(deleteEvent.Key, this.visualCheckoutFactory);
                visualTransaction.RemoveAnnotation(deleteEvent.Key, this.visualAnnotationCheckoutFactory);
            }
        }

        /// <summary>
        /// The list has at most one position, and it is empty when the outlet port has no marker.
        /// </summary>
        private IImmutableList<PortPosition> GetPortMarkerPositions(IGeographicNode geographicNode)
        {
            var position = GetWellPortMarkerLocation(geographicNode);
            return position == PortPosition.NotDefined ? ImmutableList<PortPosition>.Empty : ImmutableList.Create(position);
        }

        /// <summary>
        /// Port 0 always maps to TopLeft. Port 1 maps to TopRight for RiserPipe, Separator or Pipe
        /// and to BottomLeft otherwise, so a Well with port 1 gets BottomLeft. Any other port value
        /// gives NotDefined.
        /// </summary>
        private PortPosition GetWellPortMarkerLocation(IGeographicNode geographicNode)
        {
            var geographicNodeOutletPort = geographicNode.Presentation.WellOutletPort;
            switch (geographicNodeOutletPort)
            {
                case 0:
                    return PortPosition.TopLeft;
                case 1:
                    if (topRightOutletTypes.Contains(geographicNode.Presentation.Type)) return PortPosition.TopRight;

                    return PortPosition.BottomLeft;
            }

            return PortPosition.NotDefined;
        }

        /// <summary>
        /// WellO10R and WellO10L map to RLL, the listed standard item types map to LRL, and every
        /// other type maps to Default.
        /// </summary>
        private static NodeRotationFlipStatus GetRFControllerStatus(IGeographicNode geographicNodePresentation)
        {
            var type = geographicNodePresentation.Presentation.Type;
            switch (type)
            {
                case ModelItemType.WellO10R:
                case ModelItemType.WellO10L:
                    return NodeRotationFlipStatus.RLL;
                case ModelItemType.Source:
                case ModelItemType.Sink:
                case ModelItemType.Junction:
                case ModelItemType.Choke:
                case ModelItemType.Compressor:
                case ModelItemType.Pipe:
                case ModelItemType.RiserPipe:
                case ModelItemType.Well:
                case ModelItemType.Pump:
                case ModelItemType.HeatExchanger:
                case ModelItemType.Multiplier:
                case ModelItemType.Adder:
                case ModelItemType.InjectionPoint:
                case ModelItemType.Separator:
                case ModelItemType.RFController:
                case ModelItemType.RFSensor:
                    return NodeRotationFlipStatus.LRL;
            }

            return NodeRotationFlipStatus.Default;
        }

        /// <summary>
        /// Only wells pass WellType and TubingConfigType to the factory. Other item types leave
        /// those fields at their defaults on PortType.
        /// </summary>
        private static void UpdatePorts(INode visualChild, IGeographicNode geographicNodePresentation)
        {
            var portType = new PortType { ModelItemType = geographicNodePresentation.Presentation.Type };
            if (portType.ModelItemType == ModelItemType.Well)
            {
                portType.WellType = geographicNodePresentation.Presentation.WellType;
                portType.TubingConfigType = geographicNodePresentation.Presentation.TubingConfigType;
            }

            // The node's ports are replaced outright. Each factory port becomes a visual Port
            // whose position is converted with ToVizPortPosition and whose Parameter keeps the
            // model port.
            visualChild.Ports = ModelItemPortFactory.Create(portType).Select(modelItemPortInfo =>
                new Port
                {
                    Position = modelItemPortInfo.PortPosition.ToVizPortPosition(),
                    Parameter = modelItemPortInfo.ModelItemPort
                }).ToImmutableList();
        }
    }
}
