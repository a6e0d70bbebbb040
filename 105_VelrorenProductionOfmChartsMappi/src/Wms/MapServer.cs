/*
 * Represents one WMS map server: it keeps the connection settings, fetches the server's
 * GetCapabilities XML, and exposes service metadata, request URLs, formats and a flat list of
 * layers read from that XML. LoadCapabilities sends the HTTP request and hands the reply to
 * LoadWmsServer, which parses it, sets CapabilitiesLoadedStatus and copies selected values into
 * stored properties. Every capabilities getter and the layer walk first go through
 * CapabilitiesReady, which reads that status and may start a load. GetLeafLayers walks nested
 * Layer elements, lets children inherit styles, coordinate systems, bounds and attribution from
 * their parents, and returns only leaf layers sorted by title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
    public class MapServer : AnalysisProperty<MapServer>
    {
        /// <summary>
        /// The three values of CapabilitiesLoadedStatus. Unloaded means a load may still be tried,
        /// Loaded means WmsDocument holds parsed XML, and CantLoad means parsing failed and
        /// CanProcessCapabilities will not retry.
        /// </summary>
        public const int Unloaded = 0;
        public const int Loaded = 1;
        public const int CantLoad = 2;

        /// <summary>
        /// Stored through SetPropertyValue rather than a field, so a change goes through the base
        /// class's property machinery; it holds one of Unloaded, Loaded or CantLoad.
        /// </summary>
        public int CapabilitiesLoadedStatus
        {
            get { return GetPropertyValue<int>("CapabilitiesLoadedStatus"); }
            set { SetPropertyValue(value, "CapabilitiesLoadedStatus"); }
        }

        public string BaseUrl
        {
            get { return GetPropertyValue<string>("BaseUrl"); }
            set { SetPropertyValue(value, "BaseUrl"); }
        }

        /// <summary>
        /// Set by the two-argument constructor from the base URL, and replaced in LoadWmsServer by
        /// the GetCapabilities address the server itself advertises.
        /// </summary>
        public string CapabilitiesUrl
        {
            get { return GetPropertyValue<string>("CapabilitiesUrl"); }
            set { SetPropertyValue(value, "CapabilitiesUrl"); }
        }

        public string GetMapUrl
        {
            get { return GetPropertyValue<string>("GetMapUrl"); }
            set { SetPropertyValue(value, "GetMapUrl"); }
        }

        public string GetLegendUrl
        {
            get { return GetPropertyValue<string>("GetLegendUrl"); }
            set { SetPropertyValue(value, "GetLegendUrl"); }
        }

        public string DisplayName
        {
            get { return GetPropertyValue<string>("DisplayName"); }
            set { SetPropertyValue(value, "DisplayName"); }
        }

        public string Id
        {
            get { return GetPropertyValue<string>("Id"); }
            set { SetPropertyValue(value, "Id"); }
        }

        /// <summary>
        /// The parsed capabilities document. Unlike the properties around it, it is a plain
        /// auto-property and is not registered in CreateOfmType, so only the values LoadWmsServer
        /// copies out of it are kept as model properties.
        /// </summary>
        public XDocument WmsDocument { get; set; }

        public string ServiceName
        {
            get { return GetPropertyValue<string>("ServiceName"); }
            set { SetPropertyValue(value, "ServiceName"); }
        }

        public string ServiceTitle
        {
            get { return GetPropertyValue<string>("ServiceTitle"); }
            set { SetPropertyValue(value, "ServiceTitle"); }
        }

        public string ServiceFees
        {
            get { return GetPropertyValue<string>("ServiceFees"); }
            set { SetPropertyValue(value, "ServiceFees"); }
        }

        public string ServiceAccessConstraints
        {
            get { return GetPropertyValue<string>("ServiceAccessConstraints"); }
            set { SetPropertyValue(value, "ServiceAccessConstraints"); }
        }

        public string ServiceAbstract
        {
            get { return GetPropertyValue<string>("ServiceAbstract"); }
            set { SetPropertyValue(value, "ServiceAbstract"); }
        }

        public OfmList<OfmString> GetMapFormats
        {
            get { return GetPropertyValue<OfmList<OfmString>>("GetMapFormats"); }
            set { SetPropertyValue(value, "GetMapFormats"); }
        }

        public bool FlipCoordinates
        {
            get { return GetPropertyValue<bool>("FlipCoordinates"); }
            set { SetPropertyValue(value, "FlipCoordinates"); }
        }

        /// <summary>
        /// Setting a new value resets Authorization to None; the early return for an unchanged
        /// value keeps a repeated assignment from wiping the chosen authorization.
        /// </summary>
        public bool IsArcGisServer
        {
            get { return GetPropertyValue<bool>("IsArcGisServer"); }
            set
            {
                if (IsArcGisServer == value)
                    return;

                SetPropertyValue(value, "IsArcGisServer");
                // Switching server kind invalidates any authorization chosen for the previous
                // kind.
                Authorization = AuthorizationType.None.ToString();
            }
        }

        public string Authorization
        {
            get { return GetPropertyValue<string>("Authorization"); }
            set { SetPropertyValue(value, "Authorization"); }
        }

        public string Username { get; set; }

        public SecureString Password { get; set; }

        /// <summary>
        /// The setter moves the change handler from the old list's layers to the new list's layers.
        /// Only layers present at the moment of assignment are hooked, so a layer added to the list
        /// later does not forward its changes.
        /// </summary>
        public OfmList<WmsLayer> Layers
        {
            get { return GetPropertyValue<OfmList<WmsLayer>>("Layers"); }
            set
            {
                // Unhooking the old layers first stops a discarded list from still raising Layers
                // notifications on this server.
                if (Layers != null)
                    foreach (var child in Layers)
                        child.PropertyChanged -= LayerOnPropertyChanged;

                SetPropertyValue(value, "Layers");

                if (Layers != null)
                    foreach (var child in Layers)
                        child.PropertyChanged += LayerOnPropertyChanged;
            }
        }

        /// <summary>
        /// Forwards only IsSelected changes of a child layer as a change of Layers, so listeners
        /// bound to Layers see selection changes without each layer being watched separately.
        /// </summary>
        private void LayerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected")
                OnPropertyChanged("Layers");
        }

        /// <summary>
        /// Lets callers raise a Layers notification by hand, for changes the per-layer handler does
        /// not forward.
        /// </summary>
        public void UpdateLayers()
        {
            OnPropertyChanged("Layers");
        }

        public MapServer()
        {
            InitializeModelProperties(string.Empty);
        }

        public MapServer(string name)
        {
            InitializeModelProperties(name);
        }

        public MapServer(string name, string baseUrl)
        {
            BaseUrl = baseUrl;
            if (!baseUrl.EndsWith("/") && !baseUrl.EndsWith("?"))
            {
                baseUrl = baseUrl + "?";
            }
            CapabilitiesUrl = baseUrl + "request=GetCapabilities&service=WMS&version=1.1.1";

            // Called after the URLs are set; InitializeModelProperties does not touch BaseUrl or
            // CapabilitiesUrl, so both survive.
            InitializeModelProperties(name);
        }

        /// <summary>
        /// Shared by all constructors: puts the status at Unloaded, gives the server empty layer
        /// and format lists, no authorization, an empty password, the non-ArcGIS kind and a fresh
        /// GUID as Id.
        /// </summary>
        private void InitializeModelProperties(string name)
        {
            CapabilitiesLoadedStatus = Unloaded;
            Layers = new OfmList<WmsLayer>();
            Authorization = AuthorizationType.None.ToString();
            Username = string.Empty;
            Password = new SecureString();
            GetMapFormats = new OfmList<OfmString>();
            // Evaluates to false, so a new server starts as a WMS server whose capabilities can be
            // loaded.
            IsArcGisServer = !true;
            Id = Guid.NewGuid().ToString();
            DisplayName = name;
        }

        /// <summary>
        /// Returns the text "success" or "error" instead of a bool. The ArcGIS case returns at once
        /// without touching CapabilitiesLoadedStatus. The wait cursor set here is cleared in the
        /// finally block, so every early return inside the try also restores the cursor.
        /// </summary>
        public async Task<string> LoadCapabilities()
        {
            if (IsArcGisServer)
                return "success";

            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // An empty BaseUrl returns "error" without a dialog and leaves the status at
                // Unloaded, so a later call will try again.
                if (string.IsNullOrWhiteSpace(BaseUrl))
                    return "error";

                Uri uri;
                try
                {
                    // Same rule as the constructor: a "?" is appended unless the URL already ends
                    // in "?" or "/"; a malformed URL lands in the catch and is reported to the
                    // user.
                    uri = BaseUrl.EndsWith("?") || BaseUrl.EndsWith("/") ? new Uri(BaseUrl) : new Uri(BaseUrl + "?");
                }
                catch (Exception ex)
                {
                    MessageBoxService.ShowErrorDialog("Cannot process server Url: " + ex.Message, "Http Url error");
                    return "error";
                }
                try
                {
                    // The query string is passed separately from the base URI, and this server is
                    // handed to the extension method along with it.
                    var response = await uri.SendRequestAsyncWithAuthentication("request=GetCapabilities&service=WMS&version=1.1.1", this);
                    // A non-OK reply shows a dialog and returns "error" without changing the
                    // status, so the server stays Unloaded and may be loaded again later.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        MessageBoxService.ShowErrorDialog("Unable to contact WMS server: " + response.StatusCode,
                            "Http Request error");
                        return "error";
                    }

                    var xml = await response.Content.ReadAsStringAsync();
                    // Parsing and the copying of values into properties happen inside
                    // LoadWmsServer; an exception raised there is caught below and shown as a read
                    // error.
                    LoadWmsServer(xml);
                }
                catch (Exception ex)
                {
                    MessageBoxService.ShowErrorDialog("Unable to read content from WMS server: " + ex.Message,
                        "Http Request error");
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            return "success";
        }

        /// <summary>
        /// Also callable directly with XML already in hand. The status is set to Loaded before any
        /// getter below is read; each getter calls CapabilitiesReady, which would otherwise start
        /// another load instead of reading WmsDocument.
        /// </summary>
        internal void LoadWmsServer(string xml)
        {
            if (IsArcGisServer)
                return;

            try
            {
                WmsDocument = XDocument.Parse(xml);
                CapabilitiesLoadedStatus = Loaded;
            }
            catch (Exception)
            {
                // A parse failure marks the server CantLoad, which CanProcessCapabilities treats
                // as final. The cursor is cleared here as well, since this method can run while
                // LoadCapabilities still holds the wait cursor.
                CapabilitiesLoadedStatus = CantLoad;
                Mouse.OverrideCursor = null;
                return;
            }

            // Snapshots the advertised formats, request addresses and service texts into stored
            // properties; these values stay set even though WmsDocument itself is not registered.
            GetMapFormats = GetMapRequestFormats.ToOfmStringList();
            CapabilitiesUrl = GetCapabilitiesRequestUri;
            GetMapUrl = GetMapRequestUri;
            GetLegendUrl = GetLegendGraphicRequestUri;
            ServiceName = GetServiceName;
            ServiceTitle = GetServiceTitle;
            ServiceFees = GetServiceFees;
            ServiceAbstract = GetServiceAbstract;
            ServiceAccessConstraints = GetServiceAccessConstraints;
            // Replacing Layers through its setter moves the IsSelected forwarding to the new
            // layers.
            var layers = GetLeafLayers();
            Layers = layers;
        }

        /// <summary>
        /// Maps the three states to a result: Loaded gives true and CantLoad gives false without a
        /// request. Unloaded starts LoadCapabilities and reports whether that load ended in Loaded.
        /// </summary>
        public async Task<bool> CanProcessCapabilities()
        {
            if (CapabilitiesLoadedStatus == Loaded)
                return true;

            if (CapabilitiesLoadedStatus == CantLoad)
                return false;

            await LoadCapabilities();
            return CapabilitiesLoadedStatus == Loaded;
        }

        /// <summary>
        /// A synchronous check. It reads Result only when the task has already completed, so a
        /// pending network load counts as not ready. In practice Loaded gives true, CantLoad gives
        /// false, and Unloaded starts a load and gives false unless that load finishes before the
        /// call returns.
        /// </summary>
        private bool CapabilitiesReady()
        {
            var task = CanProcessCapabilities();
            return task.IsCompleted && task.Result;
        }

        /// <summary>
        /// Starts a load without letting the caller await it, as async void; callers learn of the
        /// result through the CapabilitiesLoadedStatus and Layers notifications.
        /// </summary>
        public async void InitializeWmsServer()
        {
            await LoadCapabilities();
        }

        /// <summary>
        /// Like every capabilities getter below, it returns an empty value while CapabilitiesReady
        /// is false. The path is read relative to the document root, so "Service/Name" is the Name
        /// element under the root's Service element.
        /// </summary>
        public string GetServiceName
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/Name");
            }
        }

        public string GetServiceTitle
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/Title");
            }
        }

        public string GetServiceAbstract
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/Abstract");
            }
        }

        /// <summary>
        /// List getters such as this one return an empty list instead of an empty string when the
        /// document is not ready.
        /// </summary>
        public IEnumerable<string> GetServiceKeywordList
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Service/KeywordList/Keyword");
            }
        }

        public string GetServiceFees
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/Fees");
            }
        }

        public string GetServiceAccessConstraints
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/AccessConstraints");
            }
        }

        /// <summary>
        /// The contact getters below all read under Service/ContactInformation and differ only in
        /// the final path segments.
        /// </summary>
        public string GetServiceContactPerson
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent(
                    "Service/ContactInformation/ContactPersonPrimary/ContactPerson");
            }
        }

        public string GetServiceContactOrganization
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent(
                    "Service/ContactInformation/ContactPersonPrimary/ContactOrganization");
            }
        }

        public string GetServiceContactPosition
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactPosition");
            }
        }

        public string GetServiceContactVoiceTelephone
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactVoiceTelephone");
            }
        }

        public string GetServiceContactFacsimileTelephone
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactFacsimileTelephone");
            }
        }

        public string GetServiceContactElectronicMailAddress
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactElectronicMailAddress");
            }
        }

        public string GetServiceContactAddressType
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactAddress/AddressType");
            }
        }

        public string GetServiceContactAddress
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactAddress/Address");
            }
        }

        public string GetServiceContactAddressCity
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactAddress/City");
            }
        }

        public string GetServiceContactAddressStateOrProvince
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactAddress/StateOrProvince");
            }
        }

        public string GetServiceContactAddressPostCode
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactAddress/PostCode");
            }
        }

        public string GetServiceContactAddressCountry
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseDescendent("Service/ContactInformation/ContactAddress/Country");
            }
        }

        /// <summary>
        /// Uses ParseOnLineResource instead of ParseDescendent because the path ends at an
        /// OnlineResource element rather than at a text element.
        /// </summary>
        public string GetServiceOnlineResource
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseOnLineResource("Service/OnlineResource");
            }
        }

        /// <summary>
        /// LoadWmsServer copies this value into CapabilitiesUrl, so after a load the stored
        /// capabilities address is the one the server advertises for HTTP GET.
        /// </summary>
        public string GetCapabilitiesRequestUri
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return
                    WmsDocument.Root.ParseOnLineResource(
                        "Capability/Request/GetCapabilities/DCPType/HTTP/Get/OnlineResource");
            }
        }

        /// <summary>
        /// Copied into GetMapUrl by LoadWmsServer; an empty string results if the document has no
        /// GetMap GET address.
        /// </summary>
        public string GetMapRequestUri
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return WmsDocument.Root.ParseOnLineResource("Capability/Request/GetMap/DCPType/HTTP/Get/OnlineResource");
            }
        }

        public string GetFeatureInfoRequestUri
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return
                    WmsDocument.Root.ParseOnLineResource(
                        "Capability/Request/GetFeatureInfo/DCPType/HTTP/Get/OnlineResource");
            }
        }

        public string DescribeLayerRequestUri
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return
                    WmsDocument.Root.ParseOnLineResource(
                        "Capability/Request/DescribeLayer/DCPType/HTTP/Get/OnlineResource");
            }
        }

        /// <summary>
        /// Copied into GetLegendUrl by LoadWmsServer; the other request addresses below are
        /// computed on each read and are not stored.
        /// </summary>
        public string GetLegendGraphicRequestUri
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return
                    WmsDocument.Root.ParseOnLineResource(
                        "Capability/Request/GetLegendGraphic/DCPType/HTTP/Get/OnlineResource");
            }
        }

        public string GetStylesRequestUri
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return
                    WmsDocument.Root.ParseOnLineResource(
                        "Capability/Request/GetStyles/DCPType/HTTP/Get/OnlineResource");
            }
        }

        public string PutStylesRequestUri
        {
            get
            {
                if (!CapabilitiesReady())
                    return string.Empty;

                return
                    WmsDocument.Root.ParseOnLineResource("Capability/Request/PutStyles/DCPType/HTTP/Get/OnlineResource");
            }
        }

        public IEnumerable<string> GetCapabilitiesRequestFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Request/GetCapabilities/Format");
            }
        }

        /// <summary>
        /// The only format list that LoadWmsServer stores, converted into GetMapFormats with
        /// ToOfmStringList.
        /// </summary>
        public IEnumerable<string> GetMapRequestFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Request/GetMap/Format");
            }
        }

        public IEnumerable<string> GetFeatureInfoRequestFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Request/GetFeatureInfo/Format");
            }
        }

        public IEnumerable<string> DescribeLayerRequestFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Request/DescribeLayer/Format");
            }
        }

        public IEnumerable<string> GetLegendGraphicRequestFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Request/GetLegendGraphic/Format");
            }
        }

        public IEnumerable<string> GetStylesRequestFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Request/GetStyles/Format");
            }
        }

        public IEnumerable<string> PutStylesRequestFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Request/PutStyles/Format");
            }
        }

        /// <summary>
        /// Reads the formats listed under Capability/Exception rather than under a request element.
        /// </summary>
        public IEnumerable<string> ExceptionFormats
        {
            get
            {
                if (!CapabilitiesReady())
                    return new List<string>();

                return WmsDocument.Root.ParseDescendents("Capability/Exception/Format");
            }
        }

        /// <summary>
        /// Builds the flat list in two passes: GetLayers collects every Layer element in document
        /// order and clears IsLeaf on each layer that has a nested Layer, then the list is sorted
        /// by Title and only layers still flagged IsLeaf are kept. For a root layer holding "B" and
        /// "A", the walk yields Root, B, A and the result is A, B.
        /// </summary>
        public OfmList<WmsLayer> GetLeafLayers()
        {
            if (!CapabilitiesReady())
                return new OfmList<WmsLayer>();

            var allLayers = new OfmList<WmsLayer>();
            // Each element returned for "Capability" is the starting point of a walk; top-level
            // layers get a null parent, so they inherit nothing.
            foreach (var layerDefinition in WmsDocument.Root.ParseXElements("Capability"))
                GetLayers(allLayers, layerDefinition, null);

            var leafLayers = new OfmList<WmsLayer>();
            foreach (WmsLayer layer in allLayers.OrderBy(x => ((WmsLayer)x).Title))
                if (layer.IsLeaf)
                    leafLayers.Add(layer);

            return leafLayers;
        }

        /// <summary>
        /// Recursive walk over the direct child elements; only elements whose local name is Layer
        /// are taken, so namespace prefixes do not matter. Each layer gets its inherited values
        /// before the recursion into its own children, so a grandchild receives values that already
        /// include the grandparent's.
        /// </summary>
        public void GetLayers(OfmList<WmsLayer> layers, XElement xElement, WmsLayer parent)
        {
            // This check runs at every level of the recursion; when capabilities are not ready,
            // nothing is added.
            if (!CapabilitiesReady())
                return;

            foreach (var element in xElement.Elements())
            {
                if (element.Name.LocalName == "Layer")
                {
                    var layer = new WmsLayer(element);
                    if (parent != null)
                    {
                        layer.Parent = parent;
                        parent.IsLeaf = false;
                        // Styles and coordinate systems are merged, with the child's own entries
                        // first; bounding boxes, the geographic box and attribution are only taken
                        // from the parent when the child has none.
                        layer.Styles = AddStyles(layer.Styles, parent.Styles);
                        layer.CoordinateSystems = AddCrs(layer.CoordinateSystems, parent.CoordinateSystems);
                        if (layer.BoundingBoxes.Count == 0)
                            layer.BoundingBoxes = parent.BoundingBoxes;
                        if (layer.GeographicBoundingBox == null)
                            layer.GeographicBoundingBox = parent.GeographicBoundingBox;
                        if (layer.AttributionFormat == null)
                            layer.AttributionFormat = parent.AttributionFormat;
                        if (layer.AttributionUrl == null)
                            layer.AttributionUrl = parent.AttributionUrl;
                    }
                    layers.Add(layer);
                    // The new layer becomes the parent for its nested Layer elements.
                    GetLayers(layers, element, layer);
                }
            }
        }

        /// <summary>
        /// Returns a new list with every style of list1, then each style of list2 whose Name is not
        /// already present. A child with [default, red] and a parent with [default, blue] yields
        /// [default, red, blue]. Duplicates inside list1 are kept, and neither input list is
        /// modified.
        /// </summary>
        internal static OfmList<WmsStyle> AddStyles(OfmList<WmsStyle> list1, OfmList<WmsStyle> list2)
        {
            var set = new OfmList<WmsStyle>();
            foreach (var i in list1)
                set.Add(i);
            foreach (WmsStyle style in list2)
                if (!set.Any(x => ((WmsStyle)x).Name == style.Name))
                    set.Add(style);
            return set;
        }

        /// <summary>
        /// Same merge as AddStyles, matched on Value. A child with [EPSG:4326] and a parent with
        /// [EPSG:4326, EPSG:3857] yields [EPSG:4326, EPSG:3857].
        /// </summary>
        internal static OfmList<OfmString> AddCrs(OfmList<OfmString> list1, OfmList<OfmString> list2)
        {
            var set = new OfmList<OfmString>();
            foreach (var i in list1)
                set.Add(i);
            foreach (OfmString crs in list2)
            {
                if (!set.Any(x => ((OfmString)x).Value == crs.Value))
                    set.Add(crs);
            }
            return set;
        }

        /// <summary>
        /// Registers the stored properties with the host type builder, each hidden from the
        /// properties pane and the ribbon. WmsDocument, Username and Password are not registered
        /// here.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder
                .AddProperty(this, x => x.CapabilitiesLoadedStatus, "CapabilitiesLoadedStatus")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.BaseUrl, "BaseUrl")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.CapabilitiesUrl, "CapabilitiesUrl")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.GetMapUrl, "GetMapUrl")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.GetLegendUrl, "GetLegendUrl")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ServiceName, "ServiceName")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ServiceTitle, "ServiceTitle")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ServiceFees, "ServiceFees")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ServiceAccessConstraints, "ServiceAccessConstraints")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ServiceAbstract, "ServiceAbstract")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.GetMapFormats, "GetMapFormats")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.Layers, "Layers")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.FlipCoordinates, "FlipCoordinates")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.Authorization, "Authorization")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.IsArcGisServer, "IsArcGisServer")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.DisplayName, "DisplayName")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.Id, "Id")
                .SetShowInPropertiesPane(false)
                .SetShowInRibbon(false);
        }
    }
}
