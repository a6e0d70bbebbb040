/*
 * Mirrors a ShapeRecordSet as an ArcGIS WPF graphics layer. Each record becomes a Graphic whose
 * geometry comes from the shape field, whose attributes copy the other fields, and whose symbol
 * comes from the set's symbol renderer. Graphics are keyed by the record index, as a string, in
 * _graphicsByRecordId and paired with their source shape in _graphicsByShape; updates, deletion,
 * redraw and selection find graphics through these two maps. After construction loads the records,
 * the layer follows the set's add, set, delete, change and renderer events, marshalling most work
 * onto the UI dispatcher. When the renderer factory returns no layer-wide Renderer, symbols are
 * assigned graphic by graphic instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Map;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Data;
using Velroren.Production.Gis.ArcGisWpf.Renderer;
using Velroren.Production.Gis.ArcGisWpf.Symbol;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// Represents a graphic layer made up of shape record set's features
    /// </summary>
    public class ShapeRecordSetGraphicLayer : GraphicsLayer, ISelectableGraphicLayer, ISelectableFieldLayer,
        ILabelableSetLayer, IScalableSetLayer, ISubscribableLayer, ISpatialCount, ILegendLayer, IDisposable
    {
        /// <summary>
        /// Attribute name under which each graphic stores its record index as a string; the same
        /// name is handed to the label layer so labels can be tied back to records.
        /// </summary>
        internal static string SHAPERECORDID = Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SHAPERECORDID;
        /// <summary>
        /// -1 means no z-order was given; AddShapeRecord applies it only when greater than zero, so
        /// 0 also leaves graphics at the default z-order.
        /// </summary>
        private int _zIndex = -1;

        #region Properties

        private ShapeRecordSet _shapeRecordSet;

        private string _tagValue;

        private string _tagName;

        private object _symbolRenderer;

        private object _labelRenderer;

        private object _selectionRenderer;

        private SetCollection _shapeRecordSetCollection;

        protected IMap _map;

        /// <summary>
        /// Action codes for UpdateGraphic; SetGraphicAttributes starts at -1 and acts only when a
        /// code above zero was chosen.
        /// </summary>
        private static int UPDATESYMBOL = 1;

        private static int UPDATEGEOMETRY = 2;

        /// <summary>
        /// Geometry kind of the layer, fixed by the first set loaded and then passed through
        /// GraphicLayerUtilities.GetCheckShapeType for every record, which may replace it.
        /// </summary>
        private ShapeType _shapeType;

        /// <summary>
        /// Kind of symbol in use; MultiPoint marks a font symbol whose graphics get a boundary
        /// geometry sized to the symbol instead of the raw shape.
        /// </summary>
        private ShapeType _symbolType;

        private IField _keyField;

        private string _keyFieldName;

        private Field _tipField;

        private string TIPFIELDNAME = "_Tips";

        private List<IField> _tipFields;

        /// <summary>
        /// Number of records handled by the initial AddGraphics loop; records added later through
        /// set events do not change it.
        /// </summary>
        private int _count;

        /// <summary>
        /// Cleared whenever a record is added and passed by reference to GetAreaOfInterest, so the
        /// extent can be recomputed after the graphics change.
        /// </summary>
        private bool _validExtent;

        private ICoordinateSystem _crs;

        /// <summary>
        /// Symbol shared by graphics; it is built from the first record that needs it and reused
        /// until cleared, except under a GraphicRenderer, which builds one per record.
        /// </summary>
        private ESRI.ArcGIS.Client.Symbols.Symbol _symbol;

        /// <summary>
        /// When false, ExtentChanged recomputes MultiPoint boundaries so symbols keep their size on
        /// screen as the map zooms.
        /// </summary>
        private bool _scaleSymbol = true;

        private object _parent;

        private string _id;

        protected UserControl _userControl;

        private bool _virtualLayer;

        /// <summary>
        /// Holds the graphics of a virtual layer in place of the displayed Graphics collection.
        /// </summary>
        private GraphicCollection _virtualGraphicCollection = new GraphicCollection();

        /// <summary>
        /// Maps each graphic to the shape it was built from; ReDraw uses the stored shape to
        /// recompute boundary geometries.
        /// </summary>
        private Dictionary<Graphic, IShape> _graphicsByShape = new Dictionary<Graphic, IShape>();

        /// <summary>
        /// Maps the record index, as a string, to its graphic; an index whose record was rejected
        /// has no entry.
        /// </summary>
        private Dictionary<string, Graphic> _graphicsByRecordId = new Dictionary<string, Graphic>();

        private ESRI.ArcGIS.Client.Symbols.Symbol _selectionSymbol;

        /// <summary>
        /// Integer field named "Id"; every graphic stores its record index under this name, and
        /// selection converts that value back to an index.
        /// </summary>
        private IField _idField;

        private bool _scaledSymbol;

        private ILabelGraphicLayer _labelLayer;

        private bool _labelDisplayed;

        private ESRI.ArcGIS.Client.Map _esriMap;

        /// <summary>
        /// Last graphic the mouse entered; it is not cleared when the mouse leaves.
        /// </summary>
        private Graphic _activeGraphic;

        /// <summary>
        /// -1 until the first count has been computed for a map extent.
        /// </summary>
        private int _spatialCount = -1;

        /// <summary>
        /// Map extent the cached spatial count belongs to; a different extent triggers a recount.
        /// </summary>
        private Envelope _countEnvelope;

        /// <summary>
        /// Legend built on first read and cached afterwards.
        /// </summary>
        private LegendItemCollection _legend;


        #endregion ..........................................

        internal ShapeType ShapeType
        {
            get { return _shapeType; }
        }
        /// <summary>
        /// Hides the base property but forwards to it; AddShapeRecordSet sets it from the set's
        /// coordinate system code.
        /// </summary>
        public new ESRI.ArcGIS.Client.Geometry.SpatialReference SpatialReference
        {
            get { return base.SpatialReference; }
            set { base.SpatialReference = value; }
        }

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ShapeRecordSetGraphicLayer() { }

        /// <summary>
        /// The setter only swaps the reference: it does not rebuild graphics or move event
        /// handlers, and later calls such as UnSubscribe and the restyling loops act on whichever
        /// set is held here.
        /// </summary>
        public ShapeRecordSet ShapeRecordSet
        {
            get { return _shapeRecordSet; }
            set { _shapeRecordSet = value; }
        }

        /// <summary>
        /// Tag and z-order fields are set before Initialize because AddShapeRecord reads them while
        /// the records are loaded.
        /// </summary>
        public ShapeRecordSetGraphicLayer(IMap map, ShapeRecordSet shapeRecordSet,
            SetCollection shapeRecordSetCollection, string tagName, string tagValue, int zIndex)
        {
            _tagValue = tagValue;
            _tagName = tagName;
            _zIndex = zIndex;
            Initialize(map, shapeRecordSet, shapeRecordSetCollection);
        }

        /// <summary>
        /// The virtual flag must be set before Initialize so AddGraphic routes the loaded graphics
        /// into _virtualGraphicCollection rather than Graphics.
        /// </summary>
        public ShapeRecordSetGraphicLayer(IMap map, ShapeRecordSet shapeRecordSet,
            SetCollection shapeRecordSetCollection, string tagName, string tagValue, bool virtualLayer)
        {
            _virtualLayer = virtualLayer;
            _tagValue = tagValue;
            _tagName = tagName;
            Initialize(map, shapeRecordSet, shapeRecordSetCollection);
        }

        public ShapeRecordSetGraphicLayer(IMap map, ShapeRecordSet shapeRecordSet,
            SetCollection shapeRecordSetCollection)
        {
            Initialize(map, shapeRecordSet, shapeRecordSetCollection);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        protected void Initialize(IMap map, ShapeRecordSet shapeRecordSet, SetCollection shapeRecordSetCollection)
        {
            // The handler removes itself after the first unhandled exception it sees, so it covers
            // only that one.
            Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            _map = map;
            // The map must be the project's ArcGisWpf Map; for any other IMap the as-cast gives
            // null and the member access throws.
            _esriMap = (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map).EsriMap;
            _shapeRecordSet = shapeRecordSet;
            _shapeRecordSetCollection = shapeRecordSetCollection;
            _userControl = (_map as Velroren.Production.Gis.ArcGisWpf.Map.Map)._mapControl as UserControl;
            ((IBasicLayer)this).Id = shapeRecordSet.Id;
            _labelDisplayed = shapeRecordSet.LabelDisplayed;

            // The label layer has to exist before AddShapeRecordSet, because SetRenderers pushes
            // the set's label renderer into it; _labelRenderer is still null at this point.
            _labelLayer = new LabelGraphicLayer(map, this, SHAPERECORDID, _labelRenderer);
            // Built before loading because AddShapeRecord writes _idField.Name on every graphic it
            // creates.
            _idField = new Field();
            _idField.Name = "Id";
            _idField.Type = FieldType.Integer;

            _scaledSymbol = shapeRecordSet.ScaledSymbol;
            AddShapeRecordSet(shapeRecordSet);

            // By now SymbolRenderer holds the set's renderer, so bubble limit events and symbol
            // edits on it are wired to the layer.
            AddRendererChangedEvents(this.SymbolRenderer);
        }

        private void AddRendererChangedEvents(object renderer)
        {
            if (renderer != null)
            {
                BubbleRenderer bubbleRenderer = renderer as BubbleRenderer;
                if (bubbleRenderer != null)
                {
                    // Each handler is removed before it is added, so running this again for the
                    // same renderer leaves a single subscription per event.
                    bubbleRenderer.OnMaximumSizeChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumSizeChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMaximumSizeChanged += new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumSizeChanged += new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMaximumValueChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumValueChanged -= new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMaximumValueChanged += new EventHandler<EventArgs>(RendererChanged);
                    bubbleRenderer.OnMinimumValueChanged += new EventHandler<EventArgs>(RendererChanged);
                }

                // The symbol inside the renderer is checked separately; when it implements
                // ISymbol, any edit to it reaches SymbolChanged.
                object symbol = Gis.Symbol.SymbolHelper.Symbol(renderer);
                ISymbol gisSymbol = symbol as ISymbol;
                if (gisSymbol != null)
                {
                    gisSymbol.OnSymbolChanged -= new EventHandler<ValueEventArgs<SymbolPropertyType>>(SymbolChanged);
                    gisSymbol.OnSymbolChanged += new EventHandler<ValueEventArgs<SymbolPropertyType>>(SymbolChanged);
                }
            }

            // Renderer replacements on the set come back through the SymbolRenderer, LabelRenderer
            // or SelectionRenderer setters.
            _shapeRecordSet.OnShapeRecordSetRendererChanged += new EventHandler<RendererEventArgs>(_shapeRecordSet_OnShapeRecordSetRendererChanged);
        }

        private void _shapeRecordSet_OnShapeRecordSetRendererChanged(object sender, RendererEventArgs e)
        {
            // Any renderer type other than symbol or label is applied as the selection renderer; a
            // Refresh follows in every case.
            if (e.RendererType == RendererType.SymbolRenderer)
            {
                this.SymbolRenderer = e.Renderer;

            }
            else if (e.RendererType == RendererType.LabelRenderer)
            {
                this.LabelRenderer = e.Renderer;

            }
            else
            {
                this.SelectionRenderer = e.Renderer;

            }
            this.Refresh();
        }

        /// <summary>
        /// A bubble size or value limit changed; re-running the factory with the same renderer
        /// object lets it recompute symbol sizes.
        /// </summary>
        private void RendererChanged(object sender, EventArgs e)
        {
            SetSymbolRenderer(_symbolRenderer);
            this.Refresh();
        }

        private void SymbolChanged(object sender, ValueEventArgs<SymbolPropertyType> e)
        {
            // Without a layer Renderer the symbols live on each graphic; clearing _symbol makes
            // SetSymbolDependencies build it again from the edited symbol.
            if (this.Renderer == null)
            {
                _symbol = null;
                for (int i = 0; i < _shapeRecordSet.Count; ++i)
                {
                    ShapeRecord shapeRecord = _shapeRecordSet.Get(i) as ShapeRecord;
                    string recordId = Convert.ToString(i);
                    // Graphics are looked up by position. Indexes with no graphic are skipped.
                    ESRI.ArcGIS.Client.Graphic graphic = Get(recordId);
                    if (graphic == null)
                    {
                        continue;
                    }
                    object shapeField = shapeRecord.GetValue(_shapeRecordSet.ShapeField);
                    IShape shape = shapeField as IShape;
                    SetSymbolDependencies(shapeRecord, graphic, shape);
                }
            }
            else
            {
                SetSymbolRenderer(_symbolRenderer);
            }
            this.Refresh();
        }

        /// <summary>
        /// Load order matters: renderers first, so GetSymbol sees the set's symbol renderer; then
        /// coordinate system, key and tip fields; then graphics; then event subscriptions.
        /// </summary>
        protected void AddShapeRecordSet(ShapeRecordSet shapeRecordSet)
        {
            object selectionRenderer = shapeRecordSet.SelectionRenderer;
            ShapeType shapeType = shapeRecordSet.ShapeType;
            _symbolType = _shapeType;
            // With nothing loaded yet the set fixes the layer's shape type; a later set of another
            // type is reported through ShowException and not added.
            if (_count == 0)
            {
                _shapeType = shapeType;
            }
            else if (shapeType != _shapeType)
            {
                Exception e = new Exception();
                string msg = "AddShapeRecordSet --> Shape type" + shapeType.ToString() +
                    " is not consistent with layer type " + _shapeType.ToString();
                MapUtilities.ShowException(e, msg, true);
                return;
            }
            SetRenderers(shapeRecordSet.SymbolRenderer, shapeRecordSet.LabelRenderer,
                shapeRecordSet.SelectionRenderer);

            _crs = shapeRecordSet.Crs;
            // A set without a coordinate system is treated as WGS84, and the chosen system's code
            // becomes the layer's spatial reference.
            if (_crs == null)
            {
                _crs = CoordinateSystem.GetWgs84();
            }

            this.SpatialReference = new ESRI.ArcGIS.Client.Geometry.SpatialReference(_crs.Code);

            _keyField = shapeRecordSet.KeyField;
            if (_keyField != null)
            {
                _keyFieldName = _keyField.Name;
            }

            _tipFields = shapeRecordSet.TipFields;
            // A map tip is attached only when the set lists at least one tip field.
            if (_tipFields != null && _tipFields.Count > 0)
            {
                _tipField = new Field();
                _tipField.Name = TIPFIELDNAME;
                _tipField.Type = FieldType.Integer;
                FrameworkElement mapTip = MapUtilities.AddMapTip(_tipFields);
                this.MapTip = mapTip;
            }

            _shapeRecordSet = shapeRecordSet;
            // Graphics are created before subscribing, so the loop in SubscribeToSetEvents also
            // visits the loaded graphics; the guarded mouse handler keeps that from
            // double-subscribing.
            AddGraphics(shapeRecordSet);
            SubscribeToSetEvents(shapeRecordSet);
        }

        /// <summary>
        /// The set handlers are added without being removed first, so each call adds another
        /// subscription; every Subscribe needs a matching UnSubscribe.
        /// </summary>
        private void SubscribeToSetEvents(ShapeRecordSet shapeRecordSet)
        {
            shapeRecordSet.OnShapeRecordSetRecordAdded += new EventHandler<RecordEventArgs>(
                HandleAddEvent);
            shapeRecordSet.OnShapeRecordSetRecordSet += new EventHandler<RecordEventArgs>(
                HandleSetEvent);
            shapeRecordSet.OnShapeRecordSetRecordDeleted += new EventHandler<RecordEventArgs>(
                HandleDeleteEvent);
            shapeRecordSet.OnShapeRecordSetChanged += new EventHandler<RecordSetEventArgs>(shapeRecordSet_OnShapeRecordSetChanged);
            shapeRecordSet.OnPropertyChanged += new EventHandler<ValueEventArgs<string>>(shapeRecordSet_OnPropertyChanged);

            // Only the displayed Graphics collection is walked; graphics of a virtual layer got
            // their handler when AddGraphic added them.
            foreach (Graphic graphic in this.Graphics)
            {
                SubscribeToGraphicEvents(graphic);
            }
        }

        private void shapeRecordSet_OnPropertyChanged(object sender, ValueEventArgs<string> e)
        {
            // Only the label-display property is handled; other property names are ignored.
            if (e.Value == WrapperSet.PROPERTY_DISPLAYLABEL)
            {
                this.LabelDisplayed = _shapeRecordSet.LabelDisplayed;
            }
        }

        void shapeRecordSet_OnShapeRecordSetChanged(object sender, RecordSetEventArgs e)
        {
            // Invoke blocks the raising thread until the UI thread has applied the change.
            _userControl.Dispatcher.Invoke(new Action<RecordSetEventArgs>(shapeRecordSet_OnShapeRecordSetChangedInUI),
                DispatcherPriority.Normal, new object[] { e });
        }

        /// <summary>
        /// Walks every record index; for each index that has a graphic, it copies each changed
        /// field. MapUtilities.SetValue reports whether the value differed, and only then are
        /// geometry or symbol rebuilt. Example: with a bubble renderer sized by "Pop", a new "Pop"
        /// value on record 3 gives graphic "3" a fresh symbol, as long as no layer Renderer is set.
        /// </summary>
        protected void shapeRecordSet_OnShapeRecordSetChangedInUI(RecordSetEventArgs e)
        {
            List<IField> fields = e.FieldsChanged;
            bool rebuildShape = false;
            bool rebuildSymbol = false;
            for (int i = 0; i < _shapeRecordSet.Count; ++i)
            {
                ShapeRecord shapeRecord = _shapeRecordSet.Get(i) as ShapeRecord;
                string recordId = Convert.ToString(i);
                if (_graphicsByRecordId.ContainsKey(recordId))
                {
                    Graphic graphic = _graphicsByRecordId[recordId];
                    foreach (IField field in fields)
                    {
                        object valueObj = shapeRecord.GetValue(field);
                        bool changed = MapUtilities.SetValue(graphic, field.Name, valueObj);
                        if (changed)
                        {
                            NeedToRebuild(field, out rebuildShape, out rebuildSymbol);

                            if (rebuildShape)
                            {
                                // The new shape value is converted into the map's coordinate
                                // system and replaces the graphic's geometry in place.
                                Geometry geometry = GeometryFactory.Create(valueObj, _map.Crs);
                                graphic.Geometry = geometry;
                            }
                            // A layer Renderer computes symbols itself, so per-graphic symbols are
                            // rebuilt only when there is none.
                            if (rebuildSymbol && this.Renderer == null)
                            {
                                ShapeType symbolType;
                                bool scaleSymbol;
                                graphic.Symbol = GetSymbol(shapeRecord, out symbolType, out scaleSymbol);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flags accumulate over the list: once one field sets a flag, later fields do not clear
        /// it.
        /// </summary>
        private void NeedToRebuild(List<IField> fields, out bool rebuildShape, out bool rebuildSymbol)
        {
            rebuildShape = false;
            rebuildSymbol = false;
            foreach (IField field in fields)
            {
                if (_symbolRenderer is BubbleRenderer)
                {
                    BubbleRenderer bubbleRenderer = _symbolRenderer as BubbleRenderer;
                    if (bubbleRenderer.SizeField.Name == field.Name)
                    {
                        rebuildSymbol = true;
                    }
                }

                if (field.Name == this.ShapeRecordSet.ShapeField.Name)
                {
                    rebuildShape = true;
                }
            }
        }

        /// <summary>
        /// Single-field form: the symbol needs a rebuild when the field sizes the bubbles, and the
        /// geometry when it is the set's shape field.
        /// </summary>
        private void NeedToRebuild(IField field, out bool rebuildShape, out bool rebuildSymbol)
        {
            rebuildShape = false;
            rebuildSymbol = false;
            if (_symbolRenderer is BubbleRenderer)
            {
                BubbleRenderer bubbleRenderer = _symbolRenderer as BubbleRenderer;
                if (bubbleRenderer.SizeField.Name == field.Name)
                {
                    rebuildSymbol = true;
                }
            }

            if (field.Name == this.ShapeRecordSet.ShapeField.Name)
            {
                rebuildShape = true;
            }
        }

        private void HandleAddEvent(object sender, RecordEventArgs e)
        {
            AddShapeRecord(e.Index, e.Record as ShapeRecord);
        }

        private void HandleSetEvent(object sender, RecordEventArgs e)
        {
            // A null name list means every field of the record is updated; names the record does
            // not have are dropped, so a list with no known names updates nothing.
            ShapeRecord shapeRecord = e.Record as ShapeRecord;
            List<string> fieldNames = e.FieldNames;
            List<IField> fieldList = null;
            if (fieldNames != null)
            {
                fieldList = new List<IField>();
                foreach (string fieldName in e.FieldNames)
                {
                    IField field = shapeRecord.FindField(fieldName);
                    if (field != null)
                    {
                        fieldList.Add(field);
                    }
                }
            }

            SetGraphic(e.Index, shapeRecord, fieldList);
        }

        protected void SetGraphic(int index, ShapeRecord shapeRecord, List<IField> fields)
        {
            // Invoke runs the update on the UI thread and waits for it to finish.
            _userControl.Dispatcher.Invoke(new Action<int, ShapeRecord, List<IField>>(SetGraphicInUI), DispatcherPriority.Normal,
                new object[] { index, shapeRecord, fields });
        }

        protected void SetGraphicInUI(int index, ShapeRecord shapeRecord, List<IField> fields)
        {
            if (fields == null)
            {
                SetGraphicAttributes(index, shapeRecord);
                return;
            }
            SetGraphicAttributes(index, shapeRecord, fields);
        }

        /// <summary>
        /// Copies the given fields onto the graphic and decides on one follow-up action. action
        /// keeps the last qualifying change, so with fields [Pop, Shape] under a bubble renderer
        /// sized by Pop, only UPDATEGEOMETRY runs. A field that sizes the bubbles takes precedence
        /// over a Shape type on that same field.
        /// </summary>
        protected void SetGraphicAttributes(int recordIndex, ShapeRecord shapeRecord, List<IField> fields)
        {
            string recordId = Convert.ToString(recordIndex);
            // A set event for an index with no graphic first adds one. If adding fails, the
            // event is ignored.
            if (!_graphicsByRecordId.ContainsKey(recordId))
            {
                AddShapeRecord(recordIndex, shapeRecord);
            }
            Graphic graphic = Get(recordId);
            if (graphic == null)
            {
                return;
            }
            int action = -1;
            foreach (IField field in fields)
            {
                object value = shapeRecord.GetValue(field);
                if (_graphicsByRecordId.ContainsKey(recordId))
                {
                    bool changed = MapUtilities.SetValue(graphic, field.Name, value);
                    if (changed)
                    {
                        if (_symbolRenderer is BubbleRenderer &&
                            (_symbolRenderer as BubbleRenderer).SizeField.Name == field.Name)
                        {
                            action = UPDATESYMBOL;
                        }
                        else if (field.Type == FieldType.Shape)
                        {
                            action = UPDATEGEOMETRY;
                        }
                    }
                }
            }
            if (action > 0)
            {
                // The graphic is changed in place, then removed and re-added so the layer draws it
                // again.
                Graphic newGraphic = UpdateGraphic(graphic, action);
                UpdateGraphic(newGraphic);
            }
        }

        /// <summary>
        /// Modifies the graphic it is given and returns that same instance. UPDATESYMBOL relies on
        /// the layer Renderer being a CustomBubbleRenderer, which the as-cast requires;
        /// UPDATEGEOMETRY reads the shape from the graphic attribute named LayerFieldName.SHAPE and
        /// converts it into the map's coordinate system.
        /// </summary>
        private Graphic UpdateGraphic(Graphic graphic, int action)
        {
            Graphic newGraphic = graphic;
            if (action == UPDATESYMBOL)
            {
                SimpleMarkerSymbol symbol = (this.Renderer as CustomBubbleRenderer).GetSymbol(graphic) as
                    SimpleMarkerSymbol;
                newGraphic.Symbol = symbol;
            }
            else if (action == UPDATEGEOMETRY)
            {
                object shape = MapUtilities.GetValue(graphic, Velroren.Production.Gis.ArcGisWpf.Data.LayerFieldName.SHAPE);
                Geometry geometry = GeometryFactory.Create(shape, _map.Crs);
                newGraphic.Geometry = geometry;
            }

            return newGraphic;
        }

        /// <summary>
        /// Re-adding goes through AddGraphic, so the graphic lands in the collection matching the
        /// current VirtualLayer flag and its mouse handler is attached again.
        /// </summary>
        private void UpdateGraphic(Graphic graphic)
        {
            RemoveGraphic(graphic);
            AddGraphic(graphic);
        }

        private void SetGraphicAttributes(int index, ShapeRecord shapeRecord)
        {
            SetGraphicAttributes(index, shapeRecord, shapeRecord.Fields);
        }

        private void HandleDeleteEvent(object sender, RecordEventArgs e)
        {
            DeleteGraphic(e.Index, e.Record as ShapeRecord);
        }

        /// <summary>
        /// Add a graphic to the layer for each feature in the set
        /// </summary>
        private void AddGraphics(ShapeRecordSet shapeRecordSet)
        {
            // Reset before reading records by index. Any exception stops the loading and is
            // reported, and _count then holds the number of records added so far.
            shapeRecordSet.Reset();
            try
            {
                for (int i = 0; i < shapeRecordSet.Count; ++i)
                {
                    ShapeRecord shapeRecord = shapeRecordSet.Get(i) as ShapeRecord;
                    AddShapeRecord(i, shapeRecord);
                    // Records that AddShapeRecord rejects by returning null are still counted;
                    // only an exception stops the count.
                    _count++;
                }
            }
            catch (Exception e)
            {
                string msg = "AddGraphics --> Loading stopped at record " + _count.ToString();
                MapUtilities.ShowException(e, msg, true);
            }
        }

        private void DeleteGraphic(int recordIndex, ShapeRecord shapeRecord)
        {
            string recordId = Convert.ToString(recordIndex);
            // Deleting by index removes the graphic from the layer and its entries from
            // _graphicsByRecordId and _graphicsByShape.
            Graphic graphic = Get(recordId);
            if (graphic != null)
            {
                RemoveGraphic(graphic);
                _graphicsByRecordId.Remove(recordId);
                _graphicsByShape.Remove(graphic);
            }
        }

        /// <summary>
        /// Builds one graphic from a record: the shape field gives the geometry and every other
        /// field becomes an attribute. Any rejection returns null before the graphic is added or
        /// registered, so that index has no graphic and later lookups by it return null.
        /// </summary>
        private object AddShapeRecord(int recordIndex, ShapeRecord shapeRecord)
        {
            // Adding a record invalidates the cached extent so the next Extent read recomputes it.
            _validExtent = false;
            Graphic graphic = new Graphic();
            shapeRecord.Reset();
            string recordId = Convert.ToString(recordIndex);
            // The index string written here is the same key used for _graphicsByRecordId and the
            // "Id" attribute.
            MapUtilities.SetValue(graphic, SHAPERECORDID, recordId);

            shapeRecord.Reset();
            IShape shape = null;
            foreach (Field field in shapeRecord)
            {
                if (field.Type == FieldType.Shape)
                {
                    object value = shapeRecord.GetValue(field);
                    shape = value as IShape;
                    ShapeType newShapeType = shape.ShapeType;
                    ShapeType returnShapeType;
                    // The check may return a new layer shape type, which is kept even when the
                    // record itself is rejected.
                    bool validShapeRecord = GraphicLayerUtilities.GetCheckShapeType(_shapeType, newShapeType, out returnShapeType);
                    _shapeType = returnShapeType;
                    if (!validShapeRecord)
                    {
                        return null;
                    }
                    Geometry geometry = null;
                    // The conversion is chosen by the layer's shape type, not the record's, and
                    // each geometry is converted into the map's coordinate system.
                    if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsPoint(_shapeType))
                    {
                        Velroren.Production.Gis.Shape.Point point = value as Velroren.Production.Gis.Shape.Point;
                        ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint =
                            GeometryFactory.Point(point, _map.Crs);
                        geometry = mapPoint;
                    }
                    else if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsLine(_shapeType))
                    {
                        Velroren.Production.Gis.Shape.PolyLine polyLine = value as Velroren.Production.Gis.Shape.PolyLine;
                        ESRI.ArcGIS.Client.Geometry.Polyline esriPolyline =
                            GeometryFactory.Polyline(polyLine, _map.Crs);
                        geometry = esriPolyline;
                    }
                    else if (Velroren.Production.Gis.Utilities.GeneralMapUtilities.IsPolygon(_shapeType))
                    {
                        Velroren.Production.Gis.Shape.Polygon polygon = value as Velroren.Production.Gis.Shape.Polygon;
                        ESRI.ArcGIS.Client.Geometry.Polygon esriPolygon =
                            GeometryFactory.Polygon(polygon, _map.Crs);
                        geometry = esriPolygon;
                    }
                    // A record whose geometry fails MapUtilities.ValidGeometry gets no graphic.
                    if (!MapUtilities.ValidGeometry(geometry))
                    {
                        return null;
                    }
                    if (geometry != null)
                    {
                        graphic.Geometry = geometry;
                    }
                }
                else
                {
                    object value = shapeRecord.GetValue(field);
                    // If the graphic already carries an attribute with this name, its value's type
                    // must match the field type; a mismatch is reported and the whole record is
                    // rejected.
                    if (MapUtilities.HasFieldName(graphic, field.Name))
                    {
                        FieldType gisType = TypeFactory.FieldType(MapUtilities.GetValue(graphic, field.Name));
                        if (field.Type != gisType)
                        {
                            string msg = "AddFeature --> Type of field " + field.Name + " does not match " + field.Type;
                            MapUtilities.ShowException(null, msg, true);
                            return null;
                        }
                    }
                    MapUtilities.SetValue(graphic, field.Name, value);
                }
            }
            // The symbol is applied after the geometry because a MultiPoint symbol replaces the
            // geometry with a boundary sized to the symbol.
            SetSymbolDependencies(shapeRecord, graphic, shape);
            // The tag attribute is written only when both its name and value are set.
            if (TagValue != null && TagName != null)
            {
                MapUtilities.SetValue(graphic, TagName, TagValue);
            }
            if (_zIndex > 0)
            {
                graphic.SetZIndex(_zIndex);
            }

            // Selection reads this value back and converts it to an integer record index.
            MapUtilities.SetValue(graphic, _idField.Name, recordId);
            AddGraphic(graphic);
            // Dictionary.Add throws ArgumentException for a key already present, so each index may
            // be added only once; set events for an existing index go through SetGraphicAttributes
            // instead.
            Add(recordId, graphic, shape);
            return graphic;
        }

        /// <summary>
        /// Assigns the symbol and any geometry that depends on it. Under most renderers the first
        /// call builds _symbol and later records reuse it; a GraphicRenderer gets a symbol per
        /// record. For MultiPoint symbols the geometry becomes a boundary around the shape sized by
        /// the symbol at the current map scale, which is why ReDraw recomputes it when the extent
        /// changes.
        /// </summary>
        private void SetSymbolDependencies(ShapeRecord shapeRecord, Graphic graphic, IShape shape)
        {
            if (_symbol == null || _symbolRenderer is GraphicRenderer)
            {
                bool scaleSymbol;
                ShapeType symbolType;
                _symbol = GetSymbol(shapeRecord, out symbolType, out scaleSymbol);
                _symbolType = symbolType;
                _scaleSymbol = scaleSymbol;
            }

            graphic.Symbol = _symbol;

            if (_symbolType == ShapeType.MultiPoint)
            {
                double symbolSize = SymbolFactory.GetSize(_symbol);
                ESRI.ArcGIS.Client.Map map = (_map as Map.Map).EsriMap;
                Geometry boundaryGeometry = GeometryFactory.GetBoundary(map, shape, symbolSize);
                graphic.Geometry = boundaryGeometry;
            }

            GraphicLayerUtilities.StoreSymbol(graphic);
        }

        private ESRI.ArcGIS.Client.Symbols.Symbol GetSymbol(ShapeRecord shapeRecord, out ShapeType symbolType, out bool scaleSymbol)
        {
            // The outputs default to the layer's current values and change only when the renderer
            // yields a CustomFontSymbol.
            scaleSymbol = _scaleSymbol;
            symbolType = _symbolType;
            object symbolObj = SymbolFactory.CreateRendererSymbol(_symbolRenderer, shapeRecord);
            // A font symbol is unwrapped to its inner symbol, takes its own scalability and
            // switches the symbol type to MultiPoint.
            CustomFontSymbol fontSymbol = symbolObj as CustomFontSymbol;
            if (fontSymbol != null)
            {
                scaleSymbol = fontSymbol.Scalable;
                symbolObj = fontSymbol.Symbol;
                symbolType = ShapeType.MultiPoint;
            }

            // A renderer result that is not an ESRI Symbol comes back as null.
            ESRI.ArcGIS.Client.Symbols.Symbol symbol = symbolObj as ESRI.ArcGIS.Client.Symbols.Symbol;

            return symbol;
        }

        private void AddGraphic(Graphic graphic)
        {
            // Virtual layers keep graphics out of the displayed collection; the mouse handler is
            // attached in both cases.
            if (!_virtualLayer)
            {
                this.Graphics.Add(graphic);
            }
            else
            {
                _virtualGraphicCollection.Add(graphic);
            }
            SubscribeToGraphicEvents(graphic);
        }

        private void SubscribeToGraphicEvents(Graphic graphic)
        {
            // Removing before adding keeps exactly one MouseEnter handler, however often a graphic
            // is re-added.
            graphic.MouseEnter -= new MouseEventHandler(graphic_MouseEnter);
            graphic.MouseEnter += new MouseEventHandler(graphic_MouseEnter);
        }

        private void UnSubscribeToGraphicEvents(Graphic graphic)
        {
            graphic.MouseEnter -= new MouseEventHandler(graphic_MouseEnter);
        }

        /// <summary>
        /// Entering a graphic makes it the active graphic and attaches a single MouseLeave handler
        /// to it.
        /// </summary>
        private void graphic_MouseEnter(object sender, MouseEventArgs e)
        {
            Graphic graphic = sender as Graphic;
            graphic.MouseLeave -= new MouseEventHandler(graphic_MouseLeave);
            graphic.MouseLeave += new MouseEventHandler(graphic_MouseLeave);
            _activeGraphic = graphic;
        }

        private void graphic_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving detaches MouseLeave from the active graphic but leaves _activeGraphic set.
            if (_activeGraphic == null)
            {
                return;
            }
            _activeGraphic.MouseLeave -= new MouseEventHandler(graphic_MouseLeave);
        }

        /// <summary>
        /// Only the collection is touched; callers such as DeleteGraphic clear the lookup maps
        /// themselves.
        /// </summary>
        internal void RemoveGraphic(Graphic graphic)
        {
            if (!_virtualLayer)
            {
                this.Graphics.Remove(graphic);
                return;
            }
            _virtualGraphicCollection.Remove(graphic);
        }

        /// <summary>
        /// Returns whichever collection currently holds the graphics; extent and field-value
        /// searches use it, while selection and subscription work on the displayed Graphics.
        /// </summary>
        internal GraphicCollection GetGraphics()
        {
            if (_virtualLayer)
            {
                return _virtualGraphicCollection;
            }
            else
            {
                return base.Graphics;
            }
        }

        private void Add(string recordId, Graphic graphic, IShape shape)
        {
            _graphicsByShape.Add(graphic, shape);
            _graphicsByRecordId.Add(recordId, graphic);
        }

        /// <summary>
        /// Returns null for an index with no graphic, such as a rejected record.
        /// </summary>
        private Graphic Get(string recordId)
        {
            Graphic graphic = null;
            if (_graphicsByRecordId.ContainsKey(recordId))
            {
                graphic = _graphicsByRecordId[recordId];
            }
            return graphic;
        }

        public void ExtentChanged()
        {
            // Scalable symbols grow and shrink with the map, so only non-scalable ones need new
            // boundaries after the extent changes.
            if (!_scaleSymbol)
            {
                ReDraw();
            }
        }

        /// <summary>
        /// Recomputes boundary geometries for MultiPoint symbols only; other graphics keep their
        /// geometry. A graphic is re-added only when its new extent differs from the current one,
        /// which avoids redrawing unchanged graphics.
        /// </summary>
        private void ReDraw()
        {
            ESRI.ArcGIS.Client.Map map = (_map as Map.Map).EsriMap;
            // One size, taken from the shared symbol, is used for every graphic.
            double symbolSize = SymbolFactory.GetSize(_symbol);
            foreach (Graphic graphic in _graphicsByShape.Keys)
            {
                Geometry newGeometry = null;
                IShape shape = _graphicsByShape[graphic];
                if (_symbolType == ShapeType.MultiPoint)
                {
                    newGeometry = GeometryFactory.GetBoundary(map, shape, symbolSize);
                }
                if (newGeometry != null && newGeometry.Extent != null && !newGeometry.Extent.Equals(graphic.Geometry.Extent))
                {
                    graphic.Geometry = newGeometry;
                    UpdateGraphic(graphic);
                }
            }
        }

        private void SetRenderers(object symbolRenderer, object labelRenderer, object selectionRenderer)
        {
            // Each renderer is applied, then stored. During Initialize no graphic exists yet, so a
            // null Renderer from the factory returns early without restyling.
            SetSymbolRenderer(symbolRenderer);
            _symbolRenderer = symbolRenderer;
            SetSelectionRenderer(selectionRenderer);
            _selectionRenderer = selectionRenderer;
            SetLabelRenderer(labelRenderer);
            _labelRenderer = labelRenderer;
        }

        public object SymbolRenderer
        {
            get
            {
                return _symbolRenderer;
            }
            set
            {
                // The field is stored before applying, so per-graphic restyling in
                // SetSymbolRendererUI builds symbols from the new renderer.
                _symbolRenderer = value;
                SetSymbolRenderer(value);
            }
        }

        private void SetSymbolRenderer(object value)
        {
            // Off the UI thread the work is queued with BeginInvoke, so the setter returns before
            // the renderer is installed.
            if (!_esriMap.Dispatcher.CheckAccess())
            {
                _esriMap.Dispatcher.BeginInvoke(new Action<object>(SetSymbolRendererUI), DispatcherPriority.Normal,
                    new object[] { value });
            }
            else
            {
                SetSymbolRendererUI(value);
            }
        }

        private void SetSymbolRendererUI(object value)
        {
            // A null result means there is no layer-wide Renderer, and each graphic gets its
            // symbol through SetSymbolDependencies instead.
            this.Renderer = RendererFactory.Create(value, this);
            if (this.Renderer == null)
            {
                if (_graphicsByRecordId.Count <= 0)
                {
                    return;
                }
                // Clearing the shared symbol makes the first graphic rebuild it from the current
                // renderer.
                _symbol = null;
                _shapeRecordSet.Reset();
                try
                {
                    for (int i = 0; i < _shapeRecordSet.Count; ++i)
                    {
                        ShapeRecord shapeRecord = _shapeRecordSet.Get(i) as ShapeRecord;
                        string index = Convert.ToString(i);
                        object shapeField = shapeRecord.GetValue(_shapeRecordSet.ShapeField);
                        IShape shape = shapeField as IShape;
                        // Indexes with no graphic are skipped, so later records are still styled.
                        Graphic graphic = Get(index);
                        if (graphic == null)
                        {
                            continue;
                        }
                        SetSymbolDependencies(shapeRecord, graphic, shape);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public object LabelRenderer
        {
            get
            {
                return _labelRenderer;
            }
            set
            {
                // The label layer draws the labels, so the renderer is forwarded to it before
                // being stored here.
                SetLabelRenderer(value);
                _labelRenderer = value;
            }
        }

        private void SetLabelRenderer(object value)
        {
            if (_labelLayer != null)
            {
                _labelLayer.LabelRenderer = value;
            }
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

        private void SetSelectionRenderer(object value)
        {
            // Invoke waits for the UI thread, so _selectionSymbol is up to date when the setter
            // returns.
            _userControl.Dispatcher.Invoke(new Action<object>(SetSelectionRendererUI), DispatcherPriority.Normal,
                new object[] { value });
        }

        private void SetSelectionRendererUI(object value)
        {
            // Whether a default is used depends on the set's SelectionRenderer; otherwise the
            // symbol comes from the value passed in.
            if (_shapeRecordSet.SelectionRenderer == null)
            {
                _selectionSymbol = SymbolFactory.CreateDefaultSelectionSymbol(_shapeType);
            }
            else
            {
                _selectionSymbol = RendererFactory.ShapeSymbol(value) as ESRI.ArcGIS.Client.Symbols.Symbol;
            }

        }

        public ESRI.ArcGIS.Client.Geometry.Envelope Extent
        {
            get
            {
                // Recomputed on every read through GraphicLayerUtilities, which receives
                // _validExtent by reference.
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
        public int Count
        {
            get
            {
                // Reports the records loaded at construction, not the current number of graphics.
                return _count;
            }
        }

        string IBasicLayer.Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
                // The base ID is kept equal to this id, so the ESRI map knows the layer by the
                // same name.
                this.ID = value;
            }
        }

        /// <summary>
        /// Tags are read only when graphics are created, so a change affects only graphics added
        /// afterwards.
        /// </summary>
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
        /// Changing the flag after loading does not move existing graphics; later adds and removes
        /// use the other collection.
        /// </summary>
        public bool VirtualLayer
        {
            get
            {
                return _virtualLayer;
            }
            set
            {
                _virtualLayer = value;
            }
        }

        #endregion ISelectableGraphicLayer members ............................

        /// <summary>
        /// Applies the selection symbol, then collects the selected records into a new set and
        /// raises the selection event on the source set. Each graphic's "Id" attribute is converted
        /// back to a record index: a graphic whose Id is "4" adds record 4. The new set's
        /// renderers, Id and Category are assigned inside the loop, so an empty list yields a set
        /// with only KeyField.
        /// </summary>
        void ISelectableGraphicLayer.SelectGraphics(List<Graphic> graphics, bool reverse)
        {
            GraphicLayerUtilities.SelectGraphics(graphics, _selectionSymbol);
            RecordSetEventArgs e = new RecordSetEventArgs();
            ShapeRecordSet shapeRecordSet = new ShapeRecordSet();
            shapeRecordSet.KeyField = _shapeRecordSet.KeyField;
            foreach (Graphic graphic in graphics)
            {
                string id = MapUtilities.GetValue(graphic, _idField.Name) as string;
                string recordId = MapUtilities.GetValue(graphic, SHAPERECORDID) as string;
                shapeRecordSet.SymbolRenderer = _symbolRenderer;
                shapeRecordSet.LabelRenderer = _labelRenderer;
                shapeRecordSet.SelectionRenderer = _selectionRenderer;
                shapeRecordSet.Id = "Selected" + _shapeRecordSet.Id;
                shapeRecordSet.Category = _shapeRecordSet.Category;
                int index = Convert.ToInt32(id);
                IShapeRecord shapeRecord = _shapeRecordSet.Get(index) as IShapeRecord;
                shapeRecordSet.Add(shapeRecord);
            }
            e.RecordSet = (IRecordSet)shapeRecordSet;
            _shapeRecordSet.RaiseShapeRecordSetSelectionEvent(e);
        }

        void ISelectableGraphicLayer.UnSelectGraphics()
        {
            // Only the graphics returned by GraphicLayerUtilities.UnselectGraphics are collected
            // into the deselection set.
            List<Graphic> unSelectedGraphics = GraphicLayerUtilities.UnselectGraphics(this.Graphics.ToList(),
                _selectionSymbol);
            RecordSetEventArgs e = new RecordSetEventArgs();
            ShapeRecordSet shapeRecordSet = new ShapeRecordSet();
            shapeRecordSet.KeyField = _shapeRecordSet.KeyField;
            foreach (Graphic graphic in unSelectedGraphics)
            {
                string id = MapUtilities.GetValue(graphic, _idField.Name) as string;
                string recordId = MapUtilities.GetValue(graphic, SHAPERECORDID) as string;
                shapeRecordSet.SymbolRenderer = _symbolRenderer;
                shapeRecordSet.LabelRenderer = _labelRenderer;
                shapeRecordSet.SelectionRenderer = _selectionRenderer;
                shapeRecordSet.Id = "UnSelected" + _shapeRecordSet.Id;
                shapeRecordSet.Category = _shapeRecordSet.Category;
                int index = Convert.ToInt32(id);
                IShapeRecord shapeRecord = _shapeRecordSet.Get(index) as IShapeRecord;
                shapeRecordSet.Add(shapeRecord);
            }
            e.RecordSet = (IRecordSet)shapeRecordSet;
            _shapeRecordSet.RaiseShapeRecordSetDeSelectionEvent(e);

        }

        /// <summary>
        /// Unselects the given graphics and then removes and re-adds every displayed graphic so
        /// they redraw. The list is copied first because UpdateGraphic changes Graphics while it is
        /// iterated. The selection event raised afterwards carries no record set.
        /// </summary>
        void ISelectableGraphicLayer.UnSelectGraphics(List<Graphic> graphics)
        {
            GraphicLayerUtilities.UnselectGraphics(graphics, _selectionSymbol);
            List<Graphic> allGraphics = new List<Graphic>(this.Graphics.ToList());
            foreach (Graphic g in allGraphics)
            {
                UpdateGraphic(g);
            }

            RecordSetEventArgs e = new RecordSetEventArgs();
            _shapeRecordSet.RaiseShapeRecordSetSelectionEvent(e);
        }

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

        public bool LabelDisplayed
        {
            get
            {
                return _labelDisplayed;
            }

            set
            {
                // With no label renderer yet, a default built from the set's fields, key field and
                // shape type is stored on the label layer, the set and this layer, so all three
                // agree.
                if (_labelLayer.LabelRenderer == null)
                {
                    object labelRenderer = MapUtilities.CreateDefaultLabelRenderer(_shapeRecordSet.Fields,
                      _keyField, _shapeType);
                    if (labelRenderer != null)
                    {
                        _labelLayer.LabelRenderer = labelRenderer;
                        _shapeRecordSet.LabelRenderer = labelRenderer;
                        _labelRenderer = labelRenderer;
                    }
                }
                _labelDisplayed = value;
                _labelLayer.LabelDisplayed = value;
            }
        }

        public void SelectByFieldValue(FieldValue fieldValue, bool flash)
        {
            // The field is matched by name against the "Id" field or the set's fields; an unknown
            // name or a null value selects nothing.
            if (fieldValue != null)
            {
                IField field = null;
                if (fieldValue.Field.Name == _idField.Name)
                {
                    field = _idField;
                }
                else
                {
                    field = _shapeRecordSet.Fields.Find(f => f.Name == fieldValue.Field.Name);
                }
                if (field != null)
                {
                    List<Graphic> foundGraphics = GraphicLayerUtilities.GetGraphics(GetGraphics().ToList(),
                        fieldValue);
                    if (foundGraphics != null)
                    {
                        (this as ISelectableGraphicLayer).SelectGraphics(foundGraphics, false);
                    }
                }
            }
        }

        void ISelectableFieldLayer.UnSelectByFieldValue(FieldValue fieldValue)
        {
            if (fieldValue != null)
            {
                // Unlike selection, only the set's own fields are accepted here, so "Id" works
                // only if the set has such a field.
                IField field = _shapeRecordSet.Fields.Find(f => f.Name == fieldValue.Field.Name);
                if (field != null)
                {
                    List<Graphic> foundGraphics = GraphicLayerUtilities.GetGraphics(GetGraphics().ToList(),
                        fieldValue);
                    if (foundGraphics != null)
                    {
                        (this as ISelectableGraphicLayer).UnSelectGraphics(foundGraphics);
                    }
                }
            }
        }

        public void Select()
        {
            (this as ISelectableGraphicLayer).SelectGraphics(this.Graphics.ToList(), false);
        }

        public void UnSelect()
        {
            (this as ISelectableGraphicLayer).UnSelectGraphics(this.Graphics.ToList());
        }

        internal void Select(IShapeRecord shapeRecord, bool flash)
        {
            // Finds graphics whose "Id" attribute equals the set's unique id for the record,
            // converted to a string.
            int index = _shapeRecordSet.GetUniqueId(shapeRecord);
            string value = Convert.ToString(index);
            this.SelectByFieldValue(new FieldValue(_idField, value), flash);
        }

        /// <summary>
        /// Only stored; the redraw behaviour depends on _scaleSymbol, not on this value.
        /// </summary>
        public bool ScaledSymbol
        {
            get
            {
                return _scaledSymbol;
            }

            set
            {
                _scaledSymbol = value;
            }
        }

        #region ISpatialCount Members

        public int GetCount(Velroren.Production.Gis.Shape.IExtent extent)
        {
            return GraphicLayerUtilities.GetCount(_esriMap, this, extent);
        }

        public Graphic ActiveGraphic
        {
            get
            {
                return _activeGraphic;
            }
            set
            {
                _activeGraphic = value;
            }
        }

        public List<Graphic> GetSelectedGraphics()
        {
            // Looks only at the displayed Graphics collection.
            return GraphicLayerUtilities.GetSelectedGraphics(this.Graphics);
        }

        private void UpdateSpatialCount(Envelope envelope)
        {
            // A null envelope keeps the previous count, which is -1 before the first count.
            if (envelope == null)
            {
                return;
            }

            // Example: the first read with map extent E counts and caches E; later reads with an
            // equal E reuse the cached count.
            bool refreshCount = false;
            if (_countEnvelope == null)
            {
                refreshCount = true;
            }
            else if (!envelope.Equals(_countEnvelope))
            {
                refreshCount = true;
            }

            if (refreshCount)
            {
                int count = GetCount(GeometryFactory.Extent(envelope));
                SpatialCount = count;
                _countEnvelope = envelope;
            }
        }

        public int SpatialCount
        {
            get
            {
                // Reading the count may recount against the map's current extent.
                UpdateSpatialCount(_esriMap.Extent);
                return _spatialCount;
            }
            set
            {
                _spatialCount = value;
            }
        }

        #endregion

        public bool IsMapTipVisible()
        {
            return GraphicLayerUtilities.IsMapTipVisible(this);
        }

        public bool SetMapTipVisibility(bool show)
        {
            return GraphicLayerUtilities.SetMapTipVisibility(this, show);
        }

        public void Dispose()
        {
            // Disposal only detaches event handlers.
            UnSubscribe();
        }

        public void Subscribe()
        {
            SubscribeToSetEvents(_shapeRecordSet);
        }

        public void UnSubscribe()
        {
            // The set events attached in SubscribeToSetEvents and the MouseEnter handlers are
            // detached.
            _shapeRecordSet.OnShapeRecordSetRecordAdded -= new EventHandler<RecordEventArgs>(HandleAddEvent);
            _shapeRecordSet.OnShapeRecordSetRecordSet -= new EventHandler<RecordEventArgs>(HandleSetEvent);
            _shapeRecordSet.OnShapeRecordSetRecordDeleted -= new EventHandler<RecordEventArgs>(HandleDeleteEvent);
            _shapeRecordSet.OnShapeRecordSetChanged -= new EventHandler<RecordSetEventArgs>(shapeRecordSet_OnShapeRecordSetChanged);
            _shapeRecordSet.OnPropertyChanged -= new EventHandler<ValueEventArgs<string>>(shapeRecordSet_OnPropertyChanged);

            // Only displayed graphics are visited; graphics in the virtual collection keep their
            // handlers.
            foreach (Graphic graphic in this.Graphics)
            {
                UnSubscribeToGraphicEvents(graphic);
            }
        }

        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Exceptions judged ignorable are marked handled; any other exception is left alone.
            if (e != null && MapUtilities.IsIgnorableException(e.Exception))
            {
                e.Handled = true;
            }
            // The handler removes itself whatever the outcome, so only the first unhandled
            // exception reaches it.
            Dispatcher.UnhandledException -= new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
        }

        #region ILegendLayer Members

        public LegendItemCollection Legend
        {
            get
            {
                // The legend is built once with the map's current state and the standard icon
                // size; later renderer changes do not rebuild it.
                if (_legend == null)
                {
                    _legend = MapUtilities.GetLayerLegend(_esriMap, this, MapUtilities.GetLegendIconSize());
                }
                return _legend;
            }
        }

        #endregion
    }
}
