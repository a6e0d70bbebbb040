/*
 * Wraps one map service description in an ArcGIS client layer chosen by its service class, family
 * and service type, and passes that layer's initialization outcome on as this wrapper's own
 * success or failure events. Initialize has to run first. It takes the map's user control, builds
 * a map tip inside it, and then hands off to one Create method, which stores the new layer in
 * _layer and, for most kinds, subscribes to its Initialized and InitializationFailed events.
 * Layer, GetExtent and GetErrorMessage branch on the runtime type of _layer. ProcessMapTip queries
 * sublayer 0 of a dynamic service and draws the returned features in a graphics layer attached to
 * the tip.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.Layer;
using ESRI.ArcGIS.Client.Toolkit.DataSources;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using System.Windows.Threading;
using ESRI.ArcGIS.Client.Toolkit;
using ESRI.ArcGIS.Client.Tasks;

using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Bing;


namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    public class MapServiceSetLayer : IBasicLayer, IDisposable, IKinLayer
    {
        #region Attributes

        /// <summary>
        /// Holds whichever client layer the matching Create method built. It is typed object
        /// because the layer classes it may hold are unrelated. It stays null when no branch in
        /// AddMapServiceSet matches or when a dynamic service URL is rejected.
        /// </summary>
        private object _layer;

        /// <summary>
        /// Both values keep these defaults until AddMapServiceSet copies them from the service set.
        /// </summary>
        private MapServiceClass _mapServiceClass = MapServiceClass.UNKNOWN;
        private ShapeType _shapeType = ShapeType.Unrecognized;

        private MapServiceSet _mapServiceSet;

        private SetCollection _mapServiceSetCollection;

        private IMap _map;
        private string _id;
        /// <summary>
        /// Later cast to MapControlArcGisWpf to reach LayoutRoot, so the map's control must be of
        /// that type or CreateMapTip and QueryTask_ExecuteCompleted throw InvalidCastException.
        /// </summary>
        protected System.Windows.Controls.UserControl _userControl;

        private MapTip _mapTip;

        /// <summary>
        /// Created once per wrapper and reused. Each query result clears it before new graphics are
        /// added.
        /// </summary>
        private GraphicsLayer _tipLayer = new GraphicsLayer();

        /// <summary>
        /// Both are filled as out parameters by IsSameCrs. The string is appended to the CRS
        /// mismatch message.
        /// </summary>
        List<string> _canCodeList = new List<string>();
        string _canCodeString = "";

        #endregion

        #region Events

        /// <summary>
        /// Handlers receive this wrapper as sender and the created client layer as the event value.
        /// </summary>
        public event EventHandler<ValueEventArgs<object>> OnInitializationSucceeded;
        public event EventHandler<ValueEventArgs<object>> OnInitializationFailed;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field unset. Initialize is protected, so a subclass must call it before
        /// Layer, GetExtent or ProcessMapTip return anything useful.
        /// </summary>
        public MapServiceSetLayer()
        {
        }

        public MapServiceSetLayer(IMap map, MapServiceSet mapServiceSet, SetCollection mapServiceSetCollection)
        {
            this.Initialize(map, mapServiceSet, mapServiceSetCollection);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The order matters. _map and _userControl must be set before CreateMapTip adds its canvas
        /// to the control, and AddMapServiceSet runs last because the Create methods read _map and
        /// _mapServiceSet. The cast to ArcGisWpf.Map.Map throws if the map is some other IMap
        /// implementation.
        /// </summary>
        protected void Initialize(IMap map, MapServiceSet mapServiceSet, SetCollection mapServiceSetCollection)
        {
            _map = map;
            _userControl = (((ArcGisWpf.Map.Map)_map)._mapControl as System.Windows.Controls.UserControl);
            _mapServiceSet = mapServiceSet;
            _mapServiceSetCollection = mapServiceSetCollection;

            this.CreateMapTip();
            this.AddMapServiceSet(mapServiceSet);
        }


        private void AddMapServiceSet(MapServiceSet mapServiceSet)
        {
            // _id is set before any Create method runs so each one can stamp it onto the layer's
            // ID.
            _id = mapServiceSet.Id;
            _mapServiceClass = mapServiceSet.ServiceClass;
            _shapeType = mapServiceSet.ShapeType;




            // Any combination not matched here creates nothing and raises no event, leaving _layer
            // null. For example, ArcGIS class with Street family, or OpenCustomized class with any
            // family other than Street.
            if (_mapServiceClass == MapServiceClass.WMS)
            {
                this.CreateWmsLayer(mapServiceSet);
            }
            else if (_mapServiceClass == MapServiceClass.OpenCustomized)
            {
                if (mapServiceSet.Family == MapServiceFamily.Street)
                {
                    this.CreateOpenStreetLayer(mapServiceSet);
                }
            }
            else if (_mapServiceClass == MapServiceClass.LocalTile)
            {
                if (mapServiceSet.ServiceType == MapServiceType.LocalTile)
                {
                    this.CreateLocalTileLayer(mapServiceSet);
                }
            }
            else if (_mapServiceClass == MapServiceClass.ArcGIS)
            {
                if (mapServiceSet.Family == MapServiceFamily.Geology)
                {
                    if (mapServiceSet.ServiceType == MapServiceType.TILES)
                    {
                        this.CreateArcGISTiledService(mapServiceSet);
                    }
                    else if (mapServiceSet.ServiceType == MapServiceType.DYNAMIC)
                    {
                        this.CreateArcGISDynamicService(mapServiceSet);
                    }
                }
                else if (mapServiceSet.Family == MapServiceFamily.Astrophysic)
                {
                    // Under the ArcGIS class, the Astrophysic family produces a Bing tile layer,
                    // not an ArcGIS service layer.
                    this.CreateBingServerLayer(mapServiceSet);
                }

            }
        }



        /// <summary>
        /// Checks the coordinate system first and throws on a mismatch before any layer is created.
        /// It then accepts the URL only if it matches the map server pattern, and finally resolves
        /// an access token.
        /// </summary>
        private void CreateArcGISDynamicService(MapServiceSet mapServiceSet)
        {
            if (!ArcGisWpf.Utilities.MapUtilities.IsSameCrs(_map.Crs, _mapServiceSet.Crs, out _canCodeList, out _canCodeString))
            {
                string errorString = "[" + mapServiceSet.Id + "] cannot be added to map.";
                // The message depends on the map's CRS. A Web Mercator map gets a fixed
                // explanation; any other map gets the layer's code and the acceptable codes from
                // _canCodeString.
                if (GeneralMapUtilities.IsWebMercator(_map.Crs.Code))
                {
                    errorString += "The map only supports layers projected in the Web Mercator coordinate system.";
                }
                else
                {
                    errorString += "Coordinate system " + _mapServiceSet.Crs.Code + " does not match " + _canCodeString;
                }

                throw new Exception(errorString);
            }
            ArcGISDynamicMapServiceLayer arcgisLayer = new ArcGISDynamicMapServiceLayer();

            arcgisLayer.ID = _id;
            arcgisLayer.Credentials = GeneralMapUtilities.GetCredentials(mapServiceSet);
            // The pattern is tested against the lowercased URL, so any casing of "/mapserver"
            // anywhere in it passes. For example, ".../rest/services/Geo/MapServer" matches, while
            // ".../rest/services/Geo/FeatureServer/0" does not.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@".*/mapserver.*$");
            if (regex.IsMatch(mapServiceSet.Url.ToLower()))
            {
                arcgisLayer.Url = mapServiceSet.Url;
                arcgisLayer.Initialized += new EventHandler<EventArgs>(arcgisLayer_Initialized);
                arcgisLayer.InitializationFailed += new EventHandler<EventArgs>(arcgisLayer_InitializationFailed);

                // Token rule: a non-null Token on the set is used as given, even an empty one.
                // Only when it is null, and both User and Password parameters are non-blank, is a
                // token requested for the layer URL. Parameters may be null here because each
                // lookup checks it first.
                string user = null;
                string password = null;
                string token = null;
                if (mapServiceSet.Parameters != null && mapServiceSet.Parameters.ContainsKey("User"))
                {
                    user = mapServiceSet.Parameters["User"];
                }
                token = mapServiceSet.Token;
                if (mapServiceSet.Parameters != null && mapServiceSet.Parameters.ContainsKey("Password"))
                {
                    password = mapServiceSet.Parameters["Password"];
                }
                if (token == null)
                {
                    if (!string.IsNullOrWhiteSpace(user) && !string.IsNullOrWhiteSpace(password))
                    {
                        // Uses arcgisLayer.Url, which is why the URL is assigned before this
                        // point.
                        token = MapUtilities.GetToken(arcgisLayer.Url, user, password);
                    }
                }
                arcgisLayer.Token = token;

                
            }
            else
            {
                // A rejected URL is reported through ShowException, not thrown, so construction
                // finishes with _layer null and no initialization event.
                arcgisLayer = null;
                MapUtilities.ShowException(null, "Cannot add ArcGIS layer url (" + mapServiceSet.Url + ") is not valid", false);

            }


            _layer = arcgisLayer;

        }


        /// <summary>
        /// Unlike the dynamic case, this performs no CRS check and no URL pattern check, and sets
        /// no token; it only applies the credentials from the set.
        /// </summary>
        private void CreateArcGISTiledService(MapServiceSet mapServiceSet)
        {
            ArcGISTiledMapServiceLayer arcgisLayer = new ArcGISTiledMapServiceLayer();

            arcgisLayer.ID = _id;
            arcgisLayer.Credentials = GeneralMapUtilities.GetCredentials(mapServiceSet);
            arcgisLayer.Url = mapServiceSet.Url;
            arcgisLayer.Initialized += new EventHandler<EventArgs>(arcgisLayer_Initialized);
            arcgisLayer.InitializationFailed += new EventHandler<EventArgs>(arcgisLayer_InitializationFailed);
            _layer = arcgisLayer;
            return;
        }

        private void CreateBingServerLayer(MapServiceSet mapServiceSet)
        {
            TileLayer bingLayer = new ESRI.ArcGIS.Client.Bing.TileLayer();
            // Road is the default. AERIAL maps to Aerial, AERIALWITHLABELS maps to
            // AerialWithLabels, and every other service type keeps Road.
            TileLayer.LayerType bingLayerType = TileLayer.LayerType.Road;
            if (mapServiceSet.ServiceType == MapServiceType.AERIAL)
            {
                bingLayerType = TileLayer.LayerType.Aerial;
            }
            else if (mapServiceSet.ServiceType == MapServiceType.AERIALWITHLABELS)
            {
                bingLayerType = TileLayer.LayerType.AerialWithLabels;
            }
            bingLayer.ID = _id;
            // The token comes straight from the set; there is no user and password path for this
            // layer kind.
            bingLayer.Token = mapServiceSet.Token;
            bingLayer.LayerStyle = bingLayerType;
            bingLayer.Initialized += new EventHandler<EventArgs>(bingLayer_Initialized);
            bingLayer.InitializationFailed += new EventHandler<EventArgs>(bingLayer_InitializationFailed);
            _layer = bingLayer;
        }

        private void bingLayer_InitializationFailed(object sender, EventArgs e)
        {
            this.RaiseOnInitializationFailedEvent(sender);
        }

        private void bingLayer_Initialized(object sender, EventArgs e)
        {
            this.RaiseOnInitializationSucceededEvent(sender);
        }


        void arcgisLayer_InitializationFailed(object sender, EventArgs e)
        {
            this.RaiseOnInitializationFailedEvent(sender);
        }
        private void RaiseOnInitializationFailedEvent(object layer)
        {
            this.RaiseOnInitializationFailedEvent(layer, null);
        }

        /// <summary>
        /// With subscribers attached, they receive only the layer; the error text is used only by
        /// the fallbacks below. Without subscribers, a dynamic layer or any other kind shows a
        /// message, while a WMS layer throws from inside the layer's event callback. A non-null
        /// error gets a leading space, so "timeout" becomes " timeout".
        /// </summary>
        private void RaiseOnInitializationFailedEvent(object layer, string error)
        {
            string s = "";
            if (error != null)
            {
                s = " " + error;
            }
            ValueEventArgs<object> valueEventArgs = new ValueEventArgs<object>(layer);
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            EventHandler<ValueEventArgs<object>> onInitializationFailed = OnInitializationFailed;
            if (onInitializationFailed != null)
            {
                onInitializationFailed(this, valueEventArgs);
            }
            else if (layer is ArcGISDynamicMapServiceLayer)
            {
                ArcGISDynamicMapServiceLayer arcgisLayer = (ArcGISDynamicMapServiceLayer)layer;
                MapUtilities.ShowException(null, "Cannot add ArcGIS layer " + arcgisLayer.Url + s, false);
            }
            else if (layer is WMSMapServiceLayer)
            {
                WMSMapServiceLayer wmsLayer = (WMSMapServiceLayer)layer;
                throw new Exception("Cannot add WMS layer " + wmsLayer.BuildCapabilitiesUrl(false) + s);
            }
            else
            {
                MapUtilities.ShowException(null, "Cannot add map service layer " + s, false);
            }
        }



        void arcgisLayer_Initialized(object sender, EventArgs e)
        {
            this.RaiseOnInitializationSucceededEvent(sender);
        }

        /// <summary>
        /// Unlike the failure path, there is no fallback: without subscribers a successful
        /// initialization goes unreported.
        /// </summary>
        private void RaiseOnInitializationSucceededEvent(object layer)
        {
            ValueEventArgs<object> initArgs = new ValueEventArgs<object>(layer);
            EventHandler<ValueEventArgs<object>> onInitializationSucceeded = OnInitializationSucceeded;
            if (onInitializationSucceeded != null)
            {
                onInitializationSucceeded(this, initArgs);
            }
        }


        /// <summary>
        /// No initialization events are subscribed here, so this wrapper never raises success or
        /// failure for a locally tiled layer.
        /// </summary>
        private void CreateLocalTileLayer(MapServiceSet mapServiceSet)
        {
            LocalMapServiceTiledLayer localMapServiceTiledLayer
                = new LocalMapServiceTiledLayer(_map, mapServiceSet.Crs, mapServiceSet.Url, mapServiceSet, mapServiceSet.Id);
            // Repeats the ID given to the constructor; both values come from mapServiceSet.Id
            // through _id.
            localMapServiceTiledLayer.ID = _id;
            _layer = localMapServiceTiledLayer;
            return;

        }

        /// <summary>
        /// The OpenStreetMap layer takes nothing from the set except its ID, so URL, token and
        /// parameters are ignored.
        /// </summary>
        private void CreateOpenStreetLayer(MapServiceSet mapServiceSet)
        {
            OpenStreetMapLayer openStreetMapLayer = new OpenStreetMapLayer();
            openStreetMapLayer.ID = _id;
            _layer = openStreetMapLayer;
            openStreetMapLayer.Initialized += new EventHandler<EventArgs>(openStreetMapLayer_Initialized);
            openStreetMapLayer.InitializationFailed += new EventHandler<EventArgs>(openStreetMapLayer_InitializationFailed);

        }

        void openStreetMapLayer_InitializationFailed(object sender, EventArgs e)
        {
            this.RaiseOnInitializationFailedEvent(sender);
        }

        void openStreetMapLayer_Initialized(object sender, EventArgs e)
        {
            this.RaiseOnInitializationSucceededEvent(sender);
        }

        /// <summary>
        /// Parameters must be non-null here, because the lookups do not check it. Any exception,
        /// including that NullReferenceException, is rethrown as a plain Exception carrying only
        /// the original message.
        /// </summary>
        private void CreateWmsLayer(MapServiceSet mapServiceSet)
        {
            try
            {
                WMSMapServiceLayer wmsLayer = new WMSMapServiceLayer(mapServiceSet);
                wmsLayer.ID = _id;
                // The layer's extent starts as the map's full extent, converted to an Envelope.
                wmsLayer.MapExtent = Shape.GeometryFactory.Envelope(_map.FullExtent);
                if (mapServiceSet.Parameters.ContainsKey("Version"))
                {
                    wmsLayer.Version = mapServiceSet.Parameters["Version"];
                }
                if (mapServiceSet.Parameters.ContainsKey("Format"))
                {
                    wmsLayer.Format = mapServiceSet.Parameters["Format"];
                }
                if (mapServiceSet.Parameters.ContainsKey("Styles"))
                {
                    wmsLayer.Styles = mapServiceSet.Parameters["Styles"];
                }
                if (mapServiceSet.Parameters.ContainsKey("Map"))
                {
                    wmsLayer.Map = mapServiceSet.Parameters["Map"];
                }
                else
                {
                    // Map is forced to an empty string when the key is absent. The other optional
                    // keys, when absent, leave the layer's own defaults.
                    wmsLayer.Map = "";
                }
                if (mapServiceSet.Parameters.ContainsKey("Layers"))
                {
                    wmsLayer.Layers = mapServiceSet.Parameters["Layers"];
                }
                if (mapServiceSet.Parameters.ContainsKey("Transparentbg"))
                {
                    wmsLayer.Transparentbg = mapServiceSet.Parameters["Transparentbg"];
                }

                wmsLayer.MapCrs = _map.Crs;
                wmsLayer.ServiceName = mapServiceSet.Url;
                _layer = wmsLayer;
                wmsLayer.Initialized += new EventHandler<EventArgs>(wmsLayer_Initialized);
                wmsLayer.InitializationFailed += new EventHandler<EventArgs>(wmsLayer_InitializationFailed);
                // A third event carries a string detail in its value, which the two standard
                // events do not provide.
                wmsLayer.OnMapLayerInitializationFailed += new EventHandler<ValueEventArgs<object>>(wmsLayer_OnMapLayerInitializationFailed);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        void wmsLayer_InitializationFailed(object sender, EventArgs e)
        {
            this.RaiseOnInitializationFailedEvent(sender);
        }

        void wmsLayer_Initialized(object sender, EventArgs e)
        {
            this.RaiseOnInitializationSucceededEvent(sender);
        }

        /// <summary>
        /// The detail is stored first so that a later GetErrorMessage returns it instead of the
        /// generic text, and it is then passed on for the fallback messages.
        /// </summary>
        void wmsLayer_OnMapLayerInitializationFailed(object sender, ValueEventArgs<object> e)
        {
            _errorMessage = (string)e.Value;
            this.RaiseOnInitializationFailedEvent(sender, (string)e.Value);
            return;
        }


        public void ExtentChanged()
        {

        }


        private void ReDraw()
        {

        }

        #endregion

        #region IBasicLayer Members

        /// <summary>
        /// Changing the Id updates only _id; the ID already stamped on the created client layer
        /// keeps its old value.
        /// </summary>
        string IBasicLayer.Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #endregion

        #region IKinLayer Members


        /// <summary>
        /// Returns the raw client layer, or null, so callers must test or cast its concrete type,
        /// as GetExtent and GetErrorMessage do.
        /// </summary>
        public object Layer
        {
            get
            {
                return _layer;
            }
        }

        /// <summary>
        /// Set only by the WMS detail event. When set, it overrides the type-based text in
        /// GetErrorMessage.
        /// </summary>
        string _errorMessage = null;
        internal string GetErrorMessage()
        {
            string errorMessage = _errorMessage;
            if (errorMessage == null)
            {
                errorMessage = "Unknown error";
                if (_layer is ArcGISDynamicMapServiceLayer)
                {
                    var arcgisLayer = _layer as ArcGISDynamicMapServiceLayer;
                    errorMessage = "Cannot add ArcGIS layer " + arcgisLayer.ID + " url=" + arcgisLayer.Url;
                }
                else if (_layer is ArcGISTiledMapServiceLayer)
                {
                    var arcgisLayer = _layer as ArcGISTiledMapServiceLayer;
                    errorMessage = "Cannot add ArcGIS layer " + arcgisLayer.ID + " url=" + arcgisLayer.Url;
                }
                else if (_layer is WMSMapServiceLayer)
                {
                    var wmsLayer = _layer as WMSMapServiceLayer;
                    errorMessage = "Cannot add wms layer " + wmsLayer.ID + " url=" + wmsLayer.ServiceName;
                }
                else if (_layer is OpenStreetMapLayer)
                {
                    var openStreetLayer = _layer as OpenStreetMapLayer;
                    errorMessage = "Cannot add open street layer " + openStreetLayer.ID;
                }
                else if (_layer is LocalMapServiceTiledLayer)
                {
                    var localLayer = _layer as LocalMapServiceTiledLayer;
                    errorMessage = "Cannot add locally cached layer " + localLayer.ID + " url=" + localLayer.BaseUrl;
                }
            }
            return errorMessage;
        }


        /// <summary>
        /// ArcGIS layers report their initial extent, while WMS and local tile layers report their
        /// full extent. OpenStreetMap, Bing and a null _layer all return null.
        /// </summary>
        internal ESRI.ArcGIS.Client.Geometry.Envelope GetExtent()
        {
            ESRI.ArcGIS.Client.Geometry.Envelope envelope = null;
            if (_layer is ArcGISDynamicMapServiceLayer)
            {
                var arcgisLayer = _layer as ArcGISDynamicMapServiceLayer;
                // The explicit cast converts InitialExtent to Envelope; a value of an incompatible
                // type would throw InvalidCastException here.
                envelope = (ESRI.ArcGIS.Client.Geometry.Envelope)arcgisLayer.InitialExtent;
            }
            else if (_layer is ArcGISTiledMapServiceLayer)
            {
                var arcgisLayer = _layer as ArcGISTiledMapServiceLayer;
                envelope = arcgisLayer.InitialExtent;
            }
            else if (_layer is WMSMapServiceLayer)
            {
                var wmsLayer = _layer as WMSMapServiceLayer;
                envelope = wmsLayer.FullExtent;
            }
            else if (_layer is OpenStreetMapLayer)
            {
                envelope = null;
            }
            else if (_layer is LocalMapServiceTiledLayer)
            {
                var localLayer = _layer as LocalMapServiceTiledLayer;
                envelope = localLayer.FullExtent;
            }
            return envelope; ;
        }

        /// <summary>
        /// Acts only for dynamic ArcGIS layers; every other kind is ignored. It queries sublayer 0,
        /// formed by appending "/0" to the service URL, for all fields inside the envelope. Results
        /// arrive asynchronously in QueryTask_ExecuteCompleted or queryTask_Failed.
        /// </summary>
        internal void ProcessMapTip(ESRI.ArcGIS.Client.Geometry.Envelope envelope)
        {
            if (_layer is ArcGISDynamicMapServiceLayer)
            {
                var arcgisLayer = _layer as ArcGISDynamicMapServiceLayer;
                Query query = new Query()
                    {
                        Geometry = envelope
                    };
                query.OutFields.Add("*");
                // A new task is created for each call, so handlers are attached to that instance
                // only and do not accumulate on a shared object.
                QueryTask queryTask = new QueryTask(arcgisLayer.Url + "/0");

                queryTask.ExecuteCompleted += QueryTask_ExecuteCompleted;
                queryTask.Failed += queryTask_Failed;
                queryTask.ExecuteAsync(query);
            }
        }

        /// <summary>
        /// Failures are only reported and leave the existing tip graphics in place.
        /// </summary>
        void queryTask_Failed(object sender, TaskFailedEventArgs e)
        {
            MapUtilities.ShowException(e.Error, "Cannot query layer " + _id, false);
        }

        /// <summary>
        /// Reattaches the tip layer and clears it on every completion, so only the latest query's
        /// features are shown. An empty or null result leaves the tip layer empty.
        /// </summary>
        void QueryTask_ExecuteCompleted(object sender, QueryEventArgs args)
        {
            FeatureSet featureSet = args.FeatureSet;
            _mapTip.GraphicsLayer = _tipLayer;
            _tipLayer.ClearGraphics();

            if (featureSet != null && featureSet.Features.Count > 0)
            {
                foreach (Graphic graphic in featureSet.Features)
                {
                    // Every feature gets the DefaultFillSymbol resource from LayoutRoot. If that
                    // resource is missing or is not a Symbol, the "as" cast yields a null symbol
                    // and no exception is thrown.
                    graphic.Symbol = (((MapControlArcGisWpf)_userControl).LayoutRoot.Resources["DefaultFillSymbol"] as ESRI.ArcGIS.Client.Symbols.Symbol);
                    _tipLayer.Graphics.Add(graphic);
                }
            }

        }



        /// <summary>
        /// Each wrapper adds its own canvas holding its own MapTip to LayoutRoot, so three layers
        /// create three canvases and three tips.
        /// </summary>
        private void CreateMapTip()
        {
            _mapTip = new MapTip();


            _mapTip.Title = "Test";
            _mapTip.IsEnabled = true;
            _mapTip.BorderThickness = new Thickness(1);
            // Both offsets are set to 10, so the tip appears shifted by the same amount
            // horizontally and vertically.
            _mapTip.HorizontalOffset = 10;
            _mapTip.VerticalOffset = 10;
            Canvas canvas = new Canvas();
            canvas.Children.Add(_mapTip);

            ((MapControlArcGisWpf)_userControl).LayoutRoot.Children.Add(canvas);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Replacing the set does not rebuild _layer or update _id, _mapServiceClass or _shapeType.
        /// The dynamic service CRS check reads this field, not the method argument.
        /// </summary>
        public MapServiceSet MapServiceSet
        {
            get
            {
                return _mapServiceSet;
            }
            set
            {
                _mapServiceSet = value;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            UnSubscribe();
        }

        #endregion

        #region Helper Methods

        private void UnSubscribe()
        {

        }

        #endregion
    }
}
