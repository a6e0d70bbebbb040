/*
 * Loads a shapefile from disk into an ArcGIS WPF graphics layer, builds one Graphic per record,
 * and keeps a parallel shape record set for spatial operations. Loading runs as chained dispatcher
 * callbacks: AddGraphics opens the file and reads the header and projection, ReadNextShapeRecord
 * reads geometry in blocks until the stream ends, then the attribute table is read and
 * DisplayNextShapeRecord turns records into graphics in smaller blocks. The symbol, label and
 * cluster renderers come from the SpatialFileSet and can be swapped later; for a ClusterRenderer
 * the layer switches between clustered and plain rendering as the map extent changes. Several
 * collections are kept in step: the graphic collection, the record set, the id lists and the
 * graphic lookups. Initialize must run before any other member, because nearly every path reads
 * the map, the user control and the set it stores.
 */
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    using ESRI.ArcGIS.Client;
    using ESRI.ArcGIS.Client.Geometry;
    using ESRI.ArcGIS.Client.Symbols;
    using Velroren.Production.Gis.ArcGisWpf.Renderer;
    using Velroren.Production.Gis.ArcGisWpf.Shape;
    using Velroren.Production.Gis.ArcGisWpf.Symbol;
    using Velroren.Production.Gis.ArcGisWpf.Utilities;
    using Velroren.Production.Gis.ArcGisWpf.Data;
    using Velroren.Production.Gis.Data;
    using Velroren.Production.Gis.Layer;
    using Velroren.Production.Gis.Renderer;
    using Velroren.Production.Gis.Shape;
    using Velroren.Production.Gis.Symbol;
    using Velroren.Production.Gis.Toc;
    using Velroren.Production.Gis.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Point = Velroren.Production.Gis.Shape.Point;
    using Polygon = Velroren.Production.Gis.Shape.Polygon;

    /// <summary>
    /// Graphics layer fed by one SpatialFileSet. It reports load progress, success, failure and
    /// cancellation through lock-free events, and it renders either through a layer renderer, a
    /// clusterer or symbols assigned to each graphic.
    /// </summary>
    public class SpatialFileGraphicLayer : GraphicsLayer, ISelectableGraphicLayer, IBasicExceptionLayer, IBasicLayer, IDisposable, ILabelableSetLayer, ISpatialCount, ILegendLayer, ILoadableLayer
    {
        /// <summary>
        /// Number of shapefile records read from the stream per dispatcher callback before the next
        /// block is queued at Background priority.
        /// </summary>
        const int _readShapesBlockingFactor = 100;
        /// <summary>
        /// Number of records turned into graphics per dispatcher callback; kept small because
        /// building a graphic costs more than reading a record.
        /// </summary>
        const int _displayShapesBlockingFactor = 10;
        SpatialFileSet _spatialFileSet;
        string _tagValue;
        string _tagName;
        object _symbolRenderer;
        object _labelRenderer;
        object _selectionRenderer;
        SetCollection _spatialFileSetCollection;
        protected IMap _map;
        ShapeType _shapeType;
        ShapeType _symbolType;
        IField _keyField;
        string _keyFieldName;
        List<IField> _tipFields;
        /// <summary>
        /// Number of graphics created so far. Each assignment through CurrentCount raises the
        /// loading progress event.
        /// </summary>
        int _currentCount;
        /// <summary>
        /// Total number of records in the file, set once reading ends; it is the denominator in
        /// progress reports and MaxLoadCount.
        /// </summary>
        int _count;
        /// <summary>
        /// False whenever a graphic has been added since the extent was last computed;
        /// GetAreaOfInterest recomputes the union only while this is false.
        /// </summary>
        bool _validExtent;
        Envelope _extent;
        ICoordinateSystem _crs;
        string _wkt;
        Symbol _symbol;
        bool _scaleSymbol;
        object _parent;
        string _id;
        protected UserControl _userControl;
        /// <summary>
        /// Set by CancelLoad; the read and display callbacks check it at the start of each block
        /// and stop chaining further blocks.
        /// </summary>
        bool _cancelReadShapeFile;
        List<IField> _fields;
        /// <summary>
        /// Douglas-Peucker tolerance used when building each record's geometry; 0 or less means
        /// points are kept unreduced.
        /// </summary>
        double _toleranceReduction;
        Map _esriMap;
        ILabelGraphicLayer _labelLayer;
        bool _labelDisplayed;
        /// <summary>
        /// Backing delegates for the public events below; the add and remove accessors update them
        /// with compare-and-swap, so subscribers can be attached from any thread.
        /// </summary>
        EventHandler<ValueEventArgs<string>> OnInitializationSucceededEvent;
        EventHandler<ValueEventArgs<string>> OnInitializationFailedEvent;
        EventHandler<ValueEventArgs<object>> OnClustererChangedEvent;
        EventHandler<ValueEventArgs<object>> OnMapLayerDataLoadingInProgressEvent;
        EventHandler<EventArgs> OnMapLayerDataLoadingCanceledEvent;
        EventHandler<ValueEventArgs<object>> OnMapLayerExceptionEvent;
        ConvertDataCallBack _convertCallBack;
        Envelope _countEnvelope;
        LegendItemCollection _legend;

        /// <summary>
        /// Attribute name under which each graphic stores its record index as a string; the label
        /// layer and the record-id lookups use the same key.
        /// </summary>
        internal static string SHAPERECORDID = Data.LayerFieldName.SHAPERECORDID;

        public event EventHandler<ValueEventArgs<string>> OnInitializationSucceeded
        {
            // Lock-free add: combine the current delegate with the new handler and publish it only
            // if the field still holds the value that was read; otherwise retry with the newer
            // value.
            add
            {
                var handler = OnInitializationSucceededEvent;
                EventHandler<ValueEventArgs<string>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<string>>)Delegate.Combine(currentHandler, value);
                    // CompareExchange returns the value the field held before the call, so a
                    // mismatch with currentHandler means another thread changed the list and the
                    // loop runs again.
                    handler = Interlocked.CompareExchange(ref OnInitializationSucceededEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }

            // Lock-free remove, same retry loop as add; removing a handler that is not subscribed
            // leaves the list unchanged.
            remove
            {
                var handler = OnInitializationSucceededEvent;
                EventHandler<ValueEventArgs<string>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<string>>)Delegate.Remove(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnInitializationSucceededEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }
        }

        /// <summary>
        /// Raised when reading fails, the projection is unsupported or the file cannot be opened;
        /// if no handler is attached the layer shows an error instead.
        /// </summary>
        public event EventHandler<ValueEventArgs<string>> OnInitializationFailed
        {
            add
            {
                var handler = OnInitializationFailedEvent;
                EventHandler<ValueEventArgs<string>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<string>>)Delegate.Combine(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnInitializationFailedEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }

            remove
            {
                var handler = OnInitializationFailedEvent;
                EventHandler<ValueEventArgs<string>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<string>>)Delegate.Remove(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnInitializationFailedEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }
        }

        /// <summary>
        /// Raised whenever the layer's clusterer is set or cleared, with the layer itself as the
        /// value.
        /// </summary>
        public event EventHandler<ValueEventArgs<object>> OnClustererChanged
        {
            add
            {
                var handler = OnClustererChangedEvent;
                EventHandler<ValueEventArgs<object>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<object>>)Delegate.Combine(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnClustererChangedEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }

            remove
            {
                var handler = OnClustererChangedEvent;
                EventHandler<ValueEventArgs<object>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<object>>)Delegate.Remove(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnClustererChangedEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }

        }

        /// <summary>
        /// Raised on every change of CurrentCount with a pair of layer id and (current, total)
        /// counts.
        /// </summary>
        public event EventHandler<ValueEventArgs<object>> OnMapLayerDataLoadingInProgress
        {
            add
            {
                var handler = OnMapLayerDataLoadingInProgressEvent;
                EventHandler<ValueEventArgs<object>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<object>>)Delegate.Combine(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnMapLayerDataLoadingInProgressEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }

            remove
            {
                var handler = OnMapLayerDataLoadingInProgressEvent;
                EventHandler<ValueEventArgs<object>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<object>>)Delegate.Remove(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnMapLayerDataLoadingInProgressEvent, newHandler, currentHandler);
                } while (handler != currentHandler);

            }
        }

        /// <summary>
        /// Raised when a read or display block finds the cancel flag set; the event arguments are
        /// null.
        /// </summary>
        public event EventHandler<EventArgs> OnMapLayerDataLoadingCanceled
        {
            add
            {
                var handler = OnMapLayerDataLoadingCanceledEvent;
                EventHandler<EventArgs> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Combine(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnMapLayerDataLoadingCanceledEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }
            remove
            {
                var handler = OnMapLayerDataLoadingCanceledEvent;
                EventHandler<EventArgs> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Remove(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnMapLayerDataLoadingCanceledEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }
        }

        /// <summary>
        /// Raised with a message when building graphics runs out of memory.
        /// </summary>
        public event EventHandler<ValueEventArgs<object>> OnMapLayerException
        {
            add
            {
                var handler = OnMapLayerExceptionEvent;
                EventHandler<ValueEventArgs<object>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<object>>)Delegate.Combine(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnMapLayerExceptionEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }

            remove
            {
                var handler = OnMapLayerExceptionEvent;
                EventHandler<ValueEventArgs<object>> currentHandler;

                do
                {
                    currentHandler = handler;
                    var newHandler = (EventHandler<ValueEventArgs<object>>)Delegate.Remove(currentHandler, value);
                    handler = Interlocked.CompareExchange(ref OnMapLayerExceptionEvent, newHandler, currentHandler);
                } while (handler != currentHandler);
            }
        }

        internal ShapeType ShapeType
        {
            get
            {
                return _shapeType;
            }
        }

        /// <summary>
        /// Hides the base property only to expose it publicly under the same name; reads and writes
        /// go straight to the base layer.
        /// </summary>
        public new SpatialReference SpatialReference
        {
            get
            {
                return base.SpatialReference;
            }

            set
            {
                base.SpatialReference = value;
            }
        }

        public SpatialFileSet SpatialFileSet
        {
            get
            {
                return _spatialFileSet;
            }
            set
            {
                _spatialFileSet = value;
            }
        }

        /// <summary>
        /// Z-index applied to each new graphic; only values above 0 are applied, so the default -1
        /// leaves the graphic's own z-index.
        /// </summary>
        int _zIndex = -1;
        /// <summary>
        /// While true, new graphics go into _cachedGraphicCollection instead of the visible
        /// collection, and the whole cache is assigned to Graphics in one step when loading
        /// finishes.
        /// </summary>
        bool _cacheGraphics = true;
        GraphicCollection _cachedGraphicCollection = new GraphicCollection();
        /// <summary>
        /// Maps each attribute field to its column position in the dBase row, filled once by
        /// CreateFields.
        /// </summary>
        Dictionary<IField, int> _fieldsIndex = new Dictionary<IField, int>();
        /// <summary>
        /// Record set shared with the SpatialFileSet; each entry holds the shape and attribute
        /// values of one displayed graphic.
        /// </summary>
        ShapeRecordSet _shapeRecordSet = new ShapeRecordSet();
        Field _shapeField = new Field();
        /// <summary>
        /// Records selected for the current display block, keyed by record index; cleared at the
        /// start of each block.
        /// </summary>
        Dictionary<int, ShapeFileRecord> _recordBuffer = new Dictionary<int, ShapeFileRecord>();
        /// <summary>
        /// Graphic to source shape, used by ReDraw to rebuild symbol boundaries; filled only for
        /// graphics added while symbols do not scale.
        /// </summary>
        Dictionary<Graphic, IShape> _graphicsByShape = new Dictionary<Graphic, IShape>();
        /// <summary>
        /// Graphic by record id string, used to find a graphic again for symbol reapplication and
        /// deletion.
        /// </summary>
        Dictionary<string, Graphic> _graphicsByRecordId = new Dictionary<string, Graphic>();
        /// <summary>
        /// Record id of each entry in _shapeRecordSet, at the same position; the two lists must
        /// grow together for SetSymbolRendererUI to match records to graphics.
        /// </summary>
        List<string> _recordIdsByPosition = new List<string>();

        /// <summary>
        /// When true, SetClusterRendering ignores the map resolution test, so clustering depends
        /// only on the visible count.
        /// </summary>
        bool _clusterAtMaxResolution = true;
        int _spatialCount = -1; // -1 means that count hasn't been yet performed.

        /// <summary>
        /// Signatures used to queue the read and display steps on the dispatcher with the shared
        /// read state as argument.
        /// </summary>
        public delegate void ReadNextPrototype(ShapeFileReadInfo info);

        public delegate void DisplayNextPrototype(ShapeFileReadInfo info);

        /// <summary>
        /// Leaves the layer without a map, set or control; Initialize must be called before the
        /// layer is used.
        /// </summary>
        public SpatialFileGraphicLayer()
        {
        }

        public SpatialFileGraphicLayer(IMap map, SpatialFileSet spatialFileSet, SetCollection spatialFileSetCollection)
        {
            Initialize(map, spatialFileSet, spatialFileSetCollection);
        }

        /// <summary>
        /// Wires the layer to the map and set, then starts loading; the order matters because
        /// AddShapeFileSet forwards renderers to the label layer and reads _esriMap and
        /// _userControl.
        /// </summary>
        internal void Initialize(IMap map, SpatialFileSet spatialFileSet, SetCollection spatialFileSetCollection)
        {
            // Catches dispatcher exceptions raised during the asynchronous load; the handler
            // removes itself after the first exception it sees.
            Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            _convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            _map = map;
            // The map must be an ArcGisWpf Map; for any other IMap the as-cast yields null and
            // this line throws a NullReferenceException.
            _esriMap = (_map as ArcGisWpf.Map.Map).EsriMap;
            _spatialFileSet = spatialFileSet;
            _spatialFileSetCollection = spatialFileSetCollection;
            _userControl = (_map as ArcGisWpf.Map.Map)._mapControl as UserControl;
            ((IBasicLayer)this).Id = spatialFileSet.Id;
            _labelDisplayed = _spatialFileSet.LabelDisplayed;
            // The label layer is created before AddShapeFileSet so SetLabelRenderer has a target;
            // _labelRenderer is still unset here and is applied afterwards.
            _labelLayer = new LabelGraphicLayer(map, this, SHAPERECORDID, _labelRenderer);          
            _shapeRecordSet.Id = spatialFileSet.Id;
            // The set and the layer share this record set, so records added during loading are
            // visible through the set.
            spatialFileSet.ShapeRecordSet = _shapeRecordSet;
            _shapeField.Name = LayerFieldName.SHAPE;
            _shapeField.Type = FieldType.Shape;
            // Starts the asynchronous load; this returns before any graphic exists.
            this.AddShapeFileSet(spatialFileSet);
        }
       
        /// <summary>
        /// Applies renderers, coordinate system and fields from the set, then queues the file read
        /// and subscribes to set changes.
        /// </summary>
        protected void AddShapeFileSet(SpatialFileSet spatialFileSet)
        {
            // A set with Id "None" gets the file name as layer id, for example "roads.shp" for a
            // path ending in that name.
            if (spatialFileSet.Id == "None")
            {
                ((IBasicLayer)this).Id = Path.GetFileName(spatialFileSet.Path);
            }
            SetRenderers(spatialFileSet.SymbolRenderer, spatialFileSet.LabelRenderer, spatialFileSet.SelectionRenderer);
            _crs = spatialFileSet.Crs;
            // A set without a coordinate system is treated as WGS84 until SetDataCrs replaces it
            // with the one from the projection file.
            if (_crs == null)
            {
                _crs = CoordinateSystem.GetWgs84();
            }
            // Graphics are expressed in the map's own spatial reference; GeometryFactory converts
            // each point from _crs to the map coordinate system.
            SpatialReference = _esriMap.SpatialReference;         
            SetFieldProperties(spatialFileSet);
            _spatialFileSet = spatialFileSet;
            _toleranceReduction = _spatialFileSet.ToleranceReduction;
            // Reading starts before SubscribeToSetEvents, so property changes raised during this
            // call are not seen by the layer.
            AddGraphics(spatialFileSet);
            SubscribeToSetEvents(spatialFileSet);
        }

        /// <summary>
        /// Copies the key field and tip fields from the set; called again after the renderer
        /// callback on the first record, since that callback may change them.
        /// </summary>
        void SetFieldProperties(SpatialFileSet spatialFileSet)
        {
            this._keyField = spatialFileSet.KeyField;
            if (this._keyField != null)
            {
                _keyFieldName = this._keyField.Name;
            }
            _tipFields = spatialFileSet.TipFields;
            // A map tip is installed only when the set lists at least one tip field; otherwise the
            // base layer's MapTip is left as it is.
            if (_tipFields != null && _tipFields.Count > 0)
            {
                FrameworkElement frameworkElement = MapUtilities.AddMapTip(_tipFields);
                base.MapTip = frameworkElement;
            }
        }

        void SubscribeToSetEvents(SpatialFileSet spatialFileSet)
        {
            spatialFileSet.OnPropertyChanged += new EventHandler<ValueEventArgs<String>>(spatialFileSet_OnPropertyChanged);
        }

        /// <summary>
        /// Re-attaches renderer change handlers; each handler is removed before it is added so
        /// repeated calls never subscribe twice.
        /// </summary>
        void AddSymbolRendererChangedEvents()
        {
            if (_spatialFileSet != null)
            {
                _spatialFileSet.OnRendererChanged -= new EventHandler<RendererEventArgs>(spatialFileSet_OnRendererChanged);
                _spatialFileSet.OnRendererChanged += new EventHandler<RendererEventArgs>(spatialFileSet_OnRendererChanged);
                INotifyPropertyChanged notifyPropertyChanged = _spatialFileSet.SymbolRenderer as INotifyPropertyChanged;
                if (notifyPropertyChanged != null)
                {
                    notifyPropertyChanged.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
                    notifyPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Routes a set-level renderer change to the symbol or label path; selection renderer
        /// changes are not acted on here.
        /// </summary>
        void spatialFileSet_OnRendererChanged(object sender, RendererEventArgs e)
        {
            // ISCLUSTER changes are skipped because SetLayerClusterer itself writes IsCluster on
            // the set's cluster renderer; reacting to that would re-apply the renderer on each
            // clusterer switch if that write notifies.
            if (e.PropertyName != ClusterRenderer.ISCLUSTER)
            {
                if (e.RendererType == RendererType.Symbol)
                {
                    SymbolRendererChanged(e.Renderer);
                }
                else if (e.RendererType == RendererType.Label)
                {
                    SetLabelRenderer(e.Renderer);
                }
            }
        }

        /// <summary>
        /// Goes through the SymbolRenderer setter, which stores the renderer and rebuilds rendering
        /// on the UI thread, then redraws the layer.
        /// </summary>
        void SymbolRendererChanged(object renderer)
        {
            SymbolRenderer = renderer;
            this.Refresh();
        }

        /// <summary>
        /// Handles changes inside the current symbol renderer object; the sender is taken as the
        /// new renderer.
        /// </summary>
        void propertyChanged_RendererPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != ClusterRenderer.ISCLUSTER)
            {
                SymbolRendererChanged(sender);
            }
        }

        /// <summary>
        /// Only two set properties are acted on; a new tolerance applies only to graphics built
        /// afterwards, not to those already shown.
        /// </summary>
        void spatialFileSet_OnPropertyChanged(object sender, ValueEventArgs<String> e)
        {
            if (e.Value == SpatialFileSet.PROPERTY_DISPLAYLABEL)
            {
                LabelDisplayed = _spatialFileSet.LabelDisplayed;
            }
            else if (e.Value == SpatialFileSet.PROPERTY_TOLERANCEREDUCTION)
            {
                _toleranceReduction = _spatialFileSet.ToleranceReduction;
            }
        }

        /// <summary>
        /// Opens the shapefile, reads its header and projection and queues the first read block;
        /// all read state travels in one ShapeFileReadInfo passed from callback to callback.
        /// </summary>
        void AddGraphics(SpatialFileSet spatialFileSet)
        {
            String fileName = spatialFileSet.Path;
            ShapeFileReadInfo info = new ShapeFileReadInfo();
            info.FileName = fileName;
            info.ShapeFile = new Velroren.Production.Gis.Utilities.ShapeFile();
            info.Stream = null;
            info.NumberOfBytesRead = 0;
            info.RecordIndex = 0;

            try
            {
                // The stream stays open across dispatcher callbacks and is owned by info;
                // EndReadShapeFile closes it on every exit path.
                info.Stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                info.ShapeFile.ReadShapeFileHeader(info.Stream);
                // Byte counting starts after the fixed-size header, which has just been consumed.
                info.NumberOfBytesRead = ShapeFileHeader.Length;
                SetDataCrs(ReadWkt(info));
                // _crs is null only when SetDataCrs met an unrecognised projection and no
                // conversion callback is registered.
                if (_crs == null)
                {
                    EndReadShapeFile(info);
                    string errMessage = "Coordinate system not supported for this shapefile (Use WGS84 or Web Mercator)";
                    if (_wkt != null)
                    {
                        errMessage = errMessage + "\n" + _wkt;
                    }
                    RaiseOnInitializationFailedEvent(errMessage);
                    return;
                }
                // The first block runs at Normal priority; later blocks are queued at Background
                // so input and rendering are served between blocks.
                _userControl.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ReadNextPrototype(ReadNextShapeRecord), info);
            }
            catch (Exception ex)
            {
                EndReadShapeFile(info);
                string errMessage = "Cannot read shape file " + info.FileName + " error-->" + ex.Message;
                this.RaiseOnInitializationFailedEvent(errMessage);
                return;
            }
        }

        /// <summary>
        /// Reads up to 100 records per call and re-queues itself; the load moves to the attribute
        /// and display phase when the stream raises an IOException.
        /// </summary>
        void ReadNextShapeRecord(ShapeFileReadInfo info)
        {
            const int blockingFactor = _readShapesBlockingFactor;
            if (_cancelReadShapeFile) // Check for exit
            {
                RaiseOnMapLayerDataLoadingCanceled();
                return;
            }
            try
            {
                for (int i = 0; i < blockingFactor; ++i)
                {
                    ShapeFileRecord record = info.ShapeFile.ReadShapeFileRecord(info.Stream);
                    // A record header is 4 sixteen-bit words and ContentLength counts words, so
                    // the bytes consumed are (4 + ContentLength) * 2; a record with ContentLength
                    // 10 adds 28.
                    info.NumberOfBytesRead += (4 + record.ContentLength) * 2;
                }
            }
            catch (FileFormatException e)
            {
                this.EndReadShapeFile(info);
                this.RaiseOnInitializationFailedEvent("Cannot read shape file " + info.FileName + "\n" + e.Message);
                return;
            }
            catch (IOException)
            {
                ReadDbaseAttributes(info); // Read dbase attributes
                // Count is set before displaying so progress events report current out of this
                // total.
                _spatialFileSet.ExpectedCount = info.ShapeFile.Records.Count;
                this.Count = info.ShapeFile.Records.Count;
                if (info.ShapeFile.Records.Count > 0)
                {
                    DisplayShapes(info);
                }
                else
                {
                    EndReadShapeFile(info);
                }
                return;
            }

            // Next block
            _userControl.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ReadNextPrototype(ReadNextShapeRecord), info);
        }


        /// <summary>
        /// Maps the projection text to a coordinate system: empty means WGS84; text containing the
        /// WGS84 or Web Mercator definition selects that system; a NAD83 geographic definition is
        /// treated as WGS84; anything else needs the conversion callback.
        /// </summary>
        void SetDataCrs(string wkt)
        {
            _wkt = wkt;
            if (wkt == null || wkt.Length == 0)
            {
                _crs = CoordinateSystem.GetWgs84();
            }
            else if (wkt.Contains(CoordinateSystem.WGS84_WKT))
            {
                _crs = CoordinateSystem.GetWgs84();
                _crs.Wkt = wkt;
            }
            else if (wkt.Contains(CoordinateSystem.WEBMERCATOR_WKT))
            {
                _crs = CoordinateSystem.GetWebMercator();
                _crs.Wkt = wkt;
            }
            else if (wkt.StartsWith("GEOGCS[\"GCS_North_American_1983\""))
            {

                _crs = CoordinateSystem.GetWgs84();
                _crs.Wkt = wkt;
            }
            else
            {
                // Without a conversion callback an unknown projection leaves _crs null, which
                // AddGraphics reports as an unsupported coordinate system.
                if (_convertCallBack == null)
                {
                    _crs = null;
                }
                else
                {
                    // With a callback the system keeps only the WKT, leaving conversion to the
                    // callback.
                    _crs = new CoordinateSystem();
                    _crs.Wkt = wkt;
                }
            }

        }

        /// <summary>
        /// Performs no work; the overload below calls it after closing the stream.
        /// </summary>
        void EndReadShapeFile()
        {
        }

        /// <summary>
        /// Closes the read stream and clears the reference, so a second call on the same info does
        /// nothing.
        /// </summary>
        void EndReadShapeFile(ShapeFileReadInfo info)
        {
            if (info != null && info.Stream != null)
            {
                info.Stream.Close();
                info.Stream.Dispose();
                info.Stream = null;
            }
            EndReadShapeFile();
        }

        /// <summary>
        /// Loads the attribute table from the file beside the shapefile; a failure is shown but
        /// loading continues and records then have no attributes.
        /// </summary>
        void ReadDbaseAttributes(ShapeFileReadInfo info)
        {
            // Check if there is a dbase file with the same name as the shape file.         
            try
            {
                // The attribute file name comes from replacing the extension text, in lower or
                // upper case; for example "roads.shp" becomes "roads.dbf".
                String dbaseFileName = info.FileName.Replace(".shp", ".dbf");
                dbaseFileName = dbaseFileName.Replace(".SHP", ".DBF");
                info.ShapeFile.ReadAttributes(dbaseFileName);
            }
            catch (Exception exception)
            {
                MapUtilities.ShowException(exception, "Cannot read dbase file from shape file " + info.FileName, false);
            }
        }

        /// <summary>
        /// Returns the projection text from the .prj file beside the shapefile, or an empty string
        /// when it cannot be read, which SetDataCrs turns into WGS84.
        /// </summary>
        string ReadWkt(ShapeFileReadInfo info)
        {
            String wkt = "";

            //// Check if there is a crs file with the same name as the shape file.
            String crsFileName = info.FileName.Replace(".shp", ".prj");
            crsFileName = crsFileName.Replace(".SHP", ".PRJ");

            try
            {
                String contents = info.ShapeFile.ReadWkt(crsFileName);
                return contents;
            }
            catch (Exception exception)
            {
                MapUtilities.ShowException(exception, "Cannot read crs infor from proj file " + crsFileName, false);
            }
            return wkt;
        }

        /// <summary>
        /// Queues the first display block at Normal priority on the UI dispatcher.
        /// </summary>
        void DisplayShapes(ShapeFileReadInfo info)
        {
            _userControl.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new DisplayNextPrototype(DisplayNextShapeRecord), info);
        }

        /// <summary>
        /// Builds graphics for up to 10 records per call, continuing from info.RecordIndex, and
        /// re-queues itself until all records are done, the item limit is hit or loading is
        /// cancelled.
        /// </summary>
        void DisplayNextShapeRecord(ShapeFileReadInfo info)
        {
            try
            {
                if (_cancelReadShapeFile) // Check for exit
                {
                    RaiseOnMapLayerDataLoadingCanceled();
                    return; 
                }

                // The buffer holds only the current block, so records from the previous call are
                // not added twice.
                _recordBuffer.Clear();
                int i;
                for (i = info.RecordIndex; i < info.RecordIndex + _displayShapesBlockingFactor; ++i)
                {
                    if (i >= info.ShapeFile.Records.Count)
                    {
                        break;
                    }
                    ShapeFileRecord record = info.ShapeFile.Records[i];
                    // The layer's shape type comes from the first record and is looked at again
                    // while it is Any, so a leading null shape does not fix the type.
                    if (CurrentCount == 0 ||  _shapeType == ShapeType.Any)
                    {
                        this.SetShapeType(record);
                    }                    
                    _recordBuffer.Add(i, record);
                    // A record with more points than MaxItems ends the block after itself; i is
                    // advanced so it counts as consumed. With RecordIndex 20 and a large record
                    // 23, the buffer holds 20 to 23 and the next block starts at 24.
                    if (record.Points.Count > _spatialFileSet.MaxItems)
                    {
                        ++i;
                        break;
                    }
                }

                foreach (int recordIndex in _recordBuffer.Keys)
                {
                    // Add a graphics element to the map.
                    this.CurrentCount += 1;
                    object shape = AddShapeRecord(recordIndex, _recordBuffer[recordIndex]);
                    if (shape == null)
                    {
                        this.CurrentCount -= 1;
                    }
                }

                info.RecordIndex = i;
                // MaxItems caps the number of displayed graphics; reaching it ends loading even if
                // records remain.
                bool maxItemsReached = (this.CurrentCount >= _spatialFileSet.MaxItems);
                if (i < info.ShapeFile.Records.Count && !maxItemsReached)
                {
                    // Next block
                    _userControl.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DisplayNextPrototype(DisplayNextShapeRecord), info);
                }
                else
                {
                    EndReadShapeFile(info);
                    // Final steps run once: close the stream, publish the displayed count, rebuild
                    // cluster rendering, show cached graphics and labels, then raise the success
                    // event.
                    _spatialFileSet.SetCount(CurrentCount);
                    // Re-draw, if cluster renderer, since not possible to determine which clustered features are initially to be displayed.
                    if (_spatialFileSet.SymbolRenderer != null && _spatialFileSet.SymbolRenderer is ClusterRenderer)
                    {
                        // Re-applying the cluster renderer runs SetSymbolRendererUI again now that
                        // all graphics exist, so the clustered or plain decision sees the full
                        // count.
                        SetSymbolRenderer(_spatialFileSet.SymbolRenderer);
                        _symbolRenderer = _spatialFileSet.SymbolRenderer;
                        this.Refresh();
                    }
                    if (_cacheGraphics)
                    {
                        // Assigning the cached collection shows every graphic at once; from here
                        // base.Graphics and the cache are the same collection.
                        base.Graphics = _cachedGraphicCollection;
                        _labelLayer.AddGraphics(base.Graphics.ToList());
                    }
                    RaiseOnInitializationSucceededEvent(null);
                    if (maxItemsReached)
                    {
                        _spatialFileSet.RaiseMaxItemsReachedEvent(_spatialFileSet, null);
                    }
                }

            }
            catch (OutOfMemoryException)
            {
                string errorMsg = "The shapefile is too big. The size of the shapefile depends on the available memory on your computer. If you have many applications open, you can close them to make more memory available.";
                ValueEventArgs<Object> ex = new ValueEventArgs<Object>(errorMsg);
                RaiseOnMapLayerException(ex);
            }

        }

        /// <summary>
        /// Raises the success event with the given message, which is null when loading completes.
        /// </summary>
        void RaiseOnInitializationSucceededEvent(string msg)
        {
            var eventArgsMap = new ValueEventArgs<string>(msg);
            var handler = this.OnInitializationSucceededEvent;
            if (handler != null)
            {
                handler(this, eventArgsMap);
            }
        }

        /// <summary>
        /// Reports a failed load to subscribers, or shows a generic error naming the file path when
        /// no one listens.
        /// </summary>
        void RaiseOnInitializationFailedEvent(string msg)
        {
            var eventArgsMap = new ValueEventArgs<string>(msg);
            var handler = OnInitializationFailedEvent;
            if (handler != null)
            {
                handler(this, eventArgsMap);
            }
            else
            {
                MapUtilities.ShowException(null, "Cannot add file layer " + _spatialFileSet.Path, false);
            }
        }

        /// <summary>
        /// Translates the record's numeric shape type to ShapeType and pushes it to the set; type 0
        /// becomes Any, and an unlisted code leaves the previous type.
        /// </summary>
        void SetShapeType(ShapeFileRecord record)
        {
            switch (record.ShapeType)
            {
                case ShapeFileRecord.SHAPE_TYPE_MULTI_POINT:
                    {
                        this._shapeType = ShapeType.MultiPoint;
                        break;
                    }
                case 0:
                    {
                        this._shapeType = ShapeType.Any;
                        break;
                    }
                case ShapeFileRecord.SHAPE_TYPE_POINT:
                    {
                        this._shapeType = ShapeType.Point;
                        break;
                    }
            }
            if (record.ShapeType == ShapeFileRecord.SHAPE_TYPE_POLYGON)
            {
                this._shapeType = ShapeType.Polygon;
            }
            if (record.ShapeType == ShapeFileRecord.SHAPE_TYPE_POLY_LINE)
            {
                this._shapeType = ShapeType.Line;
            }
            this._spatialFileSet.SetShapeType(this._shapeType);
        }

        /// <summary>
        /// Converts a record's points into one list per part, in the layer's coordinate system; a
        /// record with no parts becomes a single list of all its points.
        /// </summary>
        object CreateShape(string shapeName, ShapeFileRecord record, double toleranceReduction)
        {
            object ob = null;
            List<List<Point>> pointsList = new List<List<Point>>();
            if (record.NumberOfParts == 0)
            {
                List<Point> unReducedPoints = new List<Point>();
                foreach (System.Windows.Point point in record.Points)
                {
                    Point pointN = new Point(point.X, point.Y, _crs);
                    unReducedPoints.Add(pointN);
                }
                List<Point> reducedPoints = unReducedPoints;
                if (toleranceReduction > 0 && unReducedPoints.Count > 2)
                {
                    reducedPoints = GeneralMapUtilities.DouglasPeuckerReduction(unReducedPoints, toleranceReduction);
                }
                pointsList.Add(reducedPoints);
                ob = pointsList;
            }
            else
            {
                for (int part = 0; part < record.NumberOfParts; ++part)
                {
                    // Parts holds the start index of each part and the last part ends at
                    // NumberOfPoints. With Parts [0, 5] and 12 points, part 0 is indices 0 to 4
                    // and part 1 is 5 to 11.
                    int startIndex = record.Parts[part];
                    int stopIndex;
                    if (record.NumberOfParts > 1 && part != record.NumberOfParts - 1)
                    {
                        stopIndex = record.Parts[part + 1];
                    }
                    else
                    {
                        stopIndex = record.NumberOfPoints;
                    }
                    List<Point> unReducedPoints = new List<Point>();
                    for (int index = startIndex; index < stopIndex; ++index)
                    {
                        System.Windows.Point point = record.Points[index];
                        Point pointN = new Point(point.X, point.Y, _crs);
                        unReducedPoints.Add(pointN);
                    }
                    List<Point> reducedPoints = unReducedPoints;
                    // Douglas-Peucker reduction runs only for a positive tolerance and more than
                    // two points, so two-point segments are never reduced.
                    if (toleranceReduction > 0 && unReducedPoints.Count > 2)
                    {
                        reducedPoints = GeneralMapUtilities.DouglasPeuckerReduction(unReducedPoints, toleranceReduction);
                    }
                    pointsList.Add(reducedPoints);
                }
                ob = pointsList;
            }
            return ob;
        }

        /// <summary>
        /// Removes the graphic stored under the record index, if any; the shape record and id
        /// entries are left as they are.
        /// </summary>
        void DeleteGraphic(int recordIndex, ShapeRecord shapeRecord)
        {
            string graphicIdValue = Convert.ToString(recordIndex);
            Graphic graphicToDelete = this.Get(graphicIdValue);
            if (graphicToDelete != null)
            {
                this.RemoveGraphic(graphicToDelete);
            }
        }

        /// <summary>
        /// Builds and registers the graphic for one record: geometry by layer shape type,
        /// attributes from the dBase row, symbol, z-index, and the id lookups. Returns null when
        /// the record is rejected.
        /// </summary>
        object AddShapeRecord(int recordIndex, ShapeFileRecord shapeRecord)
        {
            Graphic graphic = null;
            try
            {

                ShapeRecord setShapeRecord = new ShapeRecord();
                string shapeName = String.Format(CultureInfo.InvariantCulture, "Shape{0}", CurrentCount);
                // Valid extent, ie Extent will be recalculated when Extent is requested. This is done in order not to slow down the creation of shapes
                _validExtent = false;

                graphic = new Graphic();
                string id = Convert.ToString(recordIndex);
                // The record index as a string is the graphic's id; it keys _graphicsByRecordId
                // and is stored in _recordIdsByPosition.
                MapUtilities.SetValue(graphic, SHAPERECORDID, id);
                object ob = CreateShape(shapeName, shapeRecord, _toleranceReduction);
                List<List<Point>> pointsList = ob as List<List<Point>>;
                if (pointsList.Count == 0)
                {
                    return null;
                }
                Geometry geometry = null;
                IShape shape = null;
                if (GeneralMapUtilities.IsPoint(_shapeType))
                {
                    // Take first point (normally only one point)
                    foreach (List<Point> points in pointsList)
                    {
                        if (points.Count > 0)
                        {
                            Point point = points[0];
                            MapPoint pointGeometry = GeometryFactory.Point(point, _map.Crs);
                            geometry = pointGeometry;
                        }
                    }
                }
                else if (GeneralMapUtilities.IsMultiPoint(_shapeType))
                {
                    // Take first list of points (normally only one list of points)
                    MultiPoint multiPointGeometry = GeometryFactory.MultiPoint(pointsList[0], _map.Crs);
                    geometry = multiPointGeometry;
                }
                else if (GeneralMapUtilities.IsLine(_shapeType))
                {
                    List<PolyLine> polyLines = new List<PolyLine>();
                    foreach (List<Point> points in pointsList)
                    {
                        PolyLine polyline = new PolyLine();
                        foreach (Point point in points)
                        {
                            polyline.AddPoint(point);
                        }
                        polyLines.Add(polyline);
                    }
                    ESRI.ArcGIS.Client.Geometry.Polyline polyLineGeometry = GeometryFactory.Polyline(polyLines, _map.Crs);
                    geometry = polyLineGeometry;
                }
                else if (GeneralMapUtilities.IsPolygon(_shapeType))
                {
                    List<Polygon> polygons = new List<Polygon>();
                    foreach (List<Point> points in pointsList)
                    {
                        Polygon polygon = new Polygon();
                        foreach (Point point in points)
                        {
                            polygon.AddPoint(point);
                        }
                        // Empty parts are dropped; if no ring remains the record is rejected and
                        // the caller takes back CurrentCount.
                        if (polygon.GetPoints().Count > 0)
                        {
                            polygons.Add(polygon);
                        }
                    }

                    ESRI.ArcGIS.Client.Geometry.Polygon polygonGeometry = GeometryFactory.Polygon(polygons, _map.Crs);
                    if (polygonGeometry.Rings.Count == 0)
                    {
                        return null; // Point not added.
                    }
                    geometry = polygonGeometry;
                }
                // When the shape type matched none of the branches, geometry stays null: the
                // graphic is still added, but no shape record or position id is stored for it.
                if (geometry != null)
                {
                    graphic.Geometry = geometry;
                    shape = GeometryFactory.CreateInternal(geometry);
                    setShapeRecord.SetValue(this._shapeField, shape); // Used for spatial operations
                }

                DataRow dataRow = CreateFields(shapeRecord);
                if (dataRow != null)
                {
                    object[] fields = dataRow.ItemArray;
                    foreach (IField field in this._fieldsIndex.Keys)
                    {
                        int index = this._fieldsIndex[field];
                        object value = fields[index];
                        // An attribute already on the graphic must have the field's type; a
                        // mismatch rejects the whole record with an error message.
                        if (MapUtilities.HasFieldName(graphic, field.Name))
                        {
                            FieldType valueType = Data.TypeFactory.FieldType(MapUtilities.GetValue(graphic, field.Name));
                            if (field.Type != valueType)
                            {
                                string errorString = "AddFeature --> Type of field " + field.Name + " does not match " + field.Type;
                                MapUtilities.ShowException(null, errorString, true);
                                return null;
                            }
                        }
                        // Null attribute values get a default by field type: Date becomes the
                        // current time, Number 0.0, Integer 0 and String "<N/A>"; other types keep
                        // DBNull.
                        if (value == DBNull.Value)
                        {
                            if (field.Type == FieldType.Date)
                            {
                                value = DateTime.Now;
                            }
                            else if (field.Type == FieldType.Number)
                            {
                                value = 0.0d;
                            }
                            else if (field.Type == FieldType.Integer)
                            {
                                value = 0;
                            }
                            else if (field.Type == FieldType.String)
                            {
                                value = "<N/A>";
                            }
                        }
                        MapUtilities.SetValue(graphic, field.Name, value);
                        if (shape != null)
                        {
                            setShapeRecord.SetValue(field, value);
                        }
                    }
                }
                // The record and its id are appended together so position i in the record set
                // always matches position i in _recordIdsByPosition.
                if (shape != null)
                {
                    _shapeRecordSet.Add(setShapeRecord);
                    _recordIdsByPosition.Add(id);
                }
                        
                // Renderers are fetched from the set's callback only once, when the first graphic
                // is built.
                if (CurrentCount == 1)
                {
                    // Only needed for AGC 3.0, since symbol could not be set until geometry is added.
                    if (_spatialFileSet.RendererCallBack != null)
                    {
                        _spatialFileSet.SymbolRenderer = _spatialFileSet.RendererCallBack(_spatialFileSet, RendererType.Symbol);
                        _spatialFileSet.SelectionRenderer = _spatialFileSet.RendererCallBack(_spatialFileSet, RendererType.Selection);
                        _spatialFileSet.LabelRenderer = _spatialFileSet.RendererCallBack(_spatialFileSet, RendererType.Label); // Requires that LabelRenderer has been defined in SymbolRendererCallback              
                        SetFieldProperties(_spatialFileSet); // Uses key fields, that local renderer, if any, may have changed (in callback function)
                        _toleranceReduction = _spatialFileSet.ToleranceReduction;
                    }
                    // A cluster renderer forces caching, so the graphics reach the layer in one
                    // step at the end of the load.
                    if (_symbolRenderer is ClusterRenderer)
                    {
                        CacheGraphics = true;
                    }
                }
                // Symbols are set per graphic only when the symbol renderer cannot be turned into
                // a layer renderer.
                bool useSymbol = GetUseSymbol();
                if (useSymbol)
                {
                    this.SetSymbolDependencies(setShapeRecord, graphic, shape);
                }
                if (_zIndex > 0)
                {
                    graphic.SetZIndex(_zIndex);
                }
                this.AddGraphic(graphic);
                // Add throws on a repeated id; record indexes are unique within one load, so each
                // id is added once.
                this.Add(id, graphic, shape);
            }
            catch (OutOfMemoryException ex)
            {
                // All graphics and records are dropped to free memory before the exception goes up
                // to DisplayNextShapeRecord.
                this.ClearMemory();
                throw ex;
            }
            return graphic;
        }

        /// <summary>
        /// Returns the record's attribute row; on the first row seen it also builds the field list
        /// and column positions and publishes them to the set.
        /// </summary>
        DataRow CreateFields(ShapeFileRecord shapeRecord)
        {
            DataRow dataRow = shapeRecord.Attributes;
            if (dataRow != null && _fields == null)
            {
                _fields = new List<IField>();
                DataTable dataTable = dataRow.Table;

                int index = 0;
                foreach (DataColumn column in dataTable.Columns)
                {
                    IField field = new Field();

                    field.Name = column.ColumnName;
                    // Only double and string columns get a field type here; other column types
                    // keep whatever type a new Field has.
                    if (column.DataType.FullName == "System.Double")
                    {
                        field.Type = FieldType.Number;
                    }
                    else if (column.DataType.FullName == "System.String")
                    {
                        field.Type = FieldType.String;
                    }

                    this._fields.Add(field);
                    this._fieldsIndex.Add(field, index++);
                }
                _spatialFileSet.Fields = this._fields;
            }
            return dataRow;
        }

        /// <summary>
        /// Adds to the visible collection or to the cache depending on _cacheGraphics, and hooks
        /// mouse tracking either way.
        /// </summary>
        void AddGraphic(Graphic graphic)
        {
            if (!_cacheGraphics)
            {
                this.Graphics.Add(graphic);
            }
            else
            {
                this._cachedGraphicCollection.Add(graphic);
            }
            SubscribeToGraphicEvents(graphic);
        }

        /// <summary>
        /// Remove-then-add keeps a single MouseEnter subscription even when a graphic is re-added
        /// by UpdateGraphic.
        /// </summary>
        void SubscribeToGraphicEvents(Graphic graphic)
        {
            graphic.MouseEnter -= new MouseEventHandler(graphic_MouseEnter);
            graphic.MouseEnter += new MouseEventHandler(graphic_MouseEnter);
        }

        void UnSubscribeToGraphicEvents(Graphic graphic)
        {
            graphic.MouseEnter -= new MouseEventHandler(graphic_MouseEnter);
            graphic.MouseLeave -= new MouseEventHandler(graphic_MouseLeave);
        }

        /// <summary>
        /// Marks the hovered graphic as active and hooks MouseLeave on it, once.
        /// </summary>
        void graphic_MouseEnter(object sender, MouseEventArgs e)
        {
            Graphic graphic = sender as Graphic;
            graphic.MouseLeave -= new MouseEventHandler(graphic_MouseLeave);
            graphic.MouseLeave += new MouseEventHandler(graphic_MouseLeave);
            this._activeGraphic = graphic;
        }

        /// <summary>
        /// Unhooks MouseLeave from the active graphic; _activeGraphic itself keeps its value after
        /// the pointer leaves.
        /// </summary>
        void graphic_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this._activeGraphic == null)
            {
                return;
            }
            this._activeGraphic.MouseLeave -= new MouseEventHandler(graphic_MouseLeave);
        }

        /// <summary>
        /// Removes from whichever collection currently receives graphics, mirroring AddGraphic.
        /// </summary>
        void RemoveGraphic(Graphic graphic)
        {
            if (!_cacheGraphics)
            {
                this.Graphics.Remove(graphic);
            }
            else
            {
                this._cachedGraphicCollection.Remove(graphic);
            }
        }
        /// <summary>
        /// Returns the collection new graphics go to; once loading has finished with caching on,
        /// both choices are the same collection.
        /// </summary>
        internal GraphicCollection GetGraphics()
        {
            if (_cacheGraphics)
            {
                return _cachedGraphicCollection;
            }
            else
            {
                return base.Graphics;
            }
        }
        void Add(string recordId, Graphic graphic, IShape shape)
        {
            // Whether a graphic is kept for ReDraw is decided by _scaleSymbol at the moment it is
            // added.
            if (!this._scaleSymbol)
            {
                // Graphics are kept for redrawing only when symbols do not scale. Adding a record id
                // twice throws.
                this._graphicsByShape.Add(graphic, shape);
            }
            this._graphicsByRecordId.Add(recordId, graphic);
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        Graphic Get(string recordId)
        {
            Graphic graphic = null;
            if (this._graphicsByRecordId.ContainsKey(recordId))
            {
                graphic = this._graphicsByRecordId[recordId];
            }
            return graphic;
        }

        /// <summary>
        /// Symbol boundaries depend on map scale only for non-scaling symbols, so only they are
        /// rebuilt after an extent change.
        /// </summary>
        public void ExtentChanged()
        {
            if (!this._scaleSymbol)
            {
                this.ReDraw();
            }
        }

        /// <summary>
        /// For polygon symbols with a size, recomputes each kept graphic's symbol boundary at the
        /// current map scale and replaces the geometry when its extent differs.
        /// </summary>
        void ReDraw()
        {
            Map map = (_map as ArcGisWpf.Map.Map).EsriMap;
            double symbolSize = SymbolFactory.GetSize(_symbol);
            foreach (Graphic graphic in this._graphicsByShape.Keys)
            {
                Geometry boundaryGeometry = null;
                IShape shape = this._graphicsByShape[graphic];
                if (this._symbolType == ShapeType.Polygon && symbolSize > 0)
                {
                    boundaryGeometry = GeometryFactory.GetBoundary(map, shape, symbolSize);// Geometry of symbol
                }
                if (boundaryGeometry != null && boundaryGeometry.Extent != null && !boundaryGeometry.Extent.Equals(graphic.Geometry.Extent))
                {
                    graphic.Geometry = boundaryGeometry;
                    // Remove and re-add so the collection notices the new geometry; the graphic
                    // moves to the end of the collection.
                    this.UpdateGraphic(graphic);
                }
            }
        }

        void UpdateGraphic(Graphic graphic)
        {
            RemoveGraphic(graphic);
            AddGraphic(graphic);
        }

        /// <summary>
        /// Applies all three renderers and stores them; SetSymbolRenderer runs synchronously on the
        /// UI thread before the field is stored.
        /// </summary>
        void SetRenderers(object symbolRenderer, object labelRenderer, object selectionRenderer)
        {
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
            // The field is stored before SetSymbolRenderer because SetSymbolRendererUI branches on
            // _symbolRenderer, not on its argument.
            set
            {
                _symbolRenderer = value;
                SetSymbolRenderer(value);
            }
        }

        /// <summary>
        /// Cluster state: the default symbol of the cluster renderer, the clusterer to restore when
        /// zooming back out, and the plain renderer used when clustering is off.
        /// </summary>
        Symbol _clusterDefaultSymbol;
        CustomSymbolClusterer _clusterRendererSaved;
        IRenderer _rendererSaved;
        /// <summary>
        /// Invoke blocks the caller until the UI thread has applied the renderer; called from the
        /// UI thread it runs at once.
        /// </summary>
        void SetSymbolRenderer(object value)
        {
            _userControl.Dispatcher.Invoke(new Action<object>(SetSymbolRendererUI), System.Windows.Threading.DispatcherPriority.Normal, value);
        }

        /// <summary>
        /// Rebuilds rendering from scratch: detach the clusterer and all extent and renderer
        /// handlers, install either clustering or a plain renderer, reapply per-graphic symbols if
        /// needed, then re-attach renderer handlers.
        /// </summary>
        void SetSymbolRendererUI(object value)
        {
            SetLayerClusterer(null);
            MapGlobalSingleton.Instance.OnExtentChanging -= new EventHandler<EventArgs>(global_ClusterExtentChanging);
            _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanging);
            _esriMap.ExtentChanged -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanged);
            if (_spatialFileSet != null)
            {
                _spatialFileSet.OnRendererChanged -= new EventHandler<RendererEventArgs>(spatialFileSet_OnRendererChanged);
                INotifyPropertyChanged notifyPropertyChanged = _spatialFileSet.SymbolRenderer as INotifyPropertyChanged;
				if (notifyPropertyChanged != null)
				{
					notifyPropertyChanged.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
				}
            }
            // With a cluster renderer the plain renderer is kept in _rendererSaved, the clusterer
            // is installed, and extent events decide from then on which of the two is active.
            if (_symbolRenderer is ClusterRenderer)
            {
                SetLayerRenderer(null);
                _rendererSaved = RendererFactory.Create(value, this);
                _clusterDefaultSymbol = SymbolFactory.Create(((ClusterRenderer)_symbolRenderer).DefaultSymbol) as Symbol;

                CustomSymbolClusterer clusterer = new CustomSymbolClusterer(_symbolRenderer as ClusterRenderer, _esriMap, this);

                SetLayerClusterer(clusterer);
                SetLayerRenderer(clusterer.ClusterOfOneRenderer);
                _clusterRendererSaved = clusterer;
                _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanging);
                _esriMap.ExtentChanging += new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanging);
                _esriMap.ExtentChanged -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanged);
                _esriMap.ExtentChanged += new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanged);
                MapGlobalSingleton.Instance.OnExtentChanging += new EventHandler<EventArgs>(global_ClusterExtentChanging);
                _symbol = _clusterDefaultSymbol;
                // Decides right away, for the current extent, whether clustering or the plain
                // renderer applies.
                SetClusterRendering(_esriMap.Extent, false);
            }
            else
            {
                SetLayerRenderer(RendererFactory.Create(value, this));
            }

            bool useSymbol = GetUseSymbol();
            if (useSymbol)
            {
                _symbol = null; // Symbol will be reset in SetSymbolDependencies
                // Symbols are reapplied by position in the record set and matched to graphics by
                // the record id stored for each shape record when it was added.
                _shapeRecordSet.Reset();
                try
                {                 
                    for (int i = 0; i < _shapeRecordSet.Count; ++i)
                    {
                        ShapeRecord shapeRecord = _shapeRecordSet.Get(i) as ShapeRecord;
                        string id = _recordIdsByPosition[i];
                        IShape shape = shapeRecord.GetValue(_shapeRecordSet.ShapeField) as IShape;
                        if (_graphicsByRecordId.ContainsKey(id))
                        {
                            SetSymbolDependencies(shapeRecord, _graphicsByRecordId[id], shape);
                        }
                    }
                }
                catch (Exception) // Exception may occur if cancelled reading shapes, ie shapeRecordSet isnt yet created
                {
                    // Any exception while reapplying symbols ends the method here, so renderer
                    // change handlers are not re-attached in that case.
                    return;
                }
            }
            // Handlers detached at the start are re-attached, now to the current symbol renderer
            // of the set.
            this.AddSymbolRendererChangedEvents();
        }

        /// <summary>
        /// True when the symbol renderer is not a ClusterRenderer and RendererFactory returns null
        /// for it; a new renderer is created on each call just to test this.
        /// </summary>
        bool GetUseSymbol()
        {
            bool useSymbol = false;
            if (!(_symbolRenderer is ClusterRenderer) && RendererFactory.Create(_symbolRenderer, this) == null)
            {
                useSymbol = true;
            }
            return useSymbol;
        }

        /// <summary>
        /// Assigns a symbol to one graphic. The symbol is computed once and shared by all graphics,
        /// except for a GraphicRenderer, where it is computed per record.
        /// </summary>
        void SetSymbolDependencies(ShapeRecord shapeRecord, Graphic graphic, IShape shape)
        {
            if (_symbol == null || _symbolRenderer is GraphicRenderer)
            {
                bool scaleSymbol;
                ShapeType symbolType;
                _symbol = GetSymbol(true, shapeRecord, out symbolType, out scaleSymbol);
                this._symbolType = symbolType;
                this._scaleSymbol = scaleSymbol;
            }
            graphic.Symbol = _symbol;
            // A polygon symbol with a size replaces the graphic's geometry with the symbol
            // boundary around the shape, sized for the current map scale.
            if (_symbolType == ShapeType.Polygon)
            {
                double symbolSize = SymbolFactory.GetSize(_symbol);
                Map map = (_map as ArcGisWpf.Map.Map).EsriMap;
                // When the symbol is a polygon with a size, the graphic's geometry is replaced by
                // the symbol's boundary. ReDraw later updates this boundary, but only for graphics
                // recorded while _scaleSymbol was false.
                if (symbolSize > 0)
                {
                    Geometry boundaryGeometry = GeometryFactory.GetBoundary(map, shape, symbolSize);// Geometry of symbol
                    graphic.Geometry = boundaryGeometry;
                }
            }
            // Records the assigned symbol on the graphic through GraphicLayerUtilities.
            GraphicLayerUtilities.StoreSymbol(graphic);
        }

        /// <summary>
        /// Null clears the renderer; any other value must implement IRenderer or the cast throws.
        /// </summary>
        void SetLayerRenderer(object renderer)
        {
            this.Renderer = (IRenderer)renderer;
        }

        /// <summary>
        /// A value that is not a Clusterer clears the clusterer; subscribers are notified and the
        /// set's cluster renderer IsCluster flag follows the result.
        /// </summary>
        void SetLayerClusterer(object clusterer)
        {
            this.Clusterer = clusterer as Clusterer;
            this.RaiseClustererChangedEvent();
            var spatialFileSetClusterRenderer = _spatialFileSet.SymbolRenderer as ClusterRenderer;
            if (spatialFileSetClusterRenderer != null)
            {
                if (clusterer == null)
                {
                    spatialFileSetClusterRenderer.IsCluster = false;
                }
                else
                {
                    spatialFileSetClusterRenderer.IsCluster = true;
                }
            }

        }

        public virtual void RaiseClustererChangedEvent()
        {
            var handler = OnClustererChangedEvent;
            if (handler != null)
            {
                ValueEventArgs<object> valueEventArgs = new ValueEventArgs<object>(this);
                handler(this, valueEventArgs);
            }
        }

        /// <summary>
        /// Clustering applies only while the set's symbol renderer is a ClusterRenderer.
        /// </summary>
        bool CanCluster()
        {
            return (_spatialFileSet.SymbolRenderer is ClusterRenderer);
        }

        /// <summary>
        /// After a pan or zoom, re-decides clustering when the visible count changed and is
        /// positive; otherwise an active clusterer still triggers a refresh so clusters are
        /// rebuilt.
        /// </summary>
        private void _esriMap_ClusterExtentChanged(object sender, ESRI.ArcGIS.Client.ExtentEventArgs e)
        {
            bool refresh = false;
            if (CanCluster())
            {
                bool isCountChanged = UpdateSpatialCount(e.NewExtent);
                if (isCountChanged && _spatialCount > 0)
                {
                    SetClusterRendering(e.NewExtent, false); // If extent is changing, check also for normal renderer
                    refresh = true;
                }
                else if (Clusterer != null)
                {
                    refresh = true;
                }                
            }
            if (refresh)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// During an extent change the decision is made early with the new extent so the switch
        /// shows while the map moves.
        /// </summary>
        void _esriMap_ClusterExtentChanging(object sender, ExtentEventArgs e)
        {
            SetClusterRendering(e.NewExtent, true);
        }

        /// <summary>
        /// Handles extent changes announced through the global singleton, whose pending extent is
        /// stored under "ExtentChanging".
        /// </summary>
        void global_ClusterExtentChanging(object sender, EventArgs e)
        {
            Envelope extentChanging = MapGlobalSingleton.Instance.GetGlobal("ExtentChanging") as Envelope;
            if (extentChanging != null)
            {
                SetClusterRendering(extentChanging, true);
            }
        }

        /// <summary>
        /// Chooses clustered or plain rendering for an extent. A pending global extent takes
        /// precedence and is consumed here, so it is used only once.
        /// </summary>
        void SetClusterRendering(Envelope standardNewExtent, bool extentChanging)
        {
            Envelope newExtent = MapGlobalSingleton.Instance.GetGlobal("ExtentChanging") as Envelope;
            MapGlobalSingleton.Instance.SetGlobal("ExtentChanging", null);
            if (newExtent == null)
            {
                newExtent = standardNewExtent;
            }
            UpdateSpatialCount(newExtent);
            bool isSameResolution = Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.IsSameResolution(_esriMap.MinimumResolution, _esriMap.Resolution);
            if (_clusterAtMaxResolution)
            {
                isSameResolution = false;
            }
            // Clusters when more than MinCount graphics are visible and the map is not at its
            // minimum resolution, or when the count is 0 or unknown. With MinCount 50, 120 visible
            // clusters and 30 visible uses the plain renderer.
            if ((_spatialCount > _clusterRendererSaved.MinCount && !isSameResolution) || _spatialCount <= 0)
            {
                if (Clusterer == null)
                {
                    this.SetLayerClusterer(_clusterRendererSaved);
                    this.SetLayerRenderer(_clusterRendererSaved.ClusterOfOneRenderer);
                }
                SetClusterLegendItemVisible(true);
            }
            else
            {
                if (Clusterer != null)
                {
                    this.SetLayerClusterer(null);
                }
                this.SetLayerRenderer(_rendererSaved);
                SetClusterLegendItemVisible(false);
            }
        }

        /// <summary>
        /// Shows legend entries whose label starts with the cluster label, ignoring case, while
        /// clustering and the other entries otherwise; items are copied first and only changed
        /// values are written.
        /// </summary>
        void SetClusterLegendItemVisible(bool clusterVisible)
        {
            LegendItemCollection legend = Legend;
            List<LegendItem> legendItems = new List<LegendItem>();
            foreach (LegendItem legendItem in legend)
            {
                legendItems.Add(legendItem);
            }
            string clusterLabel = Properties.Resources.ClusterLabel;
            string noClusterLabel = Properties.Resources.DefaultLabel;
            foreach (LegendItem legendItem in legendItems)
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
        ///  Gets number of graphics within extent. Uses fast, non-exact alrogithm, that checks if extent intersect graphic.
        /// </summary>
        public int GetFastCount(IExtent extent)
        {
            return GraphicLayerUtilities.GetGraphicCount(_esriMap, this, extent);
        }

        /// <summary>
        ///  Update SpatialCount. SpatialCount is the number of data objects visible within extenda in the current layer.
        /// </summary>
        bool UpdateSpatialCount(Envelope envelope)
        {
            bool isCountChanged = false;
            if (envelope != null)
            {
                if (_countEnvelope == null || !envelope.Equals(_countEnvelope) || _spatialCount == 0)
                {
                    int oldCount = _spatialCount;
                    _spatialCount = GetCount(GeometryFactory.Extent(envelope));
                    _countEnvelope = envelope;
                    isCountChanged = (oldCount != _spatialCount);
                }
            }
            return isCountChanged;
        }

        /// <summary>
        /// Reading the count first refreshes it against the current map extent.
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

        Graphic _activeGraphic;


        /// <summary>
        /// Builds the symbol for one record from the symbol renderer. For a multiple renderer the
        /// last sub-renderer whose symbol type matches the layer's shape type is used; a font
        /// symbol yields its inner symbol, counts as a polygon and sets whether it scales.
        /// </summary>
        ESRI.ArcGIS.Client.Symbols.Symbol GetSymbol(bool useDefault, ShapeRecord shapeRecord, out ShapeType symbolType, out bool scaleSymbol)
        {
            scaleSymbol = this._scaleSymbol;
            symbolType = this._shapeType;
            object renderer = _symbolRenderer;
            if (_symbolRenderer is IMultipleRenderer)
            {
                renderer = null;
                foreach (object singleRenderer in (List<object>)((IMultipleRenderer)_symbolRenderer).Renderers)
                {
                    if (Gis.Symbol.SymbolHelper.GetSymbolType(Gis.Symbol.SymbolHelper.Symbol(singleRenderer)) == symbolType)
                    {
                        renderer = singleRenderer;
                    }
                }
            }
            object ob = SymbolFactory.CreateRendererSymbol(renderer, shapeRecord);
            CustomFontSymbol fontSymbol = ob as CustomFontSymbol;
            if (fontSymbol != null)
            {
                scaleSymbol = fontSymbol.Scalable;
                ob = fontSymbol.Symbol;
                symbolType = ShapeType.Polygon;
            }
            // When the renderer gives no symbol and a default is requested, a default for the
            // symbol type is created.
            if (ob == null)
            {
                if (useDefault)
                {
                    ob = SymbolFactory.CreateDefault(symbolType);
                }
            }
            return ob as ESRI.ArcGIS.Client.Symbols.Symbol;
        }

        public object SelectionRenderer
        {
            get
            {
                return _selectionRenderer;
            }
            set
            {
                _selectionRenderer = value;
                SetSelectionRenderer(value);
            }
        }
        /// <summary>
        /// Performs no work; the selection renderer is only stored by the property.
        /// </summary>
        void SetSelectionRenderer(object value)
        {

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
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        public int CurrentCount
        {
            get
            {
                return _currentCount;
            }
            // Private so only the load loop changes it; each change raises the progress event.
            private set
            {
                _currentCount = value;
                RaiseOnMapLayerDataLoading();
            }
        }

        /// <summary>
        /// Sets both this layer's id and the base ArcGIS layer ID so both report the same value.
        /// </summary>
        string IBasicLayer.Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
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
        /// Changing this affects only graphics added afterwards; graphics already in a collection
        /// are not moved.
        /// </summary>
        public bool CacheGraphics
        {
            get
            {
                return this._cacheGraphics;
            }
            set
            {
                this._cacheGraphics = value;
            }
        }

        public Envelope Extent
        {

            get
            {
                return GetAreaOfInterest();
            }
        }

        /// <summary>
        /// Get area (extent) of interest. Per default, the unioned extent of all graphics.
        /// </summary>
        Envelope GetAreaOfInterest()
        {
            Envelope envelope = null;
            if (!this._validExtent)
            {
                GraphicCollection graphicCollection = this.GetGraphics();
                if (graphicCollection.Count == 0)
                {
                    return null;
                }
                foreach (Graphic graphic in graphicCollection)
                {
                    Envelope envelope2 = null;
                    if (graphic.Geometry != null)
                    {
                        envelope2 = graphic.Geometry.Extent;
                    }
                    if (envelope == null)
                    {
                        envelope = envelope2;
                    }
                    else if (envelope2 != null)
                    {
                        envelope = envelope.Union(envelope2);
                    }
                }
                this._validExtent = true;
                this._extent = null;
                if (envelope != null)
                {
                    IExtent extent = GeometryFactory.Extent(envelope);
                    // The union is passed through ValidExtent and rebuilt with a coordinate system
                    // from the extent's code before caching.
                    extent = extent.ValidExtent;
                    this._extent = GeometryFactory.Envelope(extent, new CoordinateSystem(extent.Crs.Code));
                }
            }
            return this._extent;
        }

        /// <summary>
        /// Selection requests through this interface do nothing for this layer.
        /// </summary>
        void ISelectableGraphicLayer.SelectGraphics(List<Graphic> graphics, bool reverse)
        {
        }

        void ISelectableGraphicLayer.UnSelectGraphics()
        {
        }
        void ISelectableGraphicLayer.UnSelectGraphics(List<Graphic> graphics)
        {
        }

        public object LabelRenderer
        {
            get
            {
                return _labelRenderer;
            }
            set
            {
                _labelRenderer = value;
                SetLabelRenderer(value);
            }
        }

        /// <summary>
        /// Forwards the renderer to the label layer when it exists and always stores it.
        /// </summary>
        void SetLabelRenderer(object value)
        {
            if (_labelLayer != null)
            {
                _labelLayer.LabelRenderer = value;
            }
            _labelRenderer = value;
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
            // Turning labels on or off without a label renderer first creates a default one from
            // the fields, key field and shape type, and writes it back to the set.
            set
            {
                _labelDisplayed = value;
                if (_labelLayer.LabelRenderer == null)
                {
                    object labelRenderer = MapUtilities.CreateDefaultLabelRenderer(_fields, _keyField, this._shapeType);
                    if (labelRenderer != null)
                    {
                        _labelLayer.LabelRenderer = labelRenderer;
                        _spatialFileSet.LabelRenderer = labelRenderer;
                        _labelRenderer = labelRenderer;
                    }
                }
                _labelLayer.LabelDisplayed = value;
            }
        }

        /// <summary>
        /// Counts graphics intersecting the extent; SpatialCount and cluster decisions use this.
        /// </summary>
        public int GetCount(IExtent extent)
        {
            return GraphicLayerUtilities.GetGraphicCount(_esriMap, this, extent);
        }

        public ESRI.ArcGIS.Client.Graphic ActiveGraphic
        {
            get
            {
                return this._activeGraphic;
            }
            set
            {
                this._activeGraphic = value;
            }
        }

        /// <summary>
        /// Reads base.Graphics, which holds the cached graphics only after loading has finished.
        /// </summary>
        public List<Graphic> GetSelectedGraphics()
        {
            return GraphicLayerUtilities.GetSelectedGraphics(base.Graphics);
        }

        public bool IsMapTipVisible()
        {
            return GraphicLayerUtilities.IsMapTipVisible(this);
        }

        public bool SetMapTipVisibility(bool show)
        {
            return GraphicLayerUtilities.SetMapTipVisibility(this, show);
        }

        /// <summary>
        /// Empties every collection kept in step: cache, visible graphics, records, lookups, id
        /// list and block buffer.
        /// </summary>
        void ClearMemory()
        {
            this._cachedGraphicCollection.Clear();
            this.Graphics.Clear();
            _shapeRecordSet.ClearAll();
            this._graphicsByShape.Clear();
            _graphicsByRecordId.Clear();
            _recordIdsByPosition.Clear();
            _recordBuffer.Clear();
        }

        /// <summary>
        /// Detaches all handlers before clearing so no event fires into emptied collections.
        /// </summary>
        public void Dispose()
        {
            UnSubscribe();
            this.ClearMemory();
        }

        void UnSubscribe()
        {
            _esriMap.ExtentChanged -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanged);
            _esriMap.ExtentChanging -= new EventHandler<ExtentEventArgs>(_esriMap_ClusterExtentChanging);
            MapGlobalSingleton.Instance.OnExtentChanging -= new EventHandler<EventArgs>(global_ClusterExtentChanging);
            Dispatcher.UnhandledException -= new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            if (_spatialFileSet != null)
            {
                _spatialFileSet.OnRendererChanged -= new EventHandler<RendererEventArgs>(spatialFileSet_OnRendererChanged);
                _spatialFileSet.OnPropertyChanged -= new EventHandler<ValueEventArgs<string>>(spatialFileSet_OnPropertyChanged);
                if (_spatialFileSet.SymbolRenderer != null)
                {
                    INotifyPropertyChanged notifyPropertyChanged = _spatialFileSet.SymbolRenderer as INotifyPropertyChanged;
					if (notifyPropertyChanged != null)
					{
						notifyPropertyChanged.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged_RendererPropertyChanged);
					}
                }
            }
            // Only graphics in the visible collection are unhooked; during a cached load that
            // collection does not yet hold the new graphics.
            foreach (Graphic graphic in this.Graphics)
            {
                UnSubscribeToGraphicEvents(graphic);
            }

        }

        /// <summary>
        /// Marks exceptions that MapUtilities deems ignorable as handled, then unsubscribes, so
        /// only the first dispatcher exception after Initialize reaches this handler.
        /// </summary>
        void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e != null && MapUtilities.IsIgnorableException(e.Exception))
            {
                e.Handled = true;
            }
            Dispatcher.UnhandledException -= new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
        }

        /// <summary>
        /// Built on first access and reused; cluster switching toggles visibility of these items.
        /// </summary>
        public LegendItemCollection Legend
        {
            get
            {
                if (_legend == null)
                {
                    _legend = MapUtilities.GetLayerLegend(_esriMap, this, MapUtilities.GetLegendIconSize());
                }
                return _legend;
            }
        }

        /// <summary>
        /// Cancellation takes effect at the start of the next read or display block; the flag is
        /// never reset.
        /// </summary>
        public void CancelLoad()
        {
            _cancelReadShapeFile = true;
        }

        public int CurrentLoadCount
        {
            get 
            {
                return _currentCount;
            }
        }

        public int MaxLoadCount 
        { 
           get
           {
               return _count;
           }
        }

        /// <summary>
        /// Raised by the CurrentCount setter; the payload is (layer ID, (current count, total
        /// count)).
        /// </summary>
        void RaiseOnMapLayerDataLoading()
        {
            KeyValuePair<string, KeyValuePair<int, int>> loadInfo = new KeyValuePair<string, KeyValuePair<int, int>>(base.ID, new KeyValuePair<int, int>(CurrentCount, this.Count));
            ValueEventArgs<object> ex = new ValueEventArgs<object>(loadInfo);
            var handler = this.OnMapLayerDataLoadingInProgressEvent;
            if (handler != null)
            {
                handler(this, ex);
            }
        }

        /// <summary>
        /// Builds and raises the same progress payload as RaiseOnMapLayerDataLoading.
        /// </summary>
        void RaiseOnMapLayerDataLoadingInProgress()
        {
            KeyValuePair<string, KeyValuePair<int, int>> loadInfo = new KeyValuePair<string, KeyValuePair<int, int>>(base.ID, new KeyValuePair<int, int>(CurrentCount, this.Count));
            ValueEventArgs<object> ex = new ValueEventArgs<object>(loadInfo);
            var handler = this.OnMapLayerDataLoadingInProgressEvent;
            if (handler != null)
            {
                handler(this, ex);
            }
        }

        void RaiseOnMapLayerException(ValueEventArgs<Object> args)
        {
            var handler = this.OnMapLayerExceptionEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Subscribers receive null as the event arguments.
        /// </summary>
        void RaiseOnMapLayerDataLoadingCanceled()
        {
            var handler = this.OnMapLayerDataLoadingCanceledEvent;
            if (handler != null)
            {
                handler(this, null);
            }
        }

    }
}
