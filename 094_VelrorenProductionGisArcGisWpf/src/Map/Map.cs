/*
 * Wraps an Esri WPF map control and turns its raw mouse, keyboard, load and context-menu events
 * into the program's own map events. The constructor hooks the map's dispatcher and events,
 * registers globals and reads the scale bar's unit. The context menu and an extent-keeping
 * behaviour are only added once the Esri map raises Loaded. Mouse handlers ask the toolbar for the
 * current tool's operation type and decide from it whether to raise the internal events. When the
 * context menu opens, the shape record under the last press is found with the priority points,
 * then nearby polylines, then polygons. The press is read from `_mouseDownPoint` and
 * `_mouseDownMapPoint`.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Timers;

using Esri = ESRI.ArcGIS.Client;
using EsriGeometry = ESRI.ArcGIS.Client.Geometry;
using GisData = Velroren.Production.Gis.Data;
using GisShape = Velroren.Production.Gis.Shape;


namespace Velroren.Production.Gis.ArcGisWpf.Map {
  internal partial class Map : Velroren.Production.Gis.Map.IMapPart, IMapParts, IMap, IMapBackground, IMapContextMenu, IMapGraphics, IMapBookmarks, IMapSets, IMapAction, IMapLayers, IMapAnimation, IContextMenu, IDisposable {
    private object _parent;
    internal IMapControl _mapControl;
    internal MapControlArcGisWpf _userControl;
    private Esri.Map _esriMap;
    private Layer.GraphicLayer _graphicLayer;
    private Layer.GraphicElementLayer _graphicElementLayer;
    private string _filePath;
    private GisData.CoordinateSystem _crs;
    private Esri.Layer _serverLayer;
    private Esri.Layer _activeLayer;
    private object _loadingLayer;
    private Velroren.Production.Gis.Map.IMapPart _map;
    private Velroren.Production.Gis.OverviewMap.IOverviewMapPart _overviewMap;
    private Velroren.Production.Gis.Toc.ITocPart _toc;
    private Velroren.Production.Gis.ToolBar.IToolBarPart _toolBar;
    private Velroren.Production.Gis.StatusBar.IStatusBarPart _statusBar;
    private Velroren.Production.Gis.Layout.ILayoutPart _layout;
    private object _custom;
    private GisData.MapSubType _type;
    private Data.MapUnit _mapUnit;
    private Velroren.Production.Gis.Animation.IAnimationPlayer _animationPlayer;
    private Esri.ScaleBar _scalebar;
    private System.Windows.Controls.ContextMenu _menuMap;
    /// <summary>
    /// Set once the Loaded setup in AddMapContext has run, so a later Loaded event does not add a
    /// second menu or behaviour.
    /// </summary>
    private bool _mapLoaded;
    /// <summary>
    /// Screen position of the last press, relative to the map. The polyline pixel-distance test
    /// compares against it.
    /// </summary>
    internal Point _mouseDownPoint;
    /// <summary>
    /// Map-coordinate position of the last press. RaiseContextMenuOpening reads its Extent, so it
    /// must hold a point before the menu opens.
    /// </summary>
    internal EsriGeometry.MapPoint _mouseDownMapPoint;
    /// <summary>
    /// Rebuilt from `_mouseDownMapPoint` each time the context menu opens. It carries the id of the
    /// shape found under the press, or null.
    /// </summary>
    internal GisShape.Point _mouseDownInternalPoint;
    private bool _extentMaintainedEnforced;
    private double _resolution;
    private EsriGeometry.Envelope _oldExtent;
    private GisData.Unit _displayZUnit;
    private EventHandler<EventArgs> _onMapExtentChanged;
    private EventHandler<EventArgs> _onMapLoaded;
    private EventHandler<EventArgs> _onMapRefreshed;
    private EventHandler<GisData.ShapeEventArgs> _onMapMouseDown;
    private EventHandler<GisData.ShapeEventArgs> _onMapMouseUp;
    private EventHandler<EventArgs> _onMapSizeChanged;
    private EventHandler<GisData.ValueEventArgs<object>> _onMapKeyDown;
    private EventHandler<GisData.ValueEventArgs<object>> _onMapKeyUp;
    private EventHandler<GisData.HyperLinkEventArgs> _onHyperLinkClicked;
    private EventHandler<EventArgs> _onMapReady;
    private EventHandler<GisData.ValueEventArgs<GisData.MapSubType>> _onMapTypeChanged;
    private EventHandler<GisData.ValueEventArgs<string>> _onBaseMapChanged;
    private bool _cancelDataLoad;
    private string _serverLayerName;
    private EsriGeometry.Envelope _initialExtent;
    private EsriGeometry.Envelope _fullExtent;
    private bool _reloadOverviewMap;
    private string _reprojectedSelectedLayerName;
    private EventHandler<GisData.StringEventArgs> _onLayerAdded;
    private EventHandler<GisData.StringEventArgs> _onLayerRemoved;
    private EventHandler<GisData.StringEventArgs> _onLayerVisibilityChanged;
    private EventHandler<GisData.StringEventArgs> _onSelectedLayerChanged;
    private GisData.GeocodeLocationCallBack _geocodeLocationCallBack;
    private GisData.ReverseGeocodeLocationCallBack _reverseGeocodeLocationCallBack;
    private GisShape.IShape _reverseGeocodeInputShape;
    private string _geocodeInputLocation;
    private Layer.WMSMapServiceLayer.FullExtentDelegate _fullExtentDelegate;
    private bool _fixDeleteBug;
    private object _editedLayer;
    private bool _selectedEqualsEdited;
    private EventHandler<GisData.StringEventArgs> _onSetAdded;
    private EventHandler<GisData.StringEventArgs> _onSetRemoved;
    private EventHandler<GisData.StringEventArgs> _onSetChanged;
    private EventHandler<GisData.StringEventArgs> _onEditStarted;
    private EventHandler<GisData.StringEventArgs> _onEditStopped;
    private EventHandler<GisData.StringEventArgs> _onEditChanged;
    private EventHandler<GisData.ValueEventArgs<GisData.Tuple>> _onGeocodeCompleted;
    private EventHandler<GisData.ValueEventArgs<GisData.Tuple>> _onReverseGeocodeCompleted;
    /// <summary>
    /// Starts as `_notSetMousePointer`. The Escape handler changes it from the wait cursor to None.
    /// </summary>
    private System.Windows.Input.Cursor _oldMousePointer;
    private int _wait;
    internal ESRI.ArcGIS.Client.Toolkit.InfoWindow _infoWindow;
    internal Controls.MapPopup _mapPopup;

    public event EventHandler<GisData.ValueEventArgs<object>> OnMapMenuOpened;
    public event EventHandler<GisData.ValueEventArgs<object>> OnMapDataLoading;
    public event EventHandler<GisData.ValueEventArgs<object>> OnMapDataLoadingCanceled;

    /// <summary>
    /// Reads and writes `_mapReady`, which starts true.
    /// </summary>
    internal bool IsReady {
      get {
        return _mapReady;
      }
      set {
        _mapReady = value;
      }
    }

    private Dictionary<string, Esri.Layer> _layers = new Dictionary<string, Esri.Layer>();
    private Dictionary<string, Esri.Layer> _addedLayers = new Dictionary<string, Esri.Layer>();
    private ObservableCollection<string> _existingSets = new ObservableCollection<string>();
    private GisData.SetCollection _shapeRecordSetCollection = new GisData.SetCollection("UserLayers");
    private GisData.SetCollection _networkSetCollection = new GisData.SetCollection("UserNetworks");
    private GisData.SetCollection _shapeRecordSetGroupCollection = new GisData.SetCollection("UserLayers");
    private GisData.SetCollection _networkCollection = new GisData.SetCollection("UserNetworks");
    private GisData.SetCollection _animationSetCollection = new GisData.SetCollection("UserAnimations");
    private GisData.SetCollection _rasterSetCollection = new GisData.SetCollection("UserRasters");
    private GisData.SetCollection _animatedRasterSetCollection = new GisData.SetCollection("UserRasters");
    private GisData.SetCollection _mapServiceSetCollection = new GisData.SetCollection("UserMapServices");
    private GisData.SetCollection _spatialFileSetCollection = new GisData.SetCollection("UserMapServices");
    private GisData.SetCollection _customSetSetCollection = new GisData.SetCollection("UserCustomLayers");
    private GisData.SetCollection _wrapperSetSetCollection = new GisData.SetCollection("UserWrapperLayers");
    private GisData.SetCollection _emptySetSetCollection = new GisData.SetCollection("UserWrapperLayers");
    private Dictionary<object, Dictionary<GisData.OperationType, bool>> _allowExecuteOperation = new Dictionary<object, Dictionary<GisData.OperationType, bool>>();
    internal Dictionary<GisData.OperationType, GisData.CanExecuteOperationCallback> _canExecuteOperation = new Dictionary<GisData.OperationType, GisData.CanExecuteOperationCallback>();
    private bool _visible = true;
    private bool _mapReady = true;
    /// <summary>
    /// (-1, -1) is the reset value; every mouse press writes it back.
    /// </summary>
    private Point _previousPanPosition = new Point(-1d, -1d);
    private List<Esri.Layer> _ignoreLayerAdded = new List<Esri.Layer>();
    private List<Esri.Layer> _ignoreLayerRemoved = new List<Esri.Layer>();
    private List<Esri.Layer> _topList = new List<Esri.Layer>();
    private List<Esri.Layer> _bottomList = new List<Esri.Layer>();
    private GisData.Unit _displayUnit = GisData.Unit.Meters;
    private bool _refreshMap = true;
    private List<string> _baseMapLayerNames = new List<string>();
    internal string _mapFamilyName = GisData.MapServiceSet.ESRIFAMILY;
    private List<Esri.Layer> _reprojectedLayers = new List<Esri.Layer>();
    private Dictionary<string, Layer.LayerProperties> _reprojectedLayerProperties = new Dictionary<string, Layer.LayerProperties>();
    private List<object> _reprojectedSets = new List<object>();
    private List<GisShape.IGraphicShape> _reprojectedGraphics = new List<GisShape.IGraphicShape>();
    private Random _randomLayer = new Random();
    private Dictionary<string, List<string>> _baseMapCatalog = new Dictionary<string, List<string>>();
    private Dictionary<string, List<string>> _baseMapCatalogByMapName = new Dictionary<string, List<string>>();
    private Dictionary<string, System.Windows.Controls.MenuItem> _namedMenuItems = new Dictionary<string, System.Windows.Controls.MenuItem>();
    private Dictionary<System.Windows.Controls.MenuItem, IContextMenuItem> _menuToMenuItems = new Dictionary<System.Windows.Controls.MenuItem, IContextMenuItem>();
    /// <summary>
    /// Menu items queued while the context menu does not exist yet. ContextMenuLoad adds them after
    /// the Print item, in list order, and then empties the list.
    /// </summary>
    private List<IContextMenuItem> _menuItemsToAdd = new List<IContextMenuItem>();
    private List<GisShape.BookMark> _bookmarks = new List<GisShape.BookMark>();
    private bool _firstLayer = true;
    private List<string> _flashing = new List<string>();
    private List<string> _selectableLayerNames = new List<string>();
    /// <summary>
    /// The help cursor is the initial value copied into `_oldMousePointer` by the constructor.
    /// </summary>
    private System.Windows.Input.Cursor _notSetMousePointer = System.Windows.Input.Cursors.Help;
    private Timer _mousePointerTimer = new Timer(1000d);
    private bool _doMapPopup = true;

    /// <summary>
    /// Expects `mapControl` to be a MapControlArcGisWpf. The later casts are dereferenced directly,
    /// so any other IMapControl fails here with a null reference.
    /// </summary>
    public Map(IMapControl mapControl, Esri.Map map) {
      _mapControl = mapControl;
      _userControl = mapControl as MapControlArcGisWpf;
      _esriMap = map;
      // Lets ignorable exceptions on the map's UI thread be swallowed instead of reaching the
      // application.
      _esriMap.Dispatcher.UnhandledException += Dispatcher_UnhandledException;
      _oldMousePointer = _notSetMousePointer;
      // Event subscriptions happen before Loaded is hooked, so extent, layer and input events are
      // tracked from construction on.
      SubscribeToMapEvents();
      _esriMap.Loaded += _esriMap_Loaded;
      SetGlobals();
      GetScaleBarProperties();
      (_mapControl as MapControlArcGisWpf).StatusBarCommand.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Copies the scale bar's unit into DisplayUnit, so distances are reported in the same unit the
    /// scale bar shows.
    /// </summary>
    private void GetScaleBarProperties() {
      _scalebar = (_mapControl as MapControlArcGisWpf).Scalebar;
      DisplayUnit = Utilities.MapUtilities.ScaleBarUnitToUnit(_scalebar.DisplayUnit);
    }

    /// <summary>
    /// Registers the default show-popup setting, and the Esri map itself under the key "EsriMap".
    /// </summary>
    private void SetGlobals() {
      GisData.RelatedProperties showPopup = GisData.RelatedProperties.GetDefault(GisData.RelatedProperties.SHOWPOPUP);
      SetGlobal(GisData.RelatedProperties.SHOWPOPUP, showPopup);
      SetGlobal("EsriMap", _esriMap);
    }

    /// <summary>
    /// Only exceptions that MapUtilities classifies as ignorable are marked handled. Any other
    /// exception keeps its normal unhandled path.
    /// </summary>
    private void Dispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e) {
      if (e != null && Utilities.MapUtilities.IsIgnorableException(e.Exception)) {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Builds the map's context menu. The Print entry is always added first, then any items queued
    /// before the map loaded.
    /// </summary>
    private void ContextMenuLoad() {
      _menuMap = new System.Windows.Controls.ContextMenu();
      _esriMap.ContextMenu = _menuMap;
      Velroren.Production.Gis.Menu.ContextMenuItem printItem = new Velroren.Production.Gis.Menu.ContextMenuItem();
      printItem.Text = "Print Map";
      printItem.Name = "Print";
      printItem.ActionType = GisData.MenuActionType.Print;
      printItem.Bitmap = Properties.Resources.i_print_16;
      AddMenuItem(printItem);
      if (_menuItemsToAdd.Count > 0) {
        foreach (IContextMenuItem menuItem in _menuItemsToAdd) {
          AddMenuItem(menuItem);
        }
        _menuItemsToAdd.Clear();
      }
      // Subscribed after the items are added. Each opening of the menu raises OnMapMenuOpened with
      // the point under the last press.
      _menuMap.Opened += _menuMap_Opened;
    }

    private void _menuMap_Opened(object sender, RoutedEventArgs e) {
      RaiseContextMenuOpening();
    }

    /// <summary>
    /// The handler is copied before the search, and the event is raised only if one was attached at
    /// that moment. With no selectable selected layer, the point is sent with a null Id.
    /// </summary>
    public virtual void RaiseContextMenuOpening() {
      EventHandler<GisData.ValueEventArgs<object>> handler = OnMapMenuOpened;
      EsriGeometry.MapPoint mapPoint = _mouseDownMapPoint;
      _mouseDownInternalPoint = Shape.GeometryFactory.InternalPoint(mapPoint);
      Layer.ISelectableGraphicLayer selectableLayer = SelectedLayer as Layer.ISelectableGraphicLayer;
      string shapeRecordId = null;
      if (selectableLayer != null) {
        // An active graphic on the selected layer takes precedence. Its record id is used without
        // any hit test.
        Esri.Graphic activeGraphic = selectableLayer.ActiveGraphic;
        if (activeGraphic != null) {
          shapeRecordId = Utilities.MapUtilities.GetValue(activeGraphic, Data.LayerFieldName.SHAPERECORDID) as string;
        } else {
          EsriGeometry.Envelope envelope = _mouseDownMapPoint.Extent;
          // The same 20 is used twice: as the tolerance that widens the press point into a search
          // envelope, and as the pixel limit for the polyline test below.
          double tolerance = 20d;
          envelope = Utilities.MapUtilities.GetPointEnvelope(_esriMap, envelope, tolerance);
          List<Esri.Graphic> graphics = Utilities.GraphicLayerUtilities.FindIntersectingGraphics(_esriMap, (Esri.GraphicsLayer)selectableLayer, envelope);
          if (graphics != null && graphics.Count > 0) {
            bool found = false;
            foreach (Esri.Graphic graphic in graphics) {
              // First pass: the first intersecting point graphic wins. Graphics carrying a
              // PARENTID field are skipped, so they are not picked as the record under the press.
              if (graphic.Geometry != null && graphic.Geometry is EsriGeometry.MapPoint && !Utilities.MapUtilities.HasFieldName(graphic, Data.LayerFieldName.PARENTID)) {
                shapeRecordId = Utilities.MapUtilities.GetValue(graphic, Data.LayerFieldName.SHAPERECORDID) as string;
                found = true;
                break;
              }
            }
            if (!found) {
              foreach (Esri.Graphic graphic in graphics) {
                if (graphic.Geometry != null && graphic.Geometry is EsriGeometry.Polyline) {
                  // This id is reported only when the distance test passes.
                  string polylineId = Utilities.MapUtilities.GetValue(graphic, Data.LayerFieldName.SHAPERECORDID) as string;
                  // The vertices are replaced by their screen pixels. This way the distance to the
                  // press is measured in pixels, the same space as `_mouseDownPoint`.
                  GisShape.PolyLine polyline = Shape.GeometryFactory.InternalPolyline(graphic.Geometry as EsriGeometry.Polyline, false);
                  foreach (GisShape.IPoint point in polyline.GetPoints()) {
                    Point pixel = ToPixel(point);
                    point.X = pixel.X;
                    point.Y = pixel.Y;
                    ((GisShape.IShape)point).Crs = GisData.CoordinateSystem.GetScreen();
                  }
                  GisShape.Point screenPoint = new GisShape.Point(_mouseDownPoint.X, _mouseDownPoint.Y, GisData.CoordinateSystem.GetScreen());
                  // Example: if the returned distance is 12, then 12 < 20 and this polyline's id
                  // is used. At 25 the next polyline is tried. If none is within 20, the search
                  // falls through to polygons.
                  double distance = Velroren.Production.Gis.Utilities.GeneralMapUtilities.DistanceFromPointToShape(screenPoint, polyline);
                  if (distance < tolerance) {
                    shapeRecordId = polylineId;
                    found = true;
                    break;
                  }
                }
              }
            }
            if (!found) {
              foreach (Esri.Graphic graphic in graphics) {
                // Last pass: polygons need no distance check beyond having intersected the search
                // envelope. The first one returned wins.
                if (graphic.Geometry != null && graphic.Geometry is EsriGeometry.Polygon) {
                  shapeRecordId = Utilities.MapUtilities.GetValue(graphic, Data.LayerFieldName.SHAPERECORDID) as string;
                  found = true;
                  break;
                }
              }
            }
          }
        }
      }
      // The Id is assigned even when nothing was found, so listeners get null rather than a stale
      // id from an earlier opening.
      _mouseDownInternalPoint.Id = shapeRecordId;
      GisData.ValueEventArgs<object> args = new GisData.ValueEventArgs<object>(_mouseDownInternalPoint);
      if (handler != null) {
        handler(this, args);
      }
    }

    /// <summary>
    /// Defers menu and behaviour setup until the Esri map is loaded into the visual tree.
    /// </summary>
    private void _esriMap_Loaded(object sender, RoutedEventArgs e) {
      AddMapContext();
    }

    private void AddMapContext() {
      // The lock and `_mapLoaded` flag make the setup run only once, even if Loaded fires again,
      // for example when the control is re-parented.
      lock (this) {
        if (!_mapLoaded) {
          ContextMenuLoad();
          // Attaching MaintainExtentBehavior makes the map keep its current extent when the
          // control is resized.
          ESRI.ArcGIS.Client.Behaviors.MaintainExtentBehavior behavior = new ESRI.ArcGIS.Client.Behaviors.MaintainExtentBehavior();
          Interaction.GetBehaviors(_esriMap).Add(behavior);
          _mapLoaded = true;
        }
      }
    }

    private void SubscribeToMapEvents() {
      _esriMap.ExtentChanged += _esriMap_ExtentChanged;
      _esriMap.Layers.CollectionChanged += Layers_CollectionChanged;
      _esriMap.MouseDoubleClick += _esriMap_MouseDoubleClick;
      _esriMap.PreviewMouseDown += _esriMap_PreviewMouseDown;
      _esriMap.MouseDown += _esriMap_MouseDown;
      _esriMap.MouseUp += _esriMap_MouseUp;
      _esriMap.KeyDown += _esriMap_KeyDown;
      _esriMap.KeyUp += _esriMap_KeyUp;
      _esriMap.SizeChanged += _esriMap_SizeChanged;
      _esriMap.MouseMove += _esriMap_MouseMove;
    }

    /// <summary>
    /// Mouse-up listeners are told only if a handler exists and the tool is Custom or Identify, or
    /// is an operation allowed on the selected layer. `_toolBar` must be a ToolBar.ToolBar, since
    /// the cast result is used without a check.
    /// </summary>
    private void _esriMap_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      ToolBar.ToolBar toolBar = _toolBar as ToolBar.ToolBar;
      object cursor = null;
      GisData.OperationType operationType = toolBar.GetCurrentToolFunctionalOperationType(out cursor);
      EventHandler<GisData.ShapeEventArgs> handler = _onMapMouseUp;
      if (handler != null) {
        if (operationType == GisData.OperationType.Custom || operationType == GisData.OperationType.Identify || CanExecuteOperation(operationType, SelectedLayer)) {
          MapControlArcGisWpf mapControl = ParentControl as MapControlArcGisWpf;
          // The position is taken relative to the control's BaseMap and then converted to map
          // coordinates. The event carries an internal point built from those coordinates.
          Point position = e.GetPosition(mapControl.BaseMap);
          EsriGeometry.MapPoint mapPoint = _esriMap.ScreenToMap(position);
          GisShape.Point internalPoint = Shape.GeometryFactory.InternalPoint(mapPoint);
          RaiseMapMouseUpEvent(new GisData.ShapeEventArgs(internalPoint));
        }
      }
    }

    /// <summary>
    /// Resets the pan tracking and applies the current tool's cursor on every press, before any
    /// listener is considered.
    /// </summary>
    private void _esriMap_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      _previousPanPosition = new Point(-1d, -1d);
      ToolBar.ToolBar toolBar = _toolBar as ToolBar.ToolBar;
      object cursor = null;
      GisData.OperationType operationType = toolBar.GetCurrentToolFunctionalOperationType(out cursor);
      Velroren.Production.Gis.ToolBar.Control toolControl = toolBar.GetCurrentToolControl();
      if (toolControl != null) {
        toolControl.Cursor = cursor;
        toolBar.SetCursorTool(toolControl);
      }
      EventHandler<GisData.ShapeEventArgs> handler = _onMapMouseDown;
      if (handler != null) {
        // Here the press goes to listeners for Custom or Identify tools, or when the selected
        // layer cannot execute the tool's operation. In those cases the press is marked handled,
        // so the Esri map does not process it itself.
        if (operationType == GisData.OperationType.Custom || operationType == GisData.OperationType.Identify || !CanExecuteOperation(operationType, SelectedLayer)) {
          e.Handled = true;
          MapControlArcGisWpf mapControl = ParentControl as MapControlArcGisWpf;
          Point position = e.GetPosition(mapControl.BaseMap);
          EsriGeometry.MapPoint mapPoint = _esriMap.ScreenToMap(position);
          GisShape.Point internalPoint = Shape.GeometryFactory.InternalPoint(mapPoint);
          RaiseMapMouseDownEvent(new GisData.ShapeEventArgs(internalPoint));
        }
      }
    }

    /// <summary>
    /// Escape is taken out of the normal key flow. It clears the wait pointer, cancels the current
    /// tool through the toolbar, and clears the wait pointer again. Escape is never passed on to
    /// key-down listeners.
    /// </summary>
    private void _esriMap_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
      ToolBar.ToolBar toolBar = _toolBar as ToolBar.ToolBar;
      if (e.Key == System.Windows.Input.Key.Escape) {
        UnSetMousePointerWait();
        toolBar.Escape();
        // Between the two calls, a saved wait cursor is replaced with None.
        if (_oldMousePointer == System.Windows.Input.Cursors.Wait) {
          _oldMousePointer = System.Windows.Input.Cursors.None;
        }
        UnSetMousePointerWait();
        return;
      }
      // Every other key is forwarded with the raw WPF KeyEventArgs as the event value.
      RaiseMapKeyDownEvent(new GisData.ValueEventArgs<object>(e));
    }

    /// <summary>
    /// Key-up forwards every key, Escape included, with the raw WPF event args wrapped as the
    /// value.
    /// </summary>
    private void _esriMap_KeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
      RaiseMapKeyUpEvent(new GisData.ValueEventArgs<object>(e));
    }
  }
}
