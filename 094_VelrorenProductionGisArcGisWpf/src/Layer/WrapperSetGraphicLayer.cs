/*
 * Shows the records of a WrapperSet as graphics on an ArcGIS WPF map and writes user edits back to
 * that set. Records are pulled through the set's callbacks (next record, shape factory, field
 * values) and indexed by record id. Set events (add, delete, set, select, highlight, visibility,
 * property) update the graphics; mouse handlers let the user drag points and line vertices, and
 * the results return through WrapperSet.Edited. With split-up on, lines are cut into groups of
 * point graphics at a fixed interval, and GetSplitShape turns a group back into a line. The symbol
 * renderer type decides between a plain renderer, an extent-count renderer and a clusterer, and an
 * iconifier graphic can stand in for the whole layer when it is small on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.ArcGisWpf.Map;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Renderer;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Shape;
using System.Windows.Threading;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.ArcGisWpf.ToolBar;
using Velroren.Production.Gis.ArcGisWpf.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// use of symbol to draw maplayer
    /// </summary>
    public class WrapperSetGraphicLayer : GraphicsLayer, ISelectableGraphicLayer, Velroren.Production.Gis.Layer.IBasicLayer, System.IDisposable, ISelectableFieldLayer, ISelectableLayer, ILabelableSetLayer, IElevationAwareLayer, IScalableSetLayer, ISubscribableLayer, Velroren.Production.Gis.Data.ISpatialCount, ILegendLayer
    {
        /// <summary>
        /// Attribute name under which each record graphic stores its record id; split vertices
        /// store "groupId_position" under the same name, so lookups by this name reach both kinds
        /// of graphic.
        /// </summary>
        internal static string SHAPERECORDID = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SHAPERECORDID;
        /// <summary>
        /// Attribute name that ties a split vertex graphic to the record id of the line it was cut
        /// from; elevation capture for whole groups keys its results by this name.
        /// </summary>
        internal static string PARENTID = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.PARENTID;
        internal static string M = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.M;
        /// <summary>
        /// Attribute holding the vertex type of a split vertex as a PointType name; GetSplitShape
        /// and RemoveGraphicGroup parse it with Enum.Parse. These split names are static, so the
        /// SplitFieldName and SplitDistanceFieldName setters change them for every layer instance.
        /// </summary>
        private static string SPLITVERTEX = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SPLITVERTEX;
        /// <summary>
        /// Attribute holding the running distance value written by AddSplitIntermediateGraphic for
        /// each vertex.
        /// </summary>
        private static string SPLITDISTANCE = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SPLITDISTANCE;
        /// <summary>
        /// Attribute holding the order index of a vertex in its group; the same index is the suffix
        /// of the vertex record id.
        /// </summary>
        private static string SPLITPOSITION = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SPLITPOSITION;
        private static string SPLITRANK = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SPLITRANK;
        /// <summary>
        /// Lock taken by SetGraphicAttributes(string, FieldValue); the List&lt;IField&gt; overload
        /// takes _locker2, so calls to the two overloads do not exclude each other.
        /// </summary>
        private static string _locker1 = "locker1";
        private static string _locker2 = "locker2";
        /// <summary>
        /// Return codes of SetGraphicAttribute: a symbol update when a bubble renderer's size field
        /// changed, a geometry update when the shape field changed, otherwise a plain attribute
        /// update. The first two also set its updateGeometry output.
        /// </summary>
        private static int UPDATESYMBOL = 1;
        private static int UPDATEGEOMETRY = 2;
        private static int UPDATEATTRIBUTE = 3;
        /// <summary>
        /// Source of records, fields and renderers; Initialize copies its callbacks into the fields
        /// below, and most members dereference it without a null check.
        /// </summary>
        private Velroren.Production.Gis.Data.WrapperSet _wrapperSet;
        private string _tagValue;
        private string _tagName;
        private object _symbolRenderer; // renderer of the layer
        private object _labelRenderer;
        private object _selectionRenderer;
        /// <summary>
        /// Collection passed in at construction; kept for the lifetime of the layer.
        /// </summary>
        private SetCollection _wrapperSetCollection;
        /// <summary>
        /// Maps each record graphic created by AddRecord to the shape it was built from; Split and
        /// CaptureElevation walk its keys to find lines and points. Split vertex graphics are never
        /// entered here.
        /// </summary>
        private Dictionary<ESRI.ArcGIS.Client.Graphic, IShape> _graphicsByShape = new Dictionary<ESRI.ArcGIS.Client.Graphic, IShape>();
        /// <summary>
        /// Record id to graphic for every record shown on the layer and for the iconifier graphic;
        /// split vertices live only in _splitGraphicsByRecordId. Dictionary.Add throws on a
        /// repeated id, so callers check Has before adding.
        /// </summary>
        private Dictionary<string, ESRI.ArcGIS.Client.Graphic> _graphicsByRecordId = new Dictionary<string, ESRI.ArcGIS.Client.Graphic>();
        /// <summary>
        /// Graphics taken off the layer by SetVisibility(false), kept under their id so they can be
        /// added again; Has counts them as present while Get does not return them.
        /// </summary>
        private Dictionary<string, ESRI.ArcGIS.Client.Graphic> _hiddenGraphicsByRecordId = new Dictionary<string, ESRI.ArcGIS.Client.Graphic>();
        /// <summary>
        /// For each line record id, the point graphics of its split vertices in the order they were
        /// added; GetSplitShape rebuilds the line in this order, so the order must follow the line.
        /// </summary>
        private Dictionary<string, List<ESRI.ArcGIS.Client.Graphic>> _splitGraphicsByRecordId = new Dictionary<string, List<ESRI.ArcGIS.Client.Graphic>>();
        /// <summary>
        /// Split interval in force when each group was built; IsNecessaryToSplit compares it with
        /// the current interval to decide whether a group must be cut again.
        /// </summary>
        private Dictionary<string, UnitValue> _splitUnitByRecordId = new Dictionary<string, UnitValue>();
        protected IMap _map;
        public event EventHandler<ValueEventArgs<object>> OnClustererChanged;

        /// <summary>
        /// Per-shape-type renderers passed to GraphicLayerUtilities for selection and unselection;
        /// the per-type setters also fill the single renderer field when it is still null.
        /// </summary>
        private Dictionary<ShapeType, object> _symbolRendererByType = new Dictionary<ShapeType, object>();
        private Dictionary<ShapeType, object> _selectionRendererByType = new Dictionary<ShapeType, object>();
        private Dictionary<ShapeType, object> _labelRendererByType = new Dictionary<ShapeType, object>();

        /// <summary>
        /// Declared shape type of the layer, or, when that is Undefined, the first type met while
        /// adding records; stays Undefined while no record has been added.
        /// </summary>
        internal ShapeType ShapeType
        {
            get
            {
                ShapeType shapeType = _shapeType;
                if (shapeType == Velroren.Production.Gis.Data.ShapeType.Undefined)
                {
                    if (_shapeTypes.Count > 0)
                    {
                        shapeType = _shapeTypes[0];
                    }
                }
                return shapeType;
            }
        }
        private ShapeType _shapeType = Velroren.Production.Gis.Data.ShapeType.Undefined; // shape type of the feature
        private ShapeType _symbolType = Velroren.Production.Gis.Data.ShapeType.Undefined; // shape type to create the geometry for the symbol rendering (big point for font symbol)
        private IField _keyField; //key field problematic to edit
        private string _keyFieldName;
        private string TIPFIELDNAME = "_Tips";
        /// <summary>
        /// Distinct shape types of the added records, in order of first appearance; SetShapeType
        /// keeps duplicates out.
        /// </summary>
        private List<ShapeType> _shapeTypes = new List<ShapeType>();
        private Velroren.Production.Gis.Data.Field _tipField;
        private List<IField> _tipFields;

        private List<IField> _fields;
        /// <summary>
        /// AddGraphic raises it for every non-group graphic, the iconifier included, and
        /// DeleteGraphic lowers it when the removed graphic carries an id; split vertices are never
        /// counted.
        /// </summary>
        private int _count; //  how many feature in the layer
        /// <summary>
        /// True while the extent cached by GraphicLayerUtilities.GetAreaOfInterest is current; it
        /// is passed there by ref and cleared through ValidExtent whenever graphics are added,
        /// removed or moved.
        /// </summary>
        private bool _validExtent;
        public event EventHandler<RecordEventArgs> OnItemSelected;

        public new ESRI.ArcGIS.Client.Geometry.SpatialReference SpatialReference { get { return base.SpatialReference; } set { base.SpatialReference = value; } }

        #region persistable parameters from telemetry
        /// <summary>
        /// When true, graphics are put into _virtualGraphicCollection instead of the layer's own
        /// Graphics collection; set by the constructor that takes virtualLayer or by CacheGraphics.
        /// </summary>
        private bool _cacheGraphics;
        private GetFieldsCallBack _getFields;
        private GetFieldValueCallBack _getFieldValue;
        private ShapeFactoryCallBack _getShape;
        private NextRecordCallBack _nextRecord;
        private ESRI.ArcGIS.Client.Map _esriMap;
        private IField _idField;
        private IField _shapeField;

        private object _parent;
        private string _id;
        private int _zIndex;
        private ICoordinateSystem _crs;
        /// <summary>
        /// Distance between generated split vertices; a value of zero turns splitting off, since
        /// CanSplit, Split and AddSplitIntermediateGraphic all test for it.
        /// </summary>
        private UnitValue _splitUpUnitValue = new UnitValue(Velroren.Production.Gis.Data.Unit.Kilometers, 0d);
        /// <summary>
        /// Upper bound on interpolated vertices per segment, passed to AddSplitIntermediateGraphic.
        /// </summary>
        private int _splitUpMaxItems = 100;
        /// <summary>
        /// Symbol computed for the last added record; AddRecord passes it back into GetSymbol,
        /// which creates a new symbol only when this is null or the renderer is a GraphicRenderer.
        /// </summary>
        private ESRI.ArcGIS.Client.Symbols.Symbol _symbol;
        private ESRI.ArcGIS.Client.Symbols.Symbol _selectionSymbol;
        protected System.Windows.Controls.UserControl _userControl;
        private ILabelGraphicLayer _labelLayer;
        private bool _labelDisplayed;
        private bool _splitUp;
        private ToolBar.ToolBar _toolbar;
        private bool _iconified;
        private MapControlArcGisWpf _wpfMapControl;
        /// <summary>
        /// Record id of the last single click; a second click on the same id before the 400 ms
        /// timer fires is treated as a double click.
        /// </summary>
        private string _dblClickGraphicId;
        private Velroren.Production.Gis.ToolBar.Control _drawLineControl;

        #endregion
        /// <summary>
        /// Ids of the first and second point graphics touched while the AddVertex tool is active;
        /// joined with a space they are given to the AddVertex callback that picks the cursor, and
        /// the tool's unclick event clears them.
        /// </summary>
        private string _firstLinePointId;
        private string _secondLinePointId;

        internal bool _loaded;
        /// <summary>
        /// Set by the preview mouse move while the pointer is within the tolerance of the active
        /// point; MouseLeave then keeps the chosen line end points.
        /// </summary>
        private bool _mouseOverGraphicPoint;
        /// <summary>
        /// Position of the dragged graphic at button press; ProcessEndOfMove uses it to find which
        /// vertex of the parent line was dragged.
        /// </summary>
        private MapPoint _pointMoved;
        /// <summary>
        /// True once the left button is held while moving over a point; ProcessEndOfMove clears it,
        /// which also filters the second button-up of a double click.
        /// </summary>
        private bool _moving;
        /// <summary>
        /// Number of graphics moved in the last drag step: 1 for the active graphic plus one per
        /// other selected point; a click selects only when it stayed at 1 or no drag happened.
        /// </summary>
        private int _movingCount;
        /// <summary>
        /// Count of map move events since the press; the first two are ignored so that the point
        /// starts following only from the third.
        /// </summary>
        private int _moveOccurence;
        /// <summary>
        /// Map position at the previous drag step; each step shifts the selection by the difference
        /// from it.
        /// </summary>
        private MapPoint _previousMove;
        /// <summary>
        /// Clusterer and plain renderer prepared when the set uses a ClusterRenderer;
        /// SetClusterRendering swaps between them depending on how many graphics are in view.
        /// </summary>
        private CustomSymbolClusterer _clusterRendererSaved;
        private ESRI.ArcGIS.Client.IRenderer _rendererSaved;
        /// <summary>
        /// Extent of the last spatial count; UpdateSpatialCount recounts only when the extent
        /// differs or the last count was zero.
        /// </summary>
        private Envelope _countEnvelope;
        private bool _scaledSymbol;
        private Graphic _iconifierGraphic;
        private bool _elevationCaptured;
        /// <summary>
        /// While true, edits do not sample elevation: edited points get _noElevationValue and
        /// validity 0, so a later CaptureElevation samples them. It starts true.
        /// </summary>
        private bool _invalidateElevation = true;
        private double _noElevationValue = double.NaN;
        /// <summary>
        /// Set during CaptureElevation so that shape updates it causes through Edited are not
        /// forced to re-split their lines.
        /// </summary>
        private bool _updatingElevation;
        /// <summary>
        /// Graphic under the pointer, set on MouseEnter and cleared on MouseLeave once the button
        /// is up; the button handlers act on it rather than on their sender.
        /// </summary>
        private Graphic _activeGraphic;
        private bool _iconifiedLabeled;
        private System.Windows.FrameworkElement _mapTip;
        private string _customTipFieldName = "_mapTip";
        /// <summary>
        /// Whether MouseEnter asks the set's map tip callback for content; SetMapTipVisibility
        /// changes it when a callback exists.
        /// </summary>
        private bool _maptipFromCallBackSet = true;
        private Velroren.Production.Gis.Toc.LegendItemCollection _legend;
        /// <summary>
        /// Set while Legend asks the map for the legend, so a call back into Legend during that
        /// request returns null instead of asking again.
        /// </summary>
        private bool _ignoreLegend;
        /// <summary>
        /// Holds the graphics when _cacheGraphics is true; GetGraphics and RemoveGraphic switch to
        /// it in that case.
        /// </summary>
        private GraphicCollection _virtualGraphicCollection = new GraphicCollection();
        private TimeSpan _mapTipDelay = new TimeSpan(0, 0, 0, 100);
        /// <summary>
        /// While this stays true, SetClusterRendering clears its max-resolution test, so clustering
        /// depends on the count alone.
        /// </summary>
        private bool _clusterAtMaxResolution = true;
        private string _iconifierId = "Iconifier";
        private string _splitFieldName = SPLITVERTEX;
        private string ELEVATION = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.ELEVATION;
        /// <summary>
        /// Field descriptor used for the map tip of split vertices; Initialize sets its type to
        /// Float and its name to the elevation attribute name.
        /// </summary>
        private IField _elevationField = new Velroren.Production.Gis.Data.Field();
        /// <summary>
        /// Graphics counted in the last counted extent; -1 until first counted. SetClusterRendering
        /// clusters when this is zero or below, as well as when it exceeds the cluster minimum.
        /// </summary>
        private int _spatialCount = -1;

        /// <summary>
        /// The setter only swaps the reference; event subscriptions and loaded graphics stay with
        /// the previous set, while SetUpWrapperSet rebuilds both.
        /// </summary>
        public Velroren.Production.Gis.Data.WrapperSet WrapperSet
        {
            get
            {
                return _wrapperSet;
            }
            set
            {
                _wrapperSet = value;
            }
        }

        /// <summary>
        /// Leaves the layer without map or set; Initialize must run before any member that touches
        /// _wrapperSet, _map or _toolbar.
        /// </summary>
        public WrapperSetGraphicLayer()
        {

        }
        /// <summary>
        /// Tag and z-index are stored before Initialize because Initialize loads every record, and
        /// AddRecord writes the tag attribute and the z-index while it builds each graphic.
        /// </summary>
        public WrapperSetGraphicLayer
          (
            IMap map,
            Velroren.Production.Gis.Data.WrapperSet wrapperSet,
            SetCollection wrapperSetCollection,
            string tagName,
            string tagValue,
            int zIndex
          )
        {
            _tagValue = tagValue;
            _tagName = tagName;
            _zIndex = zIndex;
            Initialize(map, wrapperSet, wrapperSetCollection);

        }

        /// <summary>
        /// Caching is set before Initialize so that from the first loaded record on, graphics go to
        /// the virtual collection; the z-index stays 0.
        /// </summary>
        public WrapperSetGraphicLayer
          (
            IMap map,
            Velroren.Production.Gis.Data.WrapperSet wrapperSet,
            SetCollection wrapperSetCollection,
            string tagName,
            string tagValue,
            bool virtualLayer
          )
        {
            _cacheGraphics = virtualLayer;
            _tagValue = tagValue;
            _tagName = tagName;
            Initialize(map, wrapperSet, wrapperSetCollection);
        }

        /// <summary>
        /// Records built through this constructor get no tag attribute and a z-index of 0.
        /// </summary>
        public WrapperSetGraphicLayer
          (
            IMap map,
            Velroren.Production.Gis.Data.WrapperSet wrapperSet,
            SetCollection wrapperSetCollection
          )
        {
            Initialize(map, wrapperSet, wrapperSetCollection);
        }

        /// <summary>
        /// The map must be the ArcGisWpf Map class, since it is cast with as and then dereferenced.
        /// _map, _esriMap and the callbacks must be set before SetUpWrapperSet, which loads every
        /// record; the label layer is created before it so SetRenderers can hand over the label
        /// renderer.
        /// </summary>
        protected void Initialize
          (
            IMap map,
            Velroren.Production.Gis.Data.WrapperSet wrapperSet,
            SetCollection wrapperSetCollection
          )
        {
            // Exceptions that MapUtilities.IsIgnorableException accepts are marked handled; the
            // handler removes itself after the first exception it receives.
            Dispatcher.UnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            _map = map;
            _esriMap = (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map).EsriMap;
            _wrapperSet = wrapperSet;
            _getFields = _wrapperSet.FieldsFactory;
            _getFieldValue = _wrapperSet.FieldValueFactory;
            _getShape = _wrapperSet.ShapeFactory;
            _nextRecord = _wrapperSet.NextRecordCallBack;
            _wrapperSetCollection = wrapperSetCollection;
            _userControl = (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map)._mapControl as System.Windows.Controls.UserControl;
            _wpfMapControl = (_map as IMapParts).ParentControl as MapControlArcGisWpf;
            Velroren.Production.Gis.ArcGisWpf.Map.Map geomap = _map as Velroren.Production.Gis.ArcGisWpf.Map.Map;
            _toolbar = geomap.ToolBarPart as Velroren.Production.Gis.ArcGisWpf.ToolBar.ToolBar;
            ((Velroren.Production.Gis.Layer.IBasicLayer)this).Id = wrapperSet.Id;
            _labelDisplayed = wrapperSet.LabelDisplayed;
            // The label renderer field is still null at this point; SetRenderers in
            // SetUpWrapperSet passes the real one to this label layer.
            _labelLayer = new LabelGraphicLayer(map, this, SHAPERECORDID, _labelRenderer);
            _idField = _wrapperSet.IdField;
            // Describes the elevation attribute so split vertices can show it in their map tip.
            _elevationField.Type = FieldType.Float;
            _elevationField.Name = ELEVATION;
            SetUpWrapperSet(wrapperSet);
            // The AddVertex tool's unclick clears the chosen line end points.
            _drawLineControl = ((IToolBar)(_map as Velroren.Production.Gis.ArcGisWpf.Map.Map)._mapControl).GetControl(OperationType.AddVertex.ToString());
            _drawLineControl.OnUnClickEvent += new EventHandler(WrapperSetGraphicLayer_OnUnClickEvent);
            // Each click starts this timer; when it fires the pending click id is dropped, which
            // bounds a double click to 400 ms.
            _timeDblClick.Tick += new EventHandler(DblClickTimer);
            _timeDblClick.Interval = TimeSpan.FromMilliseconds(400);
        }

        /// <summary>
        /// Called when the AddVertex tool is released, so the next line starts without end points.
        /// </summary>
        private void WrapperSetGraphicLayer_OnUnClickEvent(object sender, EventArgs e)
        {
            _firstLinePointId = null;
            _secondLinePointId = null;
        }

        /// <summary>
        /// Each handler is removed before it is added, so repeated calls leave exactly one
        /// subscription per event. Bubble size and value changes and symbol changes rebuild the
        /// current renderer; the set's renderer events, property changes of the set's symbol
        /// renderer and of every per-type label renderer are watched as well.
        /// </summary>
        private void AddRendererChangedEvents(object renderer)
        {
            if (renderer != null)
            {
                Velroren.Production.Gis.Renderer.BubbleRenderer bubbleRenderer = renderer as Velroren.Production.Gis.Renderer.BubbleRenderer;
                if (bubbleRenderer != null)
                {
                    bubbleRenderer.OnMaximumSizeChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMaximumSizeChanged += new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumSizeChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumSizeChanged += new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMaximumValueChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMaximumValueChanged += new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumValueChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumValueChanged += new EventHandler<EventArgs>(RendererChanged);
                }
                // The symbol held by the renderer, as returned by SymbolHelper; only symbols
                // implementing ISymbol report changes here.
                object symbol = Velroren.Production.Gis.Symbol.SymbolHelper.Symbol(renderer);
                Velroren.Production.Gis.Symbol.ISymbol isymbol = symbol as Velroren.Production.Gis.Symbol.ISymbol;
                if (isymbol != null)
                {
                    isymbol.OnSymbolChanged -= new EventHandler<ValueEventArgs<SymbolPropertyType>>(SymbolChanged);
                    isymbol.OnSymbolChanged += new EventHandler<ValueEventArgs<SymbolPropertyType>>(SymbolChanged);
                }
            }
            _wrapperSet.OnRendererChanged -= new EventHandler<RendererEventArgs>(_wrapperSet_OnRendererChanged);
            _wrapperSet.OnRendererChanged += new EventHandler<RendererEventArgs>(_wrapperSet_OnRendererChanged);
            System.ComponentModel.INotifyPropertyChanged inotifypropertychanged = _wrapperSet.SymbolRenderer as System.ComponentModel.INotifyPropertyChanged;
            if (inotifypropertychanged != null)
            {
                inotifypropertychanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
                inotifypropertychanged.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
            }
            foreach (object rend in _labelRendererByType.Values)
            {
                inotifypropertychanged = rend as System.ComponentModel.INotifyPropertyChanged;
                if (inotifypropertychanged != null)
                {
                    inotifypropertychanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_LabelRendererPropertyChanged);
                    inotifypropertychanged.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_LabelRendererPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Mirror of AddRendererChangedEvents, except that on the label side it detaches only from
        /// LabelRenderer and not from the per-type label renderers.
        /// </summary>
        private void RemoveRendererChangedEvents(object renderer)
        {
            if (renderer != null)
            {
                Velroren.Production.Gis.Renderer.BubbleRenderer bubbleRenderer = renderer as Velroren.Production.Gis.Renderer.BubbleRenderer;
                if (bubbleRenderer != null)
                {
                    bubbleRenderer.OnMaximumSizeChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumSizeChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMaximumValueChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumValueChanged -= new EventHandler<EventArgs>(RendererChanged);
                }
                object symbol = Velroren.Production.Gis.Symbol.SymbolHelper.Symbol(renderer);
                Velroren.Production.Gis.Symbol.ISymbol isymbol = symbol as Velroren.Production.Gis.Symbol.ISymbol;
                if (isymbol != null)
                {
                    isymbol.OnSymbolChanged -= new EventHandler<ValueEventArgs<SymbolPropertyType>>(SymbolChanged);
                }
            }
            _wrapperSet.OnRendererChanged -= new EventHandler<RendererEventArgs>(_wrapperSet_OnRendererChanged);
            System.ComponentModel.INotifyPropertyChanged inotifypropertychanged = _wrapperSet.SymbolRenderer as System.ComponentModel.INotifyPropertyChanged;
            if (inotifypropertychanged != null)
            {
                inotifypropertychanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
            }
            inotifypropertychanged = LabelRenderer as System.ComponentModel.INotifyPropertyChanged;
            if (inotifypropertychanged != null)
            {
                inotifypropertychanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_LabelRendererPropertyChanged);
            }
        }

        /// <summary>
        /// Changes reported for the cluster flag are skipped; SetLayerClusterer writes that flag on
        /// each cluster switch. A symbol renderer change rebuilds and refreshes the layer; a label
        /// renderer change goes through the LabelRenderer setter.
        /// </summary>
        private void _wrapperSet_OnRendererChanged(object sender, RendererEventArgs e)
        {
            if (e.PropertyName != Velroren.Production.Gis.Renderer.ClusterRenderer.ISCLUSTER)
            {
                if (e.RendererType == RendererType.Symbol)
                {
                    this.SetSymbolRenderer(e.Renderer);
                    this.Refresh();
                }
                else if (e.RendererType == RendererType.Label)
                {
                    this.LabelRenderer = e.Renderer;
                }
            }
        }

        /// <summary>
        /// A bubble renderer bound changed; rebuilding from the current renderer makes the graphics
        /// pick up the new sizes.
        /// </summary>
        private void RendererChanged(object sender, EventArgs e)
        {
            this.SetSymbolRenderer(_symbolRenderer);
            this.Refresh();
        }

        /// <summary>
        /// A symbol property changed; the renderer is rebuilt so the graphics use the new symbol.
        /// </summary>
        private void SymbolChanged(object sender, ValueEventArgs<SymbolPropertyType> e)
        {
            this.SetSymbolRenderer(_symbolRenderer);
            this.Refresh();
        }

        /// <summary>
        /// Renderers are set first so records get symbols as they load; split settings are read
        /// before AddWrapperSet so loaded lines are split at once; handlers are attached before
        /// loading. A cluster renderer is applied again after loading because the count taken
        /// during SetRenderers ran on an empty layer and was zero.
        /// </summary>
        protected void SetUpWrapperSet(Velroren.Production.Gis.Data.WrapperSet wrapperSet)
        {
            _wrapperSet = wrapperSet;
            object selectionRenderer = wrapperSet.SelectionRenderer;
            // Resets the symbol geometry type to the declared shape type; AddRecord changes it
            // when a font symbol is found.
            _symbolType = _shapeType;
            _scaledSymbol = _wrapperSet.ScaledSymbol;
            SetRenderers(wrapperSet.SymbolRenderer, wrapperSet.LabelRenderer, wrapperSet.SelectionRenderer, wrapperSet.SymbolRenderers, wrapperSet.LabelRenderers, wrapperSet.SelectionRenderers);
            // Graphics are built in the map's spatial reference.
            SpatialReference = _esriMap.SpatialReference;
            _keyField = wrapperSet.KeyField;
            if (_keyField != null)
            {
                _keyFieldName = _keyField.Name;
            }
            _tipFields = wrapperSet.TipFields;
            // Builds the layer map tip from the callback or the set's tip fields, with no extra
            // field.
            AddMapTip();
            SplitupInit();
            SubscribeToSetEvents(wrapperSet);
            SubscribeToMapEvents();
            AddWrapperSet();
            if (wrapperSet.SymbolRenderer != null && wrapperSet.SymbolRenderer is ClusterRenderer)
            {
                this.SetSymbolRenderer(wrapperSet.SymbolRenderer, wrapperSet.SymbolRenderers);
                Refresh();
            }
        }

        /// <summary>
        /// Copies the split settings only; graphics already split are left as they are.
        /// </summary>
        private void SplitupInit()
        {
            _splitUp = _wrapperSet.SplitUp;
            _splitUpUnitValue = _wrapperSet.SplitUpUnitValue;
            _splitUpMaxItems = _wrapperSet.SplitUpMaxItems;
        }

        /// <summary>
        /// adds map tip
        /// </summary>
        private void AddMapTip()
        {
            AddMapTip(new List<IField>());
        }

        /// <summary>
        /// Map tip for one extra field; used for split vertices with the elevation field.
        /// </summary>
        private void AddMapTip(IField newField)
        {
            System.Windows.FrameworkElement mapTip = GetMapTip(newField);
            SetMapTip(mapTip);
        }

        /// <summary>
        /// With a map tip callback the tip binds to _customTipFieldName, which MouseEnter fills
        /// from the callback; otherwise it binds to the given field's name.
        /// </summary>
        private System.Windows.FrameworkElement GetMapTip(IField newField)
        {
            System.Windows.FrameworkElement mapTip = null;
            if (_wrapperSet.MapTipCallBack != null)
            {
                mapTip = MapUtilities.AddMapTip(null, _customTipFieldName);
            }
            else
            {
                mapTip = MapUtilities.AddMapTip(null, newField.Name);
            }
            return mapTip;
        }

        private void AddMapTip(List<IField> newFields)
        {
            System.Windows.FrameworkElement mapTip = GetMapTip(newFields);
            SetMapTip(mapTip);
        }

        /// <summary>
        /// The graphic's own tip is set only while the layer's map tips are visible.
        /// </summary>
        private void SetMapTip(ESRI.ArcGIS.Client.Graphic graphic, System.Windows.FrameworkElement mapTip)
        {
            if (IsMapTipVisible())
            {
                graphic.MapTip = mapTip;
            }
        }

        /// <summary>
        /// The layer tip is also kept in _mapTip so SetMapTipVisibility can show or hide it later.
        /// </summary>
        private void SetMapTip(System.Windows.FrameworkElement mapTip)
        {
            this.MapTip = mapTip;
            _mapTip = mapTip;
        }

        /// <summary>
        /// A callback takes precedence; otherwise the set's tip fields followed by the extra fields
        /// form the tip. Without a callback and without tip fields the result is null and the layer
        /// gets no map tip.
        /// </summary>
        private System.Windows.FrameworkElement GetMapTip(List<IField> newFields)
        {
            System.Windows.FrameworkElement mapTip = null;
            if (_wrapperSet.MapTipCallBack != null)
            {
                mapTip = MapUtilities.AddMapTip(null, _customTipFieldName);
            }
            else if (_tipFields != null && _tipFields.Count > 0)
            {
                _tipField = new Velroren.Production.Gis.Data.Field();
                _tipField.Name = TIPFIELDNAME;
                _tipField.Type = FieldType.Text;

                List<IField> fields = new List<IField>(_tipFields);
                fields.AddRange(newFields);

                mapTip = MapUtilities.AddMapTip(fields);
            }
            return mapTip;
        }

        /// <summary>
        /// Pulls ids from the next-record callback, passing true for the first call and false
        /// afterwards, until it returns null; a callback yielding "a", "b", null adds two records.
        /// An exception stops loading, yet the layer is still marked loaded and the set's extent is
        /// still published.
        /// </summary>
        private void AddWrapperSet()
        {
            _loaded = false;
            try
            {
                if (_nextRecord != null)
                {
                    string id = _nextRecord(_wrapperSet, true);
                    while (id != null)
                    {
                        AddRecord(id);
                        id = _nextRecord(_wrapperSet, false);
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // From here on, add and delete events also refresh the set's extent.
            _loaded = true;
            _wrapperSet.RaisePropertyEvent(new ValueEventArgs<string>(WrapperSet.PROPERTY_LOADED));
            _wrapperSet.Extent = GeometryFactory.Extent(Extent);
        }

        /// <summary>
        /// Split-up on or off acts only on a real change; turning it off removes the groups and
        /// clears the elevation flag. A new interval re-splits only when Compare of the old and new
        /// value returns false and split-up is on. A display-label change is forwarded to the map.
        /// </summary>
        private void _wrapperSet_OnPropertyChanged(object sender, ValueEventArgs<string> e)
        {
            if (e.Value == WrapperSet.PROPERTY_SPLITUPINIT)
            {
                SplitupInit();
            }
            else if (e.Value == WrapperSet.PROPERTY_SPLITUP)
            {
                if (_splitUp != _wrapperSet.SplitUp)
                {
                    _splitUp = _wrapperSet.SplitUp;
                    if (_wrapperSet.SplitUp)
                    {
                        Split();
                    }
                    else
                    {
                        UnSplit();
                        SetHasElevation(false);
                    }
                }
            }
            else if (e.Value == WrapperSet.PROPERTY_SPLITUPUNITVALUE)
            {
                bool canSplit = _splitUpUnitValue.Compare(_wrapperSet.SplitUpUnitValue);
                _splitUpUnitValue = _wrapperSet.SplitUpUnitValue;
                if (!canSplit && _splitUp)
                {
                    Split();
                }
            }
            else if (e.Value == WrapperSet.PROPERTY_SPLITUPMAXITEMS)
            {
                _splitUpMaxItems = _wrapperSet.SplitUpMaxItems;
            }
            else if (e.Value == WrapperSet.PROPERTY_DISPLAYLABEL)
            {
                (_map as Map.Map).SetLabelDisplayed(this, _wrapperSet.LabelDisplayed);
            }
        }

        /// <summary>
        /// True when the split interval is non-zero; an interval of 0.5 gives true, 0 gives false.
        /// </summary>
        private bool CanSplit()
        {
            bool flag = System.Convert.ToDouble(_splitUpUnitValue.Value) != 0;
            return flag;
        }

        /// <summary>
        /// Two passes over polylines, and over polygons only while split-up is on: the first
        /// removes existing groups, the second cuts each graphic again. The first error shows its
        /// message, removes every group and stops. On success each rebuilt group is reported to the
        /// set, then elevation is captured through the toolbar when elevation is known and sampling
        /// is enabled.
        /// </summary>
        private void Split()
        {
            if (!(System.Convert.ToDouble(_splitUpUnitValue.Value) != 0))
            {
                return;
            }
            try
            {
                _map.SetMousePointerWait();
                //
                // remove previously created groups
                // 
                List<string> groupIds = new List<string>();
                foreach (ESRI.ArcGIS.Client.Graphic graphic in _graphicsByShape.Keys)
                {
                    if (graphic.Geometry != null)
                    {
                        if (_splitUp && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polygon || graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polyline)
                        {
                            // Groups are keyed by the value of the id field on the record graphic.
                            string recordId = MapUtilities.GetValue(graphic, _idField.Name) as string;
                            RemoveGraphicGroup(recordId);
                        }
                    }
                }
                foreach (ESRI.ArcGIS.Client.Graphic graphic in _graphicsByShape.Keys)
                {
                    if (graphic.Geometry != null)
                    {
                        if (_splitUp && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polygon || graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polyline)
                        {
                            string recordId = MapUtilities.GetValue(graphic, _idField.Name) as string;
                            IShape shape = null;
                            if (graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polygon)
                            {
                                shape = GeometryFactory.InternalPolygon(graphic.Geometry as ESRI.ArcGIS.Client.Geometry.Polygon);
                            }
                            if (graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polyline)
                            {
                                shape = GeometryFactory.InternalPolyline(graphic.Geometry as ESRI.ArcGIS.Client.Geometry.Polyline, true);
                            }
                            int zindex = _zIndex;
                            string errorMessage = null;
                            bool error;
                            // notify is false here; the edits of all groups are reported together
                            // by SplitEdit after the loop.
                            Split(recordId, graphic, zindex, shape, _map.Crs, false, out error, out errorMessage);
                            if (error)
                            {
                                MapUtilities.ShowException(null, errorMessage, false);
                                UnSplit();
                                return;
                            }
                            groupIds.Add(recordId);
                        }
                    }
                }
                SplitEdit(groupIds);
                if (this.HasElevation() && !_invalidateElevation)
                {
                    _toolbar.CaptureElevation();
                }
            }
            catch (System.Exception)
            {
                // The wait cursor is reset in finally as well, and the exception is not rethrown,
                // so a failed split leaves partly rebuilt groups without a message.
                _map.UnSetMousePointerWait();
            }
            finally
            {
                _map.UnSetMousePointerWait();
            }
        }

        /// <summary>
        /// Runs SplitEdit on a BackgroundWorker thread; the completion handler does nothing.
        /// </summary>
        private void SplitEditBackground(List<string> ids)
        {
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundEditLocations_DoWork);
            bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundEditLocations_RunWorkerCompleted);
            bw.RunWorkerAsync(ids);
        }

        void backgroundEditLocations_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            SplitEdit(e.Argument as List<string>);
        }

        void backgroundEditLocations_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Reports the rebuilt shape of each listed group to the set, one Edited call per group.
        /// </summary>
        private void SplitEdit(List<string> groupIds)
        {
            foreach (string groupId in groupIds)
            {
                SplitEditNotify(groupId);
            }
        }

        /// <summary>
        /// Reports the line rebuilt from the group's current vertices as the new value of the shape
        /// field; an id without a group yields an empty line.
        /// </summary>
        private void SplitEditNotify(string groupId)
        {
            IShape shape = GetSplitShape(groupId);
            FieldValue fieldValue = new FieldValue(_shapeField, shape);
            _wrapperSet.Edited(groupId, fieldValue);
        }

        /// <summary>
        /// Removes split vertices with all set to false, so vertices typed intermediate stay, then
        /// reports each group's remaining shape.
        /// </summary>
        private void UnSplit()
        {
            try
            {
                _map.SetMousePointerWait();
                RemoveGraphicGroups(false);
            }
            catch (System.Exception)
            {
                _map.UnSetMousePointerWait();
            }
            finally
            {
                _map.UnSetMousePointerWait();
            }
        }

        /// <summary>
        /// Runs on every pointer move over the map. It only acts while the active graphic is a
        /// point: away from it, the AddVertex cursor is reset; near it, the flag is set and the
        /// cursor is chosen from the end point ids picked so far.
        /// </summary>
        private void _esriMap_DrawlinePreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _mouseOverGraphicPoint = false;
            if (_activeGraphic == null || !(_activeGraphic.Geometry is MapPoint))
            {
                return;
            }
            System.Windows.Point screenPosition;
            // The world position is converted to a map point for the distance test against the
            // active point, with a tolerance of 20.
            IPoint worldPosition = (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map).MousePosition(out screenPosition);
            MapPoint mapPoint = GeometryFactory.Point(worldPosition);
            if (!GraphicLayerUtilities.IsCloseToPoint(_esriMap, _activeGraphic.Geometry as MapPoint, mapPoint, 20))
            {
                OperationType operationType = _toolbar.GetCurrentToolOperationType();
                if (operationType == OperationType.AddVertex)
                {
                    SetDrawLineCursor(null);
                }
                return;
            }
            _mouseOverGraphicPoint = true;
            if (_firstLinePointId == null)
            {
                return;
            }
            string ids = _firstLinePointId;
            if (_secondLinePointId != null)
            {
                ids = _firstLinePointId + " " + _secondLinePointId;
            }
            this.SetDrawLineCursor(ids);
        }

        /// <summary>
        /// The AddVertex callback returns the cursor through its out parameter as a WPF Cursor or
        /// as a Bitmap, which CursorHelper converts; any other value leaves the cursor unchanged.
        /// The toolbar cursor in use is saved first.
        /// </summary>
        private void SetDrawLineCursor(string ids)
        {
            CanExecuteOperationCallback callback = (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map)._canExecuteOperation[OperationType.AddVertex];
            if (callback == null)
            {
                return;
            }
            object cursor = null;
            callback(OperationType.AddVertex, ids, out cursor);
            System.Windows.Input.Cursor wpfCursor = cursor as System.Windows.Input.Cursor;
            if (wpfCursor == null)
            {
                System.Drawing.Bitmap bitmap = cursor as System.Drawing.Bitmap;
                if (bitmap != null)
                {
                    wpfCursor = CursorHelper.CreateCursor(bitmap);
                }
            }
            if (wpfCursor != null)
            {
                _initialDrawLineCursor = _toolbar.GetCursor();
                _toolbar.SetCursor(wpfCursor);
            }
        }

        /// <summary>
        /// Toolbar cursor that was in use before SetDrawLineCursor last replaced it.
        /// </summary>
        System.Windows.Input.Cursor _initialDrawLineCursor;

        /// <summary>
        /// The leave handler is attached on every enter and detaches itself on leave. Nothing
        /// happens while another drag is held (unless the tool is AddVertex), while this is not the
        /// selected layer, or while a zoom or pan tool is active. Otherwise the graphic becomes the
        /// active one and its map tip is shown.
        /// </summary>
        private void graphic_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ESRI.ArcGIS.Client.Graphic graphic = sender as ESRI.ArcGIS.Client.Graphic;
            graphic.MouseLeave -= new System.Windows.Input.MouseEventHandler(graphic_MouseLeave);
            graphic.MouseLeave += new System.Windows.Input.MouseEventHandler(graphic_MouseLeave);
            // True while the left mouse button is held.
            bool keyPressed = e.LeftButton == System.Windows.Input.MouseButtonState.Pressed;
            OperationType operationType = _toolbar.GetCurrentToolOperationType();
            if (_activeGraphic != null && _moving)
            {
                if (keyPressed && operationType != OperationType.AddVertex)
                {
                    return;
                }
            }
            if (_activeGraphic == null)
            {
                if (keyPressed && operationType != OperationType.AddVertex)
                {
                    return;
                }
            }
            Velroren.Production.Gis.ArcGisWpf.Map.Map map = _map as Velroren.Production.Gis.ArcGisWpf.Map.Map;
            if (map.SelectedLayerName != ID)
            {
                return;
            }
            if (operationType == OperationType.ZoomIn || operationType == OperationType.ZoomOut || operationType == OperationType.Pan)
            {
                return;
            }
            OperationSubType operationSubType = _toolbar.GetCurrentToolOperationSubType();
            GraphicLayerUtilities.SetMapTipVisibility(_activeGraphic, System.Windows.Visibility.Visible);
            // With AddVertex, the first point touched becomes the first end point and a different
            // later point becomes the second; touching the first point again changes nothing.
            if (operationType == OperationType.AddVertex)
            {
                if (graphic.Geometry != null && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
                {
                    string pointId = MapUtilities.GetValue(graphic, SHAPERECORDID) as string;
                    CanExecuteOperationCallback callback = (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map)._canExecuteOperation[OperationType.AddVertex];
                    if (_firstLinePointId == null)
                    {
                        _firstLinePointId = pointId;
                        string ids = _firstLinePointId;
                        this.SetDrawLineCursor(ids);
                    }
                    else
                    {
                        if (pointId != _firstLinePointId)
                        {
                            _secondLinePointId = pointId;
                            string ids = _firstLinePointId + " " + _secondLinePointId;
                            this.SetDrawLineCursor(ids);
                        }
                    }
                }
            }
            _activeGraphic = graphic;
            GraphicLayerUtilities.ShowMapTip(this, _activeGraphic, true);
            // Entering a graphic without a button-held edit ends any drag state.
            if (!IsEditMove(keyPressed))
            {
                StopMove();
            }
            if (IsHighlightable(keyPressed))
            {
                if (_activeGraphic.Geometry is MapPoint && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    GraphicLayerUtilities.ShowMapTip(this, _activeGraphic, false);
                }
            }
            // A string from the map tip callback goes into the custom tip attribute the layer tip
            // is bound to; a Bitmap becomes an image tip on this graphic alone. Nothing is asked
            // after SetMapTipVisibility(false).
            if (_wrapperSet.MapTipCallBack != null)
            {
                if (_maptipFromCallBackSet)
                {
                    string recordId = MapUtilities.GetValue(graphic, SHAPERECORDID) as string;
                    object value = _wrapperSet.MapTipCallBack(recordId);
                    if (value is string)
                    {
                        string description = (string)value;
                        MapUtilities.SetValue(graphic, _customTipFieldName, description);
                    }
                    else
                    {
                        System.Drawing.Bitmap bmp = value as System.Drawing.Bitmap;
                        if (bmp != null)
                        {
                            System.Windows.FrameworkElement imageMapTip = MapUtilities.AddImageMapTip(bmp);
                            SetMapTip(graphic, imageMapTip);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cursor is reset only when the button is up, so a drag keeps its cursor. Under
        /// AddVertex, end points are kept while the pointer is still near the point; otherwise the
        /// second is dropped, and the first is dropped too if it is this point and the button is
        /// up. The active graphic is cleared only when the button is up, so a drag continues past
        /// the graphic's edge.
        /// </summary>
        private void graphic_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            bool keyPressed = e.LeftButton == System.Windows.Input.MouseButtonState.Pressed;
            ESRI.ArcGIS.Client.Graphic graphic = (ESRI.ArcGIS.Client.Graphic)sender;
            graphic.MouseLeave -= new System.Windows.Input.MouseEventHandler(graphic_MouseLeave);
            if (!keyPressed)
            {
                _toolbar.SetCursor(null);
            }
            GraphicLayerUtilities.SetMapTipVisibility(_activeGraphic, System.Windows.Visibility.Collapsed);
            if (_activeGraphic == null)
            {
                return;
            }
            OperationType operationType = _toolbar.GetCurrentToolOperationType();
            if (operationType == OperationType.AddVertex)
            {
                string pointId = MapUtilities.GetValue(_activeGraphic, SHAPERECORDID) as string;
                if (_mouseOverGraphicPoint)
                {
                    return;
                }
                _secondLinePointId = null;
                if (_firstLinePointId == pointId)
                {
                    if (!keyPressed)
                    {
                        _firstLinePointId = null;
                    }
                }
            }
            // While a point is being dragged its map tip stays; in every other highlightable case
            // the highlight symbol is removed.
            if (IsHighlightable(keyPressed))
            {
                if (_activeGraphic != null)
                {
                    if (_activeGraphic.Geometry is MapPoint)
                    {
                        if (_moving)
                        {
                            if (!IsEditMove(keyPressed))
                            {
                                GraphicLayerUtilities.ShowMapTip(this, _activeGraphic, true);
                            }
                        }
                        else
                        {
                            UnSetHighLightGraphic(_activeGraphic);
                        }
                    }
                    else
                    {
                        UnSetHighLightGraphic(_activeGraphic);
                    }
                }
            }
            bool isSelect2 = IsSelect();
            if (!keyPressed)
            {
                _activeGraphic = null;
            }
        }

        /// <summary>
        /// Resets drag state so the next drag again ignores its first two move events.
        /// </summary>
        private void StopMove()
        {
            _moving = false;
            _moveOccurence = 0;
        }

        /// <summary>
        /// True when a select-type tool may run on this layer and the left button is held.
        /// </summary>
        private bool IsEditMove(bool keyPressed)
        {
            OperationSubType operationSubType = _toolbar.GetCurrentToolOperationSubType();
            bool editMove = IsSelect() && keyPressed;
            return editMove;
        }

        /// <summary>
        /// Asks the map control whether the operation may run on this layer.
        /// </summary>
        private bool CanExecuteOperation(OperationType operationType)
        {
            return ((_map as Velroren.Production.Gis.ArcGisWpf.Map.Map)._mapControl as IMapLayers).CanExecuteOperation(operationType, this);
        }

        /// <summary>
        /// True only for the Select, AddFeature and RemoveFeature functional tools, and only when
        /// the map control allows them on this layer.
        /// </summary>
        private bool IsSelect()
        {
            OperationType operationType = _toolbar.GetCurrentToolFunctionalOperationType();
            bool tool = operationType == OperationType.Select || operationType == OperationType.AddFeature || operationType == OperationType.RemoveFeature;
            bool isSelect = CanExecuteOperation(operationType);
            if (tool)
            {
                return isSelect;
            }
            return false;
        }

        System.Windows.Threading.DispatcherTimer _timeDblClick = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Fires once, 400 ms after a click, and ends the double-click window.
        /// </summary>
        private void DblClickTimer(object sender, EventArgs args)
        {
            _dblClickGraphicId = null;
            _timeDblClick.Stop();
        }

        /// <summary>
        /// Acts only on the selected layer. The button-up handler is attached to the active
        /// graphic, removed first so it is never attached twice. Split vertices of any type other
        /// than intermediate leave the press unhandled here; for an editable point, the start
        /// position is recorded and map move and button-up handlers are attached.
        /// </summary>
        private void graphic_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if ((_map as Velroren.Production.Gis.ArcGisWpf.Map.Map).SelectedLayerName != ID)
            {
                return;
            }
            if (_activeGraphic != null)
            {
                _activeGraphic.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonUp);
                _activeGraphic.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonUp);
            }
            if (_activeGraphic != null)
            {
                GraphicLayerUtilities.ShowMapTip(this, _activeGraphic, false);
                // Absent on record graphics, so they continue to the edit and select steps below.
                string splitVertex = (string)MapUtilities.GetValue(_activeGraphic, SPLITVERTEX);
                if (splitVertex != null && splitVertex != PointType.intermediate.ToString())
                {
                    e.Handled = false;
                    return;
                }
            }

            bool keyPressed = e.LeftButton == System.Windows.Input.MouseButtonState.Pressed;
            if (IsEditMove(keyPressed) && _activeGraphic != null)
            {
                if (_activeGraphic.Geometry is MapPoint)
                {
                    ((System.Windows.UIElement)_esriMap).MouseMove -= new System.Windows.Input.MouseEventHandler(_esriMap_MouseMove);
                    MapPoint mapPoint = (MapPoint)_activeGraphic.Geometry;
                    double x = mapPoint.X;
                    double y = mapPoint.Y;
                    // Two copies of the start position: one keeps the press position, the other
                    // advances with each drag step.
                    _pointMoved = new MapPoint(x, y, mapPoint.SpatialReference);
                    _previousMove = new MapPoint(x, y, mapPoint.SpatialReference);
                    ((System.Windows.UIElement)_esriMap).MouseMove += new System.Windows.Input.MouseEventHandler(_esriMap_MouseMove);
                    ((System.Windows.UIElement)_esriMap).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(_esriMap_MouseLeftButtonUp);
                }
                OperationType focOp = _toolbar.GetCurrentToolFunctionalOperationType();
                // The press is marked handled unless the functional tool is Remove or Edit, which
                // leaves those tools free to handle it too.
                e.Handled = focOp != OperationType.Remove && focOp != OperationType.Edit;
                return;
            }
            if (IsSelect() && _activeGraphic != null)
            {
                ((System.Windows.UIElement)_esriMap).MouseMove -= new System.Windows.Input.MouseEventHandler(_esriMap_MouseMove);
                if (_activeGraphic != null && _activeGraphic.Selected)
                {
                    GraphicLayerUtilities.ShowMapTip(this, _activeGraphic, false);
                    MapPoint mapPoint = _activeGraphic.Geometry as MapPoint;
                    double x = mapPoint.X;
                    double y = mapPoint.Y;
                    _pointMoved = new MapPoint(x, y, mapPoint.SpatialReference);
                    _previousMove = new MapPoint(x, y, mapPoint.SpatialReference);
                    ((System.Windows.UIElement)_esriMap).MouseMove += new System.Windows.Input.MouseEventHandler(_esriMap_MouseMove);
                    ((System.Windows.UIElement)_esriMap).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(_esriMap_MouseLeftButtonUp);
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// A held left button over a point starts the drag state that button-up and MouseLeave
        /// consult.
        /// </summary>
        private void graphic_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ESRI.ArcGIS.Client.Graphic graphic = (ESRI.ArcGIS.Client.Graphic)sender;
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed && (graphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint))
            {
                _moving = true;
            }
        }

        /// <summary>
        /// The iconifier graphic is never selected; other graphics are selected through
        /// GraphicLayerUtilities using the toolbar's tool usage.
        /// </summary>
        private void SelectActiveGraphic()
        {
            if (_activeGraphic != null)
            {
                object iconifier = MapUtilities.GetValue(_activeGraphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.ICONIFIER);
                if (iconifier != null && ((bool)iconifier == true))
                {
                    return;
                }
                List<ESRI.ArcGIS.Client.Graphic> graphics = new List<ESRI.ArcGIS.Client.Graphic>();
                graphics.Add(_activeGraphic);
                ControlToolUsage controlToolUsage = _toolbar.GetToolUsage();
                GraphicLayerUtilities.SelectGraphics(this, graphics, controlToolUsage);
            }
        }

        /// <summary>
        /// IsEditMove needs the button held while the last step needs it released, so the result is
        /// true only for the Add, Invert and Replace subtypes with the button up.
        /// </summary>
        private bool IsHighlightable(bool keyPressed)
        {
            OperationSubType operationSubType = _toolbar.GetCurrentToolOperationSubType();
            bool editMove = IsEditMove(keyPressed);
            editMove = editMove || (operationSubType == OperationSubType.Add || operationSubType == OperationSubType.Invert || operationSubType == OperationSubType.Replace);
            editMove = editMove && !keyPressed;
            return editMove;
        }

        /// <summary>
        /// Attached at press time. Holding left Ctrl suspends the drag. From the third move on, the
        /// active point jumps to the pointer and, when it is selected, every other selected point
        /// and polyline is shifted by the same step: previous (100,200) and pointer (103,198) give
        /// dx 3 and dy -2.
        /// </summary>
        private void _esriMap_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            bool keyPressed = e.LeftButton == System.Windows.Input.MouseButtonState.Pressed;
            if (keyPressed && _toolbar.KeyDown != System.Windows.Input.Key.LeftCtrl && IsEditMove(keyPressed))
            {
                if (_activeGraphic != null && _activeGraphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
                {
                    if (_previousMove == null)
                    {
                        return;
                    }
                    _moving = true;
                    _moveOccurence++;
                    if (_moveOccurence <= 2)
                    {
                        return;
                    }
                    // Restarted each step, so after the loop it holds the number of graphics moved
                    // in this step.
                    _movingCount = 1;
                    System.Windows.Point screenPosition = e.GetPosition(_wpfMapControl.BaseMap);
                    ESRI.ArcGIS.Client.Geometry.MapPoint mp = _esriMap.ScreenToMap(screenPosition);
                    _activeGraphic.Geometry = mp;
                    double dx = mp.X - _previousMove.X;
                    double dy = mp.Y - _previousMove.Y;
                    _previousMove = mp;
                    string activeRecordId = MapUtilities.GetValue(_activeGraphic, SHAPERECORDID) as string;
                    if (_activeGraphic.Selected)
                    {
                        foreach (string recordId in _graphicsByRecordId.Keys)
                        {
                            if (recordId == activeRecordId)
                            {
                                continue;
                            }
                            ESRI.ArcGIS.Client.Graphic graphic = _graphicsByRecordId[recordId];
                            if (graphic.Geometry != null && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint && graphic.Selected || graphic == _activeGraphic)
                            {
                                GeometryFactory.Shift(graphic.Geometry, dx, dy);
                                _movingCount++;
                            }
                            else if (graphic.Geometry != null && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polyline && graphic.Selected)
                            {
                                string graphicRecordId = (string)MapUtilities.GetValue(graphic, SHAPERECORDID);
                                // Split lines are moved through their vertex graphics and then
                                // rebuilt from them, so line and vertices stay together; lines
                                // without a group are shifted directly.
                                if (_splitGraphicsByRecordId.ContainsKey(graphicRecordId))
                                {
                                    foreach (ESRI.ArcGIS.Client.Graphic subGraphic in _splitGraphicsByRecordId[graphicRecordId])
                                    {
                                        GeometryFactory.Shift(subGraphic.Geometry, dx, dy);
                                    }
                                    PolyLine shape = GetSplitShape(graphicRecordId) as PolyLine;
                                    ESRI.ArcGIS.Client.Geometry.Polyline newPolyline = GeometryFactory.Polyline(shape);
                                    graphic.Geometry = newPolyline;
                                }
                                else
                                {
                                    ESRI.ArcGIS.Client.Geometry.Polyline polyline = graphic.Geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
                                    GeometryFactory.Shift(polyline, dx, dy);
                                }
                            }
                        }
                    }
                }
                // Handled for every held edit move, so the map does not pan during a drag.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Asks the label layer to redraw the label of one record.
        /// </summary>
        private void UpdateLabel(string id)
        {
            if (_labelLayer != null)
            {
                _labelLayer.UpdateLabel(id);
            }
        }

        /// <summary>
        /// Double-click detection covers graphics that are not split vertices: the same id clicked
        /// again within 400 ms raises the map double-click event and stops. A drag that went past
        /// its first move is finished; a click selects the active graphic when nothing was dragged
        /// or only the active graphic moved.
        /// </summary>
        private void graphic_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            string recordId = MapUtilities.GetValue(_activeGraphic, _idField.Name) as string;
            string splitVertex = (string)MapUtilities.GetValue(_activeGraphic, SPLITVERTEX);
            if (splitVertex == null)
            {
                // double click
                if (_dblClickGraphicId == recordId)
                {
                    _dblClickGraphicId = null;
                    _timeDblClick.Stop();
                    if (recordId == null)
                    {
                        recordId = MapUtilities.GetValue(_activeGraphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.PARENTID) as string; // split graphic
                    }
                    (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map).RaiseMapDoubleClickEvent(new ValueEventArgs<string>(recordId));
                    e.Handled = true;
                    return;
                }
                _dblClickGraphicId = recordId;
                _timeDblClick.Start();
            }
            // Read before ProcessEndOfMove clears the drag flag, so the selection test below still
            // sees that a drag happened.
            bool hadMove = _moving;
            if (IsSelect() && _moving)
            {
                if (_moveOccurence > 1)
                {
                    ProcessEndOfMove(e);
                }
            }
            // click
            if (IsSelect())
            {
                if (!hadMove || _movingCount <= 1)
                {
                    SelectActiveGraphic();
                }
            }
        }

        /// <summary>
        /// Finishes a point drag; when its guard passes, it detaches itself before
        /// ProcessEndOfMove.
        /// </summary>
        private void _esriMap_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            bool keyPressed = e.LeftButton == System.Windows.Input.MouseButtonState.Pressed;
            if (IsEditMove(keyPressed))
            {
                if (_activeGraphic != null && _activeGraphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint && _moving)
                {
                    ((System.Windows.UIElement)_esriMap).MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(_esriMap_MouseLeftButtonUp);
                    ProcessEndOfMove(e);
                }
            }
        }

        /// <summary>
        /// Writes the result of a drag back to the set. A record point takes the release position,
        /// and every other selected point its shifted position; selected split lines are rebuilt
        /// from their vertices. A dragged split vertex rewrites the matching vertex of its parent
        /// line. All edits go out through Edited after the geometry is updated, then labels are
        /// redrawn.
        /// </summary>
        private void ProcessEndOfMove(System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (!_moving)
            { // to filter sequel to a double click
                return;
            }
            _moving = false;

            ((System.Windows.UIElement)_esriMap).MouseMove -= new System.Windows.Input.MouseEventHandler(_esriMap_MouseMove);
            if (_activeGraphic == null && e != null)
            {
                return;
            }
            _map.SetMousePointerWait();
            Dictionary<string, FieldValue> fieldValueByRecordId = new Dictionary<string, FieldValue>();
            System.Windows.Point screenPosition = e.GetPosition(_wpfMapControl.BaseMap);
            ESRI.ArcGIS.Client.Geometry.MapPoint mp = _esriMap.ScreenToMap(screenPosition);
            // A graphic moved, so the cached extent is dropped; the setter also removes the
            // iconifier graphic.
            ValidExtent = false;
            if (_activeGraphic != null)
            {
                UnSetHighLightGraphic(_activeGraphic);
                _activeGraphic.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonUp);
            }
            string parentId = null;
            // A split vertex has no value in the id field, which is how the two paths below are
            // told apart.
            string activeRecordId = MapUtilities.GetValue(_activeGraphic, _idField.Name) as string;
            if (activeRecordId == null)
            {
                parentId = MapUtilities.GetValue(_activeGraphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.PARENTID) as string;
            }
            Point point = new Point(mp.X, mp.Y, GeometryFactory.CoordinateSystem(mp.SpatialReference));

            if (parentId == null)
            {
                // not split vertex
                if (activeRecordId == null)
                {
                    return;
                }
                FieldValue fieldValue = new FieldValue(_shapeField, point);
                // When elevation is known, the new point either gets a sampled value or, with
                // sampling disabled, _noElevationValue and validity 0 so a later CaptureElevation
                // revisits it.
                if (HasElevation())
                {
                    List<ESRI.ArcGIS.Client.Graphic> graphics = new List<ESRI.ArcGIS.Client.Graphic>();
                    graphics.Add(_activeGraphic);
                    if (!_invalidateElevation)
                    {
                        Dictionary<string, List<Point>> locationByRecordId = MapUtilities.CaptureElevation(_esriMap, graphics, SHAPERECORDID, ELEVATION, _map.DisplayZUnit);
                        // Only one graphic was passed, so the first key is that graphic's record.
                        string elevationRecordId = System.Linq.Enumerable.First(locationByRecordId.Keys);
                        point.Z = locationByRecordId[elevationRecordId][0].Z;
                    }
                    else
                    {
                        point.Z = _noElevationValue;
                        SetElevationValidity(_activeGraphic, 0);
                    }
                    fieldValue = new FieldValue(_shapeField, point);
                }
                fieldValueByRecordId.Add(activeRecordId, fieldValue);
                foreach (string graphicRecordId in _graphicsByRecordId.Keys)
                {
                    ESRI.ArcGIS.Client.Graphic graphic = _graphicsByRecordId[graphicRecordId];
                    if (graphic.Geometry != null && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint && graphic.Selected)
                    {
                        ESRI.ArcGIS.Client.Geometry.MapPoint removedMapPoint = (ESRI.ArcGIS.Client.Geometry.MapPoint)graphic.Geometry;
                        point = new Point(removedMapPoint.X, removedMapPoint.Y, GeometryFactory.CoordinateSystem(removedMapPoint.SpatialReference));
                        FieldValue fieldv = new FieldValue(_shapeField, point);
                        if (HasElevation())
                        {
                            if (!_invalidateElevation)
                            {
                                List<ESRI.ArcGIS.Client.Graphic> graphicsInGroup = new List<ESRI.ArcGIS.Client.Graphic>();
                                graphicsInGroup.Add(graphic);
                                Dictionary<string, List<Point>> elevationByRecordId = MapUtilities.CaptureElevation(_esriMap, graphicsInGroup, SHAPERECORDID, ELEVATION, _map.DisplayZUnit);
                                string graphicGroupId = System.Linq.Enumerable.First(elevationByRecordId.Keys);
                                point.Z = elevationByRecordId[graphicGroupId][0].Z;
                            }
                            else
                            {
                                point.Z = _noElevationValue;
                                SetElevationValidity(graphic, 0);
                            }
                            fieldv = new FieldValue(_shapeField, point);
                        }
                        // The active graphic's entry, added above with the pointer position, takes
                        // precedence over the one this loop would build.
                        if (!fieldValueByRecordId.ContainsKey(graphicRecordId))
                        {
                            fieldValueByRecordId.Add(graphicRecordId, fieldv);
                        }
                    }
                    else if (graphic.Geometry != null && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polyline && graphic.Selected)
                    {
                        string recordIdOfSplitedGraphic = (string)MapUtilities.GetValue(graphic, SHAPERECORDID);
                        PolyLine shapeInGroup = GetSplitShape(recordIdOfSplitedGraphic) as PolyLine;
                        UpdateGeometryDependent(recordIdOfSplitedGraphic, graphic, true, shapeInGroup, true);
                    }
                }
            }
            else
            {
                // split vertex
                if (HasElevation())
                {
                    // Elevation is sampled for the whole group keyed by record id; with sampling
                    // disabled only the moved vertex is marked invalid.
                    if (!_invalidateElevation)
                    {
                        MapUtilities.CaptureElevation(_esriMap, _splitGraphicsByRecordId[parentId], SHAPERECORDID, ELEVATION, _map.DisplayZUnit);
                    }
                    else
                    {
                        MapUtilities.SetValue(_activeGraphic, ELEVATION, _noElevationValue);
                        SetElevationValidity(_activeGraphic, 0);
                    }
                }
                // Parent (0,0),(10,0),(20,0) pressed at (9.5,0.2) and released at (11,5): the
                // closest vertex is index 1, giving (0,0),(11,5),(20,0).
                ESRI.ArcGIS.Client.Graphic graphicSelected = _graphicsByRecordId[parentId];
                ESRI.ArcGIS.Client.Geometry.Polyline pl = graphicSelected.Geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
                // The closest vertex is searched in the first path only, using the position at
                // press time. The write loop below keeps every path.
                int row = 0;
                bool foundPoint = false;
                IPoint refPoint = GeometryFactory.InternalPoint(_pointMoved);
                int closestPosition = 0;
                foreach (ESRI.ArcGIS.Client.Geometry.PointCollection part in pl.Paths)
                {
                    List<IShape> points = new List<IShape>();
                    foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mpOnLine in (System.Collections.ObjectModel.Collection<ESRI.ArcGIS.Client.Geometry.MapPoint>)part)
                    {
                        points.Add(GeometryFactory.InternalPoint(mpOnLine));
                        row++;
                    }
                    Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetClosest(points, refPoint, ref closestPosition);
                    break;
                } // part
                ESRI.ArcGIS.Client.Geometry.Polyline pl2 = new ESRI.ArcGIS.Client.Geometry.Polyline();
                row = 0;
                foreach (ESRI.ArcGIS.Client.Geometry.PointCollection part in pl.Paths)
                {
                    ESRI.ArcGIS.Client.Geometry.PointCollection currentPart = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                    foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mpOnLine in (System.Collections.ObjectModel.Collection<ESRI.ArcGIS.Client.Geometry.MapPoint>)part)
                    {
                        if (closestPosition == row)
                        {
                            // the moved vertex takes the new position
                            currentPart.Add(mp);
                            foundPoint = true;
                        }
                        else
                        {
                            currentPart.Add(mpOnLine);
                        }
                        row++;
                    }
                    pl2.Paths.Add(currentPart);
                } // part
                PolyLine shapeInGroup = GeometryFactory.InternalPolyline(pl2, true, double.NaN);
                graphicSelected.Geometry = pl2;
                // With force true and split-up on, this cuts the new line again, replacing the
                // group that held the dragged vertex.
                UpdateGeometryDependent(parentId, graphicSelected, true, shapeInGroup, true);
                if (!foundPoint)
                {
                    RemoveGraphicGroup(activeRecordId);
                    SetGraphicGeometry(parentId, graphicSelected, _zIndex, shapeInGroup, ELEVATION);
                    return;
                }
                // The shape reported to the set is rebuilt from the new group, so it carries the
                // new vertices rather than the dragged one.
                shapeInGroup = GetSplitShape(parentId) as PolyLine;
                FieldValue splitFieldValue = new FieldValue(_shapeField, shapeInGroup);
                fieldValueByRecordId.Add(parentId, splitFieldValue);
            }
            if (e != null)
            {
                e.Handled = false;
            }
            GraphicLayerUtilities.ShowMapTip(this, _activeGraphic, true);
            foreach (string recordId in fieldValueByRecordId.Keys)
            {
                _wrapperSet.Edited(recordId, fieldValueByRecordId[recordId]);
            }
            if (_labelLayer != null)
            {
                (_labelLayer as LabelGraphicLayer).Label(true);
            }
            _map.UnSetMousePointerWait();
        }
        /// <summary>
        /// ELEVATIONVALID holds 1 once CaptureElevation has sampled a graphic; 0 or no value makes
        /// CaptureElevation sample it again.
        /// </summary>
        private void SetElevationValidity(ESRI.ArcGIS.Client.Graphic graphic, int valid)
        {
            if (graphic.Geometry is ESRI.ArcGIS.Client.Geometry.Polyline && valid == 0)
            {
                string name = (string)MapUtilities.GetValue(graphic, "Name");
            }
            MapUtilities.SetValue(graphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.ELEVATIONVALID, valid);
        }

        #region events

        /// <summary>
        /// The set's extent is refreshed only after loading, since AddWrapperSet publishes it once
        /// at the end.
        /// </summary>
        private void _wrapperSet_OnRecordDeleted(object sender, RecordEventArgs e)
        {
            DeleteGraphic(e.Id);
            if (_loaded)
            {
                _wrapperSet.Extent = GeometryFactory.Extent(Extent);
            }
        }

        /// <summary>
        /// Same rule as for deletion: during loading the extent is published once by AddWrapperSet.
        /// </summary>
        private void _wrapperSet_OnRecordAdded(object sender, RecordEventArgs e)
        {
            AddRecord(e.Id);
            if (_loaded)
            {
                _wrapperSet.Extent = GeometryFactory.Extent(Extent);
            }
        }

        /// <summary>
        /// A selection made in the set is mirrored on the graphic, and the layer's SelectGraphics
        /// raises the selection event on the set again.
        /// </summary>
        private void _wrapperSet_OnRecordSelected(object sender, RecordEventArgs e)
        {
            SelectRecord(e.Id, true);
        }

        private void _wrapperSet_OnRecordUnSelected(object sender, RecordEventArgs e)
        {
            SelectRecord(e.Id, false);
        }

        private void _wrapperSet_OnRecordHighlighted(object sender, RecordEventArgs e)
        {
            HighlightRecord(e.Id, true);
        }

        private void _wrapperSet_OnRecordUnHighlighted(object sender, RecordEventArgs e)
        {
            HighlightRecord(e.Id, false);
        }

        /// <summary>
        /// Get finds only shown graphics, so hidden or unknown ids are ignored.
        /// </summary>
        private void SelectRecord(string id, bool on)
        {
            ESRI.ArcGIS.Client.Graphic graphic = Get(id);
            if (graphic != null)
            {
                List<ESRI.ArcGIS.Client.Graphic> graphics;
                if (on)
                {
                    graphics = new List<ESRI.ArcGIS.Client.Graphic>();
                    graphics.Add(graphic);
                    (this as ISelectableGraphicLayer).SelectGraphics(graphics, false);
                }
                else
                {
                    List<ESRI.ArcGIS.Client.Graphic> graphicsToReSelect = new List<ESRI.ArcGIS.Client.Graphic>();
                    graphicsToReSelect.Add(graphic);
                    (this as ISelectableGraphicLayer).UnSelectGraphics(graphicsToReSelect);
                }
            }
        }

        /// <summary>
        /// Hidden or unknown ids are ignored; with a draw callback only the highlight attribute
        /// changes.
        /// </summary>
        private void HighlightRecord(string id, bool on)
        {
            ESRI.ArcGIS.Client.Graphic graphic = Get(id);
            if (graphic != null)
            {
                if (on)
                {
                    SetHighLightGraphic(graphic);
                }
                else
                {
                    UnSetHighLightGraphic(graphic);
                }
            }
        }

        /// <summary>
        /// Tag carries the record id and Value the requested visibility; a Value that is not a bool
        /// throws at the cast.
        /// </summary>
        private void _wrapperSet_OnRecordVisibilityChanged(object sender, ValueEventArgs<object> e)
        {
            string id = e.Tag;
            bool makeVisible = (bool)e.Value;
            SetVisibility(id, makeVisible);
        }
        #endregion
        #region other protected methods
        /// <summary>
        /// Dispatcher.Invoke runs the update on the user control's thread and blocks the caller
        /// until it is done, so set events from worker threads reach graphics only on the UI
        /// thread.
        /// </summary>
        protected void SetGraphic(string id, List<IField> fields)
        {
            _userControl.Dispatcher.Invoke(new Action<string, List<IField>>(SetGraphicInUI), System.Windows.Threading.DispatcherPriority.Normal, new object[] { id, fields });
        }

        private void SetGraphic(string id, FieldValue fieldValue)
        {
            _userControl.Dispatcher.Invoke(new Action<string, FieldValue>(SetGraphicInUI), System.Windows.Threading.DispatcherPriority.Normal, new object[] { id, fieldValue });
        }

        /// <summary>
        /// A null field list means every field, as returned by the fields callback for that record.
        /// </summary>
        protected void SetGraphicInUI(string id, List<IField> fields)
        {
            if (fields == null)
            {
                SetGraphicAttributes(id);
            }
            else
            {
                SetGraphicAttributes(id, fields);
            }
        }

        protected void SetGraphicInUI(string id, FieldValue fieldValue)
        {
            if (fieldValue != null)
            {
                SetGraphicAttributes(id, fieldValue);
            }
        }

        /// <summary>
        /// Updates one attribute of a shown record; unknown ids are ignored, unlike the list
        /// overload, which adds the record. A shape value also updates split state, forced unless
        /// CaptureElevation is running.
        /// </summary>
        private void SetGraphicAttributes(string id, FieldValue fieldValue)
        {
            lock (_locker1)
            {
                if (_graphicsByRecordId.ContainsKey(id))
                {
                    ESRI.ArcGIS.Client.Graphic graphic = _graphicsByRecordId[id];
                    bool updateGeometry = false;
                    SetGraphicAttribute(graphic, fieldValue.Field, fieldValue.Value, out updateGeometry);
                    if (fieldValue.Field.Type == FieldType.Shape)
                    {
                        bool force = !_updatingElevation;
                        UpdateGeometryDependent(id, graphic, updateGeometry, fieldValue.Value, force);
                    }
                }
            }
        }
        /// <summary>
        /// An unknown id is added through AddRecord first, and the update stops if the record
        /// yields no graphic. Each field's value is read again through the field value callback
        /// rather than taken from the event.
        /// </summary>
        protected void SetGraphicAttributes(string id, List<IField> fields)
        {
            if (id == null)
            {
                return;
            }
            lock (_locker2)
            {
                if (!Has(id))
                {
                    ESRI.ArcGIS.Client.Graphic g1 = AddRecord(id) as ESRI.ArcGIS.Client.Graphic;
                    if (g1 == null)
                    {
                        return;
                    }
                }
                ESRI.ArcGIS.Client.Graphic graphic = _graphicsByRecordId[id];
                bool updateGeometry = false;
                foreach (IField field in fields)
                {
                    object value = _getFieldValue(id, field);
                    SetGraphicAttribute(graphic, field, value, out updateGeometry);
                    if (field.Type == FieldType.Shape)
                    {
                        bool force = !_updatingElevation;
                        UpdateGeometryDependent(id, graphic, updateGeometry, value, force);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the geometry changed and the value is a PolyLine. With split-up on, the
        /// line is cut again when forced or when the interval changed since its last cut, then
        /// elevation is sampled and reported, or the line is marked for capture. With split-up off,
        /// geometry and any vertex group are rebuilt and reported. The returned shape is null on
        /// every path.
        /// </summary>
        private IShape UpdateGeometryDependent(string id, ESRI.ArcGIS.Client.Graphic graphic, bool updateGeometry, object value, bool force)
        {
            IShape shape = null;
            if (updateGeometry)
            {
                if (_splitUp)
                {
                    if (value is PolyLine)
                    {
                        bool splitNecessary = force || IsNecessaryToSplit(id);
                        if (splitNecessary)
                        {
                            // for a start does not split the polygon
                            RemoveGraphicGroup(id);
                            bool error;
                            string errorMessage = null;
                            List<ESRI.ArcGIS.Client.Graphic> graphics = Split(id, graphic, _zIndex, value as IShape, _map.Crs, true, out error, out errorMessage);
                            if (error)
                            {
                                MapUtilities.ShowException(null, errorMessage, false);
                            }
                            else
                            {
                                if (this.HasElevation())
                                {
                                    if (!_invalidateElevation)
                                    {
                                        _map.SetMousePointerWait();
                                        // Elevation is keyed by parent id because the sampled
                                        // graphics are the new vertices of this one line.
                                        Dictionary<string, List<Point>> locationByRecordId = MapUtilities.CaptureElevation(_esriMap, graphics, PARENTID, ELEVATION, _map.DisplayZUnit);
                                        if (locationByRecordId != null && locationByRecordId.Count > 0)
                                        {
                                            List<string> groupIds = new List<string>();
                                            groupIds.Add(id);
                                            SplitEdit(groupIds);
                                        }
                                        _map.UnSetMousePointerWait();
                                    }
                                    else
                                    {
                                        this.SetElevationValidity(graphic, 0);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (value is PolyLine)
                {
                    if (this.HasElevation())
                    {
                        _map.SetMousePointerWait();
                        RemoveGraphicGroup(id);
                        ESRI.ArcGIS.Client.Graphic mapGraphic = _graphicsByRecordId[id];
                        SetGraphicGeometry(id, mapGraphic, _zIndex, (PolyLine)value, ELEVATION);
                        if (_splitGraphicsByRecordId.ContainsKey(id) && !_invalidateElevation)
                        {
                            MapUtilities.CaptureElevation(_esriMap, _splitGraphicsByRecordId[id], PARENTID, ELEVATION, _map.DisplayZUnit);
                        }
                        _map.UnSetMousePointerWait();
                    }
                    else
                    {
                        _map.SetMousePointerWait();
                        ESRI.ArcGIS.Client.Graphic mapGraphic = _graphicsByRecordId[id];
                        SetGraphicGeometry(id, mapGraphic, _zIndex, (PolyLine)value, ELEVATION);
                        _map.UnSetMousePointerWait();
                    }
                    SplitEditNotify(id);
                }
            }
            return shape;
        }

        /// <summary>
        /// True when the record has no group yet, or when Compare of the current interval and the
        /// one stored for the group returns false.
        /// </summary>
        private bool IsNecessaryToSplit(string id)
        {
            bool splitNecessary = true;
            UnitValue unitValue = null;
            if (_splitUnitByRecordId.ContainsKey(id))
            {
                unitValue = _splitUnitByRecordId[id];
                splitNecessary = !_splitUpUnitValue.Compare(unitValue);
            }
            return splitNecessary;
        }

        /// <summary>
        /// Builds a line from the group's vertex graphics in stored order: position from the
        /// geometry, value of the elevation attribute, type parsed from SPLITVERTEX, id from
        /// SHAPERECORDID. An unknown group gives an empty line without an id. ValidZ of the result
        /// is taken from the last vertex read.
        /// </summary>
        private IShape GetSplitShape(string groupId)
        {
            PolyLine shape = new PolyLine();
            bool hasZ = false;
            if (_splitGraphicsByRecordId.ContainsKey(groupId))
            {
                shape.Id = groupId;
                foreach (ESRI.ArcGIS.Client.Graphic graphic in _splitGraphicsByRecordId[groupId])
                {
                    ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = (graphic.Geometry as ESRI.ArcGIS.Client.Geometry.MapPoint);
                    Point point = GeometryFactory.InternalPoint(mapPoint);
                    double elevation = System.Convert.ToDouble(MapUtilities.GetValue(graphic, ELEVATION));
                    point.Z = elevation;
                    hasZ = point.ValidZ;
                    string pointType = (string)MapUtilities.GetValue(graphic, SPLITVERTEX);
                    // Every vertex must carry a valid type name; Enum.Parse throws otherwise.
                    PointType type = (PointType)Enum.Parse(typeof(PointType), pointType);
                    point.Type = type;
                    // to filter the intermediate points
                    point.M = 1;
                    if (type == PointType.start || point.Type == PointType.end)
                    {
                        point.M = 0;
                    }
                    string recordId = MapUtilities.GetValue(graphic, SHAPERECORDID) as string;
                    point.Id = recordId;
                    shape.AddPoint(point);
                }
            }
            shape.ValidZ = hasZ;
            return shape;
        }

        /// <summary>
        /// MapUtilities.SetValue reports whether the attribute was written; when it was not, the
        /// code stays UPDATEATTRIBUTE and updateGeometry stays false. A bubble size field
        /// recomputes the symbol; the shape field replaces the geometry.
        /// </summary>
        private int SetGraphicAttribute(ESRI.ArcGIS.Client.Graphic graphic, IField field, object value, out bool updateGeometry)
        {
            updateGeometry = false;
            int ret = UPDATEATTRIBUTE;
            bool set = MapUtilities.SetValue(graphic, field.Name, value);
            if (set)
            {
                if (_symbolRenderer is Velroren.Production.Gis.Renderer.BubbleRenderer && ((Velroren.Production.Gis.Renderer.BubbleRenderer)_symbolRenderer).SizeField.Name == field.Name)
                {
                    ret = UPDATESYMBOL;
                    // The layer renderer must be a CustomBubbleRenderer here; a different renderer
                    // makes the as-cast null and the call throws.
                    ESRI.ArcGIS.Client.Symbols.SimpleMarkerSymbol symbol = (base.Renderer as CustomBubbleRenderer).GetSymbol(graphic) as ESRI.ArcGIS.Client.Symbols.SimpleMarkerSymbol;
                    graphic.Symbol = symbol;
                }
                else if (field.Type == FieldType.Shape)
                {
                    ret = UPDATEGEOMETRY;
                    ESRI.ArcGIS.Client.Geometry.Geometry geometry = GetGeometry(value, _map.Crs);
                    graphic.Geometry = geometry;
                    if (graphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
                    {
                        // For point geometry the value is cast to Point and its Z copied into the
                        // elevation attribute, but only when the graphic already has that
                        // attribute.
                        if (MapUtilities.HasFieldName(graphic, ELEVATION))
                        {
                            Point point = (Point)value;
                            MapUtilities.SetValue(graphic, ELEVATION, point.Z);
                        }
                    }
                }
            }
            if ((ret == UPDATESYMBOL || ret == UPDATEGEOMETRY))
            {
                updateGeometry = true;
            }
            return ret;
        }

        /// <summary>
        /// Refreshes every field of the record, as listed by the fields callback.
        /// </summary>
        private void SetGraphicAttributes(string recordId)
        {
            SetGraphicAttributes(recordId, _getFields(recordId));
        }

        /// <summary>
        /// Field names are matched to the shape field or to the fields loaded with the first
        /// record; unknown names are dropped. A name list, even an empty one, goes through
        /// SetGraphic, which adds the record if needed; without names a single FieldValue is
        /// applied; with neither nothing happens.
        /// </summary>
        private void HandleSetEvent(object sender, RecordEventArgs e)
        {
            string id = e.Id;
            List<string> fieldNames = e.FieldNames;
            List<IField> fields = null;
            if (fieldNames != null)
            {
                fields = new List<IField>();
                foreach (string fieldName in e.FieldNames)
                {
                    if (_shapeField != null && fieldName == _shapeField.Name)
                    {
                        fields.Add(_shapeField);
                    }
                    else
                    {
                        IField field = _fields != null ? _fields.Find(f => f.Name == fieldName) : null;
                        if (field != null)
                        {
                            fields.Add(field);
                        }
                    }
                }
                SetGraphic(id, fields);
            }
            else if (e.FieldValue != null)
            {
                SetGraphic(id, e.FieldValue);
            }
        }

        private void HandleDeleteEvent(object sender, RecordEventArgs e)
        {
            DeleteGraphic(e.Id);
        }

        /// <summary>
        /// Any renderer type other than Symbol or Label is treated as the selection renderer.
        /// </summary>
        private void HandleRendererEvent(object sender, RendererEventArgs e)
        {
            if (e.RendererType == RendererType.Symbol)
            {
                SymbolRenderer = e.Renderer;
            }
            else if (e.RendererType == RendererType.Label)
            {
                LabelRenderer = e.Renderer;
            }
            else
            {
                SelectionRenderer = e.Renderer;
            }
        }

        /// <summary>
        /// Hiding keeps the graphic in the hidden dictionary and removes it through DeleteGraphic,
        /// which also lowers the count and drops its split group and shape entry. Showing adds back
        /// only the record graphic. Unknown ids are ignored.
        /// </summary>
        private void SetVisibility(string id, bool makeVisible)
        {
            if (Has(id))
            {
                ESRI.ArcGIS.Client.Graphic graphic = Get(id);
                bool isVisible = IsVisible(id);
                if (makeVisible)
                {
                    if (!isVisible && _hiddenGraphicsByRecordId.ContainsKey(id))
                    {
                        graphic = _hiddenGraphicsByRecordId[id];
                        if (graphic != null)
                        {
                            AddGraphic(graphic, id);
                        }
                        _hiddenGraphicsByRecordId.Remove(id);
                    }
                }
                else
                {
                    if (isVisible)
                    {
                        if (!_hiddenGraphicsByRecordId.ContainsKey(id))
                        {
                            _hiddenGraphicsByRecordId.Add(id, graphic);
                        }
                        DeleteGraphic(id);
                    }
                }
            }
        }

        private bool IsVisible(string id)
        {
            return (!_hiddenGraphicsByRecordId.ContainsKey(id));
        }

        /// <summary>
        /// A known id returns its existing graphic, or null when it is hidden. A new record gets
        /// its id attribute, its shape from the factory, its field values and symbol, is added to
        /// the layer and cut when split-up applies; no factory, a null shape or a field type clash
        /// returns null without adding anything.
        /// </summary>
        private object AddRecord(string id)
        {
            ESRI.ArcGIS.Client.Graphic graphic = null;
            bool bIdExists = false;
            bool shapeFieldExists = false;
            if (Has(id))
            {
                graphic = Get(id);
            }
            else
            {
                int graphicZIndex = _zIndex;
                // Fields are read once, from the first record added, and reused for every later
                // record.
                if (_fields == null)
                {
                    if (_getFields != null)
                    {
                        _fields = _getFields(id);
                    }
                    else
                    {
                        _fields = new List<IField>();
                    }
                }
                ValidExtent = false;
                graphic = new ESRI.ArcGIS.Client.Graphic();
                MapUtilities.SetValue(graphic, SHAPERECORDID, id);
                if (_getShape == null)
                {
                    MapUtilities.ShowException(null, "Shape factory missing", false);
                    return null;
                }
                IShape shape = _getShape(id);
                if (shape == null)
                {
                    return null;
                }
                if (shape is Point)
                {
                    // A point whose Z is above 0 switches the layer's elevation flag on.
                    if (((Point)shape).Z > 0)
                    {
                        this.SetHasElevation(true);
                    }
                }
                SetGraphicGeometry(id, graphic, graphicZIndex, shape, ELEVATION);
                ShapeType shapeType = Velroren.Production.Gis.ArcGisWpf.Data.TypeFactory.ShapeType(graphic.Geometry);
                SetShapeType(shapeType);
                _wrapperSet.Crs = _map.Crs;

                foreach (Velroren.Production.Gis.Data.Field field in _fields)
                {
                    if (field.Type != FieldType.Shape)
                    {
                        if (_getFields != null)
                        {
                            object value = _getFieldValue(id, field);
                            if (MapUtilities.HasFieldName(graphic, field.Name))
                            {
                                // When the graphic already holds the attribute, its type must
                                // match the field's; otherwise the record is rejected with a
                                // message.
                                FieldType graphicFieldType = TypeFactory.FieldType(MapUtilities.GetValue(graphic, field.Name));
                                if (field.Type != graphicFieldType)
                                {
                                    string errorMessage = "AddFeature --> Type of field " + field.Name + " does not match " + field.Type;
                                    MapUtilities.ShowException(null, errorMessage, true);
                                    return null;
                                }
                            }
                            MapUtilities.SetValue(graphic, field.Name, value);
                        }
                        else
                        {
                            MapUtilities.ShowException(null, "Field value factory missing", false);
                        }
                    }
                    else
                    {
                        shapeFieldExists = true;
                    }
                }
                ShapeType symbolShapeType = ShapeType.Undefined;
                ESRI.ArcGIS.Client.Symbols.Symbol symbol = GetSymbol(graphic, _symbolRenderer, _symbol, out symbolShapeType);
                ShapeType longSymbolShapeType = ShapeType.Undefined;
                GetSymbol(graphic, _symbolRenderer, null, out longSymbolShapeType);
                _symbol = symbol;
                if (symbolShapeType != ShapeType.Undefined)
                {
                    _symbolType = symbolShapeType;
                }
                // A font symbol is drawn on the boundary geometry built for its size instead of on
                // the point itself.
                if (_symbolType == ShapeType.Font)
                {
                    double size = SymbolFactory.GetSize(_symbol);
                    ESRI.ArcGIS.Client.Map map = (_map as Map.Map).EsriMap;
                    ESRI.ArcGIS.Client.Geometry.Geometry boundary = GeometryFactory.GetBoundary(map, shape, size);
                    graphic.Geometry = boundary;
                }
                if (TagValue != null && TagName != null)
                {
                    MapUtilities.SetValue(graphic, TagName, TagValue);
                }
                // bIdExists stays false here, so the id field is written on every new graphic.
                if (!bIdExists)
                {
                    MapUtilities.SetValue(graphic, _idField.Name, id);
                }

                // Created once, when no field of type Shape was listed; later shape edits use it
                // as their field.
                if ((!shapeFieldExists) && _shapeField == null)
                {
                    _shapeField = new Velroren.Production.Gis.Data.Field();
                    _shapeField.Name = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SHAPE;
                    _shapeField.Type = FieldType.Shape;
                }

                GraphicLayerUtilities.StoreSymbol(graphic);
                graphic.Selected = false;
                AddGraphic(graphic, id);
                Add(graphic, shape);
                if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsLine(shapeType) || Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsPolygon(shapeType))
                {
                    // Lines and polygons are cut only when split-up is on and the interval differs
                    // from the one stored for the record; the new group is then reported to the
                    // set.
                    if (_splitUp && IsNecessaryToSplit(id))
                    {
                        string errorMessage = null;
                        bool iserror;
                        RemoveGraphicGroup(id);
                        Split(id, graphic, graphicZIndex, shape, _map.Crs, true, out iserror, out errorMessage);
                        List<string> groupIds = new List<string>();
                        groupIds.Add(id);
                        SplitEdit(groupIds);
                    }
                }
            }
            return graphic;
        }

        /// <summary>
        /// When the layer has an ESRI renderer, that renderer picks the graphic's symbol. Otherwise
        /// a symbol is created from the set's renderer only when there is no current symbol or the
        /// renderer is a GraphicRenderer, and null is returned in the other cases. A font symbol is
        /// unwrapped and reported as the Font type.
        /// </summary>
        private ESRI.ArcGIS.Client.Symbols.Symbol GetSymbol(ESRI.ArcGIS.Client.Graphic graphic, object symbolRenderer, ESRI.ArcGIS.Client.Symbols.Symbol currentSymbol, out ShapeType symbolType)
        {
            symbolType = ShapeType.Undefined;
            ESRI.ArcGIS.Client.Symbols.Symbol symbol = null;
            if (this.Renderer == null)
            {
                if (currentSymbol == null || symbolRenderer is GraphicRenderer)
                {
                    object symbolObject = SymbolFactory.CreateRendererSymbol(symbolRenderer);
                    CustomFontSymbol customFontSymbol = symbolObject as CustomFontSymbol;
                    if (customFontSymbol != null)
                    {
                        symbolObject = customFontSymbol.Symbol;
                        symbolType = ShapeType.Font;
                    }
                    symbol = symbolObject as ESRI.ArcGIS.Client.Symbols.Symbol;
                }
            }
            else
            {
                symbol = this.Renderer.GetSymbol(graphic);
            }
            return symbol;
        }

        /// <summary>
        /// Lines and polygons go through the vertex-aware path, which can rebuild split groups;
        /// every other shape is set directly.
        /// </summary>
        private void SetGraphicGeometry(string id, ESRI.ArcGIS.Client.Graphic graphic, int graphicZIndex, IShape shape, string elevationFieldName)
        {
            if (shape is PolyLine || shape is Velroren.Production.Gis.Shape.Polygon)
            {
                SetVerticesGraphicGeometry(id, graphic, graphicZIndex, shape, _map.Crs, elevationFieldName);
            }
            else
            {
                GraphicLayerUtilities.SetGraphicGeometry(graphic, graphicZIndex, shape, _map.Crs, elevationFieldName);
            }
        }

        /// <summary>
        /// Lines are built with PolylineVertices using the crs argument, and the vertex list it
        /// returns is discarded; other values use GeometryFactory.Create with the map's coordinate
        /// system.
        /// </summary>
        private ESRI.ArcGIS.Client.Geometry.Geometry GetGeometry(object value, CoordinateSystem crs)
        {
            ESRI.ArcGIS.Client.Geometry.Geometry geometry = null;
            PolyLine shp = value as PolyLine;
            if (shp == null)
            {
                geometry = GeometryFactory.Create(value, _map.Crs);
            }
            else
            {
                List<Point> pts = new List<Point>();
                bool bIsStart;
                bool bIsEnd;
                geometry = GeometryFactory.PolylineVertices(shp, crs, out pts, out bIsStart, out bIsEnd);
            }
            return geometry;
        }

        /// <summary>
        /// A shape's ZLevel above 0 replaces the given z-index, and vertices go one level higher so
        /// they draw above the line. Only lines produce new geometry. When the factory reports
        /// start or end markers, the group is rebuilt with one vertex per returned point, typed by
        /// its Type, with positions 0, 1, 2 and so on.
        /// </summary>
        internal void SetVerticesGraphicGeometry(string id, ESRI.ArcGIS.Client.Graphic graphic, int graphicZIndex, IShape shape, Velroren.Production.Gis.Data.CoordinateSystem crs, string elevationFieldName)
        {
            if (shape.ZLevel > 0)
            {
                graphicZIndex = shape.ZLevel;
            }
            int zindex = graphicZIndex + 1;
            ShapeType shapeType = shape.ShapeType;
            ESRI.ArcGIS.Client.Geometry.Geometry geometry = null;
            List<Point> points = new List<Point>();
            bool bIsStart = false;
            bool bIsEnd = false;
            if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsLine(shapeType))
            {
                PolyLine polyline = (PolyLine)shape;
                ESRI.ArcGIS.Client.Geometry.Polyline geometryPolyline = GeometryFactory.PolylineVertices(polyline, crs, out points, out bIsStart, out bIsEnd);
                geometry = geometryPolyline;
            }
            if (geometry != null)
            {
                graphic.Geometry = geometry;
            }
            if (graphicZIndex > 0)
            {
                graphic.SetZIndex(graphicZIndex);
            }
            int position = 0;
            if (bIsStart || bIsEnd)
            {
                RemoveGraphicGroup(id);
                foreach (Point point in points)
                {
                    AddSplitGraphic(id, point, point.Type.ToString(), zindex, 0, position);
                    position++;
                }
            }
        }

        /// <summary>
        /// Keeps first-seen order, which the ShapeType property relies on.
        /// </summary>
        private void SetShapeType(ShapeType shapeType)
        {
            if (!_shapeTypes.Contains(shapeType))
            {
                _shapeTypes.Add(shapeType);
            }
        }

        /// <summary>
        /// The set's splittable callback can veto a record, giving null with no error. The existing
        /// group is removed, vertices are generated one z level above the line, a null list sets
        /// the error with its message, and notify reports the new group. The parent is then marked
        /// for elevation capture.
        /// </summary>
        private List<ESRI.ArcGIS.Client.Graphic> Split(string id, ESRI.ArcGIS.Client.Graphic graphic, int graphicZIndex, IShape shape, CoordinateSystem crs, bool notify, out bool error, out string errorMessage)
        {
            bool splittable = true;
            error = false;
            errorMessage = null;
            if (_wrapperSet.SplittableCallBack != null)
            {
                splittable = _wrapperSet.SplittableCallBack(id);
            }
            if (!splittable)
            {
                return null;
            }
            ShapeType shapeType = shape.ShapeType;
            IPointCollection pointCollection = null;
            if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsLine(shapeType))
            {
                PolyLine shp = (PolyLine)shape;
                pointCollection = shp.GetPoints();
            }
            else if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsPolygon(shapeType))
            {
                Velroren.Production.Gis.Shape.Polygon shp = (Velroren.Production.Gis.Shape.Polygon)shape;
                pointCollection = shp.GetPoints();
            }
            Unit mapUnit = _map.Unit;
            RemoveGraphicGroup(id, true); // remove other existing groups
            int mainTopLayer = graphicZIndex;
            if (shape.ZLevel > 0)
            {
                mainTopLayer = shape.ZLevel;
            }
            int topLayer = mainTopLayer + 1;
            List<ESRI.ArcGIS.Client.Graphic> graphics = AddSplitIntermediateGraphic(id, pointCollection, topLayer, _splitUpUnitValue, mapUnit, _splitUpMaxItems, out errorMessage);
            if (graphics == null)
            {
                error = true;
            }
            else
            {
                if (notify)
                {
                    SplitEditNotify(id);
                }
            }
            ESRI.ArcGIS.Client.Graphic g = _graphicsByRecordId[id];
            object retrievedElevationValidity = MapUtilities.GetValue(g, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.ELEVATIONVALID);
            SetElevationValidity(g, 0);
            return graphics;
        }

        /// <summary>
        /// Adds a record graphic, which is indexed by id and counted.
        /// </summary>
        private void AddGraphic(ESRI.ArcGIS.Client.Graphic graphic, string recordId)
        {
            AddGraphic(graphic, recordId, false, null);
        }

        /// <summary>
        /// Record graphics are indexed by id and counted; group graphics are appended to their
        /// group and the current interval is stored for that group. Both go into the drawn or the
        /// virtual collection and get mouse handlers. A repeated record id throws in
        /// Dictionary.Add.
        /// </summary>
        private void AddGraphic(ESRI.ArcGIS.Client.Graphic graphic, string recordId, bool group, string groupId)
        {
            if (!_cacheGraphics)
            {
                base.Graphics.Add(graphic);
            }
            else
            {
                _virtualGraphicCollection.Add(graphic);
            }

            if (!group)
            {
                _graphicsByRecordId.Add(recordId, graphic);
            }
            if (group)
            {
                List<ESRI.ArcGIS.Client.Graphic> graphics;
                if (!_splitGraphicsByRecordId.ContainsKey(groupId))
                {
                    graphics = new List<ESRI.ArcGIS.Client.Graphic>();
                }
                else
                {
                    graphics = _splitGraphicsByRecordId[groupId];
                }
                graphics.Add(graphic);
                _splitGraphicsByRecordId[groupId] = graphics;
                _splitUnitByRecordId[groupId] = new UnitValue(_splitUpUnitValue.Unit, _splitUpUnitValue.Value);
            }
            SubscribeToGraphicEvents(graphic);
            if (!group)
            {
                _count++;
            }
        }

        /// <summary>
        /// Creates one vertex graphic of a group; group "L7" at position 3 gives id "L7_3". It
        /// carries the parent id, vertex type, distance, position and the point's Z, plus a map tip
        /// for the elevation field.
        /// </summary>
        ESRI.ArcGIS.Client.Graphic AddSplitGraphic(string groupId, IPoint point, string pointTypeString, int zIndex, double cumulatedDistance, int position)
        {
            ESRI.ArcGIS.Client.Graphic graphic = new ESRI.ArcGIS.Client.Graphic();
            graphic.SetZIndex(zIndex);
            ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = GeometryFactory.Point(point, _map.Crs);
            graphic.Geometry = mapPoint;
            MapUtilities.SetValue(graphic, PARENTID, groupId);
            string recordId = groupId + "_" + System.Convert.ToString(position);
            MapUtilities.SetValue(graphic, SHAPERECORDID, recordId);
            MapUtilities.SetValue(graphic, SPLITVERTEX, pointTypeString);
            MapUtilities.SetValue(graphic, SPLITDISTANCE, cumulatedDistance);
            MapUtilities.SetValue(graphic, SPLITPOSITION, position);
            MapUtilities.SetValue(graphic, ELEVATION, point.Z);
            this.SetMapTip(graphic, this.GetMapTip(_elevationField));
            AddGraphic(graphic, recordId, true, groupId);
            return graphic;
        }

        /// <summary>
        /// Walks the points typed start, intermediate or end, or both points of a two-point
        /// collection. It emits a start vertex, then for each segment evenly spaced regular
        /// vertices at the interval, converted to map units, followed by an intermediate vertex at
        /// each interior point and a final vertex at the last. Interval 4 on (0,0) to (10,0) gives
        /// (0,0), (4,0), (8,0) and an end vertex at (10,0).
        /// </summary>
        public List<ESRI.ArcGIS.Client.Graphic> AddSplitIntermediateGraphic(string id, IPointCollection pointCollection, int zIndex, UnitValue unitValue, Unit mapUnit, int maxIntervalPoints, out string errorMessage)
        {
            double distance = System.Convert.ToDouble(unitValue.Value);
            Unit unit = unitValue.Unit;
            List<ESRI.ArcGIS.Client.Graphic> retGraphics = new List<ESRI.ArcGIS.Client.Graphic>();
            errorMessage = null;
            // An interval of zero gives an empty list, which callers do not treat as an error.
            if (distance == 0)
            {
                return retGraphics;
            }
            pointCollection.Reset();

            ESRI.ArcGIS.Client.Graphic graphic;
            double cumulatedDistance = 0d;
            int counter = 0;
            IPoint previousPoint = null;
            IPoint newPoint = null;
            IPoint currentPoint = null;
            distance = Velroren.Production.Gis.Utilities.Units.Convert(distance, unit, mapUnit);
            double splittedPointPosition = 0d;
            double intermediatePointPosition = 0d;
            int pos = 0;
            int pos2 = 0;
            bool foundPosition = false;
            bool excessiveIntermediatePoint = false;
            int nbrPoints = 0;
            int counter2 = 1;
            // A two-point collection is taken as start and end whatever its point types; longer
            // collections count only start, intermediate and end points.
            if (pointCollection.Count == 2)
            {
                nbrPoints = pointCollection.Count;
            }
            else
            {
                pointCollection.Reset();
                foreach (Point point in pointCollection)
                {
                    if (point.Type == PointType.start || point.Type == PointType.end || point.Type == PointType.intermediate)
                    {
                        nbrPoints++;
                    }
                }
            }
            pointCollection.Reset();
            foreach (Point point in pointCollection)
            {
                if (pointCollection.Count == 2)
                {
                    if (pos2 == 0)
                    {
                        point.Type = PointType.start;
                    }
                    else
                    {
                        point.Type = PointType.end;
                    }
                }
                if (point.Type == PointType.start || point.Type == PointType.end || point.Type == PointType.intermediate)
                {
                    currentPoint = (IPoint)point;
                    currentPoint.M = 0;
                    double pointDistance = 0;
                    if (pos2 == 0)
                    {
                        graphic = AddSplitGraphic(id, currentPoint, PointType.start.ToString(), zIndex, 0, pos);
                        retGraphics.Add(graphic);
                        pos++;
                    }
                    else
                    {
                        counter = 0;
                        pointDistance = Velroren.Production.Gis.Utilities.GeneralMapUtilities.Distance(previousPoint, currentPoint);
                        cumulatedDistance = cumulatedDistance + pointDistance;
                        splittedPointPosition = splittedPointPosition + distance;
                        intermediatePointPosition = intermediatePointPosition + distance;
                        if (!excessiveIntermediatePoint)
                        {
                            // Interpolates linearly between the previous and the current point,
                            // one vertex per interval, while the running offset stays inside the
                            // segment.
                            while (intermediatePointPosition < pointDistance)
                            {
                                foundPosition = true;
                                newPoint = currentPoint.Clone() as IPoint;
                                double ratio = intermediatePointPosition / pointDistance;
                                double geometricX = previousPoint.X + (currentPoint.X - previousPoint.X) * ratio;
                                double geometricY = previousPoint.Y + (currentPoint.Y - previousPoint.Y) * ratio;
                                newPoint.X = geometricX;
                                newPoint.Y = geometricY;
                                newPoint.Z = _noElevationValue;

                                newPoint.M = 1; // used for intermediate point --> M = 1
                                graphic = AddSplitGraphic(id, newPoint, PointType.regular.ToString(), zIndex, splittedPointPosition, pos);
                                retGraphics.Add(graphic);
                                pos++;
                                counter++;
                                // Exceeding the limit sets the message and stops interpolation for
                                // this and every later segment; the remaining input points are
                                // still emitted.
                                if (counter > maxIntervalPoints)
                                {
                                    errorMessage = "Too many intermediate points limit is " + maxIntervalPoints;
                                    excessiveIntermediatePoint = true;
                                    break;
                                }
                                splittedPointPosition = splittedPointPosition + distance;
                                intermediatePointPosition = intermediatePointPosition + distance;
                            }
                        }
                        // At an interior point the offset restarts at minus the distance from the
                        // last interpolated vertex, so spacing carries over: with points at x 0,
                        // 10 and 20 and interval 4, the second segment's first vertex lands at x
                        // 12, 4 after x 8.
                        intermediatePointPosition = 0;
                        if (counter2 > 1 && counter2 < nbrPoints)
                        {
                            if (newPoint != null)
                            {
                                intermediatePointPosition = System.Math.Abs(Velroren.Production.Gis.Utilities.GeneralMapUtilities.Distance(newPoint, (IPoint)point)) * -1;
                            }
                            graphic = AddSplitGraphic(id, point, PointType.intermediate.ToString(), zIndex + 1, splittedPointPosition, pos);
                            retGraphics.Add(graphic);
                            pos++;
                        }
                        else
                        {
                            string s = PointType.regular.ToString();
                            // The last input point is typed end; other non-interior points in this
                            // branch are typed regular.
                            if (pos2 == pointCollection.Count - 1)
                            {
                                s = PointType.end.ToString();
                            }
                            graphic = AddSplitGraphic(id, currentPoint, s, zIndex, splittedPointPosition, pos);
                            retGraphics.Add(graphic);
                            pos++;
                        }
                    }
                    previousPoint = currentPoint;
                    counter2++;
                    pos2++;
                } // point regular to create intermediate point
            } // points
            // No interpolated vertex on any segment means the interval is longer than every
            // segment; null makes Split report an error.
            if (!foundPosition)
            {
                errorMessage = "No intermediate points (interval too big)";
                return null;
            }
            return retGraphics;
        }

        /// <summary>
        /// Null, unknown and hidden ids are ignored, since Get returns only shown graphics.
        /// </summary>
        private void DeleteGraphic(string recordId)
        {
            if (recordId == null)
            {
                return;
            }
            ESRI.ArcGIS.Client.Graphic graphic = Get(recordId);
            if (graphic != null)
            {
                DeleteGraphic(graphic);
            }
        }

        /// <summary>
        /// Marks the graphic as highlighted; only when the set has no draw callback is its symbol
        /// swapped here.
        /// </summary>
        void SetHighLightGraphic(ESRI.ArcGIS.Client.Graphic graphic)
        {
            MapUtilities.SetValue(graphic, Data.LayerFieldName.HIGHLIGHTED, true);
            if (_wrapperSet.RendererDrawCallBack == null)
            {
                SetStandardHighLightGraphic(graphic);
            }
        }

        /// <summary>
        /// The normal symbol is stored once so it can be restored; a stored highlight symbol is
        /// reused, otherwise the set's draw callback is asked for one with the graphic's attributes
        /// and the result is stored.
        /// </summary>
        void SetStandardHighLightGraphic(ESRI.ArcGIS.Client.Graphic graphic)
        {
            ESRI.ArcGIS.Client.Symbols.Symbol symbol = graphic.Symbol;
            if (symbol != null)
            {
                if (GraphicLayerUtilities.RetrieveSymbol(graphic) == null)
                {
                    GraphicLayerUtilities.StoreSymbol(graphic);
                }
                ESRI.ArcGIS.Client.Symbols.Symbol symbolHighLight = GraphicLayerUtilities.RetrieveHighLightSymbol(graphic) as ESRI.ArcGIS.Client.Symbols.Symbol;
                if (symbolHighLight != null)
                {
                    graphic.Symbol = symbolHighLight;
                    return;
                }
                Velroren.Production.Gis.Data.RendererDrawCallBack rendererDrawCallBack = _wrapperSet.RendererDrawCallBack;
                if (rendererDrawCallBack != null)
                {
                    string id = (string)MapUtilities.GetValue(graphic, SHAPERECORDID);
                    ShapeType shapeType = TypeFactory.ShapeType(graphic.Geometry);
                    Dictionary<string, object> fieldValues = new Dictionary<string, object>();
                    foreach (string fieldName in graphic.Attributes.Keys)
                    {
                        fieldValues.Add(fieldName, graphic.Attributes[fieldName]);
                    }
                    ESRI.ArcGIS.Client.Symbols.Symbol drawnSymbol = rendererDrawCallBack(_wrapperSet, id, shapeType, null, fieldValues, DrawPhase.HighLight, _count) as ESRI.ArcGIS.Client.Symbols.Symbol;
                    GraphicLayerUtilities.StoreHighLightSymbol(graphic, drawnSymbol);
                    graphic.Symbol = drawnSymbol;
                }
            }
        }

        /// <summary>
        /// Clears the highlight attribute; the symbol is restored only when the set has no draw
        /// callback.
        /// </summary>
        void UnSetHighLightGraphic(ESRI.ArcGIS.Client.Graphic graphic)
        {
            if (graphic != null)
            {
                MapUtilities.SetValue(graphic, Data.LayerFieldName.HIGHLIGHTED, false);
                if (_wrapperSet.RendererDrawCallBack == null)
                {
                    UnSetStandardHighLightGraphic(graphic);
                }
            }
        }

        /// <summary>
        /// Restores the stored normal symbol; with none stored the current one stays.
        /// </summary>
        void UnSetStandardHighLightGraphic(ESRI.ArcGIS.Client.Graphic graphic)
        {
            ESRI.ArcGIS.Client.Symbols.Symbol symbol = GraphicLayerUtilities.RetrieveSymbol(graphic) as ESRI.ArcGIS.Client.Symbols.Symbol;
            if (symbol != null)
            {
                graphic.Symbol = symbol;
            }
        }

        /// <summary>
        /// The id comes from the id field or, failing that, from SHAPERECORDID. The graphic leaves
        /// the collection, the id index, the count, the shape map, its split group and its mouse
        /// handlers, and the cached extent is dropped.
        /// </summary>
        private void DeleteGraphic(ESRI.ArcGIS.Client.Graphic graphic)
        {
            if (graphic != null)
            {
                string id = MapUtilities.GetValue(graphic, _idField.Name) as string; // created id
                if (id == null)
                {
                    id = MapUtilities.GetValue(graphic, SHAPERECORDID) as string; // original id provided
                }
                RemoveGraphic(graphic);
                if (id != null)
                {
                    _graphicsByRecordId.Remove(id);
                    _count--;
                }
                if (_graphicsByShape.ContainsKey(graphic))
                {
                    _graphicsByShape.Remove(graphic);
                }
                RemoveGraphicGroup(id);
                UnSubscribeToGraphicEvents(graphic);
                ValidExtent = false;
            }
        }

        /// <summary>
        /// Removes from whichever collection AddGraphic used, depending on _cacheGraphics.
        /// </summary>
        internal void RemoveGraphic(ESRI.ArcGIS.Client.Graphic graphic)
        {
            if (!_cacheGraphics)
            {
                base.Graphics.Remove(graphic);
            }
            else
            {
                _virtualGraphicCollection.Remove(graphic);
            }
        }

        /// <summary>
        /// Removes every vertex of the group.
        /// </summary>
        private void RemoveGraphicGroup(string id)
        {
            RemoveGraphicGroup(id, true);
        }

        /// <summary>
        /// With all true every vertex of the group goes; with all false vertices typed intermediate
        /// stay. A vertex without a type counts as invalid and is removed. The group entry and its
        /// interval are dropped when nothing stays; an unknown or null id does nothing.
        /// </summary>
        private void RemoveGraphicGroup(string gid, bool all)
        {
            if (gid != null && _splitGraphicsByRecordId.ContainsKey(gid))
            {
                List<ESRI.ArcGIS.Client.Graphic> graphicsToKeep = new List<ESRI.ArcGIS.Client.Graphic>();
                foreach (ESRI.ArcGIS.Client.Graphic g in _splitGraphicsByRecordId[gid])
                {
                    PointType pointType = PointType.invalid;
                    string retrievedVertexType = (string)MapUtilities.GetValue(g, SPLITVERTEX);
                    if (retrievedVertexType != null)
                    {
                        pointType = (PointType)Enum.Parse(typeof(PointType), retrievedVertexType);
                    }
                    if (pointType == PointType.intermediate && !all)
                    {
                        graphicsToKeep.Add(g);
                    }
                    else
                    {
                        RemoveGraphic(g);
                        string recordId = MapUtilities.GetValue(g, SHAPERECORDID) as string;
                        _graphicsByRecordId.Remove(recordId);
                    }
                }
                if (graphicsToKeep.Count == 0)
                {
                    _splitGraphicsByRecordId.Remove(gid);
                    _splitUnitByRecordId.Remove(gid);
                }
                else
                {
                    _splitGraphicsByRecordId[gid] = graphicsToKeep;
                }
            }
        }

        private void RemoveGraphicGroups()
        {
            RemoveGraphicGroups(true);
        }

        /// <summary>
        /// Works on a copy of the keys because RemoveGraphicGroup can delete entries from the
        /// dictionary; each group is reported to the set after its removal.
        /// </summary>
        private void RemoveGraphicGroups(bool all)
        {
            List<string> keys = new List<string>(_splitGraphicsByRecordId.Keys);
            foreach (string gid in keys)
            {
                RemoveGraphicGroup(gid, all);
                SplitEditNotify(gid);
            }
        }
        #endregion
        #region administration
        /// <summary>
        /// The virtual collection while caching, otherwise the layer's own Graphics.
        /// </summary>
        internal ESRI.ArcGIS.Client.GraphicCollection GetGraphics()
        {
            if (_cacheGraphics)
            {
                return _virtualGraphicCollection;
            }
            return base.Graphics;
        }

        /// <summary>
        /// Dictionary.Add throws when the graphic is already mapped.
        /// </summary>
        private void Add(ESRI.ArcGIS.Client.Graphic graphic, IShape shape)
        {
            _graphicsByShape.Add(graphic, shape);
        }

        /// <summary>
        /// Returns only shown graphics; hidden ones make Has true but are not in the id index.
        /// </summary>
        internal ESRI.ArcGIS.Client.Graphic Get(string recordId)
        {
            ESRI.ArcGIS.Client.Graphic graphic = null;
            if (Has(recordId) && _graphicsByRecordId.ContainsKey(recordId))
            {
                graphic = _graphicsByRecordId[recordId];
            }
            return graphic;
        }

        /// <summary>
        /// Counts both shown and hidden records; a null id is never present.
        /// </summary>
        private bool Has(string recordId)
        {
            if (recordId == null)
            {
                return false;
            }
            return _graphicsByRecordId.ContainsKey(recordId) || _hiddenGraphicsByRecordId.ContainsKey(recordId);
        }
        #endregion
        #region renderers

        /// <summary>
        /// The three per-type dictionaries must not be null, since they are iterated. Single
        /// renderers are applied first, so a per-type renderer fills a single renderer field only
        /// when the set gave none, and then the first one in dictionary order wins.
        /// </summary>
        private void SetRenderers
          (
          object symbolRenderer,
          object labelRenderer,
          object selectionRenderer,
          Dictionary<ShapeType, object> symbolRenderers,
          Dictionary<ShapeType, object> labelRenderers,
          Dictionary<ShapeType, object> selectionRenderers
         )
        {
            SetSymbolRenderer(symbolRenderer, symbolRenderers);
            SetSelectionRenderer(selectionRenderer);
            // SetSelectionRenderer(object) builds the symbol but does not store the renderer, so
            // it is stored here.
            _selectionRenderer = selectionRenderer;
            foreach (ShapeType shapeType in selectionRenderers.Keys)
            {
                SetSelectionRenderer(shapeType, selectionRenderers[shapeType]);
            }
            SetLabelRenderer(labelRenderer);
            _labelRenderer = labelRenderer;
            foreach (ShapeType shapeType in labelRenderers.Keys)
            {
                SetLabelRenderer(shapeType, labelRenderers[shapeType]);
            }
        }

        /// <summary>
        /// Builds the layer renderer from the main renderer, then records the per-type renderers.
        /// </summary>
        private void SetSymbolRenderer(object symbolRenderer, Dictionary<ShapeType, object> symbolRenderers)
        {
            SetSymbolRenderer(symbolRenderer);
            _symbolRenderer = symbolRenderer;
            foreach (ShapeType shapeType in symbolRenderers.Keys)
            {
                SetSymbolRenderer(shapeType, symbolRenderers[shapeType]);
            }
        }

        /// <summary>
        /// The setter builds the layer renderer, possibly queued to the UI thread, and then stores
        /// the value.
        /// </summary>
        public object SymbolRenderer
        {
            get
            {
                return _symbolRenderer;
            }
            set
            {
                this.SetSymbolRenderer(value);
                _symbolRenderer = value;
            }
        }

        /// <summary>
        /// Off the UI thread the rebuild is queued with BeginInvoke, so when this returns there the
        /// layer renderer may not have changed yet.
        /// </summary>
        private void SetSymbolRenderer(object value)
        {
            if (!_esriMap.Dispatcher.CheckAccess())
            {
                _esriMap.Dispatcher.BeginInvoke(new Action<object>(SetSymbolRendererUI), DispatcherPriority.Normal, new object[] { value });
            }
            else
            {
                SetSymbolRendererUI(value);
            }
        }

        /// <summary>
        /// The branch is chosen from the set's symbol renderer, not from value: none gives the
        /// set's own renderer; ExtentCountDependentRenderer adds the extent handler and turns off
        /// symbol scaling; ClusterRenderer keeps both a plain and a cluster renderer and decides by
        /// count. Only the last branch builds from value through RendererFactory. Any clusterer is
        /// cleared first.
        /// </summary>
        private void SetSymbolRendererUI(object value)
        {
            SetLayerClusterer(null);
            System.ComponentModel.INotifyPropertyChanged inotifypropertychanged = _wrapperSet.SymbolRenderer as System.ComponentModel.INotifyPropertyChanged;
            if (inotifypropertychanged != null)
            {
                inotifypropertychanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
                inotifypropertychanged.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
            }
            if (_wrapperSet.SymbolRenderer == null)
            {
                CustomWrapperSetRenderer renderer = new CustomWrapperSetRenderer(_esriMap, _wrapperSet, this);
                SetLayerRenderer(renderer);
                return;
            }
            if (_wrapperSet.SymbolRenderer is Velroren.Production.Gis.Renderer.ExtentCountDependentRenderer)
            {
                ESRI.ArcGIS.Client.IRenderer renderer = new CustomWrapperSetRenderer(_esriMap, _wrapperSet, this);
                _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ExtentCountChangingRedraw);
                _esriMap.ExtentChanging += new EventHandler<ExtentEventArgs>(_esriMap_ExtentCountChangingRedraw);
                ScaledSymbol = false;
                SetLayerRenderer(renderer);
                return;
            }
            if (_wrapperSet.SymbolRenderer is Velroren.Production.Gis.Renderer.ClusterRenderer)
            {
                ESRI.ArcGIS.Client.IRenderer renderer = new CustomWrapperSetRenderer(_esriMap, _wrapperSet, this);
                SetLayerRenderer(null);
                _rendererSaved = renderer;

                CustomSymbolClusterer clusterRenderer = new CustomSymbolClusterer(_wrapperSet.SymbolRenderer as ClusterRenderer, _esriMap, this);
                SetLayerClusterer(null);
                _clusterRendererSaved = clusterRenderer;
                _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanging);
                _esriMap.ExtentChanging += new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanging);
                _esriMap.ExtentChanged -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanged);
                _esriMap.ExtentChanged += new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanged);

                Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.OnExtentChanging -= new EventHandler<EventArgs>(global_ClusterExtentChanging);
                Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.OnExtentChanging += new EventHandler<EventArgs>(global_ClusterExtentChanging);

                SetClusterRendering(_esriMap.Extent, false);
                return;
            }
            SetLayerRenderer(RendererFactory.Create(value, this));
        }

        /// <summary>
        /// Any renderer property except the cluster flag rebuilds the layer renderer from the
        /// changed renderer.
        /// </summary>
        private void propertyChanged_RendererPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != Velroren.Production.Gis.Renderer.ClusterRenderer.ISCLUSTER)
            {
                this.SetSymbolRendererUI(sender);
            }
        }

        /// <summary>
        /// True when the set's symbol renderer is a ClusterRenderer.
        /// </summary>
        private bool CanCluster()
        {
            return (_wrapperSet.SymbolRenderer is Velroren.Production.Gis.Renderer.ClusterRenderer);
        }

        /// <summary>
        /// After an extent change the count is taken again; a changed, positive count re-decides
        /// clustering. The layer is refreshed in that case or whenever a clusterer is active.
        /// </summary>
        private void _esriMap_ClusterExtentChanged(object sender, ExtentEventArgs e)
        {
            bool refresh = false;
            if (CanCluster())
            {
                bool updated = UpdateSpatialCount(e.NewExtent);
                if (updated && _spatialCount > 0)
                {
                    SetClusterRendering(e.NewExtent, false);
                    refresh = true;
                }
                else if (this.Clusterer != null)
                {
                    refresh = true;
                }
            }
            if (refresh)
            {
                Refresh();
            }

        }

        /// <summary>
        /// Re-decides clustering on each extent-changing event so the display follows the extent
        /// while it changes.
        /// </summary>
        private void _esriMap_ClusterExtentChanging(object sender, ExtentEventArgs e)
        {
            if (CanCluster())
            {
                this.SetClusterRendering(e.NewExtent, true);//done for progress update
            }
        }

        /// <summary>
        /// Reacts to the extent published through the shared global store.
        /// </summary>
        private void global_ClusterExtentChanging(object sender, EventArgs e)
        {
            Envelope globalNew = Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.GetGlobal("ExtentChanging") as Envelope;
            if (globalNew != null && CanCluster())
            {
                SetClusterRendering(globalNew, true);
            }
        }

        /// <summary>
        /// An extent in the shared "ExtentChanging" global overrides the given one and is cleared,
        /// so the first reader consumes it. With a minimum of 50, 120 graphics in view cluster and
        /// 30 do not; a count of zero or below also clusters. The renderer is set before the
        /// clusterer, and legend items follow.
        /// </summary>
        private void SetClusterRendering(Envelope standardNewExtent, bool extentChanging)
        {
            Envelope globalNew = Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.GetGlobal("ExtentChanging") as Envelope;
            Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.SetGlobal("ExtentChanging", null);
            if (globalNew == null)
            {
                globalNew = standardNewExtent;
            }
            this.UpdateSpatialCount(globalNew);
            bool atmaxResolution = MapUtilities.IsSameResolution(_esriMap.MinimumResolution, _esriMap.Resolution);
            if (_clusterAtMaxResolution)
            {
                atmaxResolution = false;
            }
            bool mustCluster = (_spatialCount > _clusterRendererSaved.MinCount) && (!atmaxResolution);
            if (mustCluster || _spatialCount <= 0)
            {
                if (this.Clusterer == null)
                {
                    this.SetLayerRenderer(this._clusterRendererSaved.ClusterOfOneRenderer);
                    this.SetLayerClusterer(_clusterRendererSaved);
                }
                this.SetClusterLegendItemVisible(true);
            }
            else
            {
                if (this.Clusterer != null)
                {
                    this.SetLayerClusterer(null);
                }
                this.SetLayerRenderer(_rendererSaved);
                this.SetClusterLegendItemVisible(false);
            }
        }

        /// <summary>
        /// Items whose label starts with the cluster label, compared in lower case, are shown while
        /// clustering; all other items are shown otherwise. Only items whose visibility differs are
        /// changed, iterating over a copy of the legend.
        /// </summary>
        private void SetClusterLegendItemVisible(bool clusterVisible)
        {
            Velroren.Production.Gis.Toc.LegendItemCollection legend = this.Legend;
            List<Velroren.Production.Gis.Toc.LegendItem> legendItems = new List<Velroren.Production.Gis.Toc.LegendItem>();
            foreach (Velroren.Production.Gis.Toc.LegendItem legendItem in legend)
            {
                legendItems.Add(legendItem);
            }
            string clusterLabel = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.ClusterLabel;
            string defaultLabel = Velroren.Production.Gis.ArcGisWpf.Properties.Resources.DefaultLabel;
            foreach (Velroren.Production.Gis.Toc.LegendItem legendItem in legendItems)
            {
                if (legendItem.Label.ToLower().StartsWith(clusterLabel.ToLower()))
                {
                    if (legendItem.Visible != clusterVisible)
                    {
                        legendItem.Visible = clusterVisible;
                    }
                }
                else
                {
                    if (legendItem.Visible != !clusterVisible)
                    {
                        legendItem.Visible = !clusterVisible;
                    }
                }
            }
        }

        /// <summary>
        /// A value that is not an ESRI IRenderer throws InvalidCastException; null clears the
        /// renderer.
        /// </summary>
        private void SetLayerRenderer(object renderer)
        {
            this.Renderer = (ESRI.ArcGIS.Client.IRenderer)renderer;
        }

        /// <summary>
        /// A value that is not an ESRI Clusterer becomes null. Listeners are told, and the
        /// ClusterRenderer's IsCluster flag mirrors the result; exceptions from that setter are
        /// swallowed.
        /// </summary>
        private void SetLayerClusterer(object clusterer)
        {
            this.Clusterer = clusterer as ESRI.ArcGIS.Client.Clusterer;
            this.RaiseClustererChangedEvent();
            ClusterRenderer clusterRenderer = _wrapperSet.SymbolRenderer as ClusterRenderer;
            if (clusterRenderer != null)
            {
                try
                {
                    if (clusterer == null)
                    {
                        clusterRenderer.IsCluster = false;
                    }
                    else
                    {
                        clusterRenderer.IsCluster = true;
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Raised after each clusterer switch with this layer as the value.
        /// </summary>
        public virtual void RaiseClustererChangedEvent()
        {
            if (OnClustererChanged != null)
            {
                ValueEventArgs<object> args = new ValueEventArgs<object>(this);
                OnClustererChanged(this, args);
            }
        }

        /// <summary>
        /// Raises OnItemSelected for listeners of this layer.
        /// </summary>
        internal virtual void RaiseRecordSelectedEvent(RecordEventArgs args)
        {
            if (OnItemSelected != null)
            {
                OnItemSelected(this, args);
            }
        }

        /// <summary>
        /// Consumes the shared global extent when present and recounts, so label renderers with a
        /// label count see the count for the new extent.
        /// </summary>
        private void _esriMap_LabelExtentChanging(object sender, ExtentEventArgs e)
        {
            Envelope globalNew = Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.GetGlobal("ExtentChanging") as Envelope;
            Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.SetGlobal("ExtentChanging", null);
            if (globalNew == null)
            {
                globalNew = e.NewExtent;
            }
            UpdateSpatialCount(globalNew);
        }

        /// <summary>
        /// Recounts when the extent is new or different, or when the last count was zero; returns
        /// whether the count changed. A count of 12 on the same extent skips the recount and
        /// returns false.
        /// </summary>
        private bool UpdateSpatialCount(Envelope envelope)
        {
            bool ret = false;
            if (envelope != null)
            {
                if (_countEnvelope == null || (!envelope.Equals(_countEnvelope)) || _spatialCount == 0)
                {
                    int oldSpatialCount = _spatialCount;
                    _spatialCount = GetCount(GeometryFactory.Extent(envelope));
                    _countEnvelope = envelope;
                    ret = !(oldSpatialCount == _spatialCount);
                }
            }
            return ret;
        }

        private void global_ExtentChangingIconify(object sender, EventArgs e)
        {
            ProcessIconify();
        }

        private void _esriMap_ExtentChangingIconify(object sender, ExtentEventArgs e)
        {
            ProcessIconify();
        }

        /// <summary>
        /// Only when IconifiedSize is above 0. The layer extent's corners are projected to the
        /// screen; when both spans are within that size, the set holds more than two records and
        /// the minimum corner's screen X is above 0, one iconifier graphic at the extent's centre
        /// stands in for the layer. With size 30, a 20×12 span iconifies and a 40×12 span does not.
        /// </summary>
        public void ProcessIconify()
        {
            if (_wrapperSet.IconifiedSize > 0)
            {
                ESRI.ArcGIS.Client.Geometry.Envelope envelope = Extent;
                double xDistance = 0;
                double yDistance = 0;
                if (envelope == null)
                {
                    return;
                }
                ESRI.ArcGIS.Client.Geometry.MapPoint mpMin = new ESRI.ArcGIS.Client.Geometry.MapPoint(envelope.XMin, envelope.YMin);
                ESRI.ArcGIS.Client.Geometry.MapPoint mpMax = new ESRI.ArcGIS.Client.Geometry.MapPoint(envelope.XMax, envelope.YMax);
                System.Windows.Point pointMin = _esriMap.MapToScreen(mpMin);
                System.Windows.Point pointMax = _esriMap.MapToScreen(mpMax);
                xDistance = System.Math.Abs(pointMin.X - pointMax.X);
                yDistance = System.Math.Abs(pointMin.Y - pointMax.Y);
                bool visible = pointMin.X > 0;
                if (xDistance <= _wrapperSet.IconifiedSize && yDistance <= _wrapperSet.IconifiedSize && _wrapperSet.Count > 2 && visible != false)
                {
                    if (!Iconified)
                    {
                        Iconified = true;
                        if (_iconifierGraphic == null)
                        {
                            _iconifierGraphic = new ESRI.ArcGIS.Client.Graphic();
                            MapUtilities.SetValue(_iconifierGraphic, SHAPERECORDID, _iconifierId);
                            MapUtilities.SetValue(_iconifierGraphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.ICONIFIER, true);
                            // When the first tip field is named "name", the iconifier carries the
                            // layer id under "Name" so the map tip shows it.
                            if (_tipFields != null && _tipFields.Count > 0 && _tipFields[0].Name.ToLower() == ("name"))
                            {
                                MapUtilities.SetValue(_iconifierGraphic, "Name", ID); // for maptip
                            }
                            ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = envelope.GetCenter();
                            _iconifierGraphic.Geometry = mapPoint;
                            _iconifierGraphic.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(_iconifierGraphic_MouseLeftButtonDown);
                            _iconifierGraphic.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(_iconifierGraphic_MouseLeftButtonDown);
                            AddGraphic(_iconifierGraphic, _iconifierId);
                        }
                        ReDraw(_esriMap.Extent);
                    }
                }
                else
                {
                    if (Iconified)
                    {
                        Iconified = false;
                        ReDraw(_esriMap.Extent);
                    }
                }
            }
        }

        /// <summary>
        /// Zooms to the layer extent grown by a factor of 1.2, leaves the iconified state and
        /// selects this layer. Clearing ValidExtent forces a new extent and, when it was valid,
        /// removes the iconifier graphic.
        /// </summary>
        private void _iconifierGraphic_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ValidExtent = false;
            ESRI.ArcGIS.Client.Geometry.Envelope newExtent = Extent;
            newExtent = newExtent.Expand(1.2d);
            MapUtilities.ZoomToEnvelope(_esriMap, newExtent);
            if (Iconified)
            {
                Iconified = false;
                ReDraw(_esriMap.Extent);
            }
            ((IMapLayers)(_userControl as IMapControl)).SelectLayer(ID);
        }

        /// <summary>
        /// Maps the count in the new extent to a range of the renderer, stores it in the renderer's
        /// Custom value and writes it into the graphics within that extent, which makes them redraw
        /// with the range.
        /// </summary>
        private void _esriMap_ExtentCountChangingRedraw(object sender, ExtentEventArgs e)
        {
            Velroren.Production.Gis.Renderer.ExtentCountDependentRenderer extentCountDependentRenderer = _wrapperSet.SymbolRenderer as Velroren.Production.Gis.Renderer.ExtentCountDependentRenderer;
            if (extentCountDependentRenderer == null)
            {
                return;
            }
            Envelope globalNew = Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.GetGlobal("ExtentChanging") as Envelope;
            Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.SetGlobal("ExtentChanging", null);
            if (globalNew == null)
            {
                globalNew = e.NewExtent;
            }
            _spatialCount = GetCount(GeometryFactory.Extent(globalNew));
            int oldRange = 0;
            if (extentCountDependentRenderer.Custom != null)
            {
                oldRange = System.Convert.ToInt32(extentCountDependentRenderer.Custom);
            }
            int newRange = extentCountDependentRenderer.GetRange(_spatialCount);
            extentCountDependentRenderer.Custom = newRange;
            ReDraw(globalNew, newRange);
        }


        /// <summary>
        /// Writes the range into every graphic that has geometry.
        /// </summary>
        private void ReDraw(int newRange)
        {
            foreach (ESRI.ArcGIS.Client.Graphic graphic in base.Graphics)
            {
                if (graphic.Geometry != null)
                {
                    RefreshGraphic(graphic, newRange);
                }
            }
        }
        /// <summary>
        /// Writes the range only into graphics whose extent intersects the envelope.
        /// </summary>
        private void ReDraw(Envelope envelope, int newRange)
        {
            Envelope currentEnvelope;
            foreach (ESRI.ArcGIS.Client.Graphic graphic in base.Graphics)
            {
                if (graphic.Geometry != null)
                {
                    currentEnvelope = graphic.Geometry.Extent;
                    if (currentEnvelope.Intersects(envelope))
                    {
                        RefreshGraphic(graphic, newRange);
                    }
                }
            }
        }

        /// <summary>
        /// The attribute is written only when it differs, so graphics already on that range are not
        /// redrawn; a stored value that is not an int throws at the cast.
        /// </summary>
        internal void RefreshGraphic(ESRI.ArcGIS.Client.Graphic graphic, int newValue)
        {
            //
            // changing the value of the "Refresh" attribute forces a redraw of the graphic
            //
            if (graphic.Attributes.ContainsKey("Refresh"))
            {
                int r = (int)graphic.Attributes["Refresh"];
                if (r != newValue)
                {
                    graphic.Attributes["Refresh"] = newValue;
                }
            }
            else
            {
                graphic.Attributes.Add("Refresh", newValue);
            }
        }

        /// <summary>
        /// Toggles the refresh attribute of intersecting graphics and of the iconifier, wherever it
        /// lies.
        /// </summary>
        private void ReDraw(Envelope envelope)
        {
            Envelope currentEnvelope;
            foreach (ESRI.ArcGIS.Client.Graphic graphic in base.Graphics)
            {
                if (graphic.Geometry != null)
                {
                    currentEnvelope = graphic.Geometry.Extent;
                    if (currentEnvelope.Intersects(envelope))
                    {
                        RefreshGraphic(graphic);
                    }
                }
            }
            if (_iconifierGraphic != null)
            {
                RefreshGraphic(_iconifierGraphic);
            }
        }

        /// <summary>
        /// Toggles the refresh attribute of every graphic with geometry.
        /// </summary>
        private void ReDraw()
        {
            foreach (ESRI.ArcGIS.Client.Graphic graphic in base.Graphics)
            {
                if (graphic.Geometry != null)
                {
                    RefreshGraphic(graphic);
                }
            }
        }

        /// <summary>
        /// Cycles the attribute: absent becomes 0, 0 becomes 1, and any other value becomes 0; each
        /// change forces a redraw.
        /// </summary>
        private static void RefreshGraphic(ESRI.ArcGIS.Client.Graphic graphic)
        {
            int offValue = 0;
            int onValue = 1;
            //
            // toggling the value of the "Refresh" attribute forces a redraw of the graphic
            //
            if (graphic.Attributes.ContainsKey("Refresh"))
            {
                int r = (int)graphic.Attributes["Refresh"];
                if (r != offValue)
                {
                    graphic.Attributes["Refresh"] = offValue;
                }
                else
                {
                    graphic.Attributes["Refresh"] = onValue;
                }
            }
            else
            {
                graphic.Attributes.Add("Refresh", offValue);
            }
        }

        /// <summary>
        /// The setter passes the renderer to the label layer before storing it.
        /// </summary>
        public object LabelRenderer
        {
            get
            {
                return _labelRenderer;
            }
            set
            {
                SetLabelRenderer(value);
                _labelRenderer = value;
            }
        }

        /// <summary>
        /// Watches the renderer's property changes and hands it to the label layer. A positive
        /// label count adds the extent handler that keeps the spatial count current. The layer is
        /// refreshed even without a label layer.
        /// </summary>
        private void SetLabelRenderer(object value)
        {
            if (_labelLayer != null)
            {
                System.ComponentModel.INotifyPropertyChanged inotifypropertychanged = value as System.ComponentModel.INotifyPropertyChanged;
                if (inotifypropertychanged != null)
                {
                    inotifypropertychanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_LabelRendererPropertyChanged);
                    inotifypropertychanged.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_LabelRendererPropertyChanged);
                }
                _labelLayer.LabelRenderer = value;
                Velroren.Production.Gis.Renderer.ILabelProperties labelProperties = _labelLayer.LabelRenderer as Velroren.Production.Gis.Renderer.ILabelProperties;
                if (labelProperties != null)
                {
                    if (labelProperties.LabelCount > 0)
                    {
                        _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_LabelExtentChanging);
                        _esriMap.ExtentChanging += new EventHandler<ExtentEventArgs>(_esriMap_LabelExtentChanging);
                    }
                }
            }
            Refresh();
        }

        public object SelectionRenderer
        {
            get
            {
                return _selectionRenderer;
            }
            set
            {
                SetSelectionRenderer(value);
                _selectionRenderer = value;
            }
        }

        /// <summary>
        /// Records the per-type renderer; the single renderer field takes it only while still null.
        /// </summary>
        public void SetSymbolRenderer(Velroren.Production.Gis.Data.ShapeType shapeType, object renderer)
        {
            _symbolRendererByType[shapeType] = renderer;
            if (_symbolRenderer == null)
            {
                _symbolRenderer = renderer;
            }
        }

        /// <summary>
        /// Records the per-type selection renderer; the single field takes it only while still
        /// null.
        /// </summary>
        public void SetSelectionRenderer(Velroren.Production.Gis.Data.ShapeType shapeType, object renderer)
        {
            _selectionRendererByType[shapeType] = renderer;
            if (_selectionRenderer == null)
            {
                _selectionRenderer = renderer;
            }
        }

        /// <summary>
        /// Records and watches the per-type label renderer and hands it to the label layer, so the
        /// last one set is the label layer's renderer.
        /// </summary>
        public void SetLabelRenderer(Velroren.Production.Gis.Data.ShapeType shapeType, object renderer)
        {
            _labelRendererByType[shapeType] = renderer;
            System.ComponentModel.INotifyPropertyChanged inotifypropertychanged = renderer as System.ComponentModel.INotifyPropertyChanged;
            if (inotifypropertychanged != null)
            {
                inotifypropertychanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_LabelRendererPropertyChanged);
                inotifypropertychanged.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_LabelRendererPropertyChanged);
            }
            if (_labelRenderer == null)
            {
                _labelRenderer = renderer;
            }
            if (_labelLayer != null)
            {
                _labelLayer.LabelRenderer = renderer;
            }
        }

        /// <summary>
        /// A changed label renderer is handed to the label layer again; the stored label renderer
        /// field is left as it is.
        /// </summary>
        private void propertyChanged_LabelRendererPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.SetLabelRenderer(sender);
        }

        /// <summary>
        /// Runs on the user control's thread and waits for it to finish.
        /// </summary>
        private void SetSelectionRenderer(object value)
        {
            _userControl.Dispatcher.Invoke(new Action<object>(SetSelectionRendererUI), System.Windows.Threading.DispatcherPriority.Normal, new object[] { value });
        }

        /// <summary>
        /// Without a selection renderer in the set, a default selection symbol for the declared
        /// shape type is used; otherwise the RendererFactory result is kept only when it is an ESRI
        /// Symbol.
        /// </summary>
        private void SetSelectionRendererUI(object value)
        {
            if (_wrapperSet.SelectionRenderer == null)
            {
                _selectionSymbol = SymbolFactory.CreateDefaultSelectionSymbol(_shapeType);
                return;
            }
            _selectionSymbol = RendererFactory.Create(value, this) as ESRI.ArcGIS.Client.Symbols.Symbol;
        }

        /// <summary>
        /// Computed on each read; GraphicLayerUtilities reuses its cached envelope while
        /// _validExtent holds.
        /// </summary>
        public ESRI.ArcGIS.Client.Geometry.Envelope Extent
        {
            get
            {
                return GetAreaOfInterest();
            }
        }

        private ESRI.ArcGIS.Client.Geometry.Envelope GetAreaOfInterest()
        {
            ESRI.ArcGIS.Client.Geometry.Envelope envelope = GraphicLayerUtilities.GetAreaOfInterest(GetGraphics(), _crs, ref _validExtent);
            return envelope;
        }

        public object Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Number of record graphics shown, as tracked by AddGraphic and DeleteGraphic.
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
        }

        /// <summary>
        /// Keeps the layer's base ID equal to the interface id.
        /// </summary>
        string Velroren.Production.Gis.Layer.IBasicLayer.Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                base.ID = value;
            }
        }

        public string TagValue
        {
            get
            {
                return _tagValue;
            }
            set
            {
                _tagValue = value;
            }
        }

        public string TagName
        {
            get
            {
                return _tagName;
            }
            set
            {
                _tagName = value;
            }
        }

        /// <summary>
        /// Changing it after loading moves no graphics; GetGraphics and RemoveGraphic then use the
        /// other collection.
        /// </summary>
        public bool CacheGraphics
        {
            get
            {
                return _cacheGraphics;
            }
            set
            {
                _cacheGraphics = value;
            }
        }
        #endregion
        #region selectable layer
        /// <summary>
        /// GraphicLayerUtilities decides which graphics become selected and which deselected; their
        /// id-field values are raised to the set as selection and deselection events, each only
        /// when non-empty.
        /// </summary>
        void ISelectableGraphicLayer.SelectGraphics(List<ESRI.ArcGIS.Client.Graphic> graphics, bool reverse)
        {
            List<ESRI.ArcGIS.Client.Graphic> selected = new List<ESRI.ArcGIS.Client.Graphic>();
            List<ESRI.ArcGIS.Client.Graphic> deselected = new List<ESRI.ArcGIS.Client.Graphic>();
            Velroren.Production.Gis.ArcGisWpf.Utilities.GraphicLayerUtilities.SelectGraphics(graphics, _selectionRendererByType, _symbolRendererByType, reverse, out selected, out deselected);
            List<string> recordIds = new List<string>();
            List<string> deRecordIds = new List<string>();
            foreach (ESRI.ArcGIS.Client.Graphic graphic in selected)
            {
                string recordId = MapUtilities.GetValue(graphic, _idField.Name) as string;
                recordIds.Add(recordId);
            }
            foreach (ESRI.ArcGIS.Client.Graphic graphic in deselected)
            {
                string recordId = MapUtilities.GetValue(graphic, _idField.Name) as string;
                deRecordIds.Add(recordId);
            }
            if (recordIds.Count > 0)
            {
                ValueEventArgs<List<string>> args = new ValueEventArgs<List<string>>(recordIds);
                _wrapperSet.RaiseSelectionEvent(args);
            }
            if (deRecordIds.Count > 0)
            {
                ValueEventArgs<List<string>> args = new ValueEventArgs<List<string>>(deRecordIds);
                _wrapperSet.RaiseDeSelectionEvent(args);
            }
        }

        /// <summary>
        /// Restores normal symbols and refreshes the layer; the deselection event carries a null
        /// list rather than the ids.
        /// </summary>
        void ISelectableGraphicLayer.UnSelectGraphics(List<ESRI.ArcGIS.Client.Graphic> graphics)
        {
            GraphicLayerUtilities.UnselectGraphics(graphics, _symbolRendererByType);
            List<ESRI.ArcGIS.Client.Graphic> gs = new List<ESRI.ArcGIS.Client.Graphic>(base.Graphics.ToList());
            base.Refresh();
            List<string> recordIds = null;
            ValueEventArgs<List<string>> args = new ValueEventArgs<List<string>>(recordIds);
            _wrapperSet.RaiseDeSelectionEvent(args);
        }

        /// <summary>
        /// Unselects every graphic in the layer's own collection and raises one deselection event
        /// with a null list.
        /// </summary>
        void ISelectableGraphicLayer.UnSelectGraphics()
        {
            GraphicLayerUtilities.UnselectGraphics(base.Graphics.ToList(), _symbolRendererByType);
            base.Refresh();
            List<string> recordIds = null;
            ValueEventArgs<List<string>> args = new ValueEventArgs<List<string>>(recordIds);
            _wrapperSet.RaiseDeSelectionEvent(args);
        }

        /// <summary>
        /// The field must be the id field or one of the fields loaded with the first record;
        /// otherwise nothing is selected. Matching graphics are searched in the collection
        /// GetGraphics returns.
        /// </summary>
        void ISelectableFieldLayer.SelectByFieldValue(FieldValue fieldValue, bool flash)
        {
            if (fieldValue != null)
            {
                IField field = null;
                if (fieldValue.Field.Name == _idField.Name)
                {
                    field = _idField;
                }
                else
                {
                    field = _fields.Find(f => f.Name == fieldValue.Field.Name);
                }
                if (field != null)
                {
                    List<ESRI.ArcGIS.Client.Graphic> graphics = GraphicLayerUtilities.GetGraphics(GetGraphics().ToList(), fieldValue);
                    if (graphics != null)
                    {
                        (this as ISelectableGraphicLayer).SelectGraphics(graphics, false);
                    }
                }
            }
        }

        /// <summary>
        /// Same field rule as selection; matching graphics are unselected.
        /// </summary>
        void ISelectableFieldLayer.UnSelectByFieldValue(FieldValue fieldValue)
        {
            if (fieldValue != null)
            {
                IField field = null;
                if (fieldValue.Field.Name == _idField.Name)
                {
                    field = _idField;
                }
                else
                {
                    field = _fields.Find(f => f.Name == fieldValue.Field.Name);
                }
                if (field != null)
                {
                    List<ESRI.ArcGIS.Client.Graphic> graphics = GraphicLayerUtilities.GetGraphics(GetGraphics().ToList(), fieldValue);
                    if (graphics != null)
                    {
                        (this as ISelectableGraphicLayer).UnSelectGraphics(graphics);
                    }
                }
            }
        }

        /// <summary>
        /// Selects every graphic in the layer's own collection, split vertices and iconifier
        /// included.
        /// </summary>
        public void Select()
        {
            (this as ISelectableGraphicLayer).SelectGraphics(base.Graphics.ToList(), false);
        }

        public void UnSelect()
        {
            (this as ISelectableGraphicLayer).UnSelectGraphics(base.Graphics.ToList());
        }
        #endregion
        #region label
        public ILabelGraphicLayer LabelLayer
        {
            get
            {
                return _labelLayer;
            }
            set
            {
                _labelLayer = value;
            }
        }

        /// <summary>
        /// While iconified, turning labels on is only remembered and applied when the layer leaves
        /// that state. Without a label renderer a default one is built from the set's fields and
        /// key field and written back to the set.
        /// </summary>
        public bool LabelDisplayed
        {
            get
            {
                return _labelDisplayed;
            }
            set
            {
                _labelDisplayed = value;
                if (_labelLayer != null)
                {
                    if (_iconified && (value == true))
                    {
                        _iconifiedLabeled = value;
                    }
                    else
                    {
                        _labelLayer.LabelDisplayed = value;
                    }
                    if (_labelLayer.LabelRenderer == null)
                    {
                        object renderer = MapUtilities.CreateDefaultLabelRenderer(_wrapperSet.Fields, _keyField, _shapeType);
                        if (renderer != null)
                        {
                            _labelLayer.LabelRenderer = renderer;
                            _wrapperSet.LabelRenderer = renderer;
                            _labelRenderer = renderer;
                        }
                    }
                }
            }
        }
        #endregion
        #region split
        /// <summary>
        /// Both accessors act on a static field, so a change applies to every layer instance.
        /// </summary>
        internal string SplitFieldName
        {
            get { return SPLITVERTEX; }
            set { SPLITVERTEX = value; }
        }
        internal string SplitDistanceFieldName
        {
            get
            {
                return SPLITDISTANCE;
            }
            set
            {
                SPLITDISTANCE = value;
            }
        }
        #endregion
        #region elevation
        /// <summary>
        /// Turns elevation on, then samples groups whose parent validity is missing or 0, keyed by
        /// parent id, and reports their shapes. Record points with missing or 0 validity are then
        /// sampled by record id, and each point is reported through Edited. Validity is set to 1
        /// before sampling. Exceptions are swallowed, and the last sampling result, or an empty
        /// dictionary, is returned.
        /// </summary>
        public Dictionary<string, List<Point>> CaptureElevation()
        {
            // While set, shape updates arriving through Edited are not forced to re-split their
            // lines.
            _updatingElevation = true;
            this.SetHasElevation(true);
            Dictionary<string, List<Point>> locationByRecordId = new Dictionary<string, List<Point>>();
            try
            {
                _map.SetMousePointerWait();
                List<ESRI.ArcGIS.Client.Graphic> graphics = new List<ESRI.ArcGIS.Client.Graphic>();
                List<string> groupIds = new List<string>();
                if (_splitGraphicsByRecordId.Count > 0)
                {
                    foreach (string recordId in _splitGraphicsByRecordId.Keys)
                    {
                        ESRI.ArcGIS.Client.Graphic graphic = _graphicsByRecordId[recordId];
                        object retrievedElevationValidity = MapUtilities.GetValue(graphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.ELEVATIONVALID);
                        if (retrievedElevationValidity == null || ((int)retrievedElevationValidity == 0))
                        {
                            this.SetElevationValidity(graphic, 1);
                            groupIds.Add(recordId);
                            List<ESRI.ArcGIS.Client.Graphic> gs = _splitGraphicsByRecordId[recordId];
                            graphics.AddRange(gs);
                        }
                    }
                    if (graphics.Count > 0)
                    {
                        locationByRecordId = MapUtilities.CaptureElevation(_esriMap, graphics, PARENTID, ELEVATION, _map.DisplayZUnit);
                        if (locationByRecordId != null)
                        {
                            SplitEdit(groupIds);
                        }
                    }
                }
                graphics = new List<ESRI.ArcGIS.Client.Graphic>();
                groupIds = new List<string>();
                foreach (ESRI.ArcGIS.Client.Graphic graphic in _graphicsByShape.Keys)
                {
                    if (graphic.Geometry != null && graphic.Geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
                    {
                        object retrievedElevationValidity = MapUtilities.GetValue(graphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.ELEVATIONVALID);
                        if (retrievedElevationValidity == null || ((int)retrievedElevationValidity == 0))
                        {
                            this.SetElevationValidity(graphic, 1);
                            graphics.Add(graphic);
                        }
                    }
                }
                if (graphics.Count > 0)
                {
                    locationByRecordId = MapUtilities.CaptureElevation(_esriMap, graphics, SHAPERECORDID, ELEVATION, _map.DisplayZUnit);
                    if (locationByRecordId != null)
                    {
                        foreach (string recordId in locationByRecordId.Keys)
                        {
                            foreach (Point point in locationByRecordId[recordId])
                            {
                                point.Id = recordId;
                                FieldValue fieldValue = new FieldValue(_shapeField, point);
                                _wrapperSet.Edited(recordId, fieldValue);
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                _map.UnSetMousePointerWait();
                _updatingElevation = false;
            }
            finally
            {
                _map.UnSetMousePointerWait();
                _updatingElevation = false;
            }
            // Refreshes this layer and the label layer so the sampled values show.
            this.Refresh();
            if (_labelLayer != null)
            {
                (_labelLayer as ESRI.ArcGIS.Client.GraphicsLayer).Refresh();
            }
            return locationByRecordId;
        }

        private void SetHasElevation(bool e)
        {
            _elevationCaptured = e;
        }

        private bool HasElevation()
        {
            return _elevationCaptured;
        }

        /// <summary>
        /// An instance field, unlike the split names; changing it after loading leaves existing
        /// values under the old attribute name.
        /// </summary>
        public string ElevationFieldName
        {
            get
            {
                return ELEVATION;
            }
            set
            {
                ELEVATION = value;
            }
        }

        public bool ScaledSymbol
        {
            get { return _scaledSymbol; }
            set { _scaledSymbol = value; }
        }
        #endregion
        #region modification from map
        /// <summary>
        /// Acts on graphics whose vertex type equals the given type; vertices typed intermediate
        /// are also removed from their parent line. For each match the active graphic's highlight
        /// is cleared.
        /// </summary>
        internal void RemoveGraphic(List<ESRI.ArcGIS.Client.Graphic> graphics, PointType pointType)
        {
            foreach (ESRI.ArcGIS.Client.Graphic graphic in graphics)
            {
                PointType graphicPointType = PointType.invalid;
                string retrievedPointType = (string)MapUtilities.GetValue(graphic, SPLITVERTEX);
                if (retrievedPointType != null)
                {
                    graphicPointType = (PointType)Enum.Parse(typeof(PointType), retrievedPointType);

                    if (pointType == graphicPointType)
                    {
                        if (pointType == PointType.intermediate)
                        {
                            RemoveGraphicVertex(graphic);
                        }
                        UnSetHighLightGraphic(_activeGraphic);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the vertex from its group and the layer, then removes the nearest vertex of the
        /// parent's first path: removing (5,5) from (0,0),(5,5),(10,0) leaves (0,0),(10,0). The
        /// parent geometry is replaced, cut again and reported.
        /// </summary>
        private void RemoveGraphicVertex(ESRI.ArcGIS.Client.Graphic g)
        {
            string recordId = (string)MapUtilities.GetValue(g, SHAPERECORDID);
            string groupId = (string)MapUtilities.GetValue(g, PARENTID);
            // remove the graphic from the system
            if (_splitGraphicsByRecordId.ContainsKey(groupId))
            {
                List<ESRI.ArcGIS.Client.Graphic> graphics = _splitGraphicsByRecordId[groupId];
                ESRI.ArcGIS.Client.Geometry.MapPoint removedMapPoint = (g.Geometry as ESRI.ArcGIS.Client.Geometry.MapPoint);
                graphics.Remove(g);
                RemoveGraphic(g);
                _splitGraphicsByRecordId[groupId] = graphics;
                _splitUnitByRecordId[groupId] = new UnitValue(_splitUpUnitValue.Unit, _splitUpUnitValue.Value);
                ESRI.ArcGIS.Client.Graphic graphicSelected = _graphicsByRecordId[groupId];
                ESRI.ArcGIS.Client.Geometry.Polyline pl = graphicSelected.Geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
                ESRI.ArcGIS.Client.Geometry.Polyline pl2 = new ESRI.ArcGIS.Client.Geometry.Polyline();
                int row = 0;
                bool foundPoint = false;
                IPoint refPoint = GeometryFactory.InternalPoint(removedMapPoint);
                int closestPosition = 0;
                foreach (ESRI.ArcGIS.Client.Geometry.PointCollection part in pl.Paths)
                {
                    ESRI.ArcGIS.Client.Geometry.PointCollection currentPart2 = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                    List<IShape> points = new List<IShape>();
                    foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mpOnLine in (System.Collections.ObjectModel.Collection<ESRI.ArcGIS.Client.Geometry.MapPoint>)part)
                    {
                        points.Add(GeometryFactory.InternalPoint(mpOnLine));
                        row++;
                    }
                    Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetClosest(points, refPoint, ref closestPosition);
                    break;
                } // part
                row = 0;
                ESRI.ArcGIS.Client.Geometry.PointCollection currentPart;
                foreach (ESRI.ArcGIS.Client.Geometry.PointCollection part in pl.Paths)
                {
                    currentPart = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                    foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mpOnLine in (System.Collections.ObjectModel.Collection<ESRI.ArcGIS.Client.Geometry.MapPoint>)part)
                    {
                        if (closestPosition == row)
                        {
                            foundPoint = true;
                        }
                        else
                        {
                            currentPart.Add(mpOnLine);
                        }
                        row++;
                    }
                    pl2.Paths.Add(currentPart);
                } // part
                if (!foundPoint)
                {
                    return;
                }
                // remove the part 
                PolyLine shapeInGroup = GeometryFactory.InternalPolyline(pl2, true);
                graphicSelected.Geometry = pl2;
                UpdateGeometryDependent(groupId, graphicSelected, true, shapeInGroup, true);
                SplitEditNotify(groupId);
            }
        }


        /// <summary>
        /// Finds, over all paths, the segment with the smallest perpendicular distance to the map
        /// point, the first one winning on ties. The point GetPointOnLine gives for that segment is
        /// inserted before the segment's end vertex, then the group and the split are rebuilt.
        /// </summary>
        internal void InsertGraphicVertex(ESRI.ArcGIS.Client.Graphic g, ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint)
        {
            string recordId = (string)MapUtilities.GetValue(g, SHAPERECORDID);
            ESRI.ArcGIS.Client.Geometry.Polyline pl = g.Geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
            ESRI.ArcGIS.Client.Geometry.Polyline pl2 = new ESRI.ArcGIS.Client.Geometry.Polyline();
            int row = 0;
            int row2 = 0;
            double bestDistance = double.MaxValue;
            int bestRow = 0;
            foreach (ESRI.ArcGIS.Client.Geometry.PointCollection part in pl.Paths)
            {
                ESRI.ArcGIS.Client.Geometry.PointCollection currentPart = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                ESRI.ArcGIS.Client.Geometry.MapPoint previousPointOnLine = null;
                ESRI.ArcGIS.Client.Geometry.MapPoint currentPointOnLine = null;
                int row4 = 0;
                foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mpOnLine in (System.Collections.ObjectModel.Collection<ESRI.ArcGIS.Client.Geometry.MapPoint>)part)
                {
                    if (previousPointOnLine == null)
                    {
                        previousPointOnLine = mpOnLine;
                    }
                    else
                    {
                        currentPointOnLine = mpOnLine;
                        double distance = Velroren.Production.Gis.Utilities.GeneralMapUtilities.PerpendicularDistance(GeometryFactory.InternalPoint(previousPointOnLine), GeometryFactory.InternalPoint(currentPointOnLine), GeometryFactory.InternalPoint(mapPoint));
                        if (distance < bestDistance)
                        {
                            bestDistance = distance;
                            bestRow = row4;
                            row = row2;
                        }
                        previousPointOnLine = currentPointOnLine;
                    }
                    row4++;
                }
                row2++;
            }// part
            row2 = 0;
            foreach (ESRI.ArcGIS.Client.Geometry.PointCollection part in pl.Paths)
            {
                ESRI.ArcGIS.Client.Geometry.PointCollection resultCurrentPart = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                ESRI.ArcGIS.Client.Geometry.MapPoint previousMapPoint = null;
                if (row == row2)
                {
                    int row3 = 0;
                    foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mpOnLine in (System.Collections.ObjectModel.Collection<ESRI.ArcGIS.Client.Geometry.MapPoint>)part)
                    {
                        if (previousMapPoint == null)
                        {
                            previousMapPoint = mpOnLine;
                        }
                        else
                        {
                            if (bestRow == row3)
                            {
                                IPoint newPoint = Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetPointOnLine(GeometryFactory.InternalPoint(previousMapPoint), GeometryFactory.InternalPoint(mpOnLine), GeometryFactory.InternalPoint(mapPoint));
                                ESRI.ArcGIS.Client.Geometry.MapPoint newMapPoint = GeometryFactory.Point(newPoint);
                                newMapPoint.SpatialReference = previousMapPoint.SpatialReference;
                                resultCurrentPart.Add(newMapPoint);
                            }
                            previousMapPoint = mpOnLine;
                        }
                        resultCurrentPart.Add(mpOnLine);
                        row3++;
                    } // mapPoint
                    pl2.Paths.Add(resultCurrentPart);
                }
                else
                {
                    pl2.Paths.Add(part);
                }
                row2++;
            }// part
            g.Geometry = pl2;
            PolyLine shapeInGroup = GeometryFactory.InternalPolyline(pl2, true, double.NaN);
            int zindex = _zIndex;
            RemoveGraphicGroup(recordId);
            SetGraphicGeometry(recordId, g, zindex, shapeInGroup, ELEVATION);
            UpdateGeometryDependent(recordId, g, true, shapeInGroup, true);
        }
        #endregion
        #region count
        /// <summary>
        /// Number of this layer's graphics within the extent, as counted by GraphicLayerUtilities.
        /// </summary>
        public int GetCount(IExtent extent)
        {
            return GraphicLayerUtilities.GetGraphicCount(_esriMap, this, extent);
        }

        /// <summary>
        /// The getter recounts for the current map extent when needed; a value set here holds until
        /// the next recount.
        /// </summary>
        public int SpatialCount
        {
            get
            {
                UpdateSpatialCount(_esriMap.Extent);
                return _spatialCount;
            }
            set
            {
                _spatialCount = value;
            }
        }
        #endregion
        #region iconify
        /// <summary>
        /// Graphic the mouse handlers act on; setting it changes which graphic the next button
        /// event affects.
        /// </summary>
        public ESRI.ArcGIS.Client.Graphic ActiveGraphic
        {
            get { return _activeGraphic; }
            set { _activeGraphic = value; }
        }

        /// <summary>
        /// Searches only the layer's own collection, not the virtual one.
        /// </summary>
        public List<ESRI.ArcGIS.Client.Graphic> GetSelectedGraphics()
        {
            return GraphicLayerUtilities.GetSelectedGraphics(base.Graphics);
        }

        /// <summary>
        /// Entering the state remembers whether labels were on and hides them; leaving it restores
        /// them through LabelDisplayed, which may create a default label renderer.
        /// </summary>
        public bool Iconified
        {
            get
            {
                return _iconified;
            }
            set
            {
                _iconified = value;
                if (_iconified)
                {
                    _iconifiedLabeled = LabelDisplayed;
                    if (_labelLayer != null)
                    {
                        _labelLayer.LabelDisplayed = false;
                    }
                }
                else
                {
                    LabelDisplayed = _iconifiedLabeled;
                }
            }
        }
        #endregion
        #region virtual layer sass
        /// <summary>
        /// Detaches set, map, graphic and tool handlers and removes the iconifier; the other
        /// graphics stay in place.
        /// </summary>
        public void Dispose()
        {
            UnSubscribe();
            _drawLineControl.OnUnClickEvent -= new EventHandler(WrapperSetGraphicLayer_OnUnClickEvent);
        }

        /// <summary>
        /// Marks ignorable exceptions as handled, then detaches itself, so only the first unhandled
        /// exception reaches this handler.
        /// </summary>
        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e != null && MapUtilities.IsIgnorableException(e.Exception))
            {
                e.Handled = true;
            }
            Dispatcher.UnhandledException -= new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
        }

        /// <summary>
        /// Re-attaches set and graphic handlers after UnSubscribe; map-level handlers removed by
        /// UnSubscribe are not attached again here, and graphics in the virtual collection get no
        /// handlers.
        /// </summary>
        public void Subscribe()
        {
            if (_wrapperSet != null)
            {
                SubscribeToSetEvents(_wrapperSet);
            }
            SubscribeToEndOfMove();
            foreach (ESRI.ArcGIS.Client.Graphic graphic in base.Graphics)
            {
                SubscribeToGraphicEvents(graphic);
            }
        }

        /// <summary>
        /// Detaches everything Subscribe attaches plus the map-level handlers, and removes the
        /// iconifier graphic.
        /// </summary>
        public void UnSubscribe()
        {
            if (_wrapperSet != null)
            {
                UnSubscribeToSetEvents(_wrapperSet);
            }
            UnSubscribeToEndOfMove();
            foreach (ESRI.ArcGIS.Client.Graphic graphic in base.Graphics)
            {
                UnSubscribeToGraphicEvents(graphic);
            }
            RemoveIconifier();
            UnSubscribeToMapEvents();
        }

        /// <summary>
        /// Iconify handlers are attached only when the set has an iconified size; the preview move
        /// handler is always attached.
        /// </summary>
        public void SubscribeToMapEvents()
        {
            if (_wrapperSet.IconifiedSize > 0)
            {
                _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ExtentChangingIconify);
                _esriMap.ExtentChanging += new EventHandler<ExtentEventArgs>(_esriMap_ExtentChangingIconify);
                Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.OnExtentChanging -= new EventHandler<EventArgs>(global_ExtentChangingIconify);
                Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.OnExtentChanging += new EventHandler<EventArgs>(global_ExtentChangingIconify);
            }

            _esriMap.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(_esriMap_DrawlinePreviewMouseMove);
        }

        /// <summary>
        /// Removes every map-level and global handler this layer may have attached, whether or not
        /// it was attached.
        /// </summary>
        public void UnSubscribeToMapEvents()
        {
            _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ExtentChangingIconify);
            _esriMap.MouseMove -= new System.Windows.Input.MouseEventHandler(_esriMap_MouseMove);
            _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ExtentCountChangingRedraw);
            _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanging);
            _esriMap.ExtentChanged -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanged);
            _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_LabelExtentChanging);
            _esriMap.PreviewMouseMove -= new System.Windows.Input.MouseEventHandler(_esriMap_DrawlinePreviewMouseMove);
            Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.OnExtentChanging -= new EventHandler<EventArgs>(global_ClusterExtentChanging);
            Velroren.Production.Gis.ArcGisWpf.Utilities.MapGlobalSingleton.Instance.OnExtentChanging -= new EventHandler<EventArgs>(global_ExtentChangingIconify);
        }

        /// <summary>
        /// Removing first keeps exactly one subscription per event; renderer change handlers are
        /// attached last.
        /// </summary>
        private void SubscribeToSetEvents(Velroren.Production.Gis.Data.WrapperSet wrapperSet)
        {
            UnSubscribeToSetEvents(wrapperSet);
            _wrapperSet.OnRecordSelected += new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordSelected);
            _wrapperSet.OnRecordUnSelected += new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordUnSelected);
            _wrapperSet.OnRecordHighlighted += new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordHighlighted);
            _wrapperSet.OnRecordUnHighlighted += new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordUnHighlighted);
            _wrapperSet.OnRecordAdded += new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordAdded);
            _wrapperSet.OnRecordDeleted += new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordDeleted);
            _wrapperSet.OnRecordSet += new EventHandler<RecordEventArgs>(HandleSetEvent);
            _wrapperSet.OnRecordVisibilityChanged += new EventHandler<ValueEventArgs<object>>(_wrapperSet_OnRecordVisibilityChanged);
            _wrapperSet.OnPropertyChanged += new EventHandler<ValueEventArgs<string>>(_wrapperSet_OnPropertyChanged);
            AddRendererChangedEvents(this.SymbolRenderer);
        }

        private void UnSubscribeToSetEvents(Velroren.Production.Gis.Data.WrapperSet wrapperSet)
        {
            _wrapperSet.OnRecordSelected -= new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordSelected);
            _wrapperSet.OnRecordUnSelected -= new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordUnSelected);
            _wrapperSet.OnRecordHighlighted -= new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordHighlighted);
            _wrapperSet.OnRecordUnHighlighted -= new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordUnHighlighted);
            _wrapperSet.OnRendererChanged -= new EventHandler<RendererEventArgs>(_wrapperSet_OnRendererChanged);
            _wrapperSet.OnRecordAdded -= new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordAdded);
            _wrapperSet.OnRecordDeleted -= new EventHandler<RecordEventArgs>(_wrapperSet_OnRecordDeleted);
            _wrapperSet.OnRecordSet -= new EventHandler<RecordEventArgs>(HandleSetEvent);
            _wrapperSet.OnRecordVisibilityChanged -= new EventHandler<ValueEventArgs<object>>(_wrapperSet_OnRecordVisibilityChanged);
            _wrapperSet.OnPropertyChanged -= new EventHandler<ValueEventArgs<string>>(_wrapperSet_OnPropertyChanged);
            RemoveRendererChangedEvents(this.SymbolRenderer);
        }

        /// <summary>
        /// Button-down is attached only for editable sets, so other sets get enter and move
        /// handling but no editing; button-up is attached later, at press time.
        /// </summary>
        private void SubscribeToGraphicEvents(ESRI.ArcGIS.Client.Graphic graphic)
        {
            if (_wrapperSet.Editable && graphic != null)
            {
                UnSubscribeToGraphicEvents(graphic);
                graphic.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonDown);
            }
            graphic.MouseEnter += new System.Windows.Input.MouseEventHandler(graphic_MouseEnter);
            graphic.MouseMove += new System.Windows.Input.MouseEventHandler(graphic_MouseMove);
        }

        private void UnSubscribeToGraphicEvents(ESRI.ArcGIS.Client.Graphic graphic)
        {
            graphic.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonDown);
            graphic.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonUp);
            graphic.MouseEnter -= new System.Windows.Input.MouseEventHandler(graphic_MouseEnter);
            graphic.MouseLeave -= new System.Windows.Input.MouseEventHandler(graphic_MouseLeave);
            graphic.MouseMove -= new System.Windows.Input.MouseEventHandler(graphic_MouseMove);
        }

        /// <summary>
        /// Attaches the button-up handler to the active graphic once, removing it first.
        /// </summary>
        private void SubscribeToEndOfMove()
        {
            UnSubscribeToEndOfMove();
            if (_activeGraphic != null)
            {
                _activeGraphic.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonUp);
            }
        }

        private void UnSubscribeToEndOfMove()
        {
            if (_activeGraphic != null)
            {
                _activeGraphic.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(graphic_MouseLeftButtonUp);
            }
        }
        #endregion
        #region maptip
        /// <summary>
        /// Asks GraphicLayerUtilities whether this layer's map tips are shown.
        /// </summary>
        public bool IsMapTipVisible()
        {
            return GraphicLayerUtilities.IsMapTipVisible(this);
        }

        /// <summary>
        /// With a map tip callback the flag also stops or resumes callback calls on MouseEnter;
        /// GraphicLayerUtilities shows or hides the tip itself.
        /// </summary>
        public bool SetMapTipVisibility(bool show)
        {
            if (_wrapperSet.MapTipCallBack != null)
            {
                _maptipFromCallBackSet = show;
            }
            return GraphicLayerUtilities.SetMapTipVisibilityWorkAround(this, _mapTip, show);
        }

        /// <summary>
        /// Only a real change is stored; when it becomes false the iconifier graphic is removed,
        /// since it was placed from the extent.
        /// </summary>
        public bool ValidExtent
        {
            get
            {
                return _validExtent;
            }
            set
            {
                if (_validExtent != value)
                {
                    _validExtent = value;
                    if (!_validExtent)
                    {
                        RemoveIconifier();
                    }
                }
            }
        }

        /// <summary>
        /// DeleteGraphic finds it under its SHAPERECORDID, removes it from the id index and lowers
        /// the count.
        /// </summary>
        private void RemoveIconifier()
        {
            if (_iconifierGraphic != null)
            {
                _iconifierGraphic.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(_iconifierGraphic_MouseLeftButtonDown);
                DeleteGraphic(_iconifierGraphic);
                _iconifierGraphic = null;
            }
        }
        #endregion

        /// <summary>
        /// Asked from the map once and then cached; if the map returns null it is asked again on
        /// the next read.
        /// </summary>
        public Velroren.Production.Gis.Toc.LegendItemCollection Legend
        {
            get
            {
                if (_legend == null && !_ignoreLegend)
                {
                    _ignoreLegend = true;
                    _legend = (this._map as Velroren.Production.Gis.ArcGisWpf.Map.Map).GetLayerLegend(this);
                    _ignoreLegend = false;
                }
                return _legend;
            }
        }
    }
}
