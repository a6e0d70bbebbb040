/*
 * Wraps an ArcGIS OverviewMap24 control that is bound to the main map and loads its base-map layer
 * from an XML layer file, or from inline XML text when the main map classes the path as a map
 * service. The Load overloads set _filePath and call LoadOverviewMap, which runs LoadLayers,
 * SetLoaded and SetCrs once per distinct path and only while Visible. LoadLayers builds an Esri
 * tiled layer or a Bing tile layer matching the main map's family, then attaches it or rebuilds
 * the control when the layer type changes. Layer initialization callbacks raise the success or
 * failure events with the last layer ID read. Hiding works through the grid's opacity and hit
 * testing rather than Visibility.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Bing;

using Velroren.Production.Gis;
using Velroren.Production.Gis.OverviewMap;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.ToolBar;
using Velroren.Production.Gis.StatusBar;
using Velroren.Production.Gis.Layout;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Shape;

namespace Velroren.Production.Gis.ArcGisWpf.OverviewMap
{
    using Layer = ESRI.ArcGIS.Client.Layer;

    /// <summary>
    /// Holds the main map, the overview control and the Border that hosts it, so the control can be
    /// replaced in the visual tree when the base layer type changes.
    /// </summary>
    public class OverviewMap: IOverviewMapPart, IMapParts, IOverviewMap, IOverviewMapBackground
    {
        #region Constant fields

        /// <summary>
        /// Compared with the Family attribute of each XML Layer element and with the main map's
        /// family name.
        /// </summary>
        internal static string ESRIFAMILY = "Esri";
        internal static string BINGFAMILY = "Bing";

        #endregion

        #region Event

        public event EventHandler<StringEventArgs> OnOverviewMapAddBackgroundSucceeded;
        internal virtual void RaiseOverviewMapAddBackgroundSucceededEvent(StringEventArgs args)
        {
            // An event with no subscribers is null, so it is checked before invoking.
            if (OnOverviewMapAddBackgroundSucceeded != null)
                OnOverviewMapAddBackgroundSucceeded(this, args);
        }
        public event EventHandler<StringEventArgs> OnOverviewMapAddBackgroundFailed;
        internal virtual void RaiseOverviewMapAddBackgroundFailedEvent(StringEventArgs args)
        {
            if (OnOverviewMapAddBackgroundFailed != null)
                OnOverviewMapAddBackgroundFailed(this, args);
        }
        public event EventHandler<EventArgs> OnOverviewMapCrsChanged;
        /// <summary>
        /// Forwards the caller's sender unchanged instead of using this instance.
        /// </summary>
        internal virtual void RaiseOverviewMapCrsChangedEvent(object sender, EventArgs args)
        {
            if (OnOverviewMapCrsChanged != null)
                OnOverviewMapCrsChanged(sender, args);
        } 
     
        #endregion

        #region Fields

        private object _parent = null;
        private IMapControl _mapControl;
        private ESRI.ArcGIS.Client.Map _esriMap;
        private OverviewMap24 _esriOverviewMap;
        private Grid _mapGrid;

        bool _loaded = false;
        bool _displayed = false;
        bool _visible = true;

        private object _parentForm = null;
        private string _filePath = null;
        private Velroren.Production.Gis.Data.MapSubType _type = Velroren.Production.Gis.Data.MapSubType.OverviewMap;
        private IMapPart _Map = null;
        private IOverviewMapPart _overviewMap = null;
        private ITocPart _toc = null;
        private IToolBarPart _toolBar = null;
        private IStatusBarPart _statusBar = null;
        private ILayoutPart _layout = null;
        private object _custom = null;
        /// <summary>
        /// Only stored here and returned by NeedBackground and RequestedToAddBackground.
        /// </summary>
        private bool _needBackground = false;
        
        /// <summary>
        /// Starts as WGS84 and is replaced by the main map's system in SetCrs after the first load
        /// of a path.
        /// </summary>
        private CoordinateSystem _crs = CoordinateSystem.GetWgs84();

        private ArrayList listening = new ArrayList();

        // OverviewMap zoom.
        private double _widthRatio= 8.5;
        private double _heightRatio = 7.1;
        private bool _zoomByRatio = true;

        #endregion

        #region Private Fields 
        
        Border _overviewMapParent;
        /// <summary>
        /// Path of the last file passed through LoadOverviewMap; IsLoaded compares against it and
        /// Reload loads it again.
        /// </summary>
        string _loadedFilePath;
        ESRI.ArcGIS.Client.Geometry.Envelope _initialExtent;
        ESRI.ArcGIS.Client.Geometry.Envelope _fullExtent;
        /// <summary>
        /// ID of the most recently built layer; the initialization handlers read it when they fire,
        /// so a callback from an earlier layer reports the later ID.
        /// </summary>
        string _serverLayerName;

        /// <summary>
        /// Overwritten from the main map at the start of LoadLayers, so only layers of the main
        /// map's family are used.
        /// </summary>
        string _mapFamilyName = ESRIFAMILY;

        #endregion

        #region Constructor

        /// <summary>
        /// Enables the supplied control and binds it to the main map; the Border is kept so
        /// LoadLayers can swap in a new control later.
        /// </summary>
        internal OverviewMap(IMapControl mapControl, Border overviewMapParent, Grid mapGrid,
            ESRI.ArcGIS.Client.Map map, OverviewMap24 overviewMap)
        {
            _mapControl = mapControl;
            _mapGrid = mapGrid;
            _esriMap = map;
            
            _esriOverviewMap = overviewMap;
            _esriOverviewMap.IsEnabled = true;
            _esriOverviewMap.Map = map;
            _overviewMapParent = overviewMapParent;
            SubscribeToMapEvents();
        }

        /// <summary>
        /// Both handlers remove themselves, so each triggers UpdateZoom at most once.
        /// </summary>
        private void SubscribeToMapEvents()
        {
            _esriMap.ExtentChanged += new EventHandler<ExtentEventArgs>(_esriMap_ExtentChanged);
            _esriMap.Initialized += new EventHandler(_esriMap_Initialized);
        }

        void _esriMap_Initialized(object sender, EventArgs e)
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            _esriMap.Initialized -= new EventHandler(_esriMap_Initialized);
            UpdateZoom();
        }

        void _esriMap_ExtentChanged(object sender, ExtentEventArgs e)
        {
            // Only the first extent change triggers UpdateZoom; later changes are not handled
            // here.
            _esriMap.ExtentChanged -= new EventHandler<ExtentEventArgs>(_esriMap_ExtentChanged);
            UpdateZoom();
        }

        #endregion

        #region IOverviewMap Members

        public bool ZoomByRatio
        {
            get { return _zoomByRatio; }
            set  { _zoomByRatio = value; }
        }
        public double WidthRatio{
            get{ return _widthRatio;}
            set{_widthRatio=value;}
        }
        public double HeightRatio{
            get{return _heightRatio;}
            set{_heightRatio = value;}
        }
        /// <summary>
        /// The parent control argument is ignored; a null path leaves _filePath and the loaded
        /// state unchanged.
        /// </summary>
        public void Load(object parentControl, string filePath)
        {
            if(filePath!=null)
            {
                _filePath = filePath;
                LoadOverviewMap();
            }
        }
        /// <summary>
        /// When the dialog gives back null nothing is loaded and null is returned to the caller.
        /// </summary>
        public string Load()
        {
            string filePath = MapUtilities.LoadMapDocumentDialog();
            if(filePath != null)
            {
                _filePath = filePath;
                LoadOverviewMap();
            }
            return filePath;
        }
        /// <summary>
        /// No null check here: with a null path and nothing loaded yet, IsLoaded(null) is true
        /// because _loadedFilePath is also null, so only UpdateZoom runs.
        /// </summary>
        public void Load(string filePath)
        {
            _filePath = filePath;
            LoadOverviewMap();
        }
        /// <summary>
        /// Does nothing while hidden; a new path is loaded and recorded, a path already recorded
        /// only refreshes the zoom. SetLoaded also runs when LoadLayers reported an error, so the
        /// same path is not retried here; Reload loads it again.
        /// </summary>
        public void LoadOverviewMap()
        {
            if (Visible)
            {
                if (!IsLoaded(_filePath))
                {
                    LoadLayers(_filePath);
                    SetLoaded();
                    SetCrs();
                }
                else
                {
                    UpdateZoom();
                }
            }
        }
    

        // Load the actual layers of the base map.
        //
        internal void LoadLayers(string filePath)
        {
            // Map cannot be loaded.
            if (filePath == null)
                return;

            // If the main map part is not this assembly's Map type, the as-cast yields null and
            // this line throws outside the try block.
            _mapFamilyName = ((((IMapParts)_mapControl).MapPart as Velroren.Production.Gis.ArcGisWpf.Map.Map))._mapFamilyName;

            // Declared outside the try so the catch message can report the values of the layer
            // being read.
            string family = null;
            string layerClass = null;
            string id = null;
            string url = null;
            string crsId = null;

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources referenced by the XML are not fetched.
                doc.XmlResolver = null;
                // If this is a request for a map service, then use a different Load method.
                Velroren.Production.Gis.ArcGisWpf.Map.Map map = ((IMapParts)_mapControl).MapPart as Velroren.Production.Gis.ArcGisWpf.Map.Map;
                // For a map service the string itself is the XML content and is parsed with
                // LoadXml; otherwise it is read as a file path.
                if (map.IsMapService(filePath))
                {
                    doc.LoadXml(filePath);
                }
                else
                {
                    doc.Load(filePath);
                }
                // Each XML node corresponds to one map layer.
                //
                string layerAttributeName = "Layer";
                // Returns every descendant element named Layer in document order; each one may
                // replace the overview layer in turn.
                XmlNodeList layers = doc.GetElementsByTagName(layerAttributeName);
                foreach (XmlNode layer in layers)
                {
                    GeneralMapUtilities.GetXmlLayerKeyword(layer, "Family", ref family);
                    GeneralMapUtilities.GetXmlLayerKeyword(layer, "Class", ref layerClass);
                    GeneralMapUtilities.GetXmlLayerKeyword(layer, "ID", ref id);
                    MapUtilities.GetXmlLayerKeyword(layer, "CrsId", out crsId);

                    // Only a CrsId equal to the WGS84 name selects geographic extents; any other
                    // value, including a missing one, selects Web Mercator extents.
                    if (crsId == CoordinateSystem.WGS84.ToString())
                    {
                        _fullExtent = GeometryFactory.Wgs84Extent();
                        _initialExtent = GeometryFactory.Wgs84Extent();
                    }
                    else
                    {
                        _fullExtent = GeometryFactory.WebMercatorExtent();
                        _initialExtent = GeometryFactory.WebMercatorExtent();
                    }

                    // Reset per layer so a Url or Type from the previous element does not leak
                    // into the type comparison below.
                    url = null;
                    Layer esriLayer = null;
                    // Layers of another family are skipped with no message.
                    if (family == _mapFamilyName)
                    {
                        if (layerClass != null && family != null)
                        {
                            if (family == ESRIFAMILY)
                            {
                                GeneralMapUtilities.GetXmlLayerKeyword(layer, "Url", ref url);
                                // Only the Server class produces a layer here; any other Esri
                                // class leaves esriLayer null and reaches the not-found message.
                                if (layerClass == "Server")
                                {
                                    ArcGISTiledMapServiceLayer mapServiceLayer = new ArcGISTiledMapServiceLayer();
                                    mapServiceLayer.Initialized += new EventHandler<EventArgs>(serverLayer_Initialized);
                                    mapServiceLayer.InitializationFailed += new EventHandler<EventArgs>(serverLayer_InitializationFailed);
                                    mapServiceLayer.ID = id;
                                    // Requests the tiles with the current Windows user's
                                    // credentials.
                                    mapServiceLayer.Credentials = System.Net.CredentialCache.DefaultCredentials;
                                    mapServiceLayer.Url = url;
                                    // Do not add layer here, otherwise a change process will start,
                                    // even before the code for the layer is ready.
                                    esriLayer = mapServiceLayer;
                                }
                            }
                            else if (family == BINGFAMILY)
                            {
                                // A missing Token or Type attribute makes GetNamedItem return
                                // null, and the resulting exception is caught below, which stops
                                // processing of the remaining Layer elements.
                                string token = layer.Attributes.GetNamedItem("Token").Value;
                                // For Bing, url holds the tile type, so the later comparison with
                                // the old layer type uses this value.
                                url = layer.Attributes.GetNamedItem("Type").Value;

                                // For example Type "Aerial" gives Aerial, while "Hybrid" or any
                                // other unknown value falls back to Road.
                                TileLayer.LayerType layerStyle = TileLayer.LayerType.Road; //Road is the default style
                                if (url == "Aerial") layerStyle = TileLayer.LayerType.Aerial;
                                else if (url == "AerialWithLabels") layerStyle = TileLayer.LayerType.AerialWithLabels;

                                TileLayer layer1 = new TileLayer() { LayerStyle = layerStyle, Token = token, ID = id };
                                layer1.Initialized += new EventHandler<EventArgs>(serverLayer_Initialized);
                                layer1.InitializationFailed += new EventHandler<EventArgs>(serverLayer_InitializationFailed);

                                esriLayer = layer1;
                            }

                            // Holding the layer in esriLayer and attaching it only here means the
                            // control is not changed until the layer is fully configured.
                            if (esriLayer != null)
                            {
                                Layer oldlayer = _esriOverviewMap.Layer;
                                bool add = true;
                                if (oldlayer != null)
                                {
                                    var oldlayerid = oldlayer.ID;
                                    // The old layer's type is compared with url, which is the
                                    // service URL for Esri layers and the tile type for Bing
                                    // layers.
                                    var oldType = MapUtilities.GetBaseMapLayerType(oldlayer);
                                    // If the base map layer type is changing, then the OverviewMap control itself
                                    // must be rebuilt. Else it creates a rendering issue.
                                    if (oldType != url)
                                    {
                                        // The old control's layer is detached before the new
                                        // control, with the same margin and main map, replaces it
                                        // inside the Border.
                                        _esriOverviewMap.Layer = null;
                                        OverviewMap24 newOverviewMap = new OverviewMap24()
                                        {
                                            Margin = _esriOverviewMap.Margin,
                                            Map = _esriMap,
                                        };
                                        _overviewMapParent.Child = newOverviewMap;
                                        _esriOverviewMap = newOverviewMap;
                                    }
                                    else
                                        add = false;
                                }
                                if (add)
                                {
                                    // The maximum extent is set before the layer so the control
                                    // uses the extent that matches this layer's CrsId.
                                    _esriOverviewMap.MaximumExtent = _fullExtent;
                                    _esriOverviewMap.Layer = esriLayer;
                                }
                                // Updated even when the layer was not attached, so later events
                                // report this ID.
                                _serverLayerName = id;
                            }
                            else
                            {
                                MapUtilities.ShowException(null, " Base map layer NOT found name:" + id + " family:" + family + " class:" + layerClass + " type:" + url, false);
                            }
                        }
                        else
                        {
                            MapUtilities.ShowException(null, " Base map layer definition not complete name:" + id + " family:" + family + " class:" + layerClass + " type:" + url, false);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception ends the loop; changes made for earlier Layer elements stay in
                // place.
                MapUtilities.ShowException(ex, "Base map layer loading error name:" + id + " NOT load family:" + family + " class:" + layerClass + " type:" + url, false);
            }
        }
        
        
        // Reload base map
        internal void Reload()
        {
            // Runs LoadLayers synchronously on the control's UI thread with the last recorded
            // path; it does not call SetLoaded or SetCrs, and fails if the map control is not a
            // UserControl.
            UserControl control = _mapControl as UserControl;
            control.Dispatcher.Invoke( new Action<string>(LoadLayers), 
                DispatcherPriority.Normal, new object[] { _loadedFilePath });
        }

        #region Layer initialisation

        void serverLayer_InitializationFailed(object sender, EventArgs e)
        {
            RaiseOverviewMapAddBackgroundFailedEvent(new StringEventArgs(_serverLayerName));
        }

        void serverLayer_Initialized(object sender, EventArgs e)
        {
            RaiseOverviewMapAddBackgroundSucceededEvent(new StringEventArgs(_serverLayerName));
            // The maximum extent is applied again once the layer is ready, then the zoom is
            // refreshed.
            _esriOverviewMap.MaximumExtent = _fullExtent;
            UpdateZoom();
        }
        #endregion

        // Change loaded state to true (text file loaded fine).
        //
        private void SetLoaded()
        {
            _loadedFilePath = _filePath;
        }
        // Check for attempt to re-load a layers file that has already been loaded.
        //
        private bool IsLoaded(string filePath)
        {
            // Ordinal string equality, so the same file written with a different case or
            // separators counts as a new path.
            return _loadedFilePath == filePath;
        }
        public bool Loaded
        {
            get { return _loaded; }
        }
        public bool Displayed
        {
            get{return _displayed;}
            // Equivalent to storing the value directly.
            set{if(value) _displayed=true; else _displayed=false;}
        }
        public object ParentForm
        {
            get{ return _parentForm; }
        }
        public string ProjectPath
        {
            get{return _filePath;}
            set{_filePath = value;}
        }
        public IExtent FullExtent
        {
            get{ return null; }
        }
        public IExtent CurrentExtent
        {
            get { return null; }
        }
        public IExtent DataExtent
        {
            get{ return null; }
        }
        internal void ZoomToFullExtent()
        {
        }
        public void ZoomToExtent(IExtent extent)
        {
        }
    
        /// <summary>
        /// Coordinate reference system.
        /// </summary>
        public CoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }
        void SetCrs()
        {
            // Takes the coordinate system from the main map's spatial reference, not from the
            // CrsId in the XML.
            _crs = GeometryFactory.CoordinateSystem(_esriMap.SpatialReference);
        }

        /// <summary>
        /// The setter always calls SetVisible, so setting true again still attempts a load.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                SetVisible(_visible);
            }
        }
        // Toggle visibility, hides (by reducing the opacity to zero) if false.
        // 
        void SetVisible(bool visible)
        {
            // Cannot use visibility here, as we need the layer to become visible later
            if (visible)
            {
                // _visible is already set before this call, so the Visible check inside
                // LoadOverviewMap passes; the grid is shown only after loading.
                LoadOverviewMap();
                _mapGrid.Opacity = 1;
                _mapGrid.IsHitTestVisible = true;
            }
            else
            {
                if (_mapGrid.Opacity != 0)
                {
                    _mapGrid.Opacity = 0;
                }
                // Hit testing is turned off so the transparent grid does not take mouse input.
                _mapGrid.IsHitTestVisible = false;
            }
        }

        // Update the zoom state of the overview map, matching the extent of the main map.
        private void UpdateZoom()
        {
            // Passes the main map's current extent back to the main map through
            // MapUtilities.ZoomToExtent.
            ESRI.ArcGIS.Client.Geometry.Envelope newExtent = _esriMap.Extent;
            MapUtilities.ZoomToExtent(_esriMap, newExtent, true);
        }
        #endregion

        #region IMapPart Members

        /// <summary>
        /// The members in this region only store and return the related map parts and custom data
        /// set by the caller.
        /// </summary>
        public Velroren.Production.Gis.Data.MapSubType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public IMapPart MapPart
        {
            get { return _Map; }
            set { _Map = value; }
        }
        public IOverviewMapPart OverviewMapPart
        {
            get { return _overviewMap; }
            set { _overviewMap = value; }
        }
        public ITocPart TocPart
        {
            get { return _toc; }
            set { _toc = value; }
        }
        public IToolBarPart ToolBarPart
        {
            get { return _toolBar; }
            set { _toolBar = value; }
        }
        public IStatusBarPart StatusBarPart
        {
            get { return _statusBar; }
            set { _statusBar = value; }
        }
        public ILayoutPart LayoutPart
        {
            get { return _layout; }
            set { _layout = value; }
        }
        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

        #endregion

        #region IOverviewMapBackground Members

        public bool NeedBackground
        {
            get { return _needBackground; }
            set { _needBackground = value; }
        }
        bool RequestedToAddBackground()
        {
            return _needBackground;
        }
        /// <summary>
        /// Fixed answers: a background is always reported present and can never be added through
        /// this class.
        /// </summary>
        public bool HasBackground()
        {
            return true;
        }
        public bool CanAddBackground()
        {
            return false;
        }
        void AddMapService()
        {
        }
        public void HideBackground()
        {
        }

        void RemoveMapService()
        {
        }
        void RemoveServerLayer(string layerName)
        {
        }
        #endregion
    
        public void AddBackground()
        {
        }

        /// <summary>
        /// The overview control draws the main map's extent box itself.
        /// </summary>
        public void DrawBox(object e)
        {
        }
        public void RemoveBackground()
        {
        }

        #region IDeckMapSubComponent Members

        /// <summary>
        /// Stored separately from _parentForm, which ParentForm returns and which is not set in
        /// this class.
        /// </summary>
        public object ParentControl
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

        #endregion
    }
}
