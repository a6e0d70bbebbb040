/*
 * Defines the node visual and two small immutable types used with it. Node keeps its label, image,
 * physical and schematic locations, screen dimensions, clustering, ports, selection and
 * rotation/flip status behind property keys. These mix shared keys from Properties with keys
 * private to Node. The creating constructor tags a new node, and the Id-based constructor rejects
 * any Id without the tag. NodeEndpoint names one end of a connection by node Id and port, and
 * NodeUpdated is a read-only snapshot of a node's displayed state.
 */
using System;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public sealed class Node : Visual, INode
    {
        private static readonly Property<bool> IsNodeProperty = new Property<bool>(true);
        private static readonly Property<bool> IsInteractingProperty = new Property<bool>();
        private static readonly Property<Id> AnnotationIdProperty = new Property<Id>();
        internal static readonly Property<Coordinates2D<ModelCT>> PhysicalLocationProperty = new Property<Coordinates2D<ModelCT>>("PhysicalLocation", false);
        internal static readonly Property<Coordinates2D<ModelCT>> SchematicLocationProperty = new Property<Coordinates2D<ModelCT>>("SchematicLocation", false);

        public string Label { get { return GetValue(Properties.Label); } set { SetValue(Properties.Label, value); } }

        public IImageWrapper Image { get { return GetValue(Properties.Image); } set { SetValue(Properties.Image, value); } }

        public Coordinates2D<ModelCT> PhysicalLocation { get { return GetValue(PhysicalLocationProperty); } set { SetValue(PhysicalLocationProperty, value); } }

        public Coordinates2D<ModelCT> SchematicLocation { get { return GetValue(SchematicLocationProperty); } set { SetValue(SchematicLocationProperty, value); } }

        /// <summary>
        /// Typed with ScreenCT rather than ModelCT, so these dimensions cannot be passed where
        /// model coordinates are expected.
        /// </summary>
        public Coordinates2D<ScreenCT> Dimensions { get { return GetValue(Properties.ScreenDimensions); } set { SetValue(Properties.ScreenDimensions, value); } }

        public int ClusterCount { get { return GetValue(Properties.ClusterCount); } set { SetValue(Properties.ClusterCount, value); } }

        public Id ClusterAnchorId { get { return GetValue(Properties.ClusterAnchorId); } set { SetValue(Properties.ClusterAnchorId, value); } }

        public IImmutableList<Port> Ports { get { return GetValue(Properties.Ports); } set { SetValue(Properties.Ports, value); } }
        public bool IsInteracting { get { return GetValue(IsInteractingProperty); } set { SetValue(IsInteractingProperty, value); } }

        public bool IsSelected { get { return GetValue(Properties.IsSelected); } set { SetValue(Properties.IsSelected, value); } }

        public bool IsCut { get { return GetValue(Properties.IsCut); } set { SetValue(Properties.IsCut, value); } }

        public NodeRotationFlipStatus RFStatus { get { return GetValue(Properties.RFStatus); } set { SetValue(Properties.RFStatus, value); } }

        public Id AnnotationId { get { return GetValue(AnnotationIdProperty); } set { SetValue(AnnotationIdProperty, value); } }

        public IImmutableList<PortPosition> PortMarkerPositions { get { return GetValue(Properties.PortPositions); } set { SetValue(Properties.PortPositions, value); } }

        public Node(ITransactionContext context)
            : base(context, Resolver)
        {
            SetValue(IsNodeProperty, true); 
            // A new node counts as a cluster of one; nodes reopened by Id keep their stored count.
            ClusterCount = 1;
        }

        public Node(IVisualContext context, Id id) 
            : base(context, id)
        {
            // Any Id whose stored node tag is not true raises InvalidOperationException instead of
            // being wrapped as a Node.
            if (!GetValue(IsNodeProperty))
                throw new InvalidOperationException(string.Format("Id \"{0}\" does not correspond to an existing node", id));
        }

        internal static readonly IResolver Resolver = new Resolver<Node>(IsNodeProperty, (x, y) => new Node(x, y));
    }

    /// <summary>
    /// Refers to its node by Id rather than by a Node object and names the port on that node; both
    /// values are fixed at construction.
    /// </summary>
    public sealed class NodeEndpoint : IConnectionEndpoint
    {
        public Id Node { get; private set; }
        public Port Port { get; private set; }

        public NodeEndpoint(Id nodeId, Port port)
        {
            this.Node = nodeId;
            this.Port = port;
        }
    }

    /// <summary>
    /// Immutable snapshot of a node: every property has a private setter that only the constructor
    /// assigns. It carries a single Position plus Angle and Flipped, rather than Node's two
    /// locations and RFStatus.
    /// </summary>
    public class NodeUpdated : INodeUpdated
    {
        public Id Id { get; private set; }
        public string Label { get; private set; }
        public IImageWrapper Image { get; private set; }
        public Coordinates2D<ModelCT> Position { get; private set; }
        public IImmutableList<Port> Ports { get; private set; }
        public bool IsSelected { get; private set; }
        public bool IsCut { get; private set; }
        public IImmutableList<PortPosition> PortMarkerPositions { get; private set; }
        public double Angle { get; private set; }
        public bool Flipped { get; private set; }

        /// <summary>
        /// Each parameter maps onto the property of the same meaning. Nothing is validated, so null
        /// lists, labels or images are stored as given.
        /// </summary>
        public NodeUpdated(Id inId, string inLabel, IImageWrapper inImage, Coordinates2D<ModelCT> position, IImmutableList<Port> ports, bool isSelected, bool isCut, IImmutableList<PortPosition> portMarkerPositions, double angle, bool flipped)
        {
            this.Label = inLabel;
            this.Id = inId;
            this.Image = inImage;
            this.Position = position;
            this.Ports = ports;
            this.IsSelected = isSelected;
            this.IsCut = isCut;
            this.PortMarkerPositions = portMarkerPositions;
            this.Angle = angle;
            this.Flipped = flipped;
        }
    }
}
