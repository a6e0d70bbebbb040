/*
 * Implements a two-click linking tool on a GoDiagram view. A first click on an allowed node port
 * starts a temporary link whose free end follows the mouse, and a second click on another node's
 * port replaces it with a real connection made through the canvas. Mouse moves hit-test nodes, ask
 * the canvas whether a connection may start or complete at the nearest port, highlight that port
 * and store the result in HitSymbol, which the next mouse down reads. A click on empty space or on
 * the start node instead connects the start port to a newly created item, except for connector
 * links, which are dropped. LinkSteps tracks progress, and Start must advance it before clicks
 * count.
 */
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.LogicalNetwork.Links;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Point = System.Windows.Point;

namespace Velroren.Production.Engineering.LogicalNetwork.Tools {
  [ExcludeFromCodeCoverage]
  public class LinkingTool : GoToolLinking {
    /// <summary>
    /// LinkSteps values: -1 while idle, 0 after Start, 1 once the first valid click has started a
    /// link, and 2 on the click that completes it.
    /// </summary>
    private const int LinkStopped = -1;
    private const int LinkMouseDownOne = 1;
    private const int LinkMouseDownTwo = 2;

    private readonly Canvas _canvas;
    private readonly LogicalNetworkView _logicalNetworkView;
    private readonly ICreateNetworkItem _networkItemFactory;
    private readonly IStateService _stateService;
    private readonly IPositionServiceFactory _positionServiceFactory;
    /// <summary>
    /// Full type name of the link class that CreateLink instantiates, chosen in the constructor
    /// from the factory's model item type.
    /// </summary>
    private readonly string _tag;

    /// <summary>
    /// Node where the current link started, set in CreateLink. DoMouseMove uses it to ask whether a
    /// hovered port may complete the connection, and DoMouseDown uses it to detect a click back on
    /// the start node.
    /// </summary>
    private NodeBase _anchorNode;

    private NodePortBase _anchorPort;

    /// <summary>
    /// Convenience constructor that takes the state and position services from ServiceDirectory.
    /// </summary>
    public LinkingTool(Canvas canvas, ICreateNetworkItem networkItemFactory)
        : this(canvas, networkItemFactory, ServiceDirectory.GetService<IStateService>(),
               ServiceDirectory.GetService<IPositionServiceFactory>()) {}

    public LinkingTool(Canvas canvas, ICreateNetworkItem networkItemFactory, IStateService stateService,
                       IPositionServiceFactory positionServiceFactory)
        : base(canvas) {
      if (canvas == null)
        throw new ArgumentNullException("canvas");
      if (networkItemFactory == null)
        throw new ArgumentNullException("networkItemFactory");
      if (stateService == null)
        throw new ArgumentNullException("stateService");
      if (positionServiceFactory == null)
        throw new ArgumentNullException("positionServiceFactory");

      _canvas = canvas;
      _logicalNetworkView = canvas.LogicalNetworkView;
      _networkItemFactory = networkItemFactory;
      _stateService = stateService;
      _positionServiceFactory = positionServiceFactory;

      if (_networkItemFactory != null) {
        _tag = string.Empty;
        // Only Connector, Flowline and Riser map to a link class; any other model item type leaves
        // _tag empty.
        switch (_networkItemFactory.ModelItemType) {
          case ModelItemType.Connector:
            _tag = typeof(ConnectorLink).ToString();
            break;
          case ModelItemType.Flowline:
            _tag = typeof(FlowlineLink).ToString();
            break;
          case ModelItemType.Riser:
            _tag = typeof(RiserLink).ToString();
            break;
        }
      }

      LinkSteps = LinkStopped;
    }

    internal CurrentHitSymbol HitSymbol { get; set; }

    private int LinkSteps { get; set; }

    /// <summary>
    /// Clears any previous link and anchor and opens a transaction. It moves LinkSteps from -1 to
    /// 0, so the first valid click becomes step 1.
    /// </summary>
    public override void Start() {
      Link = null;
      _anchorNode = null;
      _anchorPort = null;
      StartTransaction();
      LinkSteps++;
      View.Cursor = _logicalNetworkView.ArrowCursor;
    }

    /// <summary>
    /// If the tool stops in the middle of a link (step 1 or 2), the temporary link is taken out of
    /// the document so it is not left drawn.
    /// </summary>
    public override void Stop() {
      StopTransaction();
      if (LinkSteps == LinkMouseDownOne ||
          LinkSteps == LinkMouseDownTwo) {
        var link = Link as LinkBase;
        View.Document.Remove(link);
      }
      LinkSteps = LinkStopped;
    }

    public override void DoMouseDown() {
      base.DoMouseDown();

      // Null means the last mouse move found no usable port. Without a start node the insertion is
      // cancelled; otherwise the link ends as a partial connection to a new item at the click
      // point.
      if (HitSymbol == null) {
        if (_anchorNode == null) {
          StopLinking();
          StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.InsertionCanceled);
          return;
        }
        DoPartialConnection(0);
      }
      else if (HitSymbol.HitSymbol == _anchorNode) {
        DoPartialConnection(60);
        StopLinking();
        StateMessageDisplayHelper.SetToReadyMessage();
      }
      else {
        // Goes from 0 to 1 on the first valid click and from 1 to 2 on the second.
        LinkSteps++;

        _canvas.HideConnectionPorts();
        if (View.Tool is LinkingTool) {
          var toNode = HitSymbol.HitSymbol;
          if (toNode != null) {
            switch (LinkSteps) {
              case LinkMouseDownOne:
                CreateLink();
                break;
              case LinkMouseDownTwo:
                View.Cursor = _logicalNetworkView.CannotConnectCursor;
                _canvas.HideConnectionPorts();

                var linkBase = (LinkBase)Link;
                linkBase.ToPort = HitSymbol.CurrentHitPort;
                TransactionResult = "New Link";
                // Snaps the input point to the target port, so DoLinkPointsValidation uses that
                // position if the link has no points.
                LastInput.DocPoint = HitSymbol.CurrentHitPort.Position;

                DoLinkPointsValidation();

                // Nodes and ports are read from the temporary link before StopLinking and before
                // the link is removed from the document.
                var fromNode = (NodeBase)linkBase.FromNode;
                var fromPort = (NodePortBase)linkBase.FromPort;
                var toPort = (NodePortBase)linkBase.ToPort;
                var toObj = (NodeBase)linkBase.ToNode;                
                StopLinking();

                _canvas.Document.Remove(linkBase);
                DurableId droid;
                // Built with both node ids before Connect, and validated only after the new
                // connection has been selected.
                var outletSetter = new EquipmentsConnectedOrDisconnected(fromNode.Presentation.DurableId, toObj.Presentation.DurableId);

                // The canvas creates the real connection with the factory's model item type. droid
                // receives the new link's id, which is then selected.
                _canvas.Connect(_networkItemFactory.ModelItemType, fromNode.Presentation.DurableId, fromPort.ModelItemPort,
                                toObj.Presentation.DurableId, toPort.ModelItemPort, out droid);
                
                StateMessageDisplayHelper.SetToReadyMessage();
                SelectNewObj(droid, _logicalNetworkView.DataContext as ViewModel);
                outletSetter?.ValidateStreamOutlets();
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Empty override, so the base mouse-up handling never runs and the tool acts only on mouse
    /// down.
    /// </summary>
    public override void DoMouseUp() {
      return;
    }

    public override void DoMouseMove() {
      // Mouse moves are ignored while the tool is idle.
      if (LinkSteps == LinkStopped) return;

      // Each move starts from a neutral state: ports hidden, the cannot-connect cursor shown and
      // no hit stored. Only a qualifying port further down restores them.
      _canvas.HideConnectionPorts();
      View.Cursor = _logicalNetworkView.CannotConnectCursor;
      HitSymbol = null;

      var ptDoc = LastInput.DocPoint;

      if (View.Tool is LinkingTool) {
        // Update the floating toPort
        if (Link != null && LinkSteps == LinkMouseDownOne && Link.ToPort is NodePortBase) {
          ((NodePortBase)Link.ToPort).Position = ptDoc;
        }

        var hitSymbol = View.HitTest(ptDoc);
        if (hitSymbol == null) {
          StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
        }
        else if (Link != null && hitSymbol == ((LinkBase)Link).FromNode) {
          // Warns about ending on the start node unless the status still shows the
          // connection-started message, which is then kept. HitSymbol gets this node with a null
          // port, which DoMouseDown treats as a click on the anchor.
          if(!_stateService.SynchronousProgress.Message.StartsWith(CoreStrings.ConnectionStartedAt_Prefix)) StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionMayNotStartAndEndAtSameLocation);
          if (HitSymbol == null)
            HitSymbol = new CurrentHitSymbol(hitSymbol, null);
          else {
            HitSymbol.HitSymbol = hitSymbol;
            HitSymbol.CurrentHitPort = null;
          }
        }
        else {
          NodePortBase availablePort;

          // If the node offers no available port near the point, HitSymbol stays null from the
          // reset above.
          if (!hitSymbol.GetNearestAvailablePort(ptDoc, true, true, out availablePort)) {
            StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
            return;
          }

          // Without a link, the canvas decides whether a connection may start at this port. With a
          // link, it decides whether the anchor port may be joined to this port.
          if (Link == null) {
            if (!_canvas.CanStartConnection(hitSymbol.Presentation.DurableId, availablePort.ModelItemPort)) {
              StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
              return;
            }
            StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionMayBeStartedAt,
                                                          hitSymbol.Presentation.NameWithPort(availablePort.ModelItemPort));
          }
          else {
            if (!_canvas.CanCompleteConnection(_anchorNode.Presentation.DurableId, _anchorPort.ModelItemPort,
                                               hitSymbol.Presentation.DurableId, availablePort.ModelItemPort)) {
              StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionNotPossibleAtThisLocation);
              return;
            }
            StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionMayBeCompletedAt,
                                                          hitSymbol.Presentation.NameWithPort(availablePort.ModelItemPort));
          }

          View.Cursor = _logicalNetworkView.CanConnectCursor;
          hitSymbol.HighlightPort(availablePort, true);

          // Reuses the existing HitSymbol object when there is one.
          if (HitSymbol == null)
            HitSymbol = new CurrentHitSymbol(hitSymbol, availablePort);
          else {
            HitSymbol.HitSymbol = hitSymbol;
            HitSymbol.CurrentHitPort = availablePort;
          }
        }
      }
    }

    /// <summary>
    /// Gives the link at least two points. A single point at (100,50) gains a second at (130,50);
    /// with no points, the input point and a point 30 to its right are set. Links with two or more
    /// points are unchanged.
    /// </summary>
    private void DoLinkPointsValidation() {
      var link = Link as LinkBase;
      if (link != null) {
        var points = link.RealLink.CopyPointsArray();
        PointF pt;
        switch (points.Length) {
          case 0:
            var point = LastInput.DocPoint;
            pt = point;
            pt.X += 30;
            link.RealLink.SetPoints(new[] { point, pt });
            break;
          case 1:
            pt = points[0];
            pt.X += 30;
            link.RealLink.AddPoint(pt);
            break;
        }
      }
    }

    /// <summary>
    /// Resets the hover and step state and asks the canvas to close the tool. Callers remove the
    /// temporary link themselves.
    /// </summary>
    private void StopLinking() {
      HitSymbol = null;
      LinkSteps = LinkStopped;
      _canvas.CloseLinkingTool();
    }

    /// <summary>
    /// Runs only when there is no link yet and the data context is a LogicalNetworkViewModel. The
    /// link class named by _tag is loaded from LogicalNetworkView's assembly by reflection and
    /// constructed with the canvas, null and the layout service.
    /// </summary>
    private void CreateLink() {
      var linkingViewModel = _canvas.LogicalNetworkView.DataContext as LogicalNetworkViewModel;
      if (Link == null && linkingViewModel != null) {
        _anchorNode = HitSymbol.HitSymbol;
        _anchorPort = HitSymbol.CurrentHitPort;

        var asm = typeof(LogicalNetworkView).Assembly;
        var t = asm.GetType(_tag);
        var service = linkingViewModel.LayoutService;
        var link = (LinkBase)Activator.CreateInstance(t, _canvas, null, service);

        link.Orthogonal = false;
        link.AvoidsNodes = true;
        link.Style = (GoStrokeStyle)3;
        link.ShowLabel = true;

        link.FromPort = HitSymbol.CurrentHitPort;
        // The free end is an unattached NodePortBase at the cursor, which DoMouseMove moves while
        // LinkSteps is 1.
        var toPort = new NodePortBase(null) {
          Position = LastInput.DocPoint
        };
        link.ToPort = toPort;

        Link = link;
        View.Document.Add(link);

        // This message begins with the prefix that DoMouseMove checks before replacing the status
        // text.
        StateMessageDisplayHelper.DisplayStateMessage(CoreStrings.ConnectionStartedAt,
                                                      HitSymbol.HitSymbol.Presentation.NameWithPort(
                                                              HitSymbol.CurrentHitPort.ModelItemPort));
      }
    }

    /// <summary>
    /// Connector links are simply dropped. Any other link is replaced by a new item made through
    /// the view model and the factory. The item is connected from the start port with
    /// ModelItemType.None and ModelItemPort.None, then placed by a layout service.
    /// </summary>
    private void DoPartialConnection(int shiftX) {
      var link = Link as LinkBase;
      if(link as ConnectorLink != null) {
        StopLinking();
        _canvas.Document.Remove(link);
      }
      else {
        if (link != null) {
          if (link.ToPort as NodePortBase != null) {
            ((NodePortBase)link.ToPort).Position = new PointF(LastInput.DocPoint.X + shiftX, LastInput.DocPoint.Y);
          }
          var fromNode = (NodeBase)link.FromNode;
          var fromPort = (NodePortBase)link.FromPort;
          StopLinking();
          _canvas.Document.Remove(link);

          var vm = (LogicalNetworkViewModel)_canvas.LogicalNetworkView.DataContext;
          var tankDroid = vm.Create(_networkItemFactory, new Point(), true);
          var outletSetter = new EquipmentsConnectedOrDisconnected(fromNode.Presentation.DurableId, null);
          DurableId droid;

          _canvas.Connect(ModelItemType.None, fromNode.Presentation.DurableId, fromPort.ModelItemPort,
                          tankDroid, ModelItemPort.None, out droid);

          var service = _positionServiceFactory.CreateNetworkLayoutService(vm.DataSource.DefaultView);

          // The link location runs from an unset (NaN) start to the click point; a click at
          // (200,80) gives a to point of (200,80).
          var from = new Point(Double.NaN, Double.NaN);
          var to = new Point(LastInput.DocPoint.X, LastInput.DocPoint.Y);

          service.SetLinkLocation(droid.Resolve<ModelItem>(), from, to, false);

          StateMessageDisplayHelper.SetToReadyMessage();
          SelectNewObj(droid, vm);
          outletSetter.ValidateStreamOutlets();
        }
      }      
    }

    /// <summary>
    /// Does nothing when either the id or the view model is null.
    /// </summary>
    private void SelectNewObj(DurableId droid, ViewModel viewModel) {
      if (droid == null || viewModel == null) return;
      var stateService = ServiceDirectory.GetService<IStateService>();
      var activeDroid = stateService.ActiveContext;
      if (activeDroid != null) {
        var dbName = DatabaseTableNameProvider.GetDatabaseName(typeof(WellHead).FullName);
        // While the active context's instance contains the well head database name, the selection
        // is left unchanged.
        if (activeDroid.Instance.Contains(dbName)) {
          // If current selected item is a well, it means we are editing one well node, we can not change selection and start editing another wellhead
          return;
        }
      }
      // Sets the input context only when the new id differs from the active one.
      if (activeDroid == null || activeDroid != droid) {
        stateService.SetInputContext(droid, viewModel);
      }
    }

  }
}

namespace Velroren.Production.Engineering.LogicalNetwork.Tools {
  [ExcludeFromCodeCoverage]
  public static class LinkToolsExtension {
    /// <summary>
    /// Picks objects in an 80 by 80 square centred on pt. Each node's bounds are squared to their
    /// longest edge from the same top-left corner before pt is tested: bounds of 100 by 40 at (0,0)
    /// become 100 by 100, so (50,80) hits. If no squared bounds contain pt, the cast of the last
    /// picked object is returned, which is that node or null.
    /// </summary>
    public static NodeBase HitTest(this GoView view, PointF pt) {
      var ptOffset = new RectangleF(pt.X - 40, pt.Y - 40, 80, 80);
      var collection = view.PickObjectsInRectangle(true, true, ptOffset, (GoPickInRectangleStyle)1, null, 9999);
      NodeBase result = null;
      if (collection.IsEmpty != true) {
        foreach (GoObject obj in collection) {
          result = obj as NodeBase;
          if (result != null) {
            var bounds = result.Bounds;
            var maxEdge = Math.Max(bounds.Width, bounds.Height);
            bounds.Width = bounds.Height = maxEdge;
            if (bounds.Contains(pt))
              return result;
          }
        }
      }

      return result;
    }

  }
}
