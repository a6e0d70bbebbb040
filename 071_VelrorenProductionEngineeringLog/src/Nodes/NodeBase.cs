/*
 * Draws one network element as a GoDiagram node with a rotatable, flippable icon and ports that
 * carry links. It maps between numeric port indexes, logical inlet and outlet roles, and the
 * points where links attach. Construction resolves the model item behind the presentation to set
 * type flags, picks a bitmap and subscribes to canvas scale changes, which Dispose undoes. Moving
 * the node re-rotates or flips its icon and the icon of each linked node, then repositions ports
 * through GetLinkPoint, which subclasses override to spread ports around the icon. Painting
 * rescales the icon and labels to the canvas zoom and is skipped once the node is disposed or its
 * model item no longer resolves. Further helpers find a free port near a point, toggle port
 * highlighting and add a nodal point callout to the document.
 */
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.LogicalNetwork.Links;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Resources;
using ToolkitCommon = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using LogCategories = Velroren.Production.Engineering.Model.Infrastructure.Logger.LogCategories;

namespace Velroren.Production.Engineering.LogicalNetwork.Nodes
{
    /// <summary>
    /// Subclasses choose their port counts through the constructor and set the protected flags
    /// below in their own constructors.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class NodeBase : GoGeneralNode, IDisposable
    {
        /// <summary>
        /// Document that receives nodal point callouts; each callout is added inside its own
        /// transaction.
        /// </summary>
        private readonly GoDocument _document;
        /// <summary>
        /// The icon object; SetShapeSymbol swaps its Image, and Paint sizes it from BaseSize scaled
        /// to the canvas zoom.
        /// </summary>
        private readonly RotatedImage _shpSymbol;
        private readonly Image _normalImage;
        private readonly Image _deactivatedImage;
        private readonly Image _alternateImage;
        private readonly Image _deactivatedAlternateImage;
        private NodalPointCallout _nodalPointCallout;
        private bool _outletMarker;
        private bool _useAlternateImage;
        /// <summary>
        /// Chooses the active or the deactivated bitmap; it stays true unless
        /// SetTypeSpecificProperties finds an inactive item.
        /// </summary>
        private bool _useActiveImage = true;
        private bool _isDisposed;
        /// <summary>
        /// Unscaled icon size; the constructor overwrites this starting value with the icon's own
        /// size, and Paint passes it through Canvas.ComputeDynamicResizeValue.
        /// </summary>
        private SizeF _baseSize = new SizeF(4f, 4f);
        /// <summary>
        /// Stays -1 until a caller sets a port; the setter forwards each value to RotatedImage.
        /// </summary>
        private int _wellStreamMarkerPort = -1;
        private bool _showLabel = true;

        internal NodeBase(
            GoDocument document,
            Canvas canvas,
            IPresentation presentation,
            INetworkLayoutService layoutService,
            int numLeftPorts = 1,
            int numRightPorts = 1)
        {
            _document = document ?? throw new ArgumentNullException(nameof(document));
            Canvas = canvas ?? throw new ArgumentNullException(nameof(canvas));
            LayoutService = layoutService ?? throw new ArgumentNullException(nameof(layoutService));
            Presentation = presentation ?? throw new ArgumentNullException(nameof(presentation));
            // Initialize creates the labels and the requested numbers of left and right ports,
            // building each port through CreatePort below.
            Initialize(null, null, presentation.Text, string.Empty, numLeftPorts, numRightPorts);

            // The shared font is created at 1pt; the real size is FontSize run through the canvas
            // resize value, and CanvasDocScaleChanged and Paint keep it current.
            TopLabel.Font = Font;
            TopLabel.FontSize = GetDynamicResizeValue(FontSize);
            TopLabel.Editable = false;
            TopLabel.AddObserver(this);

            Label.Font = Font;
            Label.Editable = false;
            Label.Visible = ShowLabel;

            _shpSymbol = new RotatedImage(canvas) { AutoRescales = false };
            // The type flags must be set before SetShapeSymbol because they decide which image and
            // which bitmap size are used.
            SetTypeSpecificProperties(presentation.DurableId);
            SetShapeSymbol();
            Icon = _shpSymbol;
            // Captures the unscaled size that Paint later scales; after this, BaseSize is only
            // recomputed from the image in Invalidate(false).
            _baseSize = Icon.Size;
            // Cut nodes are drawn half transparent.
            _shpSymbol.Opacity = IsCut ? 0.5f : 1f;

            // With true, Invalidate does nothing, since the steps above already did the initial
            // setup.
            Invalidate(true);

            // user not allowed to edit the node
            Editable = false;
            // This subscription keeps the node reachable from the canvas until Dispose removes it.
            Canvas.DocScaleChanged += CanvasDocScaleChanged;
        }

        public Canvas Canvas { get; }
        public IPresentation Presentation { get; }
        public INetworkLayoutService LayoutService { get; }
        /// <summary>
        /// Casts the node's image and yields null if it is not a RotatedImage.
        /// </summary>
        public RotatedImage RotatedImage
        {
            get
            {
                return Image as RotatedImage;
            }
        }

        /// <summary>
        /// The setter only toggles TopLabel; Label keeps the visibility it got in the constructor,
        /// and AddNodalPoint copies this value onto each new callout label.
        /// </summary>
        public bool ShowLabel
        {
            get { return _showLabel; }
            set
            {
                _showLabel = value;
                if (TopLabel != null)
                {
                    TopLabel.Visible = value;
                }
            }
        }
        public bool IsCut { get; set; }
        public bool HasIssues { get; set; }
        public bool CanFlipIcon { get; protected set; } = true;
        public bool CanRotateIcon { get; protected set; }
        public bool PortsAtCenter { get; protected set; }
        public bool IsJunction { get; protected set; }
        public bool IsWell { get; protected set; }
        /// <summary>
        /// Only SetTypeSpecificProperties sets this, from the well head's injection flag; it
        /// decides which port side GetNearestAvailablePort allows.
        /// </summary>
        public bool IsInjectionWell { get; private set; }
        public bool IsSeparator { get; protected set; }
        public bool OutletMarker
        {
            get { return _outletMarker; }
            set
            {
                _outletMarker = value;
                // The flag is stored here and also pushed to the icon, which draws the marker.
                RotatedImage.OutletMarker = value;
            }
        }
        public int WellStreamMarkerPort
        {
            get { return _wellStreamMarkerPort; }
            set
            {
                _wellStreamMarkerPort = value;
                RotatedImage.WellStreamMarkerPort = value;
            }
        }

        private static readonly Font Font = new Font("Segoe UI", 1f);

        private const float FontSize = 9f;

        public SizeF BaseSize
        {
            get
            {
                return _baseSize;
            }

            set
            {
                // Icon.Size is only written when the size actually changes.
                if (!_baseSize.Equals(value))
                {
                    _baseSize = value;
                    Icon.Size = value;
                }
            }
        }

        /// <summary>
        /// Detaches from the canvas scale event and marks the node, so LayoutChildren and Paint
        /// stop working on it.
        /// </summary>
        public void Dispose()
        {
            if (Canvas != null) Canvas.DocScaleChanged -= CanvasDocScaleChanged;
            _isDisposed = true;
        }

        /// <summary>
        /// Base nodes report one attach point per port; overrides can return several.
        /// </summary>
        public virtual IEnumerable<PointF> GetPortPoints(int numericPort)
        {
            return new List<PointF> { GetPortPoint(numericPort) };
        }

        public virtual PointF GetPortPoint(int numericPort)
        {
            var modelItemPort = NumericPortToLogicalPort(numericPort);
            return GetLinkPoint(modelItemPort);
        }

        #region Determine and set link points
        /// <summary>
        /// Worked cases: a three-phase separator maps index 2 to Outlet, a two-phase separator maps
        /// index 2 to LiquidOutlet, and a generic node maps 0 to Inlet and 1 to Outlet.
        /// </summary>
        public virtual ModelItemPort NumericPortToLogicalPort(int numericPort)
        {
            // A junction has no inlet or outlet.
            if (IsJunction) return ModelItemPort.Unknown;

            // Default assumption: 3 Separators have exactly 4 node ports, 2-phase 3 ports.
            if (IsSeparator)
            {
                // TwoPhaseSeparatorNode has three ports (0 inlet, 1 gas, 2 liquid); other
                // separators have a fourth, with 2 the plain outlet and 3 liquid. An index outside
                // these cases falls through to the generic rules below, so index 5 on a
                // three-phase separator yields Outlet.
                if (this is TwoPhaseSeparatorNode)
                {
                    switch (numericPort)
                    {
                        case 0:
                            return ModelItemPort.Inlet;
                        case 1:
                            return ModelItemPort.GasOutlet;
                        case 2:
                            return ModelItemPort.LiquidOutlet;
                    }
                }
                else
                {
                    switch (numericPort)
                    {
                        case 0:
                            return ModelItemPort.Inlet;
                        case 1:
                            return ModelItemPort.GasOutlet;
                        case 2:
                            return ModelItemPort.Outlet;
                        case 3:
                            return ModelItemPort.LiquidOutlet;
                    }
                }
            }

            // Source and sink nodes map every index to their single role.
            if (this is SourceNode)
            {
                return ModelItemPort.Outlet;
            }

            if (this is SinkNode)
            {
                return ModelItemPort.Inlet;
            }

            // Generic nodes treat index 0 as the inlet and every other index as an outlet.
            if (numericPort == 0)
            {
                return ModelItemPort.Inlet;
            }

            return ModelItemPort.Outlet;
        }

        /// <summary>
        /// The default puts every port at the icon centre; SpotReportNode and
        /// ThreePhaseSeparatorNode override this to offset ports.
        /// </summary>
        public virtual PointF GetLinkPoint(ModelItemPort modelItemPort)
        {
            return Icon.Center;
        }

        /// <summary>
        /// Re-orients each neighbour reached through this node's links and then re-places its
        /// ports, so neighbours that rotate along their first link follow this node's move. The
        /// loop stops at the first link that lacks either end node, and any links after it are not
        /// visited.
        /// </summary>
        public void RotateOrFlipOtherImage()
        {
            foreach (var link in Links)
            {
                if (link.FromNode == null || link.ToNode == null)
                {
                    break;
                }

                if (link.GetOtherNode(this) is NodeBase linkedNode)
                {
                    linkedNode.RotateOrFlipImage();
                    linkedNode.PositionPorts();
                }
            }
        }

        public void RotateOrFlipImage()
        {
            if (RotatedImage != null)
            {
                RotateImageIfNeeded();
                FlipImageIfNeeded();
            }
        }

        /// <summary>
        /// The angle is reset to zero first, so nodes that cannot rotate or have no links end up
        /// unrotated. Only the first link counts: when it starts at a source or ends at a sink, the
        /// angle runs from its from point to its to point, otherwise from its to point back to its
        /// from point.
        /// </summary>
        public void RotateImageIfNeeded()
        {
            RotatedImage.AbsoluteAngle = 0;
            if (CanRotateIcon && Links.Any())
            {
                var link = Links.ElementAt(0);
                if (link.FromPort is GoPort fromPort)
                {
                    if (link.ToPort is GoPort toPort)
                    {
                        var p1 = fromPort.GetFromLinkPoint(link);
                        var p2 = toPort.GetToLinkPoint(link);

                        var sourcePort = fromPort.Node is SourceNode || toPort.Node is SinkNode ? p1 : p2;
                        var targetPort = fromPort.Node is SourceNode || toPort.Node is SinkNode ? p2 : p1;
                        RotatedImage.AbsoluteAngle = LogicalNetworkUtilities.AngleInDegreesFromEndpoints(sourcePort, targetPort);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the first linked right port for wells, falling back to left port 0, and compares
        /// its X with the port at the other end of that port's first link. Wells flip when that
        /// port lies right of the other end, other nodes when it lies left of it. Example: a
        /// non-well with its left port at X 200, the other end at X 100 and an icon 30 wide has a
        /// gap of 100, which exceeds 30, and 200 &lt; 100 is false, so the icon is not flipped. A
        /// gap no wider than the icon, or a NaN coordinate, leaves the current flip unchanged.
        /// </summary>
        public void FlipImageIfNeeded()
        {
            if (CanFlipIcon)
            {
                // Consider the first used outlet port
                GoPort fromPort = null;

                if (IsWell)
                {
                    for (int i = 0; i < RightPortsCount; i++)
                    {
                        if (GetRightPort(i).LinksCount != 0)
                        {
                            fromPort = GetRightPort(i);
                            break;
                        }
                    }
                }

                if (fromPort == null && LeftPortsCount > 0)
                {
                    fromPort = GetLeftPort(0);
                }

                if (fromPort != null && fromPort.LinksCount > 0)
                {
                    // The other end is looked up on the first link of fromPort.
                    var link = fromPort.Links.First();
                    if (link != null)
                    {
                        if (link.GetOtherPort(fromPort) is GoPort otherPort)
                        {
                            var x1 = fromPort.Location.X;
                            var x2 = otherPort.Location.X;

                            if (float.IsNaN(x1) || float.IsNaN(x2) || Math.Abs(x1 - x2) <= RotatedImage.Width)
                            {
                                return;
                            }

                            var flip = IsWell ? x1 > x2 : x1 < x2;

                            // Only a real change repaints and moves the ports, because the flip
                            // mirrors where GetLinkPoint places them.
                            if (RotatedImage.FlipHorizontally != flip)
                            {
                                RotatedImage.FlipHorizontally = flip;
                                Invalidate(false);
                                PositionPorts();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On the left side only port 0 is repositioned; every right port is moved to the point
        /// GetLinkPoint gives for its logical role.
        /// </summary>
        public virtual void PositionPorts()
        {
            if (LeftPortsCount > 0)
            {
                if (GetLeftPort(0) is NodePortBase leftPort)
                {
                    leftPort.Center = GetLinkPoint(leftPort.ModelItemPort);
                }
            }

            if (RightPortsCount > 0)
            {
                for (int i = 0; i < RightPortsCount; i++)
                {
                    if (GetRightPort(i) is NodePortBase rightPort)
                    {
                        rightPort.Center = GetLinkPoint(rightPort.ModelItemPort);
                    }
                }
            }
        }

        /// <summary>
        /// Without a canvas the value is returned unscaled.
        /// </summary>
        internal float GetDynamicResizeValue(float value)
        {
            return Canvas?.ComputeDynamicResizeValue(value) ?? value;
        }
        #endregion

        #region GoGeneralNode interface
        /// <summary>
        /// Every port is a NodePortBase, which the casts in GetPortOnSide and the setup helpers
        /// rely on; ports accept links in both directions and have no end segment length.
        /// </summary>
        protected override GoGeneralNodePort CreatePort(bool input)
        {
            var port = new NodePortBase(this);
            port.IsValidFrom = true;
            port.IsValidTo = true;
            port.Style = GoPortStyle.Rectangle;
            port.AutoRescales = false;
            port.EndSegmentLength = 0;

            return port;
        }

        /// <summary>
        /// Returning null leaves ports without labels.
        /// </summary>
        protected override GoGeneralNodePortLabel CreatePortLabel(bool input)
        {
            return null;
        }

        /// <summary>
        /// Initializing doubles as a reentrancy guard: rotating this node and its neighbours and
        /// placing ports can move children again, and those nested calls return right after the
        /// base move.
        /// </summary>
        protected override void MoveChildren(RectangleF prevRect)
        {
            base.MoveChildren(prevRect);
            if (Initializing) return;

            Initializing = true;

            if (Links.LongCount() > 0)
            {
                RotateOrFlipImage();
                RotateOrFlipOtherImage();
            }

            PositionPorts();
            Initializing = false;
        }
        #endregion

        /// <summary>
        /// Paint draws only when the node is not disposed, has a presentation and its DurableId
        /// still resolves to a model item; this lookup runs on every paint.
        /// </summary>
        private bool IsGood()
        {
            if (_isDisposed)
            {
                return false;
            }

            if (Presentation == null)
            {
                return false;
            }

            // obtain the appropriate match and its details
            ModelItem item = ToolkitCommon.FacadeAccessor.Resolve<ModelItem>(Presentation.DurableId);
            return item != null;
        }

        /// <summary>
        /// Keeps all three labels at FontSize scaled to the new zoom.
        /// </summary>
        private void CanvasDocScaleChanged(object sender, EventArgs eventArgs)
        {
            var value = GetDynamicResizeValue(FontSize);
            Label.FontSize = value;
            TopLabel.FontSize = value;
            BottomLabel.FontSize = value;
        }

        /// <summary>
        /// A non-null cached image is used as is; otherwise a bitmap comes from the presentation,
        /// small only for junctions not using the alternate image, and marked out of alignment when
        /// the presentation is not valid.
        /// </summary>
        private void SetCachedImage(Image cachedImage)
        {
            if (cachedImage == null)
            {
                bool outOfAlignment = !Presentation.IsValid;
                if (IsJunction && !_useAlternateImage)
                {
                    cachedImage = Presentation.GetSmallBitmap(false, outOfAlignment);
                }
                else
                {
                    cachedImage = Presentation.GetLargeBitmap(false, outOfAlignment);
                }
            }

            _shpSymbol.Image = cachedImage;
        }

        /// <summary>
        /// The active flag and the alternate flag together choose one of four cached images.
        /// </summary>
        private void SetShapeSymbol()
        {
            if (_useActiveImage)
            {
                SetCachedImage(_useAlternateImage ? _alternateImage : _normalImage);
            }
            else
            {
                SetCachedImage(_useAlternateImage ? _deactivatedAlternateImage : _deactivatedImage);
            }
        }

        /// <summary>
        /// Hook for subclasses, called by Invalidate(false) after the image and the label text are
        /// refreshed.
        /// </summary>
        internal virtual void UpdatePorts()
        { }

        /// <summary>
        /// Invalidates the Node to refresh display after a change.
        /// </summary>
        /// <param name="initializing">If false, invoked on existing node because something was changed.</param>
        internal void Invalidate(bool initializing)
        {
            try
            {
                // The order matters: flags first, then the image, then BaseSize from the new
                // image, so a changed item type or state resizes the icon. Any exception is logged
                // with the DurableId and the text and is not rethrown.
                if (!initializing)
                {
                    SetTypeSpecificProperties(Presentation.DurableId);
                    SetShapeSymbol();
                    var imageSize = _shpSymbol.Image.Size;
                    BaseSize = new SizeF(imageSize.Width, imageSize.Height);
                    _shpSymbol.Opacity = IsCut ? 0.5f : 1f;
                    TopLabel.Text = Presentation.Text;
                    UpdatePorts();

                    InvalidateViews();
                    RotatedImage.InvalidateViews();
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error($"Failed to display: {Presentation.DurableId}, exception: ", ex);
                NuLogger.Error("Failed to display: " + Presentation.Text, LogCategories.None);
            }
        }

        /// <summary>
        /// Cases are tried in order and only the first matching type applies; an item matching
        /// none, including an unresolved null, leaves every flag as it was. This method only ever
        /// sets IsWell and IsJunction to true.
        /// </summary>
        internal void SetTypeSpecificProperties(DurableId droid)
        {
            // obtain the appropriate match and its details
            var match = ToolkitCommon.FacadeAccessor.Resolve<ModelItem>(droid);

            switch (match)
            {
                case WellHead wh:
                    IsWell = true;
                    IsInjectionWell = wh.IsInjection;
                    // Injection wells and reciprocating compressors use the alternate image;
                    // junctions use it when treated as a source.
                    _useAlternateImage = wh.IsInjection;
                    _useActiveImage = wh.IsActive;
                    break;
                case Junction jr:
                    IsJunction = true;
                    _useAlternateImage = jr.TreatAsSource;
                    _useActiveImage = true;
                    break;
                case Compressor cm:
                    _useAlternateImage = cm.IsReciprocating;
                    _useActiveImage = cm.IsActive;
                    break;
                case NamedItem equip:
                    _useActiveImage = equip.IsActive;
                    break;
            }
        }

        public override void Paint(Graphics g, GoView view)
        {
            if (!IsGood())
            {
                return;
            }

            // Calculate the size once here only!
            var dynamicWidth = Canvas.ComputeDynamicResizeValue(BaseSize.Width);
            var dynamicHeight = Canvas.ComputeDynamicResizeValue(BaseSize.Height);

            // The icon and the three label fonts are updated only when the scaled size differs
            // from the current image size beyond DataHelper.AlmostEqual's tolerance.
            if (!DataHelper.AlmostEqual(dynamicWidth, Image.Width) || !DataHelper.AlmostEqual(dynamicHeight, Image.Height))
            {
                _shpSymbol.SetSizeKeepingLocation(new SizeF(dynamicWidth, dynamicHeight));
                var value = Canvas.ComputeDynamicResizeValue(FontSize);
                Label.FontSize = value;
                TopLabel.FontSize = value;
                BottomLabel.FontSize = value;
            }

            base.Paint(g, view);
        }

        /// <summary>
        /// Squared search radius, about 17.3 units, beyond which no port counts as near.
        /// </summary>
        private const int DefaultNearestPortDistanceSquared = 300;

        /// <summary>
        /// Gets the nearest available port to a given point.
        /// </summary>
        /// <param name="pt">Point in doc space.</param>
        /// <param name="allowLeftPort">True if left ports are allowed.</param>
        /// <param name="allowRightPort">True if right ports are allowed.</param>
        /// <param name="availablePort">The port which is close and empty.</param>
        /// <returns>True if a port is available.</returns>
        internal virtual bool GetNearestAvailablePort(PointF pt, bool allowLeftPort, bool allowRightPort, out NodePortBase availablePort)
        {
            // Both sides share this running minimum, so a right port is only taken when it is
            // closer than the best left port; ties keep the left port because the comparison is
            // strict.
            var closestDistanceSquared = (float)DefaultNearestPortDistanceSquared;
            availablePort = null;

            // for now, simply return the junction. otherwise there's no way to highlight its port.
            if (IsJunction)
            {
                // A junction returns its first right port whatever the distance to pt.
                availablePort = GetRightPort(0) as NodePortBase;
                return availablePort != null;
            }

            // Injection wells may only take links on the left, production wells only on the right.
            if (IsWell)
            {
                if (IsInjectionWell)
                {
                    allowRightPort = false;
                }
                else
                {
                    allowLeftPort = false;
                }
            }

            if (allowLeftPort)
            {
                ComputeNearestAvailablePort(pt, true, ref availablePort, ref closestDistanceSquared);
            }

            if (allowRightPort)
            {
                ComputeNearestAvailablePort(pt, false, ref availablePort, ref closestDistanceSquared);
            }

            return availablePort != null;
        }

        /// <summary>
        /// Only ports with no links count. Example: a free port 10 units right and 10 units below
        /// pt gives 200, below 300, so it becomes the nearest unless a later port is closer.
        /// </summary>
        private void ComputeNearestAvailablePort(PointF pt, bool searchLeftSide, ref NodePortBase nearestPort, ref float closestDistanceSquared)
        {
            int numberOfPorts = searchLeftSide ? LeftPortsCount : RightPortsCount;

            for (int i = 0; i < numberOfPorts; i++)
            {
                var port = searchLeftSide ? GetLeftPort(i) : GetRightPort(i);
                if (port is NodePortBase nodePort && nodePort.LinksCount <= 0)
                {
                    float dx = nodePort.Center.X - pt.X;
                    float dy = nodePort.Center.Y - pt.Y;
                    float distSqr = (dx * dx) + (dy * dy);
                    if (distSqr < closestDistanceSquared)
                    {
                        closestDistanceSquared = distSqr;
                        nearestPort = nodePort;
                    }
                }
            }
        }

        /// <summary>
        /// Passes false to HighlightPort for every port of the node.
        /// </summary>
        public void ClearPortsHighlighting()
        {
            foreach (GoPort port in Ports)
            {
                HighlightPort(port, false);
            }
        }

        /// <summary>
        /// Highlights/unhighlights the specified nodePort.
        /// </summary>
        /// <param name="port">A port to highlight/unhighlight.</param>
        /// <param name="doHighLight">True if it should be highlighted, false if unhighlighted.</param>
        public virtual void HighlightPort(GoPort port, bool doHighLight)
        {
            if (port == null)
            {
                return;
            }

            // Assumes the port brush is a SolidBrush. A transparent port is shown by switching on
            // the rectangle style while its size stays hidden; an opaque one is shown by growing
            // to PortWidth with no style. Unhighlighting gives no style and the hidden size.
            bool isTransparentBrush = ((SolidBrush)port.Brush).Color == Color.Transparent;

            // use the rectangle style only when highlighting a port with a transparent brush
            port.Style = doHighLight & isTransparentBrush ? GoPortStyle.Rectangle : GoPortStyle.None;

            // forces the port to move itself to its new extent, if appropriate.
            port.Width = doHighLight && !isTransparentBrush ? NodePortBase.PortWidth : NodePortBase.HiddenPortWidth;
            // Ports stay square.
            port.Height = port.Width;
        }

        /// <summary>
        /// Skipped after Dispose; otherwise ports are put back at their link points after every
        /// base layout.
        /// </summary>
        public override void LayoutChildren(GoObject childchanged)
        {
            if (_isDisposed)
            {
                return;
            }

            base.LayoutChildren(childchanged);

            // if layout done anyway, reposition ports to connect links to the NodePorts
            PositionPorts();
        }

        /// <summary>
        /// Left port 0 becomes the inlet, entered from the left spot, and right port 0 the outlet,
        /// leaving from the right spot; a missing port is skipped.
        /// </summary>
        protected void SetupStandardPortInfo(bool inlet, bool outlet)
        {
            if (inlet)
            {
                var nodePort = (NodePortBase)GetLeftPort(0);
                if (nodePort != null)
                {
                    nodePort.ToSpot = GoObject.Left;
                    nodePort.SetModelItemPortAndPostion(ModelItemPort.Inlet);
                }
            }

            if (outlet)
            {
                var nodePort = (NodePortBase)GetRightPort(0);
                if (nodePort != null)
                {
                    nodePort.FromSpot = GoObject.Right;
                    nodePort.SetModelItemPortAndPostion(ModelItemPort.Outlet);
                }
            }
        }

        /// <summary>
        /// Looks up the right port by index and delegates to the overload below.
        /// </summary>
        protected void SetupRightPort(int index, int fromSpotLocation, ModelItemPort modelItemPort)
        {
            var nodePort = (NodePortBase)GetRightPort(index);
            SetupRightPort(nodePort, fromSpotLocation, modelItemPort);
        }

        /// <summary>
        /// Besides the role and the spot, names the port after its role, for example GasOutlet.
        /// </summary>
        protected void SetupRightPort(NodePortBase port, int fromSpotLocation, ModelItemPort modelItemPort)
        {
            if (port == null) return;
            port.FromSpot = fromSpotLocation;
            port.SetModelItemPortAndPostion(modelItemPort);
            port.Name = modelItemPort.ToString(); // Enum value |> string
        }

        /// <summary>
        /// Scans one side in index order and returns the first port with that role, or null.
        /// </summary>
        internal NodePortBase GetPortOnSide(bool left, ModelItemPort modelItemPort)
        {
            int numberPorts = left ? LeftPortsCount : RightPortsCount;
            for (int i = 0; i < numberPorts; i++)
            {
                var nodePort = (NodePortBase)(left ? GetLeftPort(i) : GetRightPort(i));
                if (nodePort.ModelItemPort == modelItemPort) return nodePort;
            }

            return null;
        }

        /// <summary>
        /// The left side is searched first, so a role present on both sides resolves to the left
        /// port.
        /// </summary>
        internal NodePortBase GetNodePort(ModelItemPort modelItemPort)
        {
            return GetPortOnSide(true, modelItemPort) ?? GetPortOnSide(false, modelItemPort);
        }

        #region Special custom drawings on some Nodes

        private const float desiredLengthOutwardsSegment = 25f;

        /// <summary>
        /// For separators, draws a 25-unit segment in the role's colour at the outlet end of the
        /// link; forwards picks the link's from port, otherwise its to port, and inlet ends get
        /// nothing.
        /// </summary>
        internal virtual void AddCustomDrawings(LinkBase link, Graphics grfx, GoView view, bool forwards)
        {
            if (IsSeparator)
            {
                if ((forwards ? link.FromPort : link.ToPort) is NodePortBase port && port.ModelItemPort != ModelItemPort.Inlet)
                {
                    var clr = SeparatorPresentationHelper.GetPortColor(Presentation.DurableId, port.ModelItemPort);
                    link.DrawLineSegment(grfx, view, (int)desiredLengthOutwardsSegment, clr, forwards);
                }
            }
        }

        #endregion

        #region Nodal Points

        /// <summary>
        /// Add a nodal point.
        /// </summary>
        /// <param name="droid">The systemId of the STFieldEquipment this node represents.</param>
        /// <param name="label">The text to put on the callout.</param>
        /// <param name="directlyUnder">True if we should position it directly below the node.</param>
        /// <returns>The <see cref="NodalPointCallout"/> value.</returns>
        internal NodalPointCallout AddNodalPoint(DurableId droid, string label, bool directlyUnder)
        {
            // The callout is stored on the node before the checks, and null is returned when no
            // presentation or layout service is available.
            _nodalPointCallout = new NodalPointCallout(droid, label);

            if (Presentation == null || LayoutService == null)
            {
                return null;
            }

            if (directlyUnder)
            {
                // Directly under places it 2 right of and 5 below the node's Location.
                _nodalPointCallout.Position = new PointF(Location.X + 2, Location.Y + 5);
            }
            else
            {
                // Example: a saved layout position of (100, 200) gives (84, 184); a source or well
                // node then adds 32 to X and 32 to Y for (116, 216), and any other node gets (52,
                // 216).
                System.Windows.Point saved_pos = LayoutService.GetNodeLocation(Presentation.DurableId);
                PointF pt = default(PointF);
                pt.X = (float)saved_pos.X - 16;
                pt.Y = (float)saved_pos.Y - 16;

                // 32, 32 might actually result in overlapping unconnected stream nodes if they are far apart or if they are assigned to the same well. Manual behavior required anyway.
                var x = this is SourceNode || this is WellNode ? 32 : -32;
                var y = 32;
                _nodalPointCallout.Position = new PointF(pt.X + x, pt.Y + y);
            }

            _nodalPointCallout.Anchor = GetPortForNodalPoint();
            _nodalPointCallout.Label.Visible = ShowLabel;

            // The add is wrapped in a document transaction named for the callout.
            _document.StartTransaction();
            _document.Add(_nodalPointCallout);
            _document.FinishTransaction("nodal point callout");

            return _nodalPointCallout;
        }

        /// <summary>
        /// The callout anchors to left port 0 when any left port exists, else to right port 0, else
        /// to nothing.
        /// </summary>
        private NodePortBase GetPortForNodalPoint()
        {
            if (LeftPortsCount > 0)
            {
                return GetLeftPort(0) as NodePortBase;
            }
            else if (RightPortsCount > 0)
            {
                return GetRightPort(0) as NodePortBase;
            }
            else
            {
                return null;
            }
        }

        #endregion

        // Used on nodes where many links will go hand in hand on 2 sides.
        public virtual float DesiredDistanceFromCenter => 15.0f;
        /// <summary>
        /// Zero by default, so every outlet of a base node shares one point;
        /// ThreePhaseSeparatorNode overrides it to stack its outlets.
        /// </summary>
        public virtual float DesiredVerticalDistanceBetweenPorts => 0.0f;

        /// <summary>
        /// Only Inlet and Outlet get offsets; other roles such as GasOutlet fall back to the icon
        /// centre here.
        /// </summary>
        internal PointF GetLinkPointForAPort(ModelItemPort modelItemPort)
        {
            switch (modelItemPort)
            {
                case ModelItemPort.Inlet:
                    return GetLinkPointForInletPort();
                case ModelItemPort.Outlet:
                    return GetLinkPointForOutletPort(modelItemPort);
                default:
                    break;
            }
            // default fallback
            return Icon.Center;
        }

        internal PointF GetLinkPointForInletPort()
        {
            return GetLinkPointForInletPort(DesiredDistanceFromCenter);
        }

        /// <summary>
        /// The inlet sits the scaled distance left of the centre, or right of it when the icon is
        /// flipped, at the centre's Y.
        /// </summary>
        internal PointF GetLinkPointForInletPort(float desiredDistanceFromCenter)
        {
            var lhsPoint = new PointF(Icon.Center.X - GetDynamicResizeValue(desiredDistanceFromCenter), Icon.Center.Y);
            if (RotatedImage != null && RotatedImage.FlipHorizontally)
            {
                lhsPoint.X = Icon.Center.X + GetDynamicResizeValue(desiredDistanceFromCenter);
            }

            return lhsPoint;
        }

        internal PointF GetLinkPointForOutletPort(ModelItemPort modelItemPort)
        {
            return GetLinkPointForOutletPort(DesiredDistanceFromCenter, modelItemPort, DesiredVerticalDistanceBetweenPorts);
        }
        /// <summary>
        /// Example with the three-phase separator's 12 and 12, a resize value equal to its input
        /// and centre (100, 50): GasOutlet lands at (112, 38), Outlet at (112, 50) and LiquidOutlet
        /// at (112, 62); when flipped, X becomes 88. Any other role throws from y_multiplier.
        /// </summary>
        internal PointF GetLinkPointForOutletPort(float desiredDistanceFromCenter, ModelItemPort modelItemPort, float desiredVerticalDistanceBetweenTubings)
        {
            var rhsPoint = new PointF(Icon.Center.X + GetDynamicResizeValue(desiredDistanceFromCenter), Icon.Center.Y - y_multiplier(modelItemPort) * GetDynamicResizeValue(desiredVerticalDistanceBetweenTubings));
            if (RotatedImage != null && RotatedImage.FlipHorizontally)
            {
                rhsPoint.X = Icon.Center.X - GetDynamicResizeValue(desiredDistanceFromCenter);
            }
            return rhsPoint;
        }

        /// <summary>
        /// Maps roles to a vertical step: gas one step up (smaller Y), the plain outlet level,
        /// liquid one step down.
        /// </summary>
        private int y_multiplier(ModelItemPort modelItemPort) =>
            modelItemPort switch
            {
                ModelItemPort.GasOutlet => 1,
                ModelItemPort.Outlet => 0,
                ModelItemPort.LiquidOutlet => -1,
                _ => throw new ArgumentException("Unsupported modelItemPort: " + modelItemPort.ToString())
            };
    }
}
