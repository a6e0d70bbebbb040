namespace Velroren.Production.Engineering.LogicalNetwork.Tools
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;

    using Common;
    using Common.Primitives;
    using Common.Services;

    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    using LogicalNetwork.Links;

    using Northwoods.Go;
    using Velroren.Production.Engineering.LogicalNetwork.Nodes;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    using Velroren.Production.Engineering.Model.StandardDomain;

    using Point = System.Windows.Point;

    [ExcludeFromCodeCoverage] // Refactored code, tested by automated tests in place.
    public class RelinkingTool : GoToolRelinking
    {
        readonly Canvas _canvas;
        readonly LogicalNetworkView _logicalNetworkView;

        /// <summary>
        /// Position service factory.
        /// </summary>
        private readonly IPositionServiceFactory _positionServiceFactory;

        /// <summary>
        /// Used in MouseMove to eliminate extraneous work.
        /// </summary>
        NodeBase _prevHitTestNode;

        /// <summary>
        /// Stored end points of the link, read from the position service on Start and written back
        /// on mouse-up; the dragged end is replaced while the other end stays as read.
        /// </summary>
        Point _prevPt1, _prevPt2;

        EquipmentsConnectedOrDisconnected _streamOutletManager;
        /// <summary>
        /// Tracks the equipment touched by the current relink so its stream outlets can be
        /// validated when the tool stops.
        /// </summary>
        EquipmentsConnectedOrDisconnected StreamOutletManager
        {
            get
            {
                return _streamOutletManager;
            }
            set
            {
                // Replacing an existing manager with a new one validates the old one first, so a
                // disconnect recorded in Start is not lost when mouse-up records the new
                // connection. Setting null skips validation.
                if (value != null && _streamOutletManager != null)
                {
                    _streamOutletManager.ValidateStreamOutlets();
                }

                _streamOutletManager = value;
            }
        }

        /// <summary>
        /// Creates an instance of the <see cref="RelinkingTool" /> class.
        /// </summary>
        /// <param name="canvas">The canvas that hosts this tool.</param>
        /// <exception cref="ArgumentNullException">
        ///     <para><paramref name="canvas" /> is <see langword="null" />.</para>
        /// </exception>
        public RelinkingTool(Canvas canvas)
            : this(canvas, ServiceDirectory.GetService<IPositionServiceFactory>())
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="RelinkingTool" /> class.
        /// </summary>
        /// <param name="canvas">The canvas that hosts this tool.</param>
        /// <param name="positionServiceFactory">The position service factory to use.</param>
        /// <exception cref="ArgumentNullException">
        ///     <para><paramref name="canvas" /> is <see langword="null" />.</para>
        ///     <para>- or -</para>
        ///     <para><paramref name="positionServiceFactory" /> is <see langword="null" />.</para>
        /// </exception>
        public RelinkingTool(Canvas canvas, IPositionServiceFactory positionServiceFactory)
            : base(canvas)
        {
            if (canvas == null) throw new ArgumentNullException("canvas");
            if (positionServiceFactory == null) throw new ArgumentNullException("positionServiceFactory");

            this._canvas = canvas;
            this._logicalNetworkView = canvas.LogicalNetworkView;
            this._positionServiceFactory = positionServiceFactory;
        }

        internal CurrentHitSymbol HitSymbol { get; set; }

        /// <summary>
        /// Holding Shift blocks relinking entirely; otherwise the base tool decides.
        /// </summary>
        public override bool CanStart()
        {
            // Dont allow equipment linking while holding a ‘shift’ key.
            if (this.View.LastInput.Shift)
            {
                return false;
            }

            return base.CanStart();
        }

        public override void Start()
        {
            // Clear any manager left over from a previous run without validating it, because the
            // setter only validates when the new value is non-null.
            StreamOutletManager = null;
            base.Start();

            LinkBase linkView = (LinkBase)this.Link;
            if (linkView == null) return;

            this.View.Cursor = _logicalNetworkView.CanConnectCursor;
            this.StartTransaction();

            // Capture the link's current end points before anything is disconnected, so the
            // untouched end can be written back unchanged on mouse-up.
            var viewModel = (LogicalNetworkViewModel)_canvas.LogicalNetworkView.DataContext;
            var positionService = ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(viewModel.DataSource.DefaultView);
            var link = FacadeAccessor.Resolve<ModelItem>(linkView.Presentation.DurableId);
            positionService.GetLinkLocation(link, out _prevPt1, out _prevPt2, true);

            // The link is disconnected from its old end node in the model as soon as the drag
            // starts, and that disconnect is recorded for outlet validation on Stop.
            if (this.OriginalEndPort != null && this.OriginalEndPort.Node != null)
            {
                var linkId = linkView.Presentation.DurableId;
                var originalEndNodeId = ((NodeBase)this.OriginalEndPort.Node).Presentation.DurableId;

                _canvas.Disconnect(linkId, originalEndNodeId);
                StreamOutletManager = new EquipmentsConnectedOrDisconnected(linkId, originalEndNodeId);
            }

            // The end being dragged gets a free-floating port that follows the mouse; the other
            // end keeps the original start port.
            if (this.Forwards)
            {
                linkView.FromPort = this.OriginalStartPort;
                // tell this link to get connected from a position that follows the mouse
                // we don't want find an (invisible) unconnected port, BUT a port is required method.
                linkView.ToPort = new NodePortBase(null) { Position = this.LastInput.DocPoint };
            }
            else
            {
                // tell this link to get connected from a position that follows the mouse
                // we don't want find an (invisible) unconnected port, BUT a port is required method.
                linkView.FromPort = new NodePortBase(null) { Position = this.LastInput.DocPoint };
                linkView.ToPort = this.OriginalStartPort;
            }

            // Seed the hit symbol with the original end so that releasing without moving
            // reconnects to where the link came from.
            if (this.OriginalEndPort is NodePortBase && this.OriginalEndPort.Node is NodeBase)
            {
                this.View.Cursor = _logicalNetworkView.CanConnectCursor;
                var hitNode = (NodeBase)this.OriginalEndPort.Node;
                if (this.HitSymbol == null)
                {
                    this.HitSymbol = new CurrentHitSymbol(hitNode, (NodePortBase)this.OriginalEndPort);
                }
                else
                {
                    this .HitSymbol.HitSymbol = hitNode;
                    this.HitSymbol.CurrentHitPort = (NodePortBase)this.OriginalEndPort;
                }
            }
            else
            {
                this.HitSymbol = null;
                this.View.Cursor = _logicalNetworkView.CannotConnectCursor;
            }
        }

        /// <summary>
        /// The transaction is closed and the base tool stopped before outlets are validated, then
        /// the manager is cleared so a later Start begins empty.
        /// </summary>
        public override void Stop()
        {
            this.StopTransaction();
            base.Stop();
            if (StreamOutletManager != null)
            {
                StreamOutletManager.ValidateStreamOutlets();
            }

            StreamOutletManager = null;
        }

        public override void DoCancelMouse()
        {
            base.DoCancelMouse();
            _canvas.HideConnectionPorts();
        }

        /// <summary>
        /// Called on every move: resets cursor, highlight and hit symbol, then rebuilds them only
        /// if the node under the mouse has an acceptable free port.
        /// </summary>
        public override void DoMouseMove()
        {
            LinkBase thisLinkPresentation = this.Link as LinkBase;
            if (this.Link == null) return;

            _canvas.HideConnectionPorts();
            this.View.Cursor = _logicalNetworkView.CannotConnectCursor;
            // allow it to be NULL during this tool's iteraction
            this.HitSymbol = null;

            PointF pt = this.LastInput.DocPoint;

            // Another tool may have been activated mid-drag; in that case nothing here should move
            // ports or set status.
            if (!(this.View.Tool is GoToolRelinking)) return; // happens when a command activated ; not common.

            if (this.Forwards)
            {
                if (this.Link.ToPort is NodePortBase)
                    ((NodePortBase)this.Link.ToPort).Position = pt;
            }
            else
            {
                if (this.Link.FromPort is NodePortBase)
                    ((NodePortBase)this.Link.FromPort).Position = pt;
            }

            NodeBase hitNode = this.View.HitTest(pt);
            // Kept so mouse-up can name the last node under the cursor when no connection is made.
            _prevHitTestNode = hitNode; // save for mouse-up display.

            if (hitNode == null)
            {
                StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
                return;
            }

            var orgStartNode = this.OriginalStartPort.Node as NodeBase;
            if (orgStartNode == null)
            {
                NuLogger.Warn("The OriginalStartPort's node is not a NodeBase node!");
            }

            NodePortBase overlappedPort;
            if (!hitNode.GetNearestAvailablePort(pt, true, true, out overlappedPort))
            {
                StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
                return;
            }

            // With no original end port, any port on a node other than the start node is checked
            // against the model.
            if (this.OriginalEndPort == null)
            {
                // We do not allow connections back to the the source node
                if (this.OriginalStartPort != null && (hitNode == this.OriginalStartPort.Node))
                {
                    return;
                }

                if (thisLinkPresentation == null) return;

                if (!_canvas.CanCompleteConnection(
                        thisLinkPresentation.Presentation.DurableId,
                        ModelItemPort.UnconnectedPort,
                        hitNode.Presentation.DurableId,
                        overlappedPort.ModelItemPort))
                {
                    StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
                    return;
                }

                StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionMayBeCompletedAt, hitNode.Presentation.NameWithPort(overlappedPort.ModelItemPort));
            }
            // At this point, we may have found a match, which is not the "current" one (connected to original start port)
            else if (!(hitNode == this.OriginalEndPort.Node && overlappedPort == this.OriginalEndPort))
            {
                // We do not allow connections back to the the source node
                if (this.OriginalStartPort != null && (hitNode == this.OriginalStartPort.Node))
                {
                    return;
                }

                if (thisLinkPresentation == null) return;

                // both original start and currently connected are a match.
                if (!_canvas.CanCompleteConnection(
                        thisLinkPresentation.Presentation.DurableId,
                        ModelItemPort.UnconnectedPort,
                        hitNode.Presentation.DurableId,
                        overlappedPort.ModelItemPort))
                {
                    StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
                    return;
                }

                StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionMayBeCompletedAt, hitNode.Presentation.NameWithPort(overlappedPort.ModelItemPort));
            }

            // common code for all forward or backward-of-existing matches (or null/reset)

            // If we get here, we have a match, SHOW IT
            this.View.Cursor = _logicalNetworkView.CanConnectCursor;
            hitNode.HighlightPort(overlappedPort, true);
            if (this.HitSymbol == null)
            {
                this.HitSymbol = new CurrentHitSymbol(hitNode, overlappedPort);
            }
            else
            {
                this.HitSymbol.HitSymbol = hitNode;
                this.HitSymbol.CurrentHitPort = overlappedPort;
            }
        }

        /// <summary>
        /// Completes the relink: connects to the hit port if one was found, otherwise reports and
        /// may delete the link, then stores the new end position.
        /// </summary>
        public override void DoMouseUp()
        {
            LinkBase linkView = this.Link as LinkBase;
            if (linkView == null)
            {
                return;
            }

            if (this.View.Tool is GoToolRelinking)
            {
                // null means ok in PositionService -- will compute in our local unit, meters.
                var wherePoint = new Point(this.LastInput.DocPoint.X, this.LastInput.DocPoint.Y);

                if (this.HitSymbol != null)
                {
                    if (this.HitSymbol.CurrentHitPort != null)
                    {
                        // Record for equipment state validation on tool-exit (Stop() method)
                        // ALWAYS pick up the existing streamOutlet for each equipment touched.
                        this.StreamOutletManager = new EquipmentsConnectedOrDisconnected(
                            linkView.Presentation.DurableId,
                            this.HitSymbol.HitSymbol.Presentation.DurableId);

                        // NaN marks the end as attached to a port, leaving the position service to
                        // compute the point itself.
                        wherePoint.X = double.NaN;  // null!
                        wherePoint.Y = double.NaN;  // null!

                        // Connect the two equipments
                        DurableId linkId;

                        if (this.Forwards)
                        {
                            this._canvas.Connect(
                                                            ModelItemType.Unknown,
                                                            linkView.Presentation.DurableId,
                                                            ModelItemPort.UnconnectedPort,
                                                            this.HitSymbol.HitSymbol.Presentation.DurableId,
                                                            this.HitSymbol.CurrentHitPort.ModelItemPort,
                                                            out linkId);
                            this.Link.ToPort = this.HitSymbol.CurrentHitPort;
                        }
                        else
                        {
                            this._canvas.Connect(ModelItemType.Unknown,
                                                            this.HitSymbol.HitSymbol.Presentation.DurableId,
                                                            this.HitSymbol.CurrentHitPort.ModelItemPort,
                                                            linkView.Presentation.DurableId,
                                                            ModelItemPort.UnconnectedPort,
                                                            out linkId);
                            this.Link.FromPort = this.HitSymbol.CurrentHitPort;
                        }
                    }
                }
                else
                {
                    // No valid target: report the last node under the mouse if any, otherwise
                    // reset the status text.
                    if (_prevHitTestNode != null && _prevHitTestNode.Presentation != null)
                        StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotMade, _prevHitTestNode.Presentation.Text);
                    else
                        StateMessageDisplayHelper.SetToReadyMessage();

                    // If we are disconnecting, we need to delete the link, that is NO end port present.
                    if (linkView.Presentation.Type == ModelItemType.Link)
                    {
                        this._canvas.Delete(linkView.Presentation.DurableId);
                    }
                }

                var viewModel = (LogicalNetworkViewModel)_canvas.LogicalNetworkView.DataContext;
                var positionService = _positionServiceFactory.CreateNetworkLayoutService(viewModel.DataSource.DefaultView);

                // Only the dragged end's stored point changes; the other end is written back as
                // captured in Start.
                if (this.Forwards)
                {
                    this._prevPt2 = wherePoint;
                }
                else
                {
                    this._prevPt1 = wherePoint;
                }

                View.Cursor = Cursors.Default;
                View.CursorName = "default";
                // Switching to the default tool here ends the relink before the location is saved.
                View.Tool = View.DefaultTool;

                var link = FacadeAccessor.Resolve<ModelItem>(linkView.Presentation.DurableId);
                positionService.SetLinkLocation(link, _prevPt1, _prevPt2, false);
            }

            // Stop runs after the connection is made so the manager set above is validated for the
            // newly touched equipment.
            this.Stop();
            _canvas.HideConnectionPorts();
        }

    }

}
