/*
 * Provides a map layer that requests WMS GetMap images and, on a worker thread, reads the
 * service's GetCapabilities document to learn its version, the CRS lists of its layers and a
 * combined lat/lon bounding box. The constructor first checks the service CRS against the map CRS
 * and throws on mismatch. GetFullExtent starts GetExtentThread, which downloads the capabilities,
 * fills _layerNameToCrs and _liveVersion, queues CheckParameters on the dispatcher and then hands
 * the extent to SetExtentChangedInUI through a synchronous Dispatcher.Invoke. Failures from these
 * checks are not thrown; they reach subscribers of OnMapLayerInitializationFailed as a message
 * string. GetUrl is the framework's per-draw hook and builds each image URL from the current
 * dependency property values.
 */
namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    #region Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Net;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Xml;
    using ESRI.ArcGIS.Client.Geometry;
    using Velroren.Production.Gis.Data;
    using Velroren.Production.Gis.ArcGisWpf.Utilities;
    using Velroren.Production.Gis.Shape;
    using Velroren.Production.Gis.Utilities;
    using System.Windows.Threading;
    using Velroren.Production.Gis.ArcGisWpf.Shape;

    #endregion Directives

    /// <summary>
    /// It implements WMS dynamic map service layer.
    /// </summary>
    public class WMSMapServiceLayer : ESRI.ArcGIS.Client.DynamicMapServiceLayer, IDisposable
    {
        internal const string service = "WMS";
        internal const string request = "GetMap";

        // Properties

        public const string FORMAT = "image/png";
        /// <summary>
        /// Default for ServiceNameProperty; BuildCapabilitiesUrl ignores it and uses _serviceName
        /// instead.
        /// </summary>
        public const string SERVICENAME = "http://maps.ngmdb.us/cgi-bin/mapserv.cgi";
        public const string LAYERS = "NORTH_AMERICA_USGS_5M_GEOL";
        public const string MAP = "/vol/www/ngmdb/htmaps/gmna/GMNA_OWS_display.map";
        public const string VERSION = "1.1.1";
        public const string STYLES = "Default";
        public const string SRS = "EPSG:4326";
        public const string TRANSPARENTBG = "TRUE";
        /// <summary>
        /// Milliseconds; passed to WebClientTimingOut and applied as WebRequest.Timeout, so one
        /// capabilities download may wait up to 60 seconds.
        /// </summary>
        private const int _timeOut = 60000;
        /// <summary>
        /// Last GetMap URL stored by GetUrl and exposed through Url; BuildGetMapUrl itself only
        /// writes its own local of the same name.
        /// </summary>
        private string url;
        public static DependencyProperty ServiceNameProperty = DependencyProperty.Register("ServiceName", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(SERVICENAME));
        /// <summary>
        /// Holds the value last passed to this instance's ServiceName setter; values set through
        /// SetValue, a binding or the default SERVICENAME never reach it.
        /// BuildCapabilitiesUrl reads this field, not the property.
        /// </summary>
        private string _serviceName = null;

        private MapServiceSet _mapServiceSet;

        public static DependencyProperty VersionNameProperty = DependencyProperty.Register("VersionName", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(VERSION));
        /// <summary>
        /// Like _serviceName, only the Version setter writes it, and BuildCapabilitiesUrl reads it
        /// for the VERSION parameter; it stays null until that setter runs.
        /// </summary>
        private string _version = null;

        public static DependencyProperty FormatNameProperty = DependencyProperty.Register("FormatName", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(FORMAT));

        public static DependencyProperty LayersProperty = DependencyProperty.Register("Layers", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(LAYERS));

        public static DependencyProperty MapProperty = DependencyProperty.Register("Map", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(MAP));
        /// <summary>
        /// Starts at MAP so BuildCapabilitiesUrl can read _map.Length before any Map assignment;
        /// later only the Map setter changes it.
        /// </summary>
        public string _map = MAP;

        public static DependencyProperty StylesProperty = DependencyProperty.Register("Styles", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(STYLES));

        public static DependencyProperty SrsProperty = DependencyProperty.Register("Srs", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(SRS));

        public static DependencyProperty TransparentbgProperty = DependencyProperty.Register("Transparentbg", typeof(string), typeof(WMSMapServiceLayer), new PropertyMetadata(TRANSPARENTBG));
        
        /// <summary>
        /// Set by the timer's Elapsed handler once 10 seconds pass after GetExtentThread starts the
        /// timer; SetExtentChangedInUI then stores the extent but skips the caller's delegate.
        /// </summary>
        private bool _getExtentRequestTooLong = false;
        /// <summary>
        /// Interval is 10000 ms; Elapsed runs on a thread-pool thread, and the handler stops the
        /// timer on its first tick, so it fires at most once per Start.
        /// </summary>
        private System.Timers.Timer _getExtentRequestTooLongTimer = new System.Timers.Timer(10000);

        /// <summary>
        /// Indicates that an error occured while WMS map layer is being loaded.
        /// </summary>
        public event EventHandler<ValueEventArgs<object>> OnMapLayerInitializationFailed;

        public MapServiceSet MapServiceSet
        {
            get { return _mapServiceSet; }
            set
            {
                _mapServiceSet = value;
            }
        }

        public string ServiceName
        {
            get
            {
                return (string)GetValue(ServiceNameProperty);
            }
            set
            {
                SetValue(ServiceNameProperty, value);
                _serviceName = value;
            }
        }

        public string Version
        {
            get
            {
                return (string)GetValue(VersionNameProperty);
            }
            set
            {
                SetValue(VersionNameProperty, value);
                _version = value;
            }
        }

        public string Format
        {
            get
            {
                return (string)GetValue(FormatNameProperty);
            }
            set
            {
                SetValue(FormatNameProperty, value);
            }
        }

        public string Layers
        {
            get
            {
                return (string)GetValue(LayersProperty);
            }
            set
            {
                SetValue(LayersProperty, value);
            }
        }

        public string Map
        {
            get
            {
                return (string)GetValue(MapProperty);
            }
            set
            {
                SetValue(MapProperty, value);
                _map = value;
            }
        }

        public string Styles
        {
            get
            {
                return (string)GetValue(StylesProperty);
            }
            set
            {
                SetValue(StylesProperty, value);
            }
        }

        public string Srs
        {
            get
            {
                return (string)GetValue(SrsProperty);
            }
            set
            {
                SetValue(SrsProperty, value);
            }
        }

        public string Transparentbg
        {
            get
            {
                return (string)GetValue(TransparentbgProperty);
            }
            set
            {
                SetValue(TransparentbgProperty, value);
            }
        }

        /// <summary>
        /// CRS codes, as strings, that the map accepts for this layer; filled through the out
        /// argument of MapUtilities.IsSameCrs in the constructor and read by CheckParameters.
        /// </summary>
        private List<string> _canCrs = new List<string>();

        private string _canCrsString = "";

        /// <summary>
        /// Hand-off slot for the rate passed to GetFullExtent; GetExtentThread copies it at its
        /// start and passes it back unchanged to the caller's delegate.
        /// </summary>
        private double _fullExtentRate = 1.0;

        /// <summary>
        /// Layer name to its published CRS/SRS strings, filled by GetExtentThread from the
        /// capabilities and read by CheckParameters; names absent here are reported as missing
        /// layers.
        /// </summary>
        private Dictionary<string, List<string>> _layerNameToCrs = new Dictionary<string, List<string>>();

        private void ServiceException(String serviceExceptionXml)
        {
            // Callers run on the download thread, so the call is re-queued on the dispatcher and
            // the event is raised on the UI thread.
            if (Dispatcher.CheckAccess() == false)
            {
                Dispatcher.BeginInvoke(new Action<String>(ServiceException), DispatcherPriority.Normal, new object[] { serviceExceptionXml });
                return;
            }

            String exception = serviceExceptionXml;
            try
            {
                XmlDocument serviceException = new XmlDocument();
                serviceException.XmlResolver = null;
                serviceException.LoadXml(serviceExceptionXml);
                String keyword = "ServiceException";

                // Only the text of the first ServiceException element is reported; if the XML
                // cannot be parsed the raw response text becomes the message.
                XmlNodeList nodeList = serviceException.GetElementsByTagName(keyword);
                if (nodeList.Count > 0)
                {
                    exception = nodeList[0].InnerText;
                }
            }
            catch (Exception)
            {
                exception = serviceExceptionXml;
            }

            RaiseOnInitializationFailedEvent("The application could not access the URL you entered. This is the error message from the web service: " + exception);
        }

        private void GetExtentException(Exception e)
        {
            // Same dispatcher hand-off as ServiceException so subscribers see the failure on the
            // UI thread.
            if (Dispatcher.CheckAccess() == false)
            {
                Dispatcher.BeginInvoke(new Action<Exception>(GetExtentException), DispatcherPriority.Normal, new object[] { e });
                return;
            }
            string error = "[" + ID + "] The application could not access the URL you entered. This is the error message from the web service: ";
            if (e.Message != null)
            {
                error += e.Message;
                // The inner exception's message is appended in parentheses, for example "Unable to
                // connect (timed out)".
                if (e.InnerException != null && e.InnerException.Message != null)
                {
                    error += " (" + e.InnerException.Message + ")";
                }
                RaiseOnInitializationFailedEvent(error);
            }
        }

        private void CheckParameters()
        {
            // When called from GetExtentThread this queues the check and returns at once, so the
            // extent parsing in that thread goes on whatever the check later finds.
            if (Dispatcher.CheckAccess() == false)
            {
                Dispatcher.BeginInvoke(new Action(CheckParameters), DispatcherPriority.Normal);
                return;
            }

            // Codes are compared as text, so Crs.Code is turned into its string form to match the
            // entries IsSameCrs placed in _canCrs.
            if (!_canCrs.Contains(_mapServiceSet.Crs.Code.ToString()))
            {
                string error = "[" + ID + "] cannot be added to map.";
                if (GeneralMapUtilities.IsWebMercator(_mapServiceSet.Crs.Code))
                {
                    error += "The map only supports layers projected in the Web Mercator coordinate system.";
                }
                else
                {
                    error += "Coordinate system " + _mapServiceSet.Crs.Code + " does not match " + _canCrsString;
                }

                RaiseOnInitializationFailedEvent(error);
                return;
            }

            // _liveVersion is the version attribute from the capabilities root; when one was read,
            // Version must equal it exactly as a string, so "1.1.1" against "1.1.0" fails.
            if (_liveVersion != null)
            {
                if (_liveVersion != Version)
                {
                    string error = "[" + ID + "] Version must be " + _liveVersion;
                    RaiseOnInitializationFailedEvent(error);
                    return;
                }
            }

            try
            {
                // Layers is split on commas with no trimming, so "A, B" looks up "A" and " B"; a
                // null Layers throws here and ends up in the "Bad layer list" branch.
                string[] layersTop = Layers.Split(',');

                // Stops at the first layer that is missing or lacks Srs, so at most one layer
                // error is raised per check.
                foreach (string layer in layersTop)
                {
                    if (!_layerNameToCrs.ContainsKey(layer))
                    {
                        string error = "[" + ID + "] Layer '" + layer + "' does not exist";
                        RaiseOnInitializationFailedEvent(error);
                        break;
                    }
                    List<string> crsList = _layerNameToCrs[layer];
                    if (!crsList.Contains(this.Srs))
                    {
                        string crsWebMercatorOnly = "";
                        string crsPublished = "";
                        // Builds two space-separated code lists from the EPSG entries only, for
                        // example {"EPSG:4326","CRS:84"} gives crsPublished "4326 ", and
                        // crsWebMercatorOnly "4326 " too if _canCrs holds "4326".
                        foreach (string crs in crsList)
                        {
                            if (crs.StartsWith("EPSG"))
                            {
                                string code = crs.Replace("EPSG:", "");
                                if (_canCrs.Contains(code))
                                {
                                    crsWebMercatorOnly = crsWebMercatorOnly + code + " ";
                                }
                                crsPublished = crsPublished + code + " ";
                            }
                        }
                        string error;
                        if (crsWebMercatorOnly.Length > 0)
                        {
                            error = "[" + ID + "] Layer " + layer + " cannot be displayed using crs " + _mapServiceSet.Crs.Code + ".Use crs from the following list (" + crsWebMercatorOnly + ")";
                        }
                        else
                        {
                            error = "[" + ID + "] Layer " + layer + " cannot be displayed using crs " + _mapServiceSet.Crs.Code + ".The published crs list is (" + crsPublished + ") and does not contain " + _canCrsString;
                        }
                        RaiseOnInitializationFailedEvent(error);
                        break;
                    }
                }
            }
            catch (Exception)
            {
                string error = "[" + ID + "] Bad layer list ";
                RaiseOnInitializationFailedEvent(error);
            }
        }

        private void RaiseOnInitializationFailedEvent(string error)
        {
            // The message string is carried as the event argument's value.
            ValueEventArgs<object> args = new ValueEventArgs<object>(error);

            // Copying the delegate to a local means an unsubscribe on another thread between the
            // null check and the call cannot turn the call into a null invocation.
            EventHandler<ValueEventArgs<object>> eventHandler = OnMapLayerInitializationFailed;

            // Since there may be several subscribers to the events, we need to spread the results
            if (eventHandler != null)
            {
                eventHandler(this, args);
            }
        }

        private void _getExtentRequestTooLongTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the auto-resetting timer from firing again; the flag then stays
            // set until GetExtentThread clears it on its next run.
            _getExtentRequestTooLongTimer.Stop();
            _getExtentRequestTooLong = true;
        }

        /// <summary>
        /// Initializes a new instance of the WMSMapServiceLayer class.
        /// </summary>
        /// <param name="mapServiceSet">map service set</param>
        public WMSMapServiceLayer(MapServiceSet mapServiceSet)
        {
            _mapServiceSet = mapServiceSet;

            // Srs is derived from the service set's CRS code, for example code 4326 gives
            // "EPSG:4326"; this overrides the SRS default of the dependency property.
            Srs = "EPSG:" + mapServiceSet.Crs.Code;

            // _mapCrs already holds its field initializer value here, so the check is against the
            // CoordinateSystem.GetWebMercator() system unless a subclass changes it; setting
            // MapCrs after construction does not repeat this check.
            if (! MapUtilities.IsSameCrs(_mapCrs, _mapServiceSet.Crs, out _canCrs, out _canCrsString))
            {
                string error = "[" + _mapServiceSet.Id + "] cannot be added to map.";
                if (GeneralMapUtilities.IsWebMercator(_mapCrs.Code))
                {
                    error += "The map only supports layers projected in the Web Mercator coordinate system (" + _canCrsString + ").";
                }
                else
                {
                    error += "Coordinate system " + _mapServiceSet.Crs.Code + " does not match " + _canCrsString;
                }
                // Throwing means a layer whose CRS the map cannot use is never constructed, unlike
                // the later checks that only raise OnMapLayerInitializationFailed.
                throw new Exception(error);
            }
        }
        public string Url
        {
            get
            {
                return url;
            }
        }
        /// <summary>
        /// Any exception while building the URL is shown through MapUtilities.ShowException and
        /// onComplete is then not called; a null URL from an out-of-bounds extent is still passed
        /// on to onComplete.
        /// </summary>
        public override void GetUrl(Envelope extent, int width, int height, ESRI.ArcGIS.Client.DynamicMapServiceLayer.OnUrlComplete onComplete)
        {
            try
            {
                url = BuildGetMapUrl(extent, width, height);
                onComplete(url, width, height, extent);
            }
            catch (Exception ex)
            {
                MapUtilities.ShowException(ex, "WMS get issue", false);
            }
        }

        /// <summary>
        /// Unlike BuildCapabilitiesUrl, this reads the dependency properties, so values set through
        /// bindings or SetValue take effect here.
        /// </summary>
        public string BuildGetMapUrl(Envelope extent, int width, int height)
        {
            string url = ServiceName;
            // With a Map value the query starts "?map=<Map>&", otherwise just "?", so the WMS
            // parameters can always be appended directly.
            if (this.Map.Length != 0)
            {
                url += "?map=" + this.Map + "&";
            }
            else
            {
                url += "?";
            }

            // Add a check for the extent here to avoid the WMS server to be flooded with bad (outside the map) extent requests
            // If the extent is outside - return null

            Envelope requestExtent = extent;
            // The containment test uses the extent as requested, before any reprojection, and only
            // runs when a MapExtent has been assigned.
            if (MapExtent != null)
            {
                if(!GeometryFactory.Contains(MapExtent, requestExtent))
                {
                    return null;
                }
            }

            // Let's check if the extent crs is equal to the layer crs
            if (!AreCrsEqual(extent))
            {
                // Map extent and layer crs is not the same so let's update it
                requestExtent = GeometryFactory.Envelope(GeometryFactory.Extent(extent), new CoordinateSystem(_mapServiceSet.Crs.Code));
            }

            // Invariant culture keeps the decimal point regardless of the UI culture, for example
            // XMin -10.5, YMin 20, XMax 30, YMax 40 gives "-10.5,20,30,40".
            string bbox = String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", requestExtent.XMin, requestExtent.YMin, requestExtent.XMax, requestExtent.YMax);
            string srs = "SRS";
            // The version's dots are removed and the rest compared as a number: "1.3.0" becomes
            // 130, so the CRS key is used, while "1.1.1" becomes 111 and keeps SRS.
            string versionKeyword = Version.Replace(".", "");
            if (GeneralUtilities.IsNumber(versionKeyword))
            {
                int version = Convert.ToInt32(versionKeyword);
                if (version >= 130)
                {
                    srs = "CRS";
                }
            }

            // A bare format such as "png" becomes "image/png"; a null Format becomes "image/".
            string format = Format != null && Format.StartsWith("image/") ? Format : "image/" + Format;

            // http://labimage.ngmdb.usgs.gov/cgi-bin/mapserv.cgi?
            // VERSION=1.1.1&REQUEST=GetMap&SERVICE=WMS&
            // FORMAT=image/png&STYLES=Default&TRANSPARENT=TRUE&
            // SRS=EPSG:102100&LAYERS=NA_surface_tracelines&width=265&height=265&BBOX=-10900605.362077956,4070118.8829893125,-10608530.641924175,4362193.603143094
            url = url + "VERSION=" + Version + "&REQUEST=GetMap&SERVICE=WMS" + "&FORMAT=" + format +
                "&STYLES=" + Styles + "&TRANSPARENT=" + Transparentbg + "&" + srs + "=" + Srs + "&LAYERS=" + Layers +
                "&width=" + width + "&height=" + height + "&BBOX=" + bbox;
            return url;
        }

        /// <summary>
        /// Compares the extent's WKID with the layer's CRS code; beyond exact equality, only extent
        /// WKID 102100 against layer code 102113, 3785 or 3857 counts as equal, so for example
        /// 102100 against 4326 makes BuildGetMapUrl reproject the extent.
        /// </summary>
        private bool AreCrsEqual(Envelope extent)
        {
            bool areEqual = true;
            if (extent.SpatialReference.WKID != _mapServiceSet.Crs.Code)
            {
                areEqual = false;
                // Both are equal to the same web mercator projection ...
                if (extent.SpatialReference.WKID == 102100)
                {
                    if (_mapServiceSet.Crs.Code == 102113)
                    {
                        areEqual = true;
                    }
                    else if (_mapServiceSet.Crs.Code == 3785)
                    {
                        areEqual = true;
                    }
                    else if (_mapServiceSet.Crs.Code == 3857)
                    {
                        areEqual = true;
                    }
                }
            }

            return areEqual;
        }
        
        /// <summary>
        /// Lazily caches base.FullExtent on first read; once SetExtentChangedInUI stores the
        /// capabilities box in _extent, that box is returned instead.
        /// </summary>
        public override Envelope FullExtent
        {
            get
            {
                if (_extent == null)
                {
                    _extent = base.FullExtent;
                }

                return _extent; // Return the extent that was fetched by the service.
            }
        }

        /// <summary>
        /// Computed once from FullExtent in the layer's CRS and cached; a later change to _extent
        /// does not refresh it.
        /// </summary>
        public Envelope FullExtentConverted
        {
            get
            {
                if (_extentConverted == null)
                {
                    _extentConverted = GeometryFactory.Envelope(FullExtent, new CoordinateSystem(_mapServiceSet.Crs.Code));
                }

                return _extentConverted;
            }
        }

        private Envelope _extent;
        private Envelope _extentConverted;

        /// <summary>
        /// Bound used by BuildGetMapUrl to refuse GetMap requests outside it; while null, every
        /// extent is requested.
        /// </summary>
        public Envelope MapExtent
        {
            get => _mapExtent;
            set => _mapExtent = value;
        }
        private Envelope _mapExtent;

        private FullExtentDelegate _fullExtentDelegate;

        public delegate void FullExtentDelegate(string layerName, double rate);

        /// <summary>
        /// The delegate and rate go through fields because the thread entry point takes no
        /// arguments; GetExtentThread copies them as its first step.
        /// </summary>
        public void GetFullExtent(FullExtentDelegate mydelegate, double rate)
        {
            // Save parameters in global variable - the thread will need them
            var requestThread = new Thread(GetExtentThread);
            _fullExtentDelegate = mydelegate;
            _fullExtentRate = rate;
            requestThread.Start();
        }

        public delegate void SetExtentChangedDelegate(Envelope envelope, System.Delegate mydelegate, double rate);

        private string _liveVersion;

        /// <summary>
        /// Runs on the worker thread started by GetFullExtent and does nothing unless the base
        /// layer reports IsInitialized; any exception from download or parsing is routed to
        /// GetExtentException.
        /// </summary>
        public void GetExtentThread()
        {
            var mydelegate = _fullExtentDelegate;
            var rate = _fullExtentRate;
            Envelope extent = null;

            if (IsInitialized) // Check the initialization
            {
                try
                {
                    // Passing true adds the VERSION parameter, taken from _version.
                    var fullExtentUrl = BuildCapabilitiesUrl(true);

                    _getExtentRequestTooLong = false;

                    // The handler is removed before it is added again to keep exactly one
                    // subscription.
                    _getExtentRequestTooLongTimer.Elapsed -= this._getExtentRequestTooLongTimer_Elapsed;
                    _getExtentRequestTooLongTimer.Elapsed += this._getExtentRequestTooLongTimer_Elapsed;
                    _getExtentRequestTooLongTimer.Start();

                    var webClient = CreateWebClient(_mapServiceSet, _timeOut);
                    // Blocking download on this worker thread, bounded by the per-request timeout
                    // set in WebClientTimingOut.
                    var result = webClient.DownloadString(fullExtentUrl);

                    // A plain substring test: any response containing "ServiceException" stops
                    // here, with the timer stopped and unsubscribed before the error is reported.
                    if (result.Contains("ServiceException"))
                    {
                        _getExtentRequestTooLongTimer.Stop();
                        _getExtentRequestTooLongTimer.Elapsed -= this._getExtentRequestTooLongTimer_Elapsed;
                        ServiceException(result);
                        return;
                    }

                    // Get the extent from the results
                    var capabilities = new XmlDocument();
                    capabilities.XmlResolver = null;
                    capabilities.LoadXml(result);

                    // Both root element names are checked; if both occur, the version from the
                    // WMT_MS_Capabilities element overwrites the first.
                    var keyword = "WMS_Capabilities";
                    var nodeList = capabilities.GetElementsByTagName(keyword);
                    if (nodeList.Count > 0)
                    {
                        var wellFormed = MapUtilities.GetXmlLayerKeyword(nodeList[0], "version", out _liveVersion);
                        if (!wellFormed)
                        {
                            _liveVersion = null;
                        }
                    }

                    keyword = "WMT_MS_Capabilities";
                    nodeList = capabilities.GetElementsByTagName(keyword);
                    if (nodeList.Count > 0)
                    {
                        var wellFormed = MapUtilities.GetXmlLayerKeyword(nodeList[0], "version", out _liveVersion);
                        if (!wellFormed)
                        {
                            _liveVersion = null;
                        }
                    }

                    keyword = "Layer";
                    nodeList = capabilities.GetElementsByTagName(keyword);
                    // GetElementsByTagName returns every Layer element in document order, nested
                    // ones included; in each, a Name child starts a new CRS list, and following
                    // CRS or SRS children are added to it once each.
                    foreach (XmlNode n in nodeList)
                    {
                        if (n.Name == "Layer")
                        {
                            if (n.HasChildNodes)
                            {
                                List<string> crsList = null;
                                foreach (XmlNode c in n.ChildNodes)
                                {
                                    if (c.Name == "Name")
                                    {
                                        string name = c.InnerText;
                                        crsList = new List<string>();
                                        // A repeated layer name replaces its earlier list, and CRS
                                        // children that come before any Name in the element are
                                        // dropped because crsList is still null.
                                        _layerNameToCrs[name] = crsList;
                                    }
                                    else if (c.Name == "CRS" || c.Name == "SRS")
                                    {
                                        string crs = c.InnerText;
                                        if (crsList != null && crs != null)
                                        {
                                            if (!crsList.Contains(crs))
                                            {
                                                crsList.Add(crs);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // In kml the Name is at the same node as a child of its Layer
                    // In xml the Name is before its Layer
                    string prev = null;
                    // Works on a copy because entries of _layerNameToCrs are reassigned during the
                    // loop; a name with no CRS of its own takes the list of the key enumerated
                    // before it, and since that key's entry may already have been replaced, a run
                    // of empty names all share the first non-empty list.
                    var keys = new Dictionary<string, List<string>>(_layerNameToCrs);
                    foreach (string key in keys.Keys)
                    {
                        if (keys[key].Count == 0 && prev != null)
                        {
                            _layerNameToCrs[key] = _layerNameToCrs[prev];
                        }
                        prev = key;
                    }

                    // Runs after _layerNameToCrs and _liveVersion are filled, since it checks
                    // against both.
                    CheckParameters();

                    keyword = "LatLonBoundingBox";
                    nodeList = capabilities.GetElementsByTagName(keyword);
                    double minLon = double.PositiveInfinity;
                    double minLat = double.PositiveInfinity;
                    double maxLon = double.NegativeInfinity;
                    double maxLat = double.NegativeInfinity;

                    // Each box widens the running bounds, for example boxes (-10,0,5,8) and
                    // (-3,-2,12,6) give minx -10, miny -2, maxx 12, maxy 8; missing attributes
                    // leave that bound unchanged.
                    foreach (XmlNode node in nodeList)
                    {
                        bool wellFormed = false;

                        String minLonValue;
                        double minLonDouble = 0;
                        wellFormed = MapUtilities.GetXmlLayerKeyword(node, "minx", out minLonValue);
                        if (wellFormed)
                        {
                            minLonDouble = Convert.ToDouble(minLonValue, CultureInfo.InvariantCulture);
                            if (minLonDouble < minLon)
                            {
                                minLon = minLonDouble;
                            }
                        }

                        String maxLonValue;
                        double maxLonDouble = 0;
                        wellFormed = MapUtilities.GetXmlLayerKeyword(node, "maxx", out maxLonValue);
                        if (wellFormed)
                        {
                            maxLonDouble = Convert.ToDouble(maxLonValue, CultureInfo.InvariantCulture);
                            if (maxLonDouble > maxLon)
                            {
                                maxLon = maxLonDouble;
                            }
                        }

                        String minLatValue;
                        double minLatDouble = 0;
                        wellFormed = MapUtilities.GetXmlLayerKeyword(node, "miny", out minLatValue);
                        if (wellFormed)
                        {
                            minLatDouble = Convert.ToDouble(minLatValue, CultureInfo.InvariantCulture);
                            if (minLatDouble < minLat)
                            {
                                minLat = minLatDouble;
                            }
                        }

                        String maxLatValue;
                        double maxLatDouble = 0;
                        wellFormed = MapUtilities.GetXmlLayerKeyword(node, "maxy", out maxLatValue);
                        if (wellFormed)
                        {
                            maxLatDouble = Convert.ToDouble(maxLatValue, CultureInfo.InvariantCulture);
                            if (maxLatDouble > maxLat)
                            {
                                maxLat = maxLatDouble;
                            }
                        }
                    }

                    if (minLon != double.PositiveInfinity && maxLon != double.PositiveInfinity && minLat != double.PositiveInfinity && maxLat != double.PositiveInfinity)
                    {
                        // The combined box is always treated as WGS84 coordinates, as
                        // LatLonBoundingBox values are.
                        Extent ex = new Extent(CoordinateSystem.GetWgs84(), minLon, minLat, maxLon, maxLat);
                        extent = GeometryFactory.Envelope(ex);
                    }

                    if (extent != null)
                    {
                        // Update the dependency property UI and with that the inherited FullExtent property
                        Dispatcher.Invoke(new Action<Envelope, FullExtentDelegate, double>(SetExtentChangedInUI), DispatcherPriority.Normal, new Object[] { extent, mydelegate, rate });
                    }
                }
                catch (Exception ex)
                {
                    GetExtentException(ex);
                }
            }
        }

        private void SetExtentChangedInUI(Envelope envelope, FullExtentDelegate mydelegate, double rate)
        {
            // Stopping here fixes the too-long flag for this run, so the test below sees whether
            // 10 seconds passed before the UI step.
            _getExtentRequestTooLongTimer.Stop();

            _extent = envelope;
           
            if (_extent != null && !_getExtentRequestTooLong)
            {
                // Only if the fetched extent is not null
                mydelegate(ID, rate);
            }
        }

        /// <summary>
        /// Creates the XML to put in the web browser URL request to retrieve the service capabilities.
        /// </summary>
        /// <param name="version">Indicates whether to request a specific capabilities version.</param>
        /// <returns>The xml referring to service capabilities.</returns>
        public string BuildCapabilitiesUrl(bool version)
        {
            // Reads _serviceName, _map and _version, not the dependency properties, so the URL
            // reflects the last values assigned through those setters on this instance.
            string url = _serviceName;
            // With a Map value the URL reads
            // "<service>?map=<map>&REQUEST=GetCapabilities&SERVICE=WMS" when version is false.
            if (_map.Length != 0)
            {
                url += "?map=" + _map + "&";
            }
            else
            {
                url += "?";
            }

            if (version)
            { // http://labimage.ngmdb.usgs.gov/cgi-bin/mapserv.cgi?VERSION=1.1.1&REQUEST=GetCapabilities&SERVICE=WMS
                url = url + "VERSION=" + _version + "&REQUEST=GetCapabilities&SERVICE=WMS";
            }
            else
            {
                url += "REQUEST=GetCapabilities&SERVICE=WMS";
            }
            return url;
        }
        /// <summary>
        /// Map coordinate system used by the constructor's CRS check.
        /// </summary>
        private ICoordinateSystem _mapCrs = CoordinateSystem.GetWebMercator();

        public ICoordinateSystem MapCrs
        {
            get { return _mapCrs; }
            set { _mapCrs = value; }
        }

        [SuppressMessage("Microsoft.Security", "CA2000:Dispose objects before losing scope", Justification = "This is ok.")]
        private static WebClientTimingOut CreateWebClient(MapServiceSet mapServiceSet, int timeOut)
        {
            try
            {
                // UTF-8 encoding makes DownloadString decode the capabilities text as UTF-8; the
                // caller owns the returned client.
                var webClient = new WebClientTimingOut(mapServiceSet, timeOut)
                                    {
                                        Encoding = System.Text.Encoding.UTF8
                                    };

                return webClient;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// WebClient subclass that applies the layer's credentials and the given timeout to every
        /// request it creates.
        /// </summary>
        private class WebClientTimingOut : WebClient
        {
            private readonly MapServiceSet _mapServiceSet;
            /// <summary>
            /// The initializer is replaced by the constructor's timeOut argument, so it only
            /// matters if that assignment is skipped.
            /// </summary>
            private readonly int _timeOut = WMSMapServiceLayer._timeOut;

            public WebClientTimingOut(MapServiceSet mapServiceSet, int timeOut)
            {
                this._mapServiceSet = mapServiceSet;
                // Credentials are set on the client here and again on each WebRequest in
                // GetWebRequest.
                GeneralMapUtilities.SetCredentials(this, mapServiceSet);
                this._timeOut = timeOut;
            }

            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest request = null;
                try
                {
                    request = base.GetWebRequest(uri);

                    if (request == null)
                    {
                        return null;
                    }

                    // WebRequest.Timeout is in milliseconds, so 60000 allows 60 seconds.
                    request.Timeout = _timeOut;

                    GeneralMapUtilities.SetCredentials(request, _mapServiceSet);
                }
                catch (Exception)
                {
                    // nothing to do
                }

                return request;
            }
        }

        public void Dispose()
        {
            // Stopping the timer keeps a pending Elapsed from setting the too-long flag after
            // disposal.
            _getExtentRequestTooLongTimer.Stop();
            // Cancel is the base layer's method, called before any client cleanup.
            Cancel();

            if (webClient != null)
            {
                if (webClient.IsBusy)
                {
                    webClient.CancelAsync();
                }

                webClient.Dispose();
            }
        }

        private static WebClientTimingOut webClient;
    }
}
