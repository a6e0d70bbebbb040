/*
 * Turns the ArcGIS toolbar items and a few extra buttons into named Control objects and runs them
 * against the map. A toolbar click, map click or key press resolves the current tool and picks an
 * operation subtype from the held key and the selected layer's permissions. It then zooms,
 * selects, edits, measures or draws. Shared fields carry the state: _toolControl is the active
 * tool, _keyDown the held key, and _mapDrawObject the Draw object whose DrawComplete finishes most
 * drawing tools. Two envelope stacks hold previous and next extents, and controls must be
 * registered through AddControl before anything can find them by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Toolkit;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.ToolBar;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using System.Windows.Input;
using ESRI.ArcGIS.Client.Geometry;
using Velroren.Production.Gis.Shape;
using System.IO;
using W = System.Windows;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.Data;
using ESRI.ArcGIS.Client.Tasks;
using SD = System.Drawing;
using System.Reflection;
using Velroren.Production.Gis.ArcGisWpf.Map;
using Velroren.Production.Gis.OverviewMap;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.StatusBar;
using Velroren.Production.Gis.Layout;
using Control = Velroren.Production.Gis.ToolBar.Control;
using Point = Velroren.Production.Gis.Shape.Point;
using Polygon = ESRI.ArcGIS.Client.Geometry.Polygon;

namespace Velroren.Production.Gis.ArcGisWpf.ToolBar
{
    internal class ToolBar : IToolBarPart, IMapParts, IToolBar, IToolBarAction, IDisposable
    {
        #region Constants

        private const string CATEGORY_OUTPUT = "Output";
        private const string CATEGORY_IMPORT = "Import";
        private const string CATEGORY_NAVIGATION = "Navigation";
        private const string CATEGORY_TOOLS = "Tools";
        private const string CATEGORY_SELECTION = "Selection";

        #endregion Constants

        #region Members

        private IMapControl _mapControl;

        private ESRI.ArcGIS.Client.Map _esriMap;
        /// <summary>
        /// Extent history for PreviousExtent and NextExtent. _previousStack receives the map's old
        /// extent on each extent update outside previous/next mode, and the two stacks trade the
        /// current extent as one is popped. After extents A, B, C the previous stack holds A and B;
        /// PreviousExtent pops B, pushes C onto _nextStack and zooms to B.
        /// </summary>
        private Stack<Envelope> _previousStack = new Stack<Envelope>();
        private Stack<Envelope> _nextStack = new Stack<Envelope>();
        /// <summary>
        /// Set just before a history zoom so the extent-update handler skips pushing the extent
        /// being left; the handler switches it off again on that update, and ClearControl also
        /// resets it.
        /// </summary>
        private bool _previousNextMode;
        private bool _visible;
        private MapSubType _type;
        private IMapPart _map;
        private IOverviewMapPart _overviewMap;
        private ITocPart _toc;
        private IToolBarPart _toolBar;
        private IStatusBarPart _statusBar;
        private ILayoutPart _layout;
        private Toolbar _esriToolbar;
        private System.Windows.Controls.Grid _toolbarGrid;
        /// <summary>
        /// _commands maps names to ToolbarItem objects only for controls built from the ArcGIS
        /// toolbar; _controls holds every registered Control by name, and _names keeps registration
        /// order. The map and layout pairs below split the same controls by their Target.
        /// AddControl is the only place that fills them.
        /// </summary>
        private Hashtable _commands = new Hashtable();
        private ArrayList _names = new ArrayList();
        private Hashtable _controls = new Hashtable();
        private ArrayList _mapNames = new ArrayList();
        private Hashtable _mapControls = new Hashtable();
        private ArrayList _layoutNames = new ArrayList();
        private Hashtable _layoutControls = new Hashtable();
        private Draw _mapDrawObject;
        private Control _toolControl;
        private object _custom;
        private Editor _editor;
        private object _parent;
        /// <summary>
        /// Holds a default service address until the constructor replaces it with
        /// MapGlobalSingleton's GeometryServiceUrl; it is read only when a measure tool sends its
        /// geometry to the geometry service.
        /// </summary>
        private string _geometryServiceUrl = "http://sampleserver3.arcgisonline.com/ArcGIS/rest/services/Geometry/GeometryServer";
        private List<string> _tempMultiple = new List<string>();
        private ResourceDictionary _resourceDictionary;
        protected UserControl _userControl;

        /// <summary>
        /// Key currently held on the map, or Key.None; subtype, tool usage and default-control
        /// lookups that take no key argument read this value, so it must be current before they
        /// run.
        /// </summary>
        private Key _keyDown;
        /// <summary>
        /// True only while HandleUnClickEvent runs ClearControl, so ClearControl does not call
        /// UnClick again on a control whose unclick is already being handled.
        /// </summary>
        private bool _commingFromUnClick;
        private Control _currentControl;
        private Control _mapClickControl;
        private Control _mapDrawLineControl;
        /// <summary>
        /// Clones of controls whose Default became true, keyed by name; GetCurrentToolControl falls
        /// back to these when no tool is active, and a later clone with the same name replaces the
        /// earlier one.
        /// </summary>
        private Dictionary<string, Control> _defaultControls = new Dictionary<string, Control>();
        private IPoint _mouseStartSelect;
        private IPoint _mouseEndSelect;
        private bool _useGeometryServiceForArea;
        private bool _useGeometryServiceForLength;
        /// <summary>
        /// Last screen position recorded by _mapDrawLine_MouseMove while DrawLine is the current
        /// tool; DrawBegin hit-tests this position to decide whether a connector may start.
        /// </summary>
        private System.Windows.Point _mapDrawLine_MouseMovePoint;
        /// <summary>
        /// Per-item toggle for ArcGIS toolbar clicks: the first click stores true, each later click
        /// flips the value, and the value becomes the control's Enabled flag before it runs, so a
        /// second click on a tool clears it.
        /// </summary>
        private Dictionary<ToolbarItem, bool> _flipflop = new Dictionary<ToolbarItem, bool>();

        #endregion Members


        #region Constructor

        /// <summary>
        /// Builds the toolbar for one map. Every Editor found in the resource dictionary is bound
        /// to the map and hooked to EditCompleted, and the last one enumerated is kept in _editor;
        /// with none it stays null, and ClearControl and PreSelect use it unchecked. Events are
        /// subscribed before controls are registered. AddStandardControls turns the ArcGIS toolbar
        /// items into commands, and AddMoreControls adds controls that have no toolbar item.
        /// </summary>
        internal ToolBar(IMapControl mapControl, W.Controls.Grid toolbarGrid, ESRI.ArcGIS.Client.Map map, IOverviewMapPart overviewMap, Toolbar toolbar, Draw mapDrawObject, ResourceDictionary resourceDictionary)
        {
            _mapControl = mapControl;
            _userControl = _mapControl as UserControl;
            _toolbarGrid = toolbarGrid;
            _esriToolbar = toolbar;
            _esriMap = map;
            _overviewMap = overviewMap;
            _mapDrawObject = mapDrawObject;
            _resourceDictionary = resourceDictionary;
            foreach (DictionaryEntry de in _resourceDictionary)
            {
                if (de.Value is Editor)
                {
                    _editor = de.Value as Editor;
                    _editor.Map = map;
                    _editor.EditCompleted += new EventHandler<Editor.EditEventArgs>(_editor_EditCompleted);
                }

            }
            this.SubscribeToToolbarEvents();
            this.AddStandardControls();
            this.AddMoreControls();
            _geometryServiceUrl = MapGlobalSingleton.Instance.GeometryServiceUrl;
        }

        #endregion Constructor

        #region Public methods


        /// <summary>
        /// Name of the tool stored in _toolControl, or an empty string when none is stored; unlike
        /// GetCurrentToolControl it does not fall back to a default control, so VertexAdded sees an
        /// empty mode in that case.
        /// </summary>
        public string ToolMode
        {
            get
            {
                return GetToolMode();
            }
        }

        private string GetToolMode()
        {
            string toolMode = "";
            if (_toolControl != null)
            {
                toolMode = _toolControl.Name;
            }
            return toolMode;
        }


        /// <summary>
        /// Registers six controls that have no ArcGIS toolbar item, so AddControl gets isCommand
        /// false and RunControl(string) must create a ToolbarItem for them. Each name has to be an
        /// OperationType member, because Enum.Parse throws otherwise. The four zoom controls are
        /// commands (Tool false) with their own click handlers. MapClick and DrawLine are tools
        /// kept in fields so DoMapAction, DrawBegin and the mouse tracker can compare the current
        /// tool's name with theirs.
        /// </summary>
        private void AddMoreControls()
        {
            /// Real zoom toolbar controls
            string name = "ZoomToActiveLayer";
            Control control = new Control();
            control.Name = name;
            OperationType op = (OperationType)Enum.Parse(typeof(OperationType), name);
            control.Type = op;
            control.Tip = "Zoom To Current Layer";
            control.Caption = "Zoom To Current Layer";
            control.Enabled = true;
            control.Tool = false;
            control.OnClickEvent += new EventHandler(this.HandleZoomToActiveLayerClickEvent);
            control.Category = GetCategory(name);
            control.Target = ComponentTarget.Map;
            control.BitMap = GetBitmap(name);
            this.AddControl(control, false);

            name = "ZoomToSelected";
            control = new Control();
            control.Name = name;
            op = (OperationType)Enum.Parse(typeof(OperationType), name);
            control.Type = op;
            control.Tip = "Zoom To Selection";
            control.Caption = "Zoom To Selection";
            control.Enabled = true;
            control.Tool = false;
            control.OnClickEvent += new EventHandler(this.HandleZoomToSelectionClickEvent);
            control.Category = GetCategory(name);
            control.Target = ComponentTarget.Map;
            control.BitMap = GetBitmap(name);
            this.AddControl(control, false);

            name = "ZoomInFixed";
            control = new Control();
            control.Name = name;
            op = (OperationType)Enum.Parse(typeof(OperationType), name);
            control.Type = op;
            control.Tip = "Fixed zoom in";
            control.Caption = "Fixed zoom in";
            control.Enabled = true;
            control.Tool = false;
            control.OnClickEvent += new EventHandler(this.HandleZoomInFixedClickEvent);
            control.Category = GetCategory(name);
            control.Target = ComponentTarget.Map;
            control.BitMap = GetBitmap(name);
            this.AddControl(control, false);

            name = "ZoomOutFixed";
            control = new Control();
            control.Name = name;
            op = (OperationType)Enum.Parse(typeof(OperationType), name);
            control.Type = op;
            control.Tip = "Fixed zoom out";
            control.Caption = "Fixed zoom out";
            control.Enabled = true;
            control.Tool = false;
            control.OnClickEvent += new EventHandler(this.HandleZoomOutFixedClickEvent);
            control.Category = GetCategory(name);
            control.Target = ComponentTarget.Map;
            control.BitMap = GetBitmap(name);
            this.AddControl(control, false);

            // MapClick has no bitmap; its results reach callers through FireAfterClickResultEvent
            // in DoMapAction, not through the Draw object.
            name = "MapClick";
            _mapClickControl = new Control();
            _mapClickControl.Name = name;
            op = (OperationType)Enum.Parse(typeof(OperationType), name);
            _mapClickControl.Type = op;
            _mapClickControl.Tip = "Map click";
            _mapClickControl.Caption = "Map click";
            _mapClickControl.Tool = true;
            _mapClickControl.OnClickEvent += new EventHandler(_mapClickControl_OnClickEvent);
            _mapClickControl.OnUnClickEvent += new EventHandler(HandleUnClickEvent);
            _mapClickControl.Category = GetCategory(name);
            _mapClickControl.Target = ComponentTarget.Map;
            _mapClickControl.BitMap = null;
            this.AddControl(_mapClickControl, false);

            name = "DrawLine";
            _mapDrawLineControl = new Control();
            _mapDrawLineControl.Name = name;
            op = (OperationType)Enum.Parse(typeof(OperationType), name);
            _mapDrawLineControl.Type = op;
            _mapDrawLineControl.Tip = "Map Draw Line";
            _mapDrawLineControl.Caption = "Map Draw Line";
            _mapDrawLineControl.Enabled = true;
            _mapDrawLineControl.Tool = true;
            _mapDrawLineControl.OnClickEvent += new EventHandler(this.HandleClickEvent);
            _mapDrawLineControl.OnUnClickEvent += new EventHandler(this.HandleUnClickEvent);
            _mapDrawLineControl.Category = GetCategory(name);
            _mapDrawLineControl.Target = ComponentTarget.Map;
            _mapDrawLineControl.BitMap = null;
            // Only a description is given here; DrawBegin and DrawComplete read the Type input
            // back, and only the value "Connector" turns on their graphic hit checks.
            _mapDrawLineControl.SetInputDescription("Type", "Connector for connecting 2 graphics");
            this.AddControl(_mapDrawLineControl, false);

        }

        /// <summary>
        /// Runs the MapClick control directly as a Control, skipping the name lookup that
        /// HandleClickEvent goes through.
        /// </summary>
        void _mapClickControl_OnClickEvent(object sender, EventArgs e)
        {
            RunControl(sender as Control);
        }




        /// <summary>
        /// Hooks map extent updates, ArcGIS toolbar clicks, the Draw object's begin, vertex and
        /// complete events, and the map's key and mouse events. A second call would attach every
        /// handler a second time, because no earlier subscription is removed first.
        /// </summary>
        internal void SubscribeToToolbarEvents()
        {
            ((IMap)_mapControl).OnMapExtentUpdated += new EventHandler<EventArgs>(this._mapcontrol_OnMapExtentUpdated);
            _esriToolbar.ToolbarItemClicked += new ToolbarIndexChangedHandler(this._esriToolbar_ToolbarItemClicked);
            _mapDrawObject.DrawComplete += new EventHandler<DrawEventArgs>(_mapDrawObject_DrawComplete);
            _mapDrawObject.DrawBegin += new EventHandler(_mapDrawObject_DrawBegin);
            _mapDrawObject.VertexAdded += new EventHandler<VertexAddedEventArgs>(_mapDrawObject_VertexAdded);
            _esriMap.KeyDown += new KeyEventHandler(_esriMap_KeyDown);
            _esriMap.MouseClick += new EventHandler<ESRI.ArcGIS.Client.Map.MouseEventArgs>(_esriMap_MouseClick);
            _esriMap.KeyUp += new KeyEventHandler(_esriMap_KeyUp);
            _esriMap.MouseDown += new MouseButtonEventHandler(_esriMap_MouseDown);
            _esriMap.MouseUp += new MouseButtonEventHandler(_esriMap_MouseUp);
            _esriMap.MouseLeftButtonDown += new MouseButtonEventHandler(_esriMap_MouseLeftButtonDown);
            _esriMap.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(_esriMap_PreviewMouseLeftButtonDown);
            _esriMap.PreviewMouseMove += new MouseEventHandler(_esriMap_PreviewMouseMove);
        }

        /// <summary>
        /// Ends a drawing early when the new vertex lands on a point graphic of the selected layer:
        /// the vertex is turned into screen coordinates and hit-tested with tolerance 20 against
        /// point shapes. ZoomIn, ZoomOut and PolygonIntersect drawings are left alone, and so are
        /// the two measure tools. A hit graphic carrying a SPLITVERTEX value does not complete the
        /// drawing, so a line can pass through such points.
        /// </summary>
        void _mapDrawObject_VertexAdded(object sender, VertexAddedEventArgs e)
        {
            string toolMode = this.ToolMode;
            if (toolMode == "ZoomIn" || toolMode == "ZoomOut" || toolMode == "PolygonIntersect")
            {
                return;
            }
            MapPoint mapPoint = e.Vertex;
            ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
            System.Windows.Point p = _esriMap.MapToScreen(mapPoint);
            Graphic g = GraphicLayerUtilities.FindClosestHitGraphic(_esriMap, map.SelectedLayer as GraphicsLayer, p, 20, ShapeType.Point);
            if (g != null)
            {
                string value = MapUtilities.GetValue(g, ArcGisWpf.Data.LayerFieldName.SPLITVERTEX) as string;
                if (value == null && toolMode != "MeasureArea" && toolMode != "MeasureLine")
                {
                    _mapDrawObject.CompleteDraw();
                }
            }
        }

        /// <summary>
        /// Detaches the extent, toolbar, draw, key, mouse-click and mouse down/up handlers added by
        /// SubscribeToToolbarEvents, plus EditCompleted when an Editor exists. A freshly created
        /// delegate removes the earlier one because delegate equality compares target and method.
        /// </summary>
        internal void UnSubscribeToToolbarEvents()
        {
            ((IMap)_mapControl).OnMapExtentUpdated -= new EventHandler<EventArgs>(this._mapcontrol_OnMapExtentUpdated);
            _esriToolbar.ToolbarItemClicked -= new ToolbarIndexChangedHandler(this._esriToolbar_ToolbarItemClicked);
            _mapDrawObject.DrawComplete -= new EventHandler<DrawEventArgs>(_mapDrawObject_DrawComplete);
            _mapDrawObject.DrawBegin -= new EventHandler(_mapDrawObject_DrawBegin);
            _mapDrawObject.VertexAdded -= new EventHandler<VertexAddedEventArgs>(_mapDrawObject_VertexAdded);
            _esriMap.KeyDown -= new KeyEventHandler(_esriMap_KeyDown);
            if (_editor != null)
            {
                _editor.EditCompleted -= new EventHandler<Editor.EditEventArgs>(_editor_EditCompleted);
            }
            _esriMap.MouseClick -= new EventHandler<ESRI.ArcGIS.Client.Map.MouseEventArgs>(_esriMap_MouseClick);
            _esriMap.KeyUp -= new KeyEventHandler(_esriMap_KeyUp);
            _esriMap.MouseDown -= new MouseButtonEventHandler(_esriMap_MouseDown);
            _esriMap.MouseUp -= new MouseButtonEventHandler(_esriMap_MouseUp);
        }

        void _esriMap_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        void _esriMap_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Lets outside code set or clear the held key; every subtype, usage and default-control
        /// lookup without a key argument reads it.
        /// </summary>
        internal Key KeyDown
        {
            get { return _keyDown; }
            set { _keyDown = value; }
        }

        /// <summary>
        /// Records the pressed key and re-evaluates the current tool through DoMapAction with no
        /// mouse event, so no point-based operation runs; only the DrawLine branch and the closing
        /// UnClickCurrentTool can act. The tool's subtype and cursor are refreshed for the new key
        /// at once.
        /// </summary>
        void _esriMap_KeyDown(object sender, KeyEventArgs e)
        {
            _keyDown = e.Key;
            DoMapAction(null);
        }

        /// <summary>
        /// Clears the held key first, then releases the tool with the key that was held, so a usage
        /// configured for that key still decides whether the tool is dropped.
        /// </summary>
        void _esriMap_KeyUp(object sender, KeyEventArgs e)
        {
            Key key = _keyDown;
            _keyDown = Key.None;
            this.UnClickCurrentTool(key);
        }

        void _esriMap_PreviewMouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Edit subtype before the map's click processing. The tool is resolved and its
        /// subtype and cursor refreshed for the held key. For Edit, the press position becomes a
        /// map point that goes to the Edit callback through FireAfterClickResultEvent, and the tool
        /// is released if its usage is Release. Marking the event handled stops further routing of
        /// this press.
        /// </summary>
        void _esriMap_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _toolControl = this.GetCurrentToolControl();
            OperationSubType operationSubType = OperationSubType.None;
            object cursor = null;
            if (_toolControl != null)
            {
                operationSubType = this.GetOperationSubType(_toolControl, out cursor);
                _toolControl.SubType = operationSubType;
                _toolControl.Cursor = cursor;
            }

            if (operationSubType == OperationSubType.Edit)
            {
                // The position is taken relative to the parent control's BaseMap, which needs
                // MapPart to have been set; _map is null otherwise.
                MapControlArcGisWpf mapControl = ((IMapParts)_map).ParentControl as MapControlArcGisWpf;
                System.Windows.Point screenPoint = e.GetPosition(mapControl.BaseMap);
                MapPoint mapPoint = _esriMap.ScreenToMap(screenPoint);
                Point point = GeometryFactory.InternalPoint(mapPoint);
                ValueEventArgs<object> cea = new ValueEventArgs<object>(point);
                this.SetCurrentCallBack(_toolControl, operationSubType);
                _toolControl.FireAfterClickResultEvent(cea);
                this.UnClickCurrentTool();
                e.Handled = true;
            }
        }

        void _esriMap_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        void _esriMap_MouseClick(object sender, ESRI.ArcGIS.Client.Map.MouseEventArgs e)
        {
            DoMapAction(e);
        }

        /// <summary>
        /// Central handler for map clicks and key presses. It resolves the tool, falling back to a
        /// default control, stores its subtype and cursor, and then acts only for MapClick and
        /// DrawLine. MapClick with a map point either reports the point (subtype None) or selects,
        /// removes or inserts vertices on the selected layer, each step guarded by
        /// CanExecuteOperation. DrawLine runs itself again to restart drawing, and the closing
        /// UnClickCurrentTool drops the tool only under Release usage.
        /// </summary>
        void DoMapAction(ESRI.ArcGIS.Client.Map.MouseEventArgs e)
        {

            MapPoint mapPoint = null;

            if (e != null)
            {
                mapPoint = e.MapPoint;
            }
            OperationSubType operationSubType = OperationSubType.None;
            object cursor = null;
            _toolControl = GetCurrentToolControl();
            if (_toolControl != null)
            {
                operationSubType = this.GetOperationSubType(_toolControl, out cursor);
                _toolControl.SubType = operationSubType;
                _toolControl.Cursor = cursor;
            }
            if (_toolControl != null && _toolControl.Name == _mapClickControl.Name)
            {
                ControlToolUsage usage = this.GetToolUsage(_toolControl);
                // Keep usage means a click adds to the layer's selection instead of replacing it.
                bool holdSelect = (usage == ControlToolUsage.Keep);

                if (mapPoint != null)
                {
                    Point point = GeometryFactory.InternalPoint(mapPoint);
                    // With no subtype the click is just a point: the callback registered for the
                    // tool's plain type is made current and receives the clicked point.
                    if (operationSubType == OperationSubType.None)
                    {
                        ValueEventArgs<object> mapPointEventArgs = new ValueEventArgs<object>(point);
                        this.SetCurrentCallBack(_toolControl, operationSubType);
                        _toolControl.FireAfterClickResultEvent(mapPointEventArgs);
                    }
                    else
                    {
                        object selectedLayer;

                        switch (operationSubType)
                        {

                            case OperationSubType.Select:
                            case OperationSubType.SingleSelect:
                                // Select and SingleSelect share this path, and SingleSelect later
                                // narrows the hits to one graphic. Identify in single mode returns
                                // only the layer's active graphic, or an empty list when the layer
                                // is selectable but has none.
                                if (((IMapLayers)_mapControl).CanExecuteOperation(OperationType.SelectFeature, ((IMapLayers)_mapControl).SelectedLayer))
                                {
                                    List<Graphic> selectedGraphics = Identify(mapPoint, out selectedLayer, operationSubType == OperationSubType.SingleSelect);
                                    ISelectableGraphicLayer layer = selectedLayer as ISelectableGraphicLayer;
                                    // A selected layer that cannot hold selections ends the method
                                    // here, so the UnClickCurrentTool call at the end does not run
                                    // for this click.
                                    if (layer == null)
                                    {
                                        return;
                                    }
                                    if (selectedGraphics.Count > 0)
                                    {
                                        if (selectedGraphics.Count > 0)
                                        {
                                            if (!holdSelect)
                                            {
                                                layer.UnSelectGraphics();
                                            }
                                            if (operationSubType == OperationSubType.SingleSelect)
                                            {
                                                List<Graphic> graphics = new List<Graphic>();
                                                // One hit is used as is; only with two or more does
                                                // MapUtilities.GetClosest pick the graphic nearest
                                                // the clicked point.
                                                Graphic closestGraphic = selectedGraphics[0];
                                                if (selectedGraphics.Count > 1)
                                                {
                                                    closestGraphic = MapUtilities.GetClosest(selectedGraphics, GeometryFactory.InternalPoint(mapPoint));
                                                }
                                                graphics.Add(closestGraphic);
                                                selectedGraphics = graphics;
                                            }
                                            layer.SelectGraphics(selectedGraphics, holdSelect);
                                        }
                                        else
                                        {
                                            layer.UnSelectGraphics();
                                        }


                                        // The shapes come from the final selection list, so a
                                        // SingleSelect callback receives a one-element list; the
                                        // callback is chosen by the tool's type plus this subtype.
                                        List<IShape> shapes = new List<IShape>();
                                        foreach (Graphic g in selectedGraphics)
                                        {
                                            IShape shape = GraphicLayerUtilities.CreateShapeFromGraphic(selectedLayer, g);
                                            shapes.Add(shape);
                                        }
                                        ValueEventArgs<object> sea = new ValueEventArgs<object>(shapes);
                                        this.SetCurrentCallBack(_toolControl, operationSubType);
                                        _toolControl.FireAfterClickResultEvent(sea);
                                    }
                                    else
                                    {
                                        // No hit clears the layer's selection even under Keep
                                        // usage.
                                        layer.UnSelectGraphics();
                                    }
                                }
                                break;
                            // AddVertex is gated by EditorModeRemovePoint, the same pairing
                            // OperationSubTypeToType uses, and removes graphics found by a
                            // single-mode Identify. On a ShapeRecordSetGraphicLayer the first hit
                            // graphic is removed. On a WrapperSetGraphicLayer the whole hit list
                            // is passed with PointType.Node.
                            case OperationSubType.AddVertex:
                                if (((IMapLayers)_mapControl).CanExecuteOperation(OperationType.EditorModeRemovePoint, ((IMapLayers)_mapControl).SelectedLayer))
                                {
                                    List<Graphic> cutGraphics = Identify(mapPoint, out selectedLayer, true);
                                    ShapeRecordSetGraphicLayer layer2 = selectedLayer as ShapeRecordSetGraphicLayer;
                                    WrapperSetGraphicLayer layer3 = selectedLayer as WrapperSetGraphicLayer;
                                    if (cutGraphics.Count > 0)
                                    {
                                        Graphic cutGraphic = cutGraphics[0];
                                        if (layer2 != null)
                                        {
                                            layer2.RemoveGraphic(cutGraphic);
                                        }
                                        else if (layer3 != null)
                                        {
                                            layer3.RemoveGraphic(cutGraphics, PointType.Node);
                                        }
                                    }
                                }
                                break;

                            // CutVertex is gated by EditorModeAddPoint and inserts the clicked
                            // point as a vertex into the first polyline among the hits, and only
                            // on a WrapperSetGraphicLayer; other layer types, or hits without a
                            // polyline, change nothing.
                            case OperationSubType.CutVertex:
                                if (((IMapLayers)_mapControl).CanExecuteOperation(OperationType.EditorModeAddPoint, ((IMapLayers)_mapControl).SelectedLayer) && mapPoint != null)
                                {
                                    List<Graphic> cutGraphics = Identify(mapPoint, out selectedLayer, true);
                                    ShapeRecordSetGraphicLayer layer2 = selectedLayer as ShapeRecordSetGraphicLayer;
                                    WrapperSetGraphicLayer layer3 = selectedLayer as WrapperSetGraphicLayer;
                                    if (cutGraphics.Count > 0)
                                    {
                                        Graphic graphic = null;
                                        foreach (Graphic g in cutGraphics)
                                        {
                                            if (g.Geometry != null && g.Geometry is Polyline)
                                            {
                                                graphic = g;
                                                break;
                                            }
                                        }
                                        if (graphic != null)
                                        {
                                            if (layer2 == null && layer3 != null)
                                            {
                                                layer3.InsertGraphicVertex(graphic, mapPoint);
                                            }
                                        }
                                    }
                                }
                                break;
                            // RemovePoint reports every hit shape, while SelectRemoveVertex
                            // hit-tests in single mode and keeps only the shape
                            // GeneralMapUtilities.GetClosest picks. This code removes nothing
                            // itself; the shapes are handed to the callback for the tool's type
                            // and subtype.
                            case OperationSubType.RemovePoint:
                            case OperationSubType.SelectRemoveVertex:
                                if (((IMapLayers)_mapControl).CanExecuteOperation(OperationType.EditorModeVertex, ((IMapLayers)_mapControl).SelectedLayer))
                                {
                                    List<Graphic> graphics = Identify(mapPoint, out selectedLayer, operationSubType == OperationSubType.SelectRemoveVertex);
                                    if (graphics.Count > 0)
                                    {
                                        List<IShape> shapes = new List<IShape>();
                                        foreach (Graphic g in graphics)
                                        {
                                            IShape shape = GraphicLayerUtilities.CreateShapeFromGraphic(selectedLayer, g);
                                            shapes.Add(shape);
                                        }

                                        if (operationSubType == OperationSubType.SelectRemoveVertex)
                                        {
                                            int polylineIndex = 0;
                                            IShape shapeClosest = GeneralMapUtilities.GetClosest(shapes, GeometryFactory.InternalPoint(mapPoint), ref polylineIndex);
                                            shapes.Clear();
                                            shapes.Add(shapeClosest);
                                        }

                                        ValueEventArgs<object> eventShape = new ValueEventArgs<object>(shapes);
                                        this.SetCurrentCallBack(_toolControl, operationSubType);
                                        _toolControl.FireAfterClickResultEvent(eventShape);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            else if (_toolControl != null && _toolControl.Name == _mapDrawLineControl.Name)
            {
                // DrawLine on a click or key press builds a ToolbarItem tagged with its name and
                // runs it, which re-enables polyline drawing and re-attaches the mouse tracker.
                ToolbarItem toolbarItem = new ToolbarItem();
                toolbarItem.Tag = _mapDrawLineControl.Name;
                RunControl(toolbarItem);
            }
            this.UnClickCurrentTool();

        }

        private void SetCurrentCallBack(Control control)
        {
            SetCurrentCallBack(control, OperationSubType.None);
        }

        /// <summary>
        /// Picks which OperationCallBack the control's event will use. The key is the type name
        /// followed by the subtype name: type MeasureLine with subtype None gives
        /// "MeasureLineNone", and type Select with SingleSelect gives "SelectSingleSelect". When
        /// Custom holds that key, its callback is copied to the "Current" entry; otherwise
        /// "Current" keeps its earlier callback. Call this before FireAfterClickResultEvent.
        /// </summary>
        private void SetCurrentCallBack(Control control, OperationSubType operationSubType)
        {
            if (control.Custom != null)
            {
                string key = control.Type.ToString() + operationSubType.ToString();
                Dictionary<string, OperationCallBack> dict = control.Custom as Dictionary<string, OperationCallBack>;
                if (dict.ContainsKey(key))
                {
                    OperationCallBack expression = dict[key];
                    dict["Current"] = expression;
                    control.Custom = dict;
                }
            }

        }

        /// <summary>
        /// Shorthand overloads: without a key argument the held key _keyDown is used, and without a
        /// cursor argument the chosen cursor is discarded.
        /// </summary>
        private OperationSubType GetOperationSubType(Control control)
        {
            object cursor = null;
            return this.GetOperationSubType(control, _keyDown, out cursor);
        }

        private OperationSubType GetOperationSubType(Control control, out object cursor)
        {
            return this.GetOperationSubType(control, _keyDown, out cursor);
        }


        private OperationSubType GetOperationSubType(Control control, Key key)
        {
            object cursor = null;
            return this.GetOperationSubType(control, key, out cursor);
        }

        /// <summary>
        /// Chooses a control's subtype under a key. The starting value is its Key.NoName subtype,
        /// or None when that is Illegal. If secondary subtypes exist and the key has entries,
        /// GetSubTypes(key) is scanned: None is remembered and scanning continues, and the first
        /// other subtype that CanExecuteOperation allows wins. Entries
        /// (Shift,None),(Shift,CutVertex) give CutVertex when allowed, else None. Nothing
        /// qualifying gives Illegal, not the starting value, and primary entries are tried only
        /// without secondary ones.
        /// </summary>
        private OperationSubType GetOperationSubType(Control control, Key key, out object cursor)
        {
            cursor = null;
            if (control == null)
            {
                return OperationSubType.None;
            }

            //default
            OperationSubType operationSubType = OperationSubType.None;
            OperationSubType something = control.GetSubType(Key.NoName);
            if (something != OperationSubType.Illegal)
            {
                operationSubType = something;
            }
            if (control.SubTypesSecondary != null && control.SubTypesSecondary.Count > 0 && control.ContainsKeySubType(key))
            {
                List<KeyValuePair<Key, OperationSubType>> secondaryEnumerator = control.GetSubTypes(key);
                OperationSubType secondaryType = OperationSubType.Illegal;
                foreach (KeyValuePair<Key, OperationSubType> pair in secondaryEnumerator)
                {
                    OperationSubType op = pair.Value;
                    if (op == OperationSubType.None)
                    {
                        secondaryType = op;
                        if (control.SecondaryCursors.ContainsKey(pair))
                        {
                            cursor = control.SecondaryCursors[pair];
                        }
                    }
                    else if (((IMapLayers)_mapControl).CanExecuteOperation(this.OperationSubTypeToType(op), ((IMapLayers)_mapControl).SelectedLayer))
                    {
                        secondaryType = op;
                        if (control.SecondaryCursors.ContainsKey(pair))
                        {
                            cursor = control.SecondaryCursors[pair];
                        }
                        break;
                    }
                }
                return secondaryType;
            }
            else if (control.SubTypesPrimary != null && control.SubTypesPrimary.Count > 0 && control.ContainsKeySubType(key))
            {
                List<KeyValuePair<Key, OperationSubType>> primaryEnumerator = control.GetSubTypes(key);
                OperationSubType primaryType = OperationSubType.Illegal;
                foreach (KeyValuePair<Key, OperationSubType> pair in primaryEnumerator)
                {
                    OperationSubType op = pair.Value;
                    if (op == OperationSubType.None)
                    {
                        primaryType = op;
                        if (control.PrimaryCursors.ContainsKey(pair))
                        {
                            cursor = control.PrimaryCursors[pair];
                        }
                    }
                    else if (((IMapLayers)_mapControl).CanExecuteOperation(this.OperationSubTypeToType(op), ((IMapLayers)_mapControl).SelectedLayer))
                    {
                        if (control.PrimaryCursors.ContainsKey(pair))
                        {
                            cursor = control.PrimaryCursors[pair];
                        }
                        primaryType = op;
                        break;
                    }
                }
                return primaryType;
            }
            return operationSubType;
        }

        /// <summary>
        /// Usage of the active or default tool under the held key.
        /// </summary>
        internal ControlToolUsage GetToolUsage()
        {
            return this.GetToolUsage(this.GetCurrentToolControl(), _keyDown);
        }

        private ControlToolUsage GetToolUsage(Control toolControl)
        {
            return this.GetToolUsage(toolControl, _keyDown);
        }

        /// <summary>
        /// Starts from the control's ToolUsage, which AddControl sets to Keep for each tool, and
        /// overrides it with any entry keyed by this key and the subtype the key resolves to.
        /// Primary entries are checked after secondary ones, so when both match the primary entry
        /// wins. Keep with a secondary (Escape, None) entry set to Release gives Release while
        /// Escape is held and the subtype resolves to None.
        /// </summary>
        internal ControlToolUsage GetToolUsage(Control control, Key key)
        {
            ControlToolUsage usage = control.ToolUsage;
            OperationSubType operationSubType = this.GetOperationSubType(control, key);
            if (control.SecondaryUsages != null && control.SecondaryUsages.Count > 0)
            {
                foreach (KeyValuePair<Key, OperationSubType> pair in control.SecondaryUsages.Keys)
                {
                    if (pair.Key == key && operationSubType == pair.Value)
                    {
                        usage = control.SecondaryUsages[pair];
                    }
                }
            }
            if (control.PrimaryUsages != null && control.PrimaryUsages.Count > 0)
            {
                foreach (KeyValuePair<Key, OperationSubType> pair in control.PrimaryUsages.Keys)
                {
                    if (pair.Key == key && operationSubType == pair.Value)
                    {
                        usage = control.PrimaryUsages[pair];
                    }
                }
            }
            return usage;
        }

        /// <summary>
        /// Returns false for exactly MultiSelectTool and EditorModeAddPoint and true for every
        /// other type, Illegal included.
        /// </summary>
        internal bool IsMapOperationType(OperationType operationType)
        {
            bool isMapOperationType = true;
            if (operationType == OperationType.MultiSelectTool)
            {
                isMapOperationType = false;
            }
            if (operationType == OperationType.EditorModeAddPoint)
            {
                isMapOperationType = false;
            }
            return isMapOperationType;
        }

        /// <summary>
        /// Type of the active or default tool, or Illegal when neither exists.
        /// </summary>
        internal OperationType GetCurrentToolOperationType()
        {
            OperationType op = OperationType.Illegal;
            Control control = GetCurrentToolControl();
            if (control != null)
            {
                op = control.Type;
            }
            return op;
        }

        internal OperationSubType GetCurrentToolOperationSubType()
        {
            return this.GetOperationSubType(this.GetCurrentToolControl());
        }

        internal OperationType GetCurrentToolFunctionalOperationType()
        {

            object cursor = null;
            return this.GetCurrentToolFunctionalOperationType(out cursor);
        }

        /// <summary>
        /// Returns the operation the current tool will really perform. With subtype None or Illegal
        /// it is the control's own Type, with Edit replaced by EditGeneric; otherwise the subtype
        /// is translated by OperationSubTypeToType. SetCurrentTool calls this for the cursor it
        /// yields, and PreSelect uses the type to choose the editor's selection mode.
        /// </summary>
        internal OperationType GetCurrentToolFunctionalOperationType(out object cursor)
        {
            cursor = null;
            OperationType op = OperationType.Illegal;
            Control control = GetCurrentToolControl();
            if (control != null)
            {
                OperationSubType operationSubType = this.GetOperationSubType(control, out cursor);
                if (operationSubType == OperationSubType.None || operationSubType == OperationSubType.Illegal)
                {
                    op = control.Type;
                    if (op == OperationType.Edit)
                    {
                        op = OperationType.EditGeneric;
                    }
                }
                else
                {
                    op = OperationSubTypeToType(operationSubType);
                }
            }
            return op;
        }

        /// <summary>
        /// Translates a subtype into the operation type checked with CanExecuteOperation. The
        /// pairings do not follow the names: AddVertex checks EditorModeRemovePoint, CutVertex
        /// checks EditorModeAddPoint, and RemovePoint and SelectRemoveVertex both check
        /// EditorModeVertex. Any subtype not listed, None included, gives Illegal.
        /// </summary>
        internal OperationType OperationSubTypeToType(OperationSubType operationSubType)
        {
            OperationType ot = OperationType.Illegal;
            if (operationSubType == OperationSubType.AddVertex)
            {
                ot = OperationType.EditorModeRemovePoint;
            }
            if (operationSubType == OperationSubType.RemovePoint)
            {
                ot = OperationType.EditorModeVertex;
            }
            if (operationSubType == OperationSubType.CutVertex)
            {
                ot = OperationType.EditorModeAddPoint;
            }
            if (operationSubType == OperationSubType.MultiSelect)
            {
                ot = OperationType.MultiSelectTool;
            }
            if (operationSubType == OperationSubType.Measure)
            {
                ot = OperationType.MeasureTool;
            }
            if (operationSubType == OperationSubType.Select)
            {
                ot = OperationType.SelectFeature;
            }
            if (operationSubType == OperationSubType.SelectRemoveVertex)
            {
                ot = OperationType.EditorModeVertex;
            }
            if (operationSubType == OperationSubType.SingleSelect)
            {
                ot = OperationType.SelectShape;
            }
            if (operationSubType == OperationSubType.Edit)
            {
                ot = OperationType.AntGeneric;
            }
            return ot;
        }

        /// <summary>
        /// True when a tool (active or default) exists and lists the given subtype; no tool gives
        /// false.
        /// </summary>
        internal bool HasCurrentToolOperationSubType(OperationSubType operationSubType)
        {
            bool hasCurrentToolOperationSubType = false;
            hasCurrentToolOperationSubType = this.HasCurrentToolOperationSubType(GetCurrentToolControl(), operationSubType);
            return hasCurrentToolOperationSubType;
        }

        private bool HasCurrentToolOperationSubType(Control control, OperationSubType operationSubType)
        {
            return ((control != null) && control.ContainsOperationSubType(operationSubType));
        }

        /// <summary>
        /// Drops the stored tool only when it is a tool whose usage under oldKey is Release: the
        /// control is unclicked, its secondary subtypes are cleared and the default control is
        /// clicked in its place. With Keep usage, or with nothing in _toolControl, nothing happens,
        /// which is how a tool stays active across clicks.
        /// </summary>
        private void UnClickCurrentTool(Key oldKey)
        {
            if (_toolControl != null)
            {
                Control control = _toolControl;
                if (control != null && control.Tool)
                {
                    ControlToolUsage usage = this.GetToolUsage(control, oldKey);

                    if (usage == ControlToolUsage.Release)
                    {
                        control.UnClick(control, null);
                        // After this, GetOperationSubType falls back to the released control's
                        // primary entries until secondary subtypes are set again.
                        control.SubTypesSecondary.Clear();
                        this.SetDefaultControl();
                    }
                }
            }
        }

        internal void UnClickCurrentTool()
        {
            this.UnClickCurrentTool(_keyDown);
        }

        /// <summary>
        /// Activates the default tool for the held key. A held Escape counts as no key, so escaping
        /// returns to the plain default, and when no default fits the key the lookup is retried
        /// with Key.None. The chosen control gets its cursor and loses its secondary subtypes, and
        /// Click is called on it only when it is a tool.
        /// </summary>
        private void SetDefaultControl()
        {
            Key tempKey = _keyDown;
            object cursor = null;
            if (tempKey == Key.Escape)
            {
                tempKey = Key.None;
            }
            Control control = this.GetDefaultControl(true, tempKey, out cursor);
            if (control == null)
            {
                tempKey = Key.None;
                control = this.GetDefaultControl(true, tempKey, out cursor);
            }

            if (control != null)
            {
                control.Cursor = cursor;
                if (control != null)
                {
                    control.SubTypesSecondary.Clear();
                    if (control != null && control.Tool)
                    {
                        control.Click(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the graphics a click hits on the selected layer. A selectable layer with an
        /// active graphic gives just that graphic. Otherwise a hit test with tolerance 25 runs when
        /// many results are wanted or the layer is not selectable. A single request on a selectable
        /// layer with no active graphic returns an empty list, and selectedLayer is assigned in
        /// every case, possibly null.
        /// </summary>
        private List<Graphic> Identify(MapPoint mapPoint, out object selectedLayer, bool single)
        {
            List<Graphic> foundGraphics = new List<Graphic>();
            ArcGisWpf.Map.Map mapImpl = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
            selectedLayer = mapImpl.SelectedLayer;
            ISelectableGraphicLayer selectedBrowserLayer = selectedLayer as ISelectableGraphicLayer;
            if (selectedBrowserLayer != null && selectedBrowserLayer.ActiveGraphic != null)
            {
                foundGraphics.Add(selectedBrowserLayer.ActiveGraphic);
            }
            else if (!single || selectedBrowserLayer == null)
            {
                foundGraphics = GraphicLayerUtilities.FindHitGraphics(_esriMap, selectedLayer as GraphicsLayer, mapPoint, 25d);
            }
            return foundGraphics;
        }



        /// <summary>
        /// Runs after each map extent change. Outside previous/next mode the map's OldExtent is
        /// pushed so PreviousExtent can return to it, and a null OldExtent is skipped. In
        /// previous/next mode nothing is pushed and the mode is switched off, so only the update
        /// caused by the history zoom itself is ignored.
        /// </summary>
        private void _mapcontrol_OnMapExtentUpdated(object sender, EventArgs e)
        {
            if (!this._previousNextMode)
            {
                Envelope oldExtent = (this.MapPart as ArcGisWpf.Map.Map).OldExtent;
                if (oldExtent != null)
                {
                    this._previousStack.Push(oldExtent);
                }
            }
            else
            {
                _previousNextMode = false;
            }
        }


        #region Controls

        /// <summary>
        /// Builds one Control per ArcGIS toolbar item in item order, adds measure and elevation
        /// parameters by name, and registers each one as a command so RunControl can find its
        /// ToolbarItem.
        /// </summary>
        internal virtual void AddStandardControls()
        {
            for (int i = 0; i < _esriToolbar.Items.Count; i++)
            {
                ToolbarItem command = _esriToolbar.Items[i];
                Control control = this.CreateControl(command);
                this.AddControlParameters(control);
                this.AddControl(control, true);
            }
        }

        /// <summary>
        /// Declares inputs and outputs for the three controls that return values. DrawComplete
        /// writes each measure tool's result to OutputParameters[0] and the unit text to
        /// OutputParameters[1], which match Measurement and Unit as long as the list keeps the
        /// order of these SetOutput calls. The null Unit input is read as kilometer by both unit
        /// readers.
        /// </summary>
        private void AddControlParameters(Control control)
        {
            if (control.Name == "MeasureLine")
            {
                control.SetInputDescription("Unit", "Unit as Mile, Kilometer, Meter or Foot");
                control.SetOutputDescription("Measurement", "Measurement in unit");
                control.SetOutputDescription("Unit", "Unit as Mile, Kilometer, Meter or Foot");
                control.SetInput("Unit", null);
                control.SetOutput("Measurement", 0);
                control.SetOutput("Unit", null);
            }
            else if (control.Name == "MeasureArea")
            {
                control.SetInputDescription("Unit", "Unit as Mile, Kilometer, Meter or Foot");
                control.SetOutputDescription("Measurement", "Measurement in unit");
                control.SetOutputDescription("Unit", "Unit as Mile, Kilometer, Meter or Foot");
                control.SetInput("Unit", null);
                control.SetOutput("Measurement", 0);
                control.SetOutput("Unit", null);
            }
            else if (control.Name == "CaptureElevation")
            {
                control.SetOutputDescription("ElevationFieldName", "Elevation field name (double)");
                control.SetOutputDescription("ElevationUnitFieldName", "Elevation unit field name (Mile, Kilometer, Meter or Foot)");
                control.SetOutputDescription("SplitFieldName", "Split field name (integer 0=anchor point 1=interval point)");
                control.SetOutput("ElevationFieldName", null);
                control.SetOutput("ElevationUnitFieldName", null);
                control.SetOutput("SplitFieldName", null);
            }
        }

        internal void ClearDefaultControls()
        {
            _defaultControls.Clear();
        }

        /// <summary>
        /// Registers a control under its name in the name list, the all-controls table, and the map
        /// or layout tables chosen by Target; command controls also go into _commands with their
        /// ToolbarItem. Names must be unique, since Hashtable.Add throws ArgumentException for a
        /// repeated key. Each tool starts with Keep usage, so a tool stays active after use unless
        /// a key-specific usage says Release.
        /// </summary>
        internal virtual void AddControl(Control control, bool isCommand)
        {
            string name = control.Name;
            _names.Add(name);
            if (isCommand)
            {
                ToolbarItem command = control.UIControl as ToolbarItem;
                _commands.Add(name, command);
            }
            _controls.Add(name, control);
            if (control.Target.Equals(ComponentTarget.Map))
            {
                _mapNames.Add(name);
                _mapControls.Add(name, control);
            }
            else
            {
                _layoutNames.Add(name);
                _layoutControls.Add(name, control);
            }
            // Each time the control raises its cursor event, its InternalCursor is rebuilt as a
            // WPF cursor by control_OnCursorChanged.
            control.OnCursorChangedEvent += new EventHandler<EventArgs>(this.control_OnCursorChanged);
            if (control.Tool)
            {
                control.ToolUsage = ControlToolUsage.Keep;
            }

            control.OnDefaultChangedEvent += new EventHandler<EventArgs>(control_OnDefaultChangedEvent);
            // Assigning Default to itself after subscribing gives the setter a chance to raise
            // OnDefaultChangedEvent for a value set before registration, so such a control is also
            // cloned into _defaultControls.
            control.Default = control.Default;
        }

        /// <summary>
        /// Stores a clone of a control that became a default. Turning Default off removes nothing;
        /// only a later clone under the same name replaces the stored entry.
        /// </summary>
        void control_OnDefaultChangedEvent(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            if (control.Default)
            {
                Control clone = control.Clone() as Control;
                _defaultControls[clone.Name] = clone;
            }
        }

        private void control_OnCursorChanged(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            control.InternalCursor = this.GetInternalCursor(control);
        }

        /// <summary>
        /// Makes a Control for an ArcGIS toolbar item. The item's Tag is the control name and must
        /// be an OperationType member name, since Enum.Parse throws for anything else, null
        /// included. The item's Text becomes tip and caption. The tool flag, category, bitmap and
        /// cursor come from the name tables below, and the target comes from the category. Click
        /// and unclick go to HandleClickEvent and HandleUnClickEvent, which run or clear the
        /// control by name.
        /// </summary>
        internal virtual Control CreateControl(ToolbarItem command)
        {
            string name = command.Tag as string;
            string text = command.Text;
            Control control = new Control();
            control.UIControl = command;
            control.Name = name;
            OperationType op = OperationType.Illegal;
            op = (OperationType)Enum.Parse(typeof(OperationType), name);
            control.Type = op;
            control.Tip = text;
            control.Caption = text;
            control.Enabled = true;
            control.Tool = this.GetIsTool(name);
            control.OnClickEvent += new EventHandler(HandleClickEvent);
            control.OnUnClickEvent += new EventHandler(HandleUnClickEvent);
            control.Category = this.GetCategory(name);
            control.Target = this.GetTarget(control.Category);
            control.BitMap = this.GetBitmap(command);
            control.InternalCursor = this.GetInternalCursor(control);
            return control;
        }

        /// <summary>
        /// Only the category string "PageLayout" gives Layout; every other string gives Map.
        /// GetCategory as written never returns "PageLayout", so controls built here target the map
        /// unless a subclass overrides one of these virtual methods.
        /// </summary>
        internal virtual ComponentTarget GetTarget(string target)
        {
            ComponentTarget componentTarget = ComponentTarget.Map;
            if (target == "PageLayout")
            {
                componentTarget = ComponentTarget.Layout;
            }
            return componentTarget;
        }


        /// <summary>
        /// Fixed name-to-category table; names not listed, such as DrawLine, MapClick and
        /// ZoomToActiveLayer, get "Unknown". Within this class the category is read only by
        /// GetTarget.
        /// </summary>
        internal virtual string GetCategory(string name)
        {
            string category = "Unknown";
            if (name.Equals("AddData")) category = CATEGORY_IMPORT;
            else if (name.Equals("ZoomIn")) category = CATEGORY_NAVIGATION;
            else if (name.Equals("ZoomOut")) category = CATEGORY_NAVIGATION;
            else if (name.Equals("FullExtent")) category = CATEGORY_NAVIGATION;
            else if (name.Equals("Pan")) category = CATEGORY_NAVIGATION;
            else if (name.Equals("PreviousExtent")) category = CATEGORY_NAVIGATION;
            else if (name.Equals("NextExtent")) category = CATEGORY_NAVIGATION;

            else if (name.Equals("Identify")) category = CATEGORY_TOOLS;
            else if (name.Equals("SingleIdentify")) category = CATEGORY_TOOLS;

            else if (name.Equals("ClearSelection")) category = CATEGORY_SELECTION;
            else if (name.Equals("Select")) category = CATEGORY_SELECTION;
            else if (name.Equals("NativeSelect")) category = CATEGORY_SELECTION;
            else if (name.Equals("SingleSelect")) category = CATEGORY_SELECTION;


            else if (name.Equals("FileOpenCommand")) category = CATEGORY_IMPORT;
            else if (name.Equals("Edit")) category = CATEGORY_TOOLS;
            else if (name.Equals("MeasureArea")) category = CATEGORY_TOOLS;
            else if (name.Equals("MeasureLine")) category = CATEGORY_TOOLS;
            else if (name.Equals("Magnifier")) category = CATEGORY_TOOLS;
            else if (name.Equals("CaptureElevation")) category = CATEGORY_TOOLS;
            else if (name.Equals("PolygonIntersect")) category = CATEGORY_TOOLS;
            else if (name.Equals("ZoomToSelected")) category = CATEGORY_SELECTION;
            else if (name.Equals("ZoomInFixed")) category = CATEGORY_SELECTION;
            else if (name.Equals("ZoomOutFixed")) category = CATEGORY_SELECTION;


            return category;
        }

        /// <summary>
        /// A tool becomes the current tool in RunControl and replaces the previous one, while a
        /// non-tool only runs its action. Names not listed give false, so CaptureElevation,
        /// ZoomToSelected and the fixed zooms act immediately.
        /// </summary>
        internal virtual bool GetIsTool(string name)
        {
            bool isTool = false;
            if (name.Equals("AddData")) isTool = false;
            else if (name.Equals("ZoomIn")) isTool = true;
            else if (name.Equals("ZoomOut")) isTool = true;
            else if (name.Equals("FullExtent")) isTool = false;
            else if (name.Equals("Pan")) isTool = true;
            else if (name.Equals("PreviousExtent")) isTool = false;
            else if (name.Equals("NextExtent")) isTool = false;

            else if (name.Equals("Identify")) isTool = true;
            else if (name.Equals("SingleIdentify")) isTool = true;

            else if (name.Equals("ClearSelection")) isTool = false;
            else if (name.Equals("Select")) isTool = true;
            else if (name.Equals("NativeSelect")) isTool = true;
            else if (name.Equals("SingleSelect")) isTool = true;
            else if (name.Equals("ZoomToSelected")) isTool = false;


            else if (name.Equals("FileOpenCommand")) isTool = false;
            else if (name.Equals("Edit")) isTool = true;
            else if (name.Equals("MeasureArea")) isTool = true;
            else if (name.Equals("MeasureLine")) isTool = true;
            else if (name.Equals("Magnifier")) isTool = true;


            else if (name.Equals("CaptureElevation")) isTool = false;
            else if (name.Equals("PolygonIntersect")) isTool = true;

            else if (name.Equals("ZoomInFixed")) isTool = false;
            else if (name.Equals("ZoomOutFixed")) isTool = false;

            return isTool;
        }


        /// <summary>
        /// Uses the supplied cursor object when there is one, and otherwise the built-in cursor for
        /// the item's name.
        /// </summary>
        private object GetInternalCursor(object cursorObject, ToolbarItem command)
        {
            System.Windows.Input.Cursor NetCursor = null;
            if (cursorObject == null)
            {
                NetCursor = this.GetInternalCursor(command);
            }
            else
            {
                NetCursor = GetInternalCursor(cursorObject);
            }
            return NetCursor;
        }

        /// <summary>
        /// Builds the WPF cursor for a control. With no Cursor set, it uses the built-in image for
        /// the control's name. A System.Drawing bitmap is converted by CursorHelper and a WPF
        /// Cursor is used as is. Any other object gives null, which leaves the map's default
        /// cursor.
        /// </summary>
        private object GetInternalCursor(Control control)
        {
            System.Windows.Input.Cursor NetCursor = null;
            object cursorObject = control.Cursor;
            if (cursorObject == null)
            {
                NetCursor = this.GetInternalCursor(control.Name);
            }
            else
            {
                if (cursorObject is System.Drawing.Bitmap)
                {
                    NetCursor = ArcGisWpf.Utilities.CursorHelper.CreateCursor(cursorObject as SD.Bitmap);
                }
                else if (cursorObject is System.Windows.Input.Cursor)
                {
                    NetCursor = cursorObject as System.Windows.Input.Cursor;
                }
            }

            return NetCursor;
        }

        /// <summary>
        /// Same conversion without the name fallback; null or other object types give null.
        /// </summary>
        private static System.Windows.Input.Cursor GetInternalCursor(object cursorObject)
        {
            System.Windows.Input.Cursor NetCursor = null;
            if (cursorObject is System.Drawing.Bitmap)
            {
                NetCursor = ArcGisWpf.Utilities.CursorHelper.CreateCursor(cursorObject as SD.Bitmap);
            }
            else if (cursorObject is System.Windows.Input.Cursor)
            {
                NetCursor = cursorObject as System.Windows.Input.Cursor;
            }
            return NetCursor;
        }

        /// <summary>
        /// Falls back to the item's Text when its Tag is not a string.
        /// </summary>
        private System.Windows.Input.Cursor GetInternalCursor(ToolbarItem command)
        {
            string name = command.Tag as string;
            if (name == null)
            {
                name = command.Text;
            }
            System.Windows.Input.Cursor cursor = this.GetInternalCursor(name);
            return cursor;
        }

        /// <summary>
        /// Maps a control name to a cursor image; names outside the table yield no image and
        /// therefore a null cursor, unlike GetBitmap, which falls back to a help icon.
        /// </summary>
        private System.Windows.Input.Cursor GetInternalCursor(string name)
        {
            SD.Bitmap image = null;

            if (name.Equals("ZoomIn")) image = ArcGisWpf.Properties.Resources.i_zoomin2;
            else if (name.Equals("ZoomOut")) image = ArcGisWpf.Properties.Resources.i_zoomout;
            else if (name.Equals("FullExtent")) image = ArcGisWpf.Properties.Resources.i_zoomfull;
            else if (name.Equals("Pan")) image = ArcGisWpf.Properties.Resources.i_pan;
            else if (name.Equals("PreviousExtent")) image = ArcGisWpf.Properties.Resources.i_zoomprevious;
            else if (name.Equals("NextExtent")) image = ArcGisWpf.Properties.Resources.i_zoomnext;
            else if (name.Equals("OverviewMap")) image = ArcGisWpf.Properties.Resources.i_overview;

            else if (name.Equals("ZoomToActiveLayer")) image = ArcGisWpf.Properties.Resources.i_zoomcurrent;


            else if (name.Equals("AddData")) image = ArcGisWpf.Properties.Resources.i_add;

            else if (name.Equals("Select")) image = ArcGisWpf.Properties.Resources.i_draw_rect;
            else if (name.Equals("NativeSelect")) image = ArcGisWpf.Properties.Resources.i_native_draw_rect;
            else if (name.Equals("SingleSelect")) image = ArcGisWpf.Properties.Resources.i_check;

            else if (name.Equals("Edit")) image = ArcGisWpf.Properties.Resources.i_pushpin;
            else if (name.Equals("MeasureArea")) image = ArcGisWpf.Properties.Resources.i_measurearea;
            else if (name.Equals("MeasureLine")) image = ArcGisWpf.Properties.Resources.i_measureline;
            else if (name.Equals("Magnifier")) image = ArcGisWpf.Properties.Resources.i_magnifier;
            else if (name.Equals("Print")) image = ArcGisWpf.Properties.Resources.i_print;
            else if (name.Equals("ClearGraphics")) image = ArcGisWpf.Properties.Resources.i_cleargraphics;
            else if (name.Equals("CaptureElevation")) image = ArcGisWpf.Properties.Resources.geotagging_32;
            else if (name.Equals("PolygonIntersect")) image = ArcGisWpf.Properties.Resources.polygoncontain_32;
            else if (name.Equals("ZoomToSelected")) image = ArcGisWpf.Properties.Resources.zoom_selected_32;
            else if (name.Equals("ZoomInFixed")) image = ArcGisWpf.Properties.Resources.zoomin_fixed_32;
            else if (name.Equals("ZoomOutFixed")) image = ArcGisWpf.Properties.Resources.zoomout_fixed_32;

            System.Windows.Input.Cursor cursor = GetBitmapCursor(image);

            return cursor;
        }


        /// <summary>
        /// A null bitmap gives a null cursor without calling CursorHelper.
        /// </summary>
        private static System.Windows.Input.Cursor GetBitmapCursor(SD.Bitmap bitmap)
        {
            System.Windows.Input.Cursor cursor = null;
            if (bitmap != null)
            {
                cursor = ArcGisWpf.Utilities.CursorHelper.CreateCursor(bitmap, 16);
            }
            return cursor;
        }

        /// <summary>
        /// Toolbar icon for an item, looked up by Tag, or by Text when the Tag is not a string.
        /// </summary>
        internal virtual SD.Bitmap GetBitmap(ToolbarItem command)
        {
            string name = command.Tag as string;
            if (name == null)
            {
                name = command.Text;
            }
            SD.Bitmap image = GetBitmap(name);
            return image;
        }

        /// <summary>
        /// Same name table as the cursor lookup, but unknown names return the i_help image, so
        /// every control gets a bitmap.
        /// </summary>
        private static SD.Bitmap GetBitmap(string name)
        {
            SD.Bitmap image = ArcGisWpf.Properties.Resources.i_help;

            if (name.Equals("ZoomIn")) image = ArcGisWpf.Properties.Resources.i_zoomin2;
            else if (name.Equals("ZoomOut")) image = ArcGisWpf.Properties.Resources.i_zoomout;
            else if (name.Equals("FullExtent")) image = ArcGisWpf.Properties.Resources.i_zoomfull;
            else if (name.Equals("Pan")) image = ArcGisWpf.Properties.Resources.i_pan;
            else if (name.Equals("PreviousExtent")) image = ArcGisWpf.Properties.Resources.i_zoomprevious;
            else if (name.Equals("NextExtent")) image = ArcGisWpf.Properties.Resources.i_zoomnext;
            else if (name.Equals("OverviewMap")) image = ArcGisWpf.Properties.Resources.i_overview;

            else if (name.Equals("ZoomToActiveLayer")) image = ArcGisWpf.Properties.Resources.i_zoomcurrent;


            else if (name.Equals("AddData")) image = ArcGisWpf.Properties.Resources.i_add;

            else if (name.Equals("Select")) image = ArcGisWpf.Properties.Resources.i_draw_rect;
            else if (name.Equals("NativeSelect")) image = ArcGisWpf.Properties.Resources.i_native_draw_rect;
            else if (name.Equals("SingleSelect")) image = ArcGisWpf.Properties.Resources.i_check;

            else if (name.Equals("Edit")) image = ArcGisWpf.Properties.Resources.i_pushpin;
            else if (name.Equals("MeasureArea")) image = ArcGisWpf.Properties.Resources.i_measurearea;
            else if (name.Equals("MeasureLine")) image = ArcGisWpf.Properties.Resources.i_measureline;
            else if (name.Equals("Magnifier")) image = ArcGisWpf.Properties.Resources.i_magnifier;
            else if (name.Equals("Print")) image = ArcGisWpf.Properties.Resources.i_print;
            else if (name.Equals("ClearGraphics")) image = ArcGisWpf.Properties.Resources.i_cleargraphics;
            else if (name.Equals("CaptureElevation")) image = ArcGisWpf.Properties.Resources.geotagging_32;
            else if (name.Equals("PolygonIntersect")) image = ArcGisWpf.Properties.Resources.polygoncontain_32;
            else if (name.Equals("ZoomToSelected")) image = ArcGisWpf.Properties.Resources.zoom_selected_32;
            else if (name.Equals("ZoomInFixed")) image = ArcGisWpf.Properties.Resources.zoomin_fixed_32;
            else if (name.Equals("ZoomOutFixed")) image = ArcGisWpf.Properties.Resources.zoomout_fixed_32;

            return image;
        }


        /// <summary>
        /// Loads the assembly by name and opens the manifest resource named by the assembly name,
        /// the images part, a dot and the file name: "Lib", ".Images" and "pan.png" give
        /// "Lib.Images.pan.png". Load errors are caught and give null, and
        /// GetManifestResourceStream itself returns null for a missing resource, so callers must
        /// check for null.
        /// </summary>
        internal Stream GetEmbeddedFile(string assemblyName, string images, string fileName)
        {
            try
            {
                Assembly assembly = Assembly.Load(assemblyName);
                string path = assemblyName + images;
                Stream stream = assembly.GetManifestResourceStream(path + '.' + fileName);
                return stream;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// These accessors hand out the live collections, so changes a caller makes show up in the
        /// toolbar's registry; the overloads without a target return only map controls.
        /// </summary>
        public ArrayList GetAllNames()
        {
            return _names;
        }

        public Hashtable GetAllControls()
        {
            return _controls;
        }

        /// <summary>
        /// Any target other than Layout selects the map lists.
        /// </summary>
        public ArrayList GetNames(ComponentTarget target)
        {
            if (target == ComponentTarget.Layout)
            {
                return _layoutNames;
            }
            return _mapNames;
        }

        public ArrayList GetNames()
        {
            return _mapNames;
        }

        public Hashtable GetControls(ComponentTarget target)
        {
            if (target == ComponentTarget.Layout)
            {
                return _layoutControls;
            }
            return _mapControls;
        }

        public Hashtable GetControls()
        {
            return _mapControls;
        }

        /// <summary>
        /// Finds a registered control by exact, case-sensitive name and returns null when the name
        /// is not registered; requestedName must not be null, because Equals is called on it.
        /// </summary>
        public Control GetControl(string requestedName)
        {
            Control requestedControl = null;
            foreach (string name in _names)
            {
                if (requestedName.Equals(name))
                {
                    requestedControl = _controls[name] as Control;
                    break;
                }
            }
            return requestedControl;
        }


        #endregion Controls

        #endregion Public methods

        #region Event Handlers

        #region Toolbar

        /// <summary>
        /// Flips the clicked item's _flipflop entry and copies it into the control's Enabled flag
        /// before running it. For a tool, clicks alternate: the first stores true and activates it,
        /// the second stores false so RunControl clears it and resets the cursor, and the third
        /// activates it again. The control is found through the item's Tag.
        /// </summary>
        private void _esriToolbar_ToolbarItemClicked(object sender, SelectedToolbarItemArgs e)
        {

            ToolbarItem command = e.Item;
            if (command != null)
            {
                if (_flipflop.ContainsKey(command))
                {
                    _flipflop[command] = !_flipflop[command];
                }
                else
                {
                    _flipflop[command] = true;
                }

                string name = command.Tag as string;
                Control tempControl = this.GetControl(name);
                tempControl.Enabled = _flipflop[command];
            }

            this.RunControl(e.Item);
        }

        #endregion Toolbar


        /// <summary>
        /// When DrawLine starts, the mouse tracker is detached so _mapDrawLine_MouseMovePoint keeps
        /// the position where drawing began. For the Connector type that position is hit-tested on
        /// the selected layer with tolerance 30. With no graphic there, the Draw object is disabled
        /// and set to DrawMode.None, so a connector can start only on a graphic.
        /// </summary>
        private void _mapDrawObject_DrawBegin(object sender, EventArgs e)
        {
            string type;
            if (_toolControl != null && _toolControl.Name == _mapDrawLineControl.Name)
            {
                _esriMap.MouseMove -= new MouseEventHandler(this._mapDrawLine_MouseMove);

                Control control = _toolControl;
                type = control.GetInput("Type") as string;
                if (type != null && type == "Connector")
                {
                    ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
                    List<Graphic> graphics = GraphicLayerUtilities.FindHitGraphics(_esriMap, map.SelectedLayer as GraphicsLayer, _mapDrawLine_MouseMovePoint, 30);
                    if (graphics.Count == 0)
                    {
                        _mapDrawObject.IsEnabled = false;
                        _mapDrawObject.DrawMode = DrawMode.None;
                    }
                }
            }
        }

        /// <summary>
        /// Completes the drawing tools, chosen by name. keepRunning decides whether
        /// UnClickCurrentTool runs at the end: it starts true and turns false for a tool with Keep
        /// usage. The measure branches then set it themselves: true after a local calculation,
        /// false when the geometry service answers later and its callback releases the tool.
        /// UnClickCurrentTool still drops only tools whose usage is Release.
        /// </summary>
        private void _mapDrawObject_DrawComplete(object sender, DrawEventArgs args)
        {
            bool keepRunning = true;
            Control control = _toolControl;
            if (control == null)
            {
                return;
            }
            ControlToolUsage holdDown = this.GetToolUsage(control);

            if (holdDown == ControlToolUsage.Keep)
            {
                keepRunning = false;
            }
            // ZoomIn zooms to the dragged box; a box with zero width or height, as from a plain
            // click, is ignored.
            if (_toolControl != null && _toolControl.Name == "ZoomIn")
            {
                Envelope envelope = args.Geometry as Envelope;
                if (envelope.Width != 0 && envelope.Height != 0)
                {
                    MapUtilities.ZoomToEnvelope(_esriMap, envelope);
                }
            }
            else if (_toolControl != null && _toolControl.Name == "ZoomOut")
            {
                // ZoomOut scales the current extent by how much bigger it is than the dragged box,
                // along the side where the box is relatively wider. For a 1000×500 map (ratio 2)
                // and a 200×50 box (ratio 4), xZoom = 1000/200 = 5 and zoomWidth = 5000. The
                // envelope then spans center.X ± 2500 with both corners at center.Y before
                // ZoomToEnvelope.
                Envelope mapExtent = _esriMap.Extent;
                Envelope zoomArea = args.Geometry as Envelope;
                MapPoint zoomCenter = zoomArea.GetCenter();
                double mapExtentAspectRatio = mapExtent.Width / mapExtent.Height;
                double zoomAreaAspectRatio = zoomArea.Width / zoomArea.Height;
                Envelope zoomExtent = null;

                if (zoomAreaAspectRatio > mapExtentAspectRatio)
                {
                    double xZoom = mapExtent.Width / zoomArea.Width;
                    double zoomWidth = mapExtent.Width * xZoom;
                    zoomExtent = new Envelope(new MapPoint(zoomCenter.X - zoomWidth / 2, zoomCenter.Y), new MapPoint(zoomCenter.X + zoomWidth / 2, zoomCenter.Y));
                }
                else
                {
                    double yZoom = mapExtent.Height / zoomArea.Height;
                    double zoomHeight = mapExtent.Height * yZoom;
                    zoomExtent = new Envelope(new MapPoint(zoomCenter.X, zoomCenter.Y - zoomHeight / 2), new MapPoint(zoomCenter.X, zoomCenter.Y + zoomHeight / 2));
                }
                if (zoomExtent != null)
                {
                    MapUtilities.ZoomToEnvelope(_esriMap, zoomExtent);
                }
            }
            else if (_toolControl != null && _toolControl.Name == "Pan")
            {
                // Pan moves the map to the drawn point.
                _esriMap.PanTo(args.Geometry as MapPoint);
            }
            else if (_toolControl != null && _toolControl.Name == "MeasureArea")
            {
                // MeasureArea adds the drawn polygon to the map graphics under a new GUID id, pink
                // with a red outline, and then reads the resulting graphic back from the
                // annotation layer by that id for the geometry service. The unit text goes to
                // output 1 before the area is computed.
                Polygon polygon = args.Geometry as Polygon;
                polygon.SpatialReference = _esriMap.SpatialReference;
                Gis.Shape.Polygon polygonGeometry = GeometryFactory.InternalPolygon(polygon);
                Gis.Symbol.FillSymbol planeSymbol = new Gis.Symbol.FillSymbol();
                planeSymbol.Color = System.Drawing.Color.Pink;
                planeSymbol.Transparency = 50;
                planeSymbol.Size = 3;
                Gis.Symbol.LineSymbol lineSymbol = new Gis.Symbol.LineSymbol();
                lineSymbol.Color = System.Drawing.Color.Red;
                lineSymbol.Size = 2;
                planeSymbol.Outline = lineSymbol;
                GraphicShape graphicShape = new GraphicShape();
                graphicShape.Shape = polygonGeometry;
                string id = Guid.NewGuid().ToString();
                graphicShape.Shape.Id = id;
                graphicShape.Shape.Name = null;
                graphicShape.Symbol = planeSymbol;
                ((IMapGraphics)_mapControl).Add(graphicShape);



                List<Graphic> graphics = new List<Graphic>();
                ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
                Graphic graphic = map.AnnotationLayer.Get(id);
                // In a WGS84 map a copy of the graphic, reprojected to Web Mercator and keeping
                // the symbol, is what goes to the service.
                if (_esriMap.SpatialReference.WKID == CoordinateSystem.GetWgs84().Code)
                {
                    Graphic newGraphic = new Graphic();
                    Gis.Shape.Polygon internalPolygonGeometry = GeometryFactory.InternalPolygon(graphic.Geometry as Polygon);
                    newGraphic.Geometry = GeometryFactory.Polygon(internalPolygonGeometry);
                    newGraphic.Geometry = GeometryFactory.Geometry(newGraphic.Geometry, ArcGisWpf.Utilities.MapUtilities.GetSpatialReferenceFromCode(CoordinateSystem.WEBMERCATOR));
                    newGraphic.Symbol = graphic.Symbol;
                    graphics.Add(newGraphic);
                }
                else
                {
                    graphics.Add(graphic);
                }
                Unit inputUnit = GetControlInputUnit();
                control.SetOutput(control.OutputParameters[1], inputUnit.ToString());
                keepRunning = false;
                // Without the geometry service, the polygon points are projected to Web Mercator
                // and GeneralMapUtilities.PolygonArea gives the area, which is treated as square
                // meters. The meter-to-unit factor is squared because area grows with the square
                // of length, so a factor of 0.001 turns 2,500,000 into 2.5. The result goes to
                // output 0 and to the callback for this tool's type and subtype.
                if (!_useGeometryServiceForArea)
                {
                    Unit outputUnit = GetControlInputUnit();
                    Gis.Shape.PointCollection wpsPoints = new Gis.Shape.PointCollection();
                    Gis.Shape.IPointCollection pts = polygonGeometry.GetPoints();
                    pts.Reset();

                    foreach (IPoint pt in pts)
                    {
                        Point point = GeometryFactory.ConvertShape(pt, CoordinateSystem.GetWebMercator()) as Point;
                        wpsPoints.AddPoint(point);
                    }
                    double area = GeneralMapUtilities.PolygonArea(wpsPoints);
                    double outputArea = area * Math.Pow(Units.Convert(1, Unit.METER, outputUnit), 2);
                    control.SetOutput(control.OutputParameters[0], outputArea);
                    ValueEventArgs<object> measurementEventArgs = new ValueEventArgs<object>(outputArea);
                    this.SetCurrentCallBack(control, control.SubType);
                    control.FireAfterClickResultEvent(measurementEventArgs);
                    keepRunning = true;
                }
                else
                {
                    // With the service, a new GeometryService object answers asynchronously;
                    // geometryService_AreasAndLengthsCompleted stores the first area and releases
                    // the tool, and geometryService_Failed reports errors.
                    GeometryService gs = new GeometryService(_geometryServiceUrl);
                    gs.AreasAndLengthsCompleted -= geometryService_AreasAndLengthsCompleted;
                    gs.AreasAndLengthsCompleted += geometryService_AreasAndLengthsCompleted;
                    gs.Failed -= new EventHandler<TaskFailedEventArgs>(geometryService_Failed);
                    gs.Failed += new EventHandler<TaskFailedEventArgs>(geometryService_Failed);
                    LinearUnit linearUnit = GetControlInputLinearUnit();
                    gs.AreasAndLengthsAsync(graphics, linearUnit, linearUnit, null);
                    keepRunning = false;
                }
            }
            else if (_toolControl != null && _toolControl.Name == "MeasureLine")
            {
                // MeasureLine adds the drawn line to the map graphics in red under a new GUID id
                // and reads the graphic back from the annotation layer for the service; the unit
                // text goes to output 1 first.
                Polyline polylineGeometry = args.Geometry as Polyline;
                polylineGeometry.SpatialReference = _esriMap.SpatialReference;
                Gis.Shape.PolyLine polyline = GeometryFactory.InternalPolyline(polylineGeometry, false);

                Gis.Symbol.LineSymbol lineSymbol = new Gis.Symbol.LineSymbol();
                lineSymbol.Color = System.Drawing.Color.Red;
                lineSymbol.Size = 2;
                GraphicShape graphicShape = new GraphicShape();
                graphicShape.Shape = polyline;
                string id = Guid.NewGuid().ToString();
                graphicShape.Shape.Id = id;
                graphicShape.Shape.Name = null;
                graphicShape.Symbol = lineSymbol;
                ((IMapGraphics)_mapControl).Add(graphicShape);


                List<Graphic> graphics = new List<Graphic>();
                ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
                Graphic graphic = map.AnnotationLayer.Get(id);
                graphics.Add(graphic);

                //Add measurement
                Unit inputUnit = GetControlInputUnit();
                control.SetOutput(control.OutputParameters[1], inputUnit.ToString());
                // Locally the points are converted to WGS84 and measured geodetically in
                // kilometers, then converted to the unit read from input 0; with no unit set that
                // is kilometer again, so 12.5 km stays 12.5.
                if (!_useGeometryServiceForLength)
                {
                    Unit outputUnit = GetControlInputUnit();
                    Gis.Shape.PointCollection wgsPoints = new Gis.Shape.PointCollection();
                    Gis.Shape.IPointCollection pts = polyline.GetPoints();
                    pts.Reset();
                    foreach (IPoint pt in pts)
                    {
                        Point point = GeometryFactory.ConvertShape(pt, CoordinateSystem.GetWgs84()) as Point;
                        wgsPoints.AddPoint(point);
                    }
                    double distance = GeneralMapUtilities.PolylineGeodeticLengthInKilometer(wgsPoints);
                    double outputDistance = Units.Convert(distance, Unit.KILOMETER, outputUnit);
                    control.SetOutput(control.OutputParameters[0], outputDistance);
                    ValueEventArgs<object> measurementEventArgs = new ValueEventArgs<object>(outputDistance);
                    this.SetCurrentCallBack(control, control.SubType);
                    control.FireAfterClickResultEvent(measurementEventArgs);
                    keepRunning = true;
                }
                else
                {
                    // The service path sends the annotation graphic with the chosen linear unit;
                    // geometryService_LengthsCompleted stores the first length and releases the
                    // tool.
                    GeometryService gs = new GeometryService(_geometryServiceUrl);
                    gs.LengthsCompleted -= geometryService_LengthsCompleted;
                    gs.LengthsCompleted += geometryService_LengthsCompleted;
                    gs.Failed -= new EventHandler<TaskFailedEventArgs>(geometryService_Failed);
                    gs.Failed += new EventHandler<TaskFailedEventArgs>(geometryService_Failed);
                    LinearUnit linearUnit = GetControlInputLinearUnit();
                    gs.LengthsAsync(graphics, linearUnit, true, null);
                    keepRunning = false;
                }
            }
            else if (_toolControl != null && _toolControl.Name == "NativeSelect")
            {
                // NativeSelect selects each graphic of the selected layer that the dragged
                // rectangle hits. Without Keep usage the old selection is cleared first, and
                // SelectGraphics then receives false.
                Envelope envelope = args.Geometry as Envelope;
                envelope.SpatialReference = _esriMap.SpatialReference;
                Gis.Shape.IExtent engineEnvelope = GeometryFactory.Extent(envelope);
                ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
                GraphicsLayer drawingCatalysLayer = ((IMapLayers)_mapControl).SelectedLayer as GraphicsLayer;
                if (drawingCatalysLayer != null)
                {
                    List<Graphic> identifyResults = GraphicLayerUtilities.FindHitGraphics(map.EsriMap, drawingCatalysLayer, engineEnvelope);
                    ArcGisWpf.Layer.ISelectableGraphicLayer layer = drawingCatalysLayer as ArcGisWpf.Layer.ISelectableGraphicLayer;
                    if (layer != null)
                    {
                        bool holdSelect = (holdDown == ControlToolUsage.Keep);
                        if (!holdSelect)
                        {
                            layer.UnSelectGraphics();
                        }
                        layer.SelectGraphics(identifyResults, false);
                        drawingCatalysLayer.Refresh();
                    }
                }
            }
            else if (_toolControl != null && _toolControl.Name == "SingleSelect")
            {
                // SingleSelect on a selectable layer takes the layer's active graphic. On other
                // layers it hit-tests with tolerance 20, but only a selectable layer gets a
                // selection. With several candidates the one closest to the point is selected,
                // replacing the old selection unless usage is Keep.
                MapPoint mapPoint = args.Geometry as MapPoint;
                IPoint engineMapPoint = GeometryFactory.CreateInternal(mapPoint) as IPoint;
                ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
                GraphicsLayer drawingCatalysLayer = ((IMapLayers)_mapControl).SelectedLayer as GraphicsLayer;
                ISelectableGraphicLayer browserDrawingCatalystLayer = drawingCatalysLayer as ISelectableGraphicLayer;
                if (drawingCatalysLayer != null)
                {
                    List<Graphic> graphics = new List<Graphic>();
                    if (browserDrawingCatalystLayer != null)
                    {
                        Graphic graphic = browserDrawingCatalystLayer.ActiveGraphic;
                        if (graphic != null)
                        {
                            graphics.Add(graphic);
                        }
                    }
                    else
                    {
                        graphics = GraphicLayerUtilities.FindHitGraphics(map.EsriMap, drawingCatalysLayer, mapPoint, 20);
                    }
                    if (graphics.Count > 0 && browserDrawingCatalystLayer != null)
                    {
                        bool holdSelect = (holdDown == ControlToolUsage.Keep);
                        if (!holdSelect)
                        {
                            browserDrawingCatalystLayer.UnSelectGraphics();
                        }
                        List<Graphic> processedIdentifyResults = new List<Graphic>();
                        Graphic identifyResult = graphics[0];
                        if (graphics.Count > 1)
                        {
                            identifyResult = MapUtilities.GetClosest(graphics, engineMapPoint);
                        }
                        processedIdentifyResults.Add(identifyResult);
                        browserDrawingCatalystLayer.SelectGraphics(processedIdentifyResults, false);
                        drawingCatalysLayer.Refresh();
                    }
                }
            }
            else if (_toolControl != null && _toolControl.Name == "PolygonIntersect")
            {
                // PolygonIntersect collects what intersects the drawn polygon on the selected
                // layer and reports the list to the callback only when it is not empty.
                Polygon polygon = args.Geometry as Polygon;
                polygon.SpatialReference = _esriMap.SpatialReference;
                ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
                GraphicsLayer drawingCatalysLayer = ((IMapLayers)_mapControl).SelectedLayer as GraphicsLayer;
                if (drawingCatalysLayer != null)
                {
                    List<object> identifyResults = new List<object>();
                    GraphicLayerUtilities.FindIntersectingGraphics(map.EsriMap, drawingCatalysLayer, polygon, out identifyResults);
                    if (identifyResults.Count > 0)
                    {
                        ValueEventArgs<object> identifyResultsEvents = new ValueEventArgs<object>(identifyResults);
                        this.SetCurrentCallBack(_toolControl, _toolControl.SubType);
                        control.FireAfterClickResultEvent(identifyResultsEvents);
                    }

                }


            }
            else if (_toolControl != null && _toolControl.Name == "DrawLine")
            {
                // DrawLine reports the drawn polyline. For the Connector type both ends must sit
                // on point graphics of the selected layer (tolerance 30), and their IDs joined
                // with a space, such as "A12 B7", become the polyline's Id. A missing start
                // graphic, or an end graphic that is missing or carries a SPLITVERTEX value,
                // abandons the drawing. A registered CreateConnector callback on the map can stop
                // the event by returning false.
                Graphic endGraphic = null;
                bool runEvent = true;
                Polyline polyline = args.Geometry as Polyline;
                polyline.SpatialReference = _esriMap.SpatialReference;
                string type = control.GetInput("Type") as string;
                string end = null;
                if (type != null && type == "Connector")
                {
                    ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as ArcGisWpf.Map.Map;
                    int c = polyline.Paths.Count;
                    polyline = GeometryFactory.PolylineNoDuplicate(polyline);
                    IEnumerator<MapPoint> enumerator = polyline.Paths[0].GetEnumerator();
                    enumerator.Reset();
                    enumerator.MoveNext();
                    MapPoint start = enumerator.Current;
                    System.Windows.Point screenStart = _esriMap.MapToScreen(start);
                    endGraphic = GraphicLayerUtilities.FindClosestHitGraphic(_esriMap, map.SelectedLayer as GraphicsLayer, screenStart, 30, ShapeType.Point);
                    if (endGraphic == null)
                    {
                        return;
                    }
                    string startShapeId = MapUtilities.GetValue(endGraphic, ArcGisWpf.Data.LayerFieldName.ID) as string;
                    // The end point is found by walking the last path until Current is null,
                    // keeping the last non-null point seen.
                    enumerator = polyline.Paths[c - 1].GetEnumerator();
                    enumerator.Reset();
                    enumerator.MoveNext();
                    MapPoint end2 = null;
                    while (enumerator.Current != null)
                    {
                        end2 = enumerator.Current;
                        enumerator.MoveNext();
                    }
                    string endShapeId = null;
                    if (end2 != null)
                    {
                        System.Windows.Point screenEnd = _esriMap.MapToScreen(end2);
                        endGraphic = GraphicLayerUtilities.FindClosestHitGraphic(_esriMap, map.SelectedLayer as GraphicsLayer, screenEnd, 30, ShapeType.Point);
                        string nonsplit = MapUtilities.GetValue(endGraphic, ArcGisWpf.Data.LayerFieldName.SPLITVERTEX) as string;
                        if (endGraphic == null || nonsplit != null)
                        {
                            _mapDrawObject.IsEnabled = false;
                            _mapDrawObject.DrawMode = DrawMode.None;
                            return;
                        }
                        endShapeId = MapUtilities.GetValue(endGraphic, ArcGisWpf.Data.LayerFieldName.ID) as string;
                        if (startShapeId != null && endShapeId != null)
                        {
                            end = startShapeId + " " + endShapeId;
                        }
                        if (map._canExecuteOperation.ContainsKey(OperationType.CreateConnector))
                        {
                            CanExecuteOperationCallback operation = map._canExecuteOperation[OperationType.CreateConnector];
                            object none = null;
                            runEvent = operation(OperationType.CreateConnector, end, out none);
                        }
                    }
                }
                // Without the Connector type runEvent stays true and end stays null, so any drawn
                // line is reported without an Id assigned here.
                if (runEvent)
                {
                    Gis.Shape.PolyLine polylineGeometry = GeometryFactory.InternalPolyline(polyline, true);
                    if (end != null)
                    {
                        polylineGeometry.Id = end;
                    }
                    ValueEventArgs<object> measurementEventArgs = new ValueEventArgs<object>(polylineGeometry);
                    this.SetCurrentCallBack(_toolControl, _toolControl.SubType);
                    control.FireAfterClickResultEvent(measurementEventArgs);
                }
            }

            if (keepRunning)
            {
                this.UnClickCurrentTool();
            }
        }

        /// <summary>
        /// Tracks the mouse while DrawLine is current so DrawBegin knows where a connector starts.
        /// </summary>
        private void _mapDrawLine_MouseMove(object sender, MouseEventArgs e)
        {
            if (_toolControl != null && _toolControl.Name == _mapDrawLineControl.Name)
            {
                MapControlArcGisWpf mapControl = ((IMapParts)_map).ParentControl as MapControlArcGisWpf;
                _mapDrawLine_MouseMovePoint = e.GetPosition(mapControl.BaseMap);
            }
        }

        /// <summary>
        /// Reads input 0 of the active tool as a unit name, ignoring case. "mile" gives SurveyMile,
        /// and kilometer, meter and foot give their namesakes. No inputs, a null or non-string
        /// value, or an unknown name all give Kilometer. _toolControl must be set.
        /// </summary>
        private ESRI.ArcGIS.Client.Tasks.LinearUnit GetControlInputLinearUnit()
        {
            LinearUnit linearUnit = LinearUnit.Kilometer;
            Control control = _toolControl;
            if (control.InputParameters.Count > 0)
            {
                string inputUnit = control.GetInput(control.InputParameters[0]) as string;
                if (inputUnit != null)
                {
                    if (inputUnit.ToLower() == "mile")
                    {
                        linearUnit = ESRI.ArcGIS.Client.Tasks.LinearUnit.SurveyMile;
                    }
                    else if (inputUnit.ToLower() == "kilometer")
                    {
                        linearUnit = ESRI.ArcGIS.Client.Tasks.LinearUnit.Kilometer;
                    }
                    else if (inputUnit.ToLower() == "meter")
                    {
                        linearUnit = ESRI.ArcGIS.Client.Tasks.LinearUnit.Meter;
                    }
                    else if (inputUnit.ToLower() == "foot")
                    {
                        linearUnit = ESRI.ArcGIS.Client.Tasks.LinearUnit.Foot;
                    }
                }
            }
            return linearUnit;
        }

        /// <summary>
        /// Same rules for the library's Unit enum, with mile as MILE; it supplies both the unit
        /// text in output 1 and the conversion target of local measurements, so the two agree.
        /// </summary>
        private Unit GetControlInputUnit()
        {
            Unit unit = Unit.KILOMETER;
            Control control = _toolControl;
            if (control.InputParameters.Count > 0)
            {
                string inputUnit = control.GetInput(control.InputParameters[0]) as string;
                if (inputUnit != null)
                {
                    if (inputUnit.ToLower() == "mile")
                    {
                        unit = Unit.MILE;
                    }
                    else if (inputUnit.ToLower() == "kilometer")
                    {
                        unit = Unit.KILOMETER;
                    }
                    else if (inputUnit.ToLower() == "meter")
                    {
                        unit = Unit.METER;
                    }
                    else if (inputUnit.ToLower() == "foot")
                    {
                        unit = Unit.FOOT;
                    }
                }
            }
            return unit;
        }

        #region Service functions


        /// <summary>
        /// Reports an oversized SpatialFileSet with its count in the message.
        /// </summary>
        private void spatialFileSet_OnMaxItemsReached(object sender, EventArgs e)
        {
            MapUtilities.ShowException(null, "Too many features > " + (sender as SpatialFileSet).Count, false);
        }


        /// <summary>
        /// Stores the first returned length in output 0 of the control that is current when the
        /// reply arrives and passes it to that control's callback; an empty result skips that, but
        /// the tool is still released if its usage is Release.
        /// </summary>
        void geometryService_LengthsCompleted(object sender, LengthsEventArgs e)
        {
            if (e.Results.Count > 0)
            {
                double length = e.Results[0];
                Control control = _toolControl;
                control.SetOutput(control.OutputParameters[0], length);
                ValueEventArgs<object> measurementEventArgs = new ValueEventArgs<object>(length);
                this.SetCurrentCallBack(control, control.SubType);
                control.FireAfterClickResultEvent(measurementEventArgs);
            }
            UnClickCurrentTool();
        }

        /// <summary>
        /// Shows the failure; nothing is unclicked here, so the tool stays active.
        /// </summary>
        void geometryService_Failed(object sender, TaskFailedEventArgs e)
        {
            MapUtilities.ShowException(e.Error, "Cannot use geometry service:" + e.ToString(), false);
        }

        /// <summary>
        /// Like the lengths callback, but uses the first area and skips the output when no tool is
        /// current.
        /// </summary>
        void geometryService_AreasAndLengthsCompleted(object sender, AreasAndLengthsEventArgs e)
        {
            if (e.Results.Areas.Count > 0)
            {
                double area = e.Results.Areas[0];
                Control control = _toolControl;
                if (control != null)
                {
                    control.SetOutput(control.OutputParameters[0], area);
                    ValueEventArgs<object> measurementEventArgs = new ValueEventArgs<object>(area);
                    this.SetCurrentCallBack(control, control.SubType);
                    control.FireAfterClickResultEvent(measurementEventArgs);
                }
            }
            UnClickCurrentTool();
        }


        #endregion Service functions

        #endregion Event Handlers

        #region IToolBarPart implementation

        public MapSubType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Hides the toolbar through opacity and hit testing instead of Visibility, so the grid
        /// keeps its layout space and only stops taking input.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                this._visible = value;
                if (this._visible)
                {
                    this._toolbarGrid.Opacity = 1.0;
                    this._toolbarGrid.IsHitTestVisible = true;
                }
                else
                {
                    this._toolbarGrid.Opacity = 0.0;
                    this._toolbarGrid.IsHitTestVisible = false;
                }
            }
        }

        /// <summary>
        /// Setting the map part also replaces _esriMap with its EsriMap, so the value must be an
        /// ArcGisWpf.Map.Map; null or any other type ends in a null dereference.
        /// </summary>
        public IMapPart MapPart
        {
            get
            {
                return this._map;
            }
            set
            {
                this._map = value;
                this._esriMap = (this._map as ArcGisWpf.Map.Map).EsriMap;
            }
        }

        public IOverviewMapPart OverviewMapPart
        {
            get
            {
                return this._overviewMap;
            }
            set
            {
                this._overviewMap = value;
            }
        }

        public ITocPart TocPart
        {
            get
            {
                return this._toc;
            }
            set
            {
                this._toc = value;
            }
        }

        public IToolBarPart ToolBarPart
        {
            get
            {
                return this._toolBar;
            }
            set
            {
                this._toolBar = value;
            }
        }

        public IStatusBarPart StatusBarPart
        {
            get
            {
                return this._statusBar;
            }
            set
            {
                this._statusBar = value;
            }

        }

        public ILayoutPart LayoutPart
        {
            get
            {
                return this._layout;
            }
            set
            {
                this._layout = value;
            }
        }


        public object Custom
        {
            get
            {
                return _custom;
            }
            set
            {
                _custom = value;
            }
        }

        /// <summary>
        /// Click handler of registered controls; it runs the control by name, so the public
        /// RunControl path and its status bar update are used.
        /// </summary>
        private void HandleClickEvent(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                this.RunControl(control.Name);
            }
        }

        /// <summary>
        /// Clears the control while _commingFromUnClick is set, so ClearControl does not call
        /// UnClick on it again. Exceptions from ClearControl are swallowed, and the flag is reset
        /// afterwards either way.
        /// </summary>
        private void HandleUnClickEvent(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                _commingFromUnClick = true;
                try
                {
                    this.ClearControl(control);
                }
                catch (Exception)
                {

                }
                _commingFromUnClick = false;
            }
        }



        #region ToolControls

        public bool HasControls()
        {
            return _names.Count > 0;
        }

        /// <summary>
        /// Tells callers whether a mouse-down on the map may select: false for the tool names
        /// listed here, true for SegmentAddTool, for any other name and when no tool is stored.
        /// </summary>
        public bool IsCurrentToolMouseDownSelectable()
        {
            bool doClick = true;
            Control currentControl = _toolControl;
            if (currentControl != null)
            {
                string name = currentControl.Name;
                switch (name)
                {
                    case "PointEditToolMove":
                        doClick = false;
                        break;
                    case "SegmentAddTool":
                        break;
                    case "SegmentPointDeleteTool":
                        doClick = false;
                        break;
                    case "SegmentPointInsertTool":
                        doClick = false;
                        break;
                    case "Identify":
                        doClick = false;
                        break;
                    case "SingleIdentify":
                        doClick = false;
                        break;
                    case "RasterPixelTool":
                        doClick = false;
                        break;
                    case "MultiSelectTool":
                        doClick = false;
                        break;
                }
            }
            return doClick;
        }

        /// <summary>
        /// Runs a clicked ToolbarItem; other senders are ignored.
        /// </summary>
        private void HandleClick(object sender, EventArgs e)
        {
            if (sender is ToolbarItem)
            {
                ToolbarItem command = sender as ToolbarItem;
                this.RunControl(command);
            }
        }


        #endregion ToolControls


        public object ParentControl
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Runs a registered control by name. Controls added without a toolbar item get a temporary
        /// ToolbarItem whose Tag is the name, so both kinds follow the same path. Afterwards the
        /// status bar shows the control, and an unknown name throws.
        /// </summary>
        public void RunControl(string commandName)
        {
            if (_names.Contains(commandName))
            {
                ToolbarItem command = _commands[commandName] as ToolbarItem;
                if (command == null)
                {
                    command = new ToolbarItem();
                    command.Tag = commandName;
                }
                RunControl(command);
                if (_statusBar != null)
                {
                    _statusBar.UpdateControlInfo(this.GetControl(commandName));
                }
            }
            else
            {
                throw new Exception("ToolBar:RunCommand --> Command " + commandName + " not found");
            }
        }

        private void RunControl(ToolbarItem command)
        {
            if (command != null)
            {
                string tag = command.Tag as string;
                Control control = GetControl(tag);

                RunControl(control);
            }
        }

        /// <summary>
        /// Activates and executes a control. An enabled tool clears the previous current tool,
        /// becomes current and sets the map cursor, while a disabled tool is cleared and the cursor
        /// reset. The switch then performs the named action: commands act at once, drawing tools
        /// set up the shared Draw object and wait for DrawComplete. Names not in the switch only
        /// change the current tool.
        /// </summary>
        private void RunControl(Control control)
        {
            if (control != null)
            {
                string name = control.Name;

                if (_statusBar != null)
                {
                    ((_statusBar as ArcGisWpf.StatusBar.StatusBar)).Active = true;
                    _statusBar.UpdateControlInfo(control);
                }

                if (control.Tool)
                {
                    if (control.Enabled)
                    {
                        if (_currentControl != null && _currentControl.Tool)
                        {
                            this.ClearControl(_currentControl);
                        }
                        this.SetCurrentTool(control);
                        this.SetCursorTool(control);
                    }
                    else
                    {
                        this.ClearControl(control);
                        this.SetCursorTool(null);
                    }
                }

                switch (name)
                {
                    case "ZoomIn":
                        // ZoomIn and ZoomOut only enable drawing here; the mode stays as last set,
                        // which is Rectangle after ClearControl.
                        _mapDrawObject.IsEnabled = true;
                        break;
                    case "ZoomOut":
                        _mapDrawObject.IsEnabled = true;
                        break;
                    case "Pan":
                        break;
                    // Each history step pops one stack, pushes the current extent onto the other
                    // and sets previous/next mode so the resulting extent update is not recorded;
                    // an empty stack does nothing.
                    case "PreviousExtent":
                        if (_previousStack.Count > 0)
                        {
                            Envelope extent = _previousStack.Pop();
                            this._nextStack.Push(this._esriMap.Extent);
                            this._previousNextMode = true;
                            MapUtilities.ZoomToEnvelope(this._esriMap, extent);
                        }
                        break;
                    case "NextExtent":
                        if (_nextStack.Count > 0)
                        {
                            Envelope extent = _nextStack.Pop();
                            this._previousStack.Push(this._esriMap.Extent);
                            this._previousNextMode = true;
                            MapUtilities.ZoomToEnvelope(this._esriMap, extent);
                        }
                        break;
                    case "FullExtent":
                        Envelope fullExtent = MapUtilities.GetFullExtent(this._esriMap);
                        MapUtilities.ZoomToExtent(this._esriMap, fullExtent);
                        break;
                    case "OverviewMap":
                        // Toggles the overview map unless the map uses the screen coordinate code,
                        // where a message is shown instead; with no spatial reference nothing
                        // happens.
                        if ((_esriMap.SpatialReference != null) && (_esriMap.SpatialReference.WKID != CoordinateSystem.SCREENCODE))
                        {
                            ((IOverviewMap)_overviewMap).Visible = !((IOverviewMap)_overviewMap).Visible;
                        }
                        else if ((_esriMap.SpatialReference != null) && (_esriMap.SpatialReference.WKID == CoordinateSystem.SCREENCODE))
                        {
                            MapUtilities.ShowException(null, "Overview map not available in cartesian mode", false);
                        }
                        break;
                    case "AddData":
                        {
                            MapUtilities.ShowException(null, "AddData is not supported", false);
                        }
                        break;
                    // Select sets up the Editor for the selected layer and clears its selection;
                    // graphics are then selected through EditCompleted.
                    case "Select":
                        {
                            this.PreSelect(false);
                        }
                        break;
                    case "Edit":
                        break;
                    case "MeasureLine":
                        {
                            ((IMapGraphics)_mapControl).Clear();
                            _mapDrawObject.IsEnabled = true;
                            _mapDrawObject.DrawMode = DrawMode.Polyline;
                            _mapDrawObject.LineSymbol.Color = ArcGisWpf.Utilities.MapUtilities.GetBrush(System.Drawing.Color.Red);
                            _mapDrawObject.LineSymbol.Width = 2;
                        }
                        break;
                    case "MeasureArea":
                        {
                            ((IMapGraphics)_mapControl).Clear();
                            _mapDrawObject.IsEnabled = true;
                            _mapDrawObject.DrawMode = DrawMode.Polygon;
                            _mapDrawObject.LineSymbol.Color = ArcGisWpf.Utilities.MapUtilities.GetBrush(System.Drawing.Color.Red);
                        }
                        break;
                    case "NativeSelect":
                        {
                            ((IMapGraphics)_mapControl).Clear();
                            _mapDrawObject.IsEnabled = true;
                            _mapDrawObject.DrawMode = DrawMode.Rectangle;
                        }
                        break;
                    case "SingleSelect":
                        {
                            ((IMapGraphics)_mapControl).Clear();
                            _mapDrawObject.IsEnabled = true;
                            _mapDrawObject.DrawMode = DrawMode.Point;
                        }
                        break;
                    case "DrawLine":
                        {
                            _mapDrawObject.IsEnabled = true;
                            _mapDrawObject.DrawMode = DrawMode.Polyline;
                            // Removing before adding keeps exactly one mouse tracker attached even
                            // when DrawLine runs many times.
                            _esriMap.MouseMove -= new MouseEventHandler(this._mapDrawLine_MouseMove);
                            _esriMap.MouseMove += new MouseEventHandler(this._mapDrawLine_MouseMove);
                            break;
                        }
                    case "Print":
                        MapUtilities.PrintMap(_userControl);
                        break;
                    case "ClearGraphics":
                        ((IMapGraphics)_mapControl).Clear();
                        break;
                    case "CaptureElevation":
                        {
                            this.CaptureElevation();
                        }
                        break;
                    case "PolygonIntersect":
                        {
                            ((IMapGraphics)_mapControl).Clear();
                            _mapDrawObject.IsEnabled = true;
                            _mapDrawObject.DrawMode = DrawMode.Polygon;
                        }
                        break;
                    case "ZoomInFixed":
                        {
                            // The fixed zooms pass 0.75 in and 1.5 out to MapUtilities.ZoomFixed,
                            // the same values their own click handlers use.
                            MapUtilities.ZoomFixed(_esriMap, 0.75);
                        }
                        break;
                    case "ZoomOutFixed":
                        {
                            MapUtilities.ZoomFixed(_esriMap, 1.5);
                        }
                        break;
                    case "ZoomToSelected":
                        {
                            this.ZoomToSelected();
                        }
                        break;
                }
            }
        }



        /// <summary>
        /// Zooms through the map control to the selected layer by name, passing 1.2 to ZoomToLayer;
        /// nothing happens without a map part or selected layer.
        /// </summary>
        private void HandleZoomToActiveLayerClickEvent(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                if (_statusBar != null)
                {
                    _statusBar.UpdateControlInfo(control);
                }
                if (MapPart != null)
                {
                    ArcGisWpf.Map.Map map = MapPart as ArcGisWpf.Map.Map;
                    object selectedLayer = map.SelectedLayer;
                    if (selectedLayer != null)
                    {
                        string layerName = map.SelectedLayerName;
                        ((IMapAction)_mapControl).ZoomToLayer(layerName, 1.2);
                    }
                }
            }
        }

        private void HandleZoomToSelectionClickEvent(object sender, EventArgs e)
        {
            ZoomToSelected();
        }

        /// <summary>
        /// Zooms to the envelope around the selected graphics of the selected layer; a layer that
        /// cannot hold selections does nothing.
        /// </summary>
        private void ZoomToSelected()
        {
            ISelectableGraphicLayer selectedLayer = ((IMapLayers)_mapControl).SelectedLayer as ISelectableGraphicLayer;
            if (selectedLayer != null)
            {
                MapUtilities.ZoomToEnvelope(_esriMap, GraphicLayerUtilities.GetSelectionEnvelope(selectedLayer.GetSelectedGraphics()));
            }
        }

        private void HandleZoomInFixedClickEvent(object sender, EventArgs e)
        {
            MapUtilities.ZoomFixed(_esriMap, 0.75);
        }

        private void HandleZoomOutFixedClickEvent(object sender, EventArgs e)
        {
            MapUtilities.ZoomFixed(_esriMap, 1.5);
        }

        /// <summary>
        /// Asks an elevation-aware selected layer for new elevation points and passes the resulting
        /// dictionary of point lists to the CaptureElevation callback. Output 0 gets the elevation
        /// field name and, for a WrapperSetGraphicLayer, output 2 gets the split field name; output
        /// 1 keeps its earlier value. Other layers do nothing.
        /// </summary>
        internal void CaptureElevation()
        {
            object layer = ((IMapLayers)_mapControl).SelectedLayer;
            IElevationAwareLayer elevationAwareLayer = layer as IElevationAwareLayer;
            if (elevationAwareLayer != null)
            {
                Control control = GetControl("CaptureElevation");
                Dictionary<string, List<Point>> newPointsDictionary = elevationAwareLayer.CaptureElevation();
                control.SetOutputDescription("ElevationFieldName", "Elevation field name (double)");
                control.SetOutputDescription("ElevationUnitFieldName", "Elevation unit field name (Mile, Kilometer, Meter or Foot)");
                control.SetOutputDescription("SplitFieldName", "Split field name (integer 0=anchor point 1=interval point)");
                control.SetOutputDescription("SplitUnitFieldName", "Split unit field name (Mile, Kilometer, Meter or Foot)");
                control.SetOutput(control.OutputParameters[0], elevationAwareLayer.ElevationFieldName);
                WrapperSetGraphicLayer wrapperSetGraphicLayer = layer as WrapperSetGraphicLayer;
                if (wrapperSetGraphicLayer != null)
                {
                    control.SetOutput(control.OutputParameters[2], wrapperSetGraphicLayer.SplitFieldName);
                }
                ValueEventArgs<object> elevationPointsEvent = new ValueEventArgs<object>(newPointsDictionary);
                this.SetCurrentCallBack(control, control.SubType);
                control.FireAfterClickResultEvent(elevationPointsEvent);
            }
        }

        /// <summary>
        /// Clears the active tool and cursor, then activates the default tool; SetDefaultControl
        /// treats a held Escape as no key.
        /// </summary>
        internal void Escape()
        {
            this.ClearCurrentCommand();
            this.SetCursorTool(null);
            this.SetDefaultControl();
        }

        /// <summary>
        /// Clears the control named by the item's Tag and hands that Tag back to the caller.
        /// </summary>
        private void ClearCommand(ToolbarItem command, out string tag)
        {
            tag = command.Tag as string;
            Control control = this.GetControl(tag);
            this.ClearControl(control);
        }

        private void ClearCurrentCommand()
        {
            this.ClearControl(_toolControl);
        }

        /// <summary>
        /// Resets the shared tool state: no current tool, default cursor, previous/next mode off,
        /// drawing disabled in Rectangle mode, and any active editor operation cancelled. The
        /// control is unclicked only when it is a tool and the call does not come from its own
        /// unclick. _editor must exist here.
        /// </summary>
        private void ClearControl(Control control)
        {
            _toolControl = null;
            this.SetCursorTool(null);
            this._previousNextMode = false;
            _mapDrawObject.IsEnabled = false;
            _mapDrawObject.DrawMode = DrawMode.Rectangle;
            if (_editor.CancelActive.CanExecute(null))
            {
                _editor.CancelActive.Execute(null);
            }
            if ((control != null) && (control.Tool))
            {
                if (!this._commingFromUnClick)
                {
                    control.UnClick(control, null);
                }
            }
        }

        private void ClearCurrentTool()
        {
            _toolControl = null;
        }

        /// <summary>
        /// Makes the control current and sets its Cursor from the subtype resolved for the held
        /// key; control_OnCursorChanged turns that into InternalCursor when the control raises its
        /// cursor event.
        /// </summary>
        private void SetCurrentTool(Control control)
        {
            _toolControl = control;
            _currentControl = null;
            if (_toolControl != null)
            {
                object cursor = null;
                this.GetCurrentToolFunctionalOperationType(out cursor);
                _toolControl.Cursor = cursor;
                _currentControl = _toolControl;
            }
        }

        /// <summary>
        /// InternalCursor must be a WPF Cursor or null, and null restores the map's default cursor.
        /// </summary>
        internal void SetCursorTool(Control control)
        {
            if (control != null)
            {
                _esriMap.Cursor = (System.Windows.Input.Cursor)control.InternalCursor;
            }
            else
            {
                _esriMap.Cursor = null;
            }
        }

        /// <summary>
        /// A null cursor is ignored here, unlike SetCursorTool(null).
        /// </summary>
        internal void SetCursor(System.Windows.Input.Cursor cursor)
        {
            if (cursor != null)
            {
                _esriMap.Cursor = cursor;
            }
        }

        internal System.Windows.Input.Cursor GetCursor()
        {
            return _esriMap.Cursor;
        }

        /// <summary>
        /// Sets up the Editor for the selected layer in continuous, auto-complete mode and chooses
        /// the selection mode from the current tool's functional type: rectangle for SelectFeature
        /// and IdentifyTool, point for SelectShape, none otherwise. With select true it starts an
        /// additive selection. Under Release usage, when no active graphic exists, it first
        /// unselects through the map control. With select false it clears the editor's selection.
        /// </summary>
        public void PreSelect(bool select)
        {
            List<string> names = new List<string>();
            string name = ((IMapLayers)_mapControl).SelectedLayerName;
            names.Add(name);

            _editor.Map = _esriMap;
            _editor.LayerIDs = names;
            _editor.ContinuousMode = true;
            _editor.AutoComplete = true;

            System.Windows.Point point;
            // The mouse position at the start is kept in _mouseStartSelect, and
            // _editor_EditCompleted stores the end position in _mouseEndSelect.
            _mouseStartSelect = ((IMap)_map).MousePosition(out point);

            OperationType op = GetCurrentToolFunctionalOperationType();
            if ((op == OperationType.SelectFeature))
            {
                _editor.SelectionMode = DrawMode.Rectangle;
            }
            else if ((op == OperationType.SelectShape))
            {
                _editor.SelectionMode = DrawMode.Point;
            }
            else if ((op == OperationType.IdentifyTool))
            {
                _editor.SelectionMode = DrawMode.Rectangle;
            }
            else
            {
                _editor.SelectionMode = DrawMode.None;
            }
            if (select)
            {
                ISelectableGraphicLayer selectedLayer = ((IMapLayers)_mapControl).SelectedLayer as ISelectableGraphicLayer;
                if (selectedLayer == null || selectedLayer.ActiveGraphic == null)
                {
                    Control control = _toolControl;
                    ControlToolUsage holdDown = this.GetToolUsage(control);
                    if (holdDown == ControlToolUsage.Release)
                    {
                        ((IMapAction)_mapControl).UnSelect();
                    }
                }
                if (_editor.Select.CanExecute(null))
                {
                    _editor.Select.Execute("Add");
                }
            }
            else
            {
                if (_editor.ClearSelection.CanExecute(null))
                {
                    _editor.ClearSelection.Execute(null);
                }
            }
        }

        /// <summary>
        /// Applies a finished Editor selection to the first layer in LayerIDs, the one PreSelect
        /// set. Only Select actions on selectable layers are applied; the changed graphics and the
        /// current tool's usage for the held key are passed to
        /// GraphicLayerUtilities.SelectGraphics.
        /// </summary>
        private void _editor_EditCompleted(object sender, ESRI.ArcGIS.Client.Editor.EditEventArgs e)
        {
            System.Windows.Point point;
            _mouseEndSelect = ((IMap)_map).MousePosition(out point);

            System.Collections.IEnumerator enumerator = _editor.LayerIDs.GetEnumerator();
            enumerator.MoveNext();
            string layerId = enumerator.Current as string;
            ESRI.ArcGIS.Client.Layer layer = MapUtilities.GetLayer(_esriMap, layerId);
            ISelectableGraphicLayer sagl = layer as ISelectableGraphicLayer;
            if (sagl != null)
            {
                if (e.Action == Editor.EditAction.Select)
                {
                    List<Graphic> graphics = new List<Graphic>();

                    foreach (Editor.Change change in e.Edits)
                    {
                        ESRI.ArcGIS.Client.Graphic graphic = change.Graphic;
                        graphics.Add(graphic);
                    }
                    ControlToolUsage holdDown = this.GetToolUsage(GetCurrentToolControl(), _keyDown);
                    GraphicLayerUtilities.SelectGraphics(sagl, graphics, holdDown);
                }
            }
        }

        /// <summary>
        /// Returns the stored tool or, when none is stored, the first default control that fits the
        /// held key.
        /// </summary>
        internal Control GetCurrentToolControl()
        {

            Control currentToolControl = _toolControl;
            if (currentToolControl == null)
            {
                object cursor = null;
                currentToolControl = GetDefaultControl(true, out cursor);
            }

            return currentToolControl;
        }

        private Control GetDefaultControl(bool tool, out object cursor)
        {
            return GetDefaultControl(tool, _keyDown, out cursor);
        }

        /// <summary>
        /// Scans the stored default clones and returns the first that fits. For each control it
        /// tries secondary subtypes for the key, then primary ones, and accepts an entry whose
        /// translated operation is allowed on the selected layer and whose Tool flag equals tool.
        /// With Key.None the control's own Type is accepted as well. The matching entry's cursor
        /// comes back too, and null means no default fits.
        /// </summary>
        private Control GetDefaultControl(bool tool, Key key, out object cursor)
        {
            Control currentToolControl = null;
            cursor = null;

            foreach (Control control in _defaultControls.Values)
            {
                if (control.SubTypesSecondary != null && control.SubTypesSecondary.Count > 0)
                {
                    foreach (KeyValuePair<Key, OperationSubType> pair in control.SubTypesSecondary)
                    {
                        if (pair.Key == key)
                        {
                            OperationType secondaryOperationType = this.OperationSubTypeToType(pair.Value);
                            if (((IMapLayers)_mapControl).CanExecuteOperation(secondaryOperationType, ((IMapLayers)_mapControl).SelectedLayer) && tool == control.Tool)
                            {
                                if (control.SecondaryCursors.ContainsKey(pair))
                                {
                                    cursor = control.SecondaryCursors[pair];
                                }
                                return control;
                            }
                        }
                    }
                }
                if (control.SubTypesPrimary != null && control.SubTypesPrimary.Count > 0)
                {
                    foreach (KeyValuePair<Key, OperationSubType> pair in control.SubTypesPrimary)
                    {
                        if (pair.Key == key)
                        {
                            OperationType primaryOperationType = this.OperationSubTypeToType(pair.Value);
                            if (((IMapLayers)_mapControl).CanExecuteOperation(primaryOperationType, ((IMapLayers)_mapControl).SelectedLayer) && tool == control.Tool)
                            {
                                if (control.PrimaryCursors.ContainsKey(pair))
                                {
                                    cursor = control.PrimaryCursors[pair];
                                }
                                return control;
                            }
                        }
                    }
                }
                if (key == Key.None)
                {
                    if (((IMapLayers)_mapControl).CanExecuteOperation(control.Type, ((IMapLayers)_mapControl).SelectedLayer) && tool == control.Tool)
                    {
                        return control;
                    }
                }
            }
            return currentToolControl;
        }

        /// <summary>
        /// Adds a data set to the map, giving a SpatialFileSet the default renderer callback and
        /// the max-items warning first; the return value is always true.
        /// </summary>
        private bool AddDataSet(object set)
        {
            SpatialFileSet sfs = set as SpatialFileSet;
            if (sfs != null)
            {
                sfs.RendererCallBack = new SpatialFileSet.SetSpatialFileSetRendererCallBack(SetSpatialFileSetRenderer);
                sfs.OnMaxItemsReached += new EventHandler<EventArgs>(spatialFileSet_OnMaxItemsReached);
            }
            ((IMapSets)_mapControl).AddSet(set);
            return true;
        }


        /// <summary>
        /// Renderer callback for spatial file sets: for SingleSymbol, a NAME field is added to the
        /// tip fields, and point sets get a blue circle renderer. Every other case returns null.
        /// </summary>
        private object SetSpatialFileSetRenderer(ISpatialFileSet spatialFileSet, RendererType type)
        {
            if (type == RendererType.SingleSymbol)
            {
                if (spatialFileSet.Fields.Count > 0)
                {
                    IField field = spatialFileSet.FindField("NAME");
                    if (field != null)
                    {
                        spatialFileSet.TipFields.Add(field);
                    }
                }

                if (((IShape)spatialFileSet).ShapeType == ShapeType.Point)
                {
                    Gis.Symbol.PointSymbol symbol = new Gis.Symbol.PointSymbol();
                    symbol.Color = System.Drawing.Color.Blue;
                    symbol.Type = PointSymbolType.Circle;
                    symbol.Transparency = 25;
                    symbol.Size = 15;
                    Gis.Renderer.BasicRenderer renderer = new Gis.Renderer.BasicRenderer();
                    renderer.Symbol = symbol;
                    return renderer;
                }
            }
            return null;

        }
        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Detaches event handlers and ignores any exception, so Dispose does not throw from here.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.UnSubscribeToToolbarEvents();
            }
            catch (Exception)
            {
            }
        }



        #endregion IDisposable implementation


    }
}
