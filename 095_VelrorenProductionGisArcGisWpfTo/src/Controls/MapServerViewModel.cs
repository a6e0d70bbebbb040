/*
 * Backs a dialog that adds a map service to a map, either picked from a catalog of predefined
 * entries or entered by hand on a WMS tab or a GIS-server tab. The catalog maps display names to
 * service XML. Choosing a name parses its XML into the editable fields, and Apply turns the fields
 * back into a MapServiceSet, adds it to the map control and zooms to it. Most setters go through
 * DoPropertyChanged, which raises the change and then reacts to selection, tab and checkbox
 * changes, so one assignment can cascade into others. A change of the map's CRS rebuilds the
 * choice lists and the weather entry for the new CRS.
 */
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Works on the map through the inherited MapControl, which it casts to IMap to read the CRS
    /// and uses to add, find and zoom to service sets.
    /// </summary>
    public class MapServerViewModel : MapViewModel
    {
        /// <summary>
        /// Property names passed to OnPropertyChanged, and for some properties also compared in
        /// DoPropertyChanged to choose a reaction; each equals the name of the property it reports.
        /// </summary>
        public static string PREDEFINEDLABEL = "PredefinedLabel";
        public static string DEFINELABEL = "DefineLabel";
        public static string NAMELABEL = "NameLabel";
        public static string URLLABEL = "UrlLabel";
        public static string CRSLABEL = "CrsLabel";
        public static string WMSLABEL = "WMSLabel";
        public static string ARCGISLABEL = "ArcGISLabel";
        public static string VERSIONLABEL = "VersionLabel";
        public static string MAPLABEL = "MapLabel";
        public static string FORMATLABEL = "FormatLabel";
        public static string LAYERSLABEL = "LayersLabel";
        public static string TRANSPARENTLABEL = "TransparentLabel";
        public static string STYLESLABEL = "StylesLabel";
        public static string NOPROPERTIESLABEL = "NoPropertiesLabel";

        /// <summary>
        /// Weather catalog XML for CRS 4326, used by AddDefaultServices when the map's CRS code is
        /// not CoordinateSystem.WEBMERCATOR; MapServiceSet.Xml parses it when the entry is
        /// selected.
        /// </summary>
        public static string WEATHERXML_4326 = "<Layer Family=\"Ogc\" Class=\"Wms\" CrsId=\"4326\"  Id=\"Weather\"  Url=\"http://mesonet.agron.iastate.edu/cgi-bin/wms/nexrad/n0r.cgi\" "
                                             + "Version=\"1.1.1\" Format=\"png\" Layers=\"nexrad-n0r,nexrad-n0r-m05m,nexrad-n0r-m10m,nexrad-n0r-m15m,nexrad-n0r-m20m,nexrad-n0r-m25m,nexrad-n0r-m30m,nexrad-n0r-m35m,nexrad-n0r-m40m,nexrad-n0r-m45m,nexrad-n0r-m50m\" "
                                             + "Styles=\"default,default\" Transparentbg=\"true\" />";

        /// <summary>
        /// The same entry for CRS 102100, chosen when the map's CRS code equals
        /// CoordinateSystem.WEBMERCATOR; only the CrsId and the layer names differ.
        /// </summary>
        public static string WEATHERXML_102100 = "<Layer Family=\"Ogc\" Class=\"Wms\" CrsId=\"102100\"  Id=\"Weather\"  Url=\"http://mesonet.agron.iastate.edu/cgi-bin/wms/nexrad/n0r.cgi\" "
                                             + "Version=\"1.1.1\" Format=\"png\" Layers=\"nexrad-n0r-900913,nexrad-n0r-900913-m05m,nexrad-n0r-900913-m10m,nexrad-n0r-900913-m15m,nexrad-n0r-900913-m20m,nexrad-n0r-900913-m25m,nexrad-n0r-900913-m30m,nexrad-n0r-900913-m35m,nexrad-n0r-900913-m40m,nexrad-n0r-900913-m45m,nexrad-n0r-900913-m50m\" "
                                             + "Styles=\"default,default\" Transparentbg=\"true\" />";

        /// <summary>
        /// Localized display name of the weather entry; AddDefaultServices lists only this name and
        /// uses it as the catalog key.
        /// </summary>
        private static string WEATHER = Toolkit.Properties.Resources.WeatherLabel;
        public static string DEFAULTSERVICES = "DefaultServices";
        public static string NAME = "Name";
        /// <summary>
        /// NONAME is both the starting value of Name and a sentinel: GetId replaces a Name equal to
        /// it with a generated id.
        /// </summary>
        public static string NONAME = "NoName";
        public static string CRSCODE = "CrsCode";
        public static string URL = "Url";
        public static string WMSVERSION = "WmsVersion";
        public static string WMSFORMATS = "WmsFormats";
        public static string WMSTRANSPARENCIES = "WmsTransparencies";
        public static string WMSLAYERS = "WmsLayers";
        public static string WMSSTYLES = "WmsStyles";
        public static string WMSMAP = "WmsMap";
        public static string DEFAULTSERVICESSELECTEDVALUE = "DefaultServicesSelectedValue";
        public static string WMSFORMATSSELECTEDVALUE = "WmsFormatsSelectedValue";
        public static string WMSTRANSPARENCIESSELECTEDVALUE = "WmsTransparenciesSelectedValue";
        public static string TABITEMSELECTEDINDEX = "TabItemSelectedIndex";
        public static string PREDEFINEDCHECKED = "PredefinedChecked";
        public static string TABVISIBLE = "TabVisible";
        public static string WMSVISIBLE = "WmsVisible";
        public static string CRSVISIBLE = "CrsVisible";
        public static string ARCGISVISIBLE = "ArcGisVisible";
        public static string USER = "User";
        public static string PASSWORD = "Password";
        public static string OKCANCELBUTTONBAR = "OkCancelButtonBar";

        /// <summary>
        /// Backing fields for the localized labels; null means the getter loads the resource string
        /// on its next read.
        /// </summary>
        private string _predefinedLabel;
        private string _defineLabel;
        private string _nameLabel;
        private string _urllabel;
        private string _crslabel;
        private string _wmslabel;
        private string _arcGislabel;
        private string _versionlabel;
        private string _maplabel;
        private string _formatlabel;
        private string _layerslabel;
        private string _transparentlabel;
        private string _styleslabel;
        private string _nopropertieslabel;
        
        /// <summary>
        /// Starting CRS code; Setup builds Crs from it, and the CrsCode setter keeps Crs in step
        /// afterwards.
        /// </summary>
        private int _crsCode = CoordinateSystem.WEBMERCATOR;
        /// <summary>
        /// Display name to service XML. Selecting a name indexes this dictionary directly, so every
        /// listed name needs an entry here, or a KeyNotFoundException is thrown.
        /// </summary>
        private Dictionary<string, string> _defaultServicesCatalog = new Dictionary<string, string>();
        /// <summary>
        /// Names offered in the predefined list; AddDefaultServices and AddService publish a new
        /// list instance through the setter instead of editing this one.
        /// </summary>
        private IList<string> _defaultServices = new List<string>();
        private string _name = NONAME;
        private ICoordinateSystem _crs;
        private string _url = "http:\\myserver.com";
        private string _wmsVersion = "1.1.1";
        private IList<string> _wmsFormats = new List<string>();
        private IList<string> _wmsTransparencies = new List<string>();
        private string _wmsLayers = "";
        private string _wmsStyles = "";
        private string _wmsMap = "";
        /// <summary>
        /// Starting as empty rather than null, it does not trigger the WMS tab's auto-pick in
        /// DoPropertyChanged, which runs only when the value is null.
        /// </summary>
        private string _defaultServicesSelectedValue = "";
        private string _wmsFormatsSelectedValue = "png";
        private string _wmsTransparenciesSelectedValue = "true";
        private int _tabItemSelectedIndex;
        private bool _predefinedChecked = true;
        /// <summary>
        /// _crsVisible has no initializer and so starts as Visibility.Visible, the enum's zero
        /// value, unlike the collapsed tab and service panels.
        /// </summary>
        private Visibility _tabVisible = Visibility.Collapsed;
        private Visibility _wmsVisible = Visibility.Collapsed;
        private Visibility _crsVisible;
        private Visibility _arcGisVisible = Visibility.Collapsed;
        private string _user = "";
        private string _password = "";
        private bool _okCancelButtonBar = true;
        /// <summary>
        /// CRS of the map itself, read from the map control in Setup and read again on each map CRS
        /// change; AddDefaultServices chooses the weather XML by its code.
        /// </summary>
        private ICoordinateSystem _mapCrs;
        /// <summary>
        /// Static, so all instances draw generated ids from one shared sequence.
        /// </summary>
        private static Random _random = new Random();

        /// <summary>
        /// Both constructors end in Setup, which reads MapControl, so the map control has to be
        /// available by then.
        /// </summary>
        public MapServerViewModel(IMapControl mapControl, RelatedProperties relatedProperties)
            : base(mapControl, relatedProperties)
        {
            Setup();
        }

        public MapServerViewModel()
        {
            Setup();
        }

        /// <summary>
        /// Fills the format and transparency choices, captures the map's CRS, builds Crs from
        /// CrsCode and subscribes to map CRS changes. It appends to the lists without clearing
        /// them, so any caller that runs it again must clear them first, as
        /// MapControl_OnMapCrsChanged does.
        /// </summary>
        private void Setup()
        {         
            _wmsFormats.Add("png");
            _wmsFormats.Add("jpg");
            // Set through the property so the change is raised for the bound selector.
            WmsFormatsSelectedValue = "png";

            // The transparency choices are the localized true and false labels, and the selection
            // starts on the true label in place of the field's literal starting value.
            _wmsTransparencies.Add(Toolkit.Properties.Resources.TrueLabeL);
            _wmsTransparencies.Add(Toolkit.Properties.Resources.FalseLabel);
            WmsTransparenciesSelectedValue = Toolkit.Properties.Resources.TrueLabeL;

            // The control given as IMapControl must also implement IMap; otherwise this cast
            // throws InvalidCastException.
            _mapCrs = ((IMap)MapControl).Crs;

            // Uses the current CrsCode, so after a map CRS change the dialog keeps its own CRS
            // choice rather than resetting it.
            Crs = new CoordinateSystem(CrsCode);

            // Removing before adding keeps a single subscription per instance, even though Setup
            // runs again on every CRS change.
            MapControl.OnMapCrsChanged -= new System.EventHandler<System.EventArgs>(MapControl_OnMapCrsChanged);
            MapControl.OnMapCrsChanged += new System.EventHandler<System.EventArgs>(MapControl_OnMapCrsChanged);
        }
               
        /// <summary>
        /// Every label property follows this pattern. The getter loads its resource string lazily.
        /// The setter raises a change only for a different value and calls OnPropertyChanged
        /// directly, so no DoPropertyChanged reaction runs. Setting null makes the next read reload
        /// the resource.
        /// </summary>
        public string PredefinedLabel
        {        
            get
            {                
                if (_predefinedLabel == null)
                {
                    _predefinedLabel = Toolkit.Properties.Resources.PredefinedLabel;
                } 
                return _predefinedLabel;
            }
            set
            {                 
                if (value != _predefinedLabel)
                {                    
                    _predefinedLabel = value;
                    OnPropertyChanged(PREDEFINEDLABEL);
                }
                
            }
        }
        
        public string DefineLabel
        {        
            get
            {                
                if (_defineLabel == null)
                {
                    _defineLabel = Toolkit.Properties.Resources.DefineLabel;
                } 
                return _defineLabel;
            }
            set
            {                 
                if (value != _defineLabel)
                {                    
                    _defineLabel = value;
                    OnPropertyChanged(DEFINELABEL);
                }
                
            }
        }

        public string NameLabel
        {   
            
            get
            {                
                if (_nameLabel == null)
                {
                    _nameLabel = Toolkit.Properties.Resources.NameLabel;
                } 
                return _nameLabel;
            }
            set
            {                 
                if (value != _nameLabel)
                {                    
                    _nameLabel = value;
                    OnPropertyChanged(NAMELABEL);
                }
                
            }
        }
        
        public string UrlLabel
        {        
            get
            {                
                if (_urllabel == null)
                {
                    _urllabel = Toolkit.Properties.Resources.UrlLabel;
                } 
                return _urllabel;
            }
            set
            {                 
                if (value != _urllabel)
                {                    
                    _urllabel = value;
                    OnPropertyChanged(URLLABEL);
                }
                
            }
        }

        public string CrsLabel
        {        
            get
            {                
                if (_crslabel == null)
                {
                    _crslabel = Toolkit.Properties.Resources.CrsLabel;
                } 
                return _crslabel;
            }
            set
            {                 
                if (value != _crslabel)
                {                    
                    _crslabel = value;
                    OnPropertyChanged(CRSLABEL);
                }
                
            }
        }
        
        public string WMSLabel
        {        
            get
            {                
                if (_wmslabel == null)
                {
                    _wmslabel = Toolkit.Properties.Resources.WMSLabel;
                } 
                return _wmslabel;
            }
            set
            {                 
                if (value != _wmslabel)
                {                    
                    _wmslabel = value;
                    OnPropertyChanged(WMSLABEL);
                }
                
            }
        }
        
        public string ArcGISLabel
        {        
            get
            {                
                if (_arcGislabel == null)
                {
                    _arcGislabel = Toolkit.Properties.Resources.ArcGISLabel;
                } 
                return _arcGislabel;
            }
            set
            {                
                if (value != _arcGislabel)
                {                    
                    _arcGislabel = value;
                    OnPropertyChanged(ARCGISLABEL);
                }
                
            }
        }
        
        public string VersionLabel
        {        
            get
            {                
                if (_versionlabel == null)
                {
                    _versionlabel = Toolkit.Properties.Resources.VersionLabel;
                }
                return _versionlabel;
            }
            set
            {                
                if (value != _versionlabel)
                {                    
                    _versionlabel = value;
                    OnPropertyChanged(VERSIONLABEL);
                }
                
            }
        }
        
        public string MapLabel
        {        
            get
            {                
                if (_maplabel == null)
                {
                    _maplabel = Toolkit.Properties.Resources.MapLabel;
                } 
                return _maplabel;
            }
            set
            {                
                if (value != _maplabel)
                {                    
                    _maplabel = value;
                    OnPropertyChanged(MAPLABEL);
                }
                
            }
        }
        
        public string FormatLabel
        {        
            get
            {                
                if (_formatlabel == null)
                {
                    _formatlabel = Toolkit.Properties.Resources.FormatLabel;
                } 
                return _formatlabel;
            }
            set
            {                 
                if (value != _formatlabel)
                {                    
                    _formatlabel = value;
                    OnPropertyChanged(FORMATLABEL);
                }
                
            }
        }
        
        public string LayersLabel
        {        
            get
            {                
                if (_layerslabel == null)
                {
                    _layerslabel = Toolkit.Properties.Resources.LayersLabel;
                }
                return _layerslabel;
            }
            set
            {                
                if (value != _layerslabel)
                {                    
                    _layerslabel = value;
                    OnPropertyChanged(LAYERSLABEL);
                }
                
            }
        }
        
        public string TransparentLabel
        {        
            get
            {                
                if (_transparentlabel == null)
                {
                    _transparentlabel = Toolkit.Properties.Resources.TransparentLabel;
                } 
                return _transparentlabel;
            }
            set
            {                 
                if (value != _transparentlabel)
                {                    
                    _transparentlabel = value;
                    OnPropertyChanged(TRANSPARENTLABEL);
                }
                
            }
        }
        
        public string StylesLabel
        {        
            get
            {                
                if (_styleslabel == null)
                {
                    _styleslabel = Toolkit.Properties.Resources.StylesLabel;
                } 
                return _styleslabel;
            }
            set
            {                
                if (value != _styleslabel)
                {                    
                    _styleslabel = value;
                    OnPropertyChanged(STYLESLABEL);
                }
                
            }
        }
        public string NoPropertiesLabel
        {        
            get
            {                
                if (_nopropertieslabel == null)
                {
                    _nopropertieslabel = Toolkit.Properties.Resources.NoPropertiesLabel;
                }
                return _nopropertieslabel;
            }
            set
            {                
                if (value != _nopropertieslabel)
                {                    
                    _nopropertieslabel = value;
                    OnPropertyChanged(NOPROPERTIESLABEL);
                }                
            }
        }            
        
        /// <summary>
        /// Rebuilds state for a new map CRS. The lists are cleared because Setup appends to them.
        /// The catalog and names are cleared so AddDefaultServices can add the weather entry again
        /// with the XML for the new CRS. Entries added through AddService are dropped as well.
        /// </summary>
        void MapControl_OnMapCrsChanged(object sender, EventArgs e)
        {
            _wmsFormats.Clear();
            _wmsTransparencies.Clear();
            _defaultServices.Clear();
            _defaultServicesCatalog.Clear();
            Setup();
            AddDefaultServices();
        }
        
        /// <summary>
        /// Exposes the live dictionary, so any change made through it must stay in step with the
        /// names in DefaultServices.
        /// </summary>
        public Dictionary<string, string> DefaultServicesCatalog
        {        
            get
            {                
                return _defaultServicesCatalog;
            }
            set
            {                 
                _defaultServicesCatalog = value;                
            }
        }

        /// <summary>
        /// Offers the weather entry for the map's current CRS and selects it. It builds a fresh
        /// one-name list and adds the catalog entry only if the name is not already listed. It then
        /// publishes the list and selects its first name, which loads the entry into the fields.
        /// </summary>
        public void AddDefaultServices()
        {
            IList<string> defaultServices = new List<string>();

            // Example: a map CRS code equal to WEBMERCATOR gives the 102100 XML; any other code
            // gives the 4326 XML.
            if (_mapCrs.Code == CoordinateSystem.WEBMERCATOR)
            {
                defaultServices.Add(WEATHER);
                // Skipping names that are already listed keeps Dictionary.Add from throwing on a
                // duplicate key if this runs twice without the catalog being cleared; the existing
                // XML is then kept.
                if (!_defaultServices.Contains(WEATHER))
                {                    
                    _defaultServicesCatalog.Add(WEATHER, WEATHERXML_102100);
                }
            }
            else
            {
                defaultServices.Add(WEATHER);
                if (!_defaultServices.Contains(WEATHER))
                {
                    _defaultServicesCatalog.Add(WEATHER, WEATHERXML_4326);
                }
            }

            // Publishing an empty list first raises a change with a different instance before the
            // real list arrives, so a bound list refreshes. The result replaces any names that
            // AddService had listed, though their catalog entries remain.
            DefaultServices = new List<string>();
            DefaultServices = defaultServices;
            // The null assignment runs PreDefinedServiceSelectionChanged as a no-op, and the
            // second assignment raises the change and loads the entry even when the same name was
            // selected before. Index 0 exists because both branches above add the weather name.
            DefaultServicesSelectedValue = null;
            DefaultServicesSelectedValue = defaultServices[0]; 
        }
        
        /// <summary>
        /// Adds or replaces a catalog entry and selects it, which loads its XML into the fields. A
        /// null name or null XML leaves everything unchanged.
        /// </summary>
        public void AddService(string serviceName, string serviceXml)
        {
            // Works on a copy so the published list is replaced by a new instance rather than
            // edited in place.
            IList<string> defaultServices = new List<string>(_defaultServices);
            if (serviceName != null && serviceXml != null)
            {
                // A new name is added to both the catalog and the list. An existing name only gets
                // its XML replaced, and the list keeps its order.
                if (!_defaultServicesCatalog.ContainsKey(serviceName))
                {
                    _defaultServicesCatalog.Add(serviceName, serviceXml);                    
                    defaultServices.Add(serviceName);                                      
                    DefaultServices = new List<string>();                  
                    DefaultServices = defaultServices;
                }
                else
                {
                    _defaultServicesCatalog[serviceName] = serviceXml;
                }
                // Clearing first makes the next assignment raise a change and reload the fields
                // even when this name was already selected.
                DefaultServicesSelectedValue = null;
                DefaultServicesSelectedValue = serviceName;
            }
        }
        
        /// <summary>
        /// Each set raises DEFAULTSERVICES, with no check for an equal value.
        /// </summary>
        public IList<string> DefaultServices
        {        
            get
            {                
                return _defaultServices;
            }
            set
            {                
                _defaultServices = value;
                DoPropertyChanged(DEFAULTSERVICES);
            }
        }
        
        public string Name
        {        
            get
            {                
                return _name;
            }
            set
            {                 
                _name = value;
                DoPropertyChanged(NAME);
            }
        }

        /// <summary>
        /// Setting the code rebuilds Crs from it before the change is raised, so Crs and CrsCode
        /// stay paired.
        /// </summary>
        public int CrsCode
        {        
            get
            {                
                return _crsCode;
            }
            set
            {
                _crsCode = value;
                Crs = new CoordinateSystem(_crsCode);
                DoPropertyChanged(CRSCODE);
            }
        }
        /// <summary>
        /// Setting Crs directly raises no change and does not update CrsCode.
        /// </summary>
        public ICoordinateSystem Crs
        {
            get
            {              
                return _crs;
            }
            set
            {            
                _crs = value;
            }
        }
        
        public string Url
        {        
            get
            {                
                return _url;
            }
            set
            {                 
                _url = value;
                DoPropertyChanged(URL);
            }
        }
        
        public string WmsVersion
        {        
            get
            {                
                return _wmsVersion;
            }
            set
            {                 
                _wmsVersion = value;
                DoPropertyChanged(WMSVERSION);
            }
        }
        
        public IList<string> WmsFormats
        {        
            get
            {                
                return _wmsFormats;
            }
            set
            {                
                _wmsFormats = value;
                DoPropertyChanged(WMSFORMATS);
            }
        }
        
        public IList<string> WmsTransparencies
        {        
            get
            {                
                return _wmsTransparencies;
            }
            set
            {                 
                _wmsTransparencies = value;
                DoPropertyChanged(WMSTRANSPARENCIES);
            }
        }
        
        public string WmsLayers
        {        
            get
            {                
                return _wmsLayers;
            }
            set
            {                
                _wmsLayers = value;
                DoPropertyChanged(WMSLAYERS);
            }
        }
        
        public string WmsStyles
        {        
            get
            {                
                return _wmsStyles;
            }
            set
            {                
                _wmsStyles = value;
                DoPropertyChanged(WMSSTYLES);
            }
        }
        
        public string WmsMap
        {        
            get
            {                
                return _wmsMap;
            }
            set
            {                
                _wmsMap = value;
                DoPropertyChanged(WMSMAP);
            }
        }
        
        /// <summary>
        /// Setting this loads the named catalog entry into the fields through DoPropertyChanged;
        /// null loads nothing.
        /// </summary>
        public string DefaultServicesSelectedValue
        {        
            get
            {                
                return _defaultServicesSelectedValue;
            }
            set
            {                 
                _defaultServicesSelectedValue = value;
                DoPropertyChanged(DEFAULTSERVICESSELECTEDVALUE);
            }
        }
        
        public string WmsFormatsSelectedValue
        {        
            get
            {                
                return _wmsFormatsSelectedValue;
            }
            set
            {                 
                _wmsFormatsSelectedValue = value;
                DoPropertyChanged(WMSFORMATSSELECTEDVALUE);
            }
        }
        
        public string WmsTransparenciesSelectedValue
        {        
            get
            {                
                return _wmsTransparenciesSelectedValue;
            }
            set
            {                
                _wmsTransparenciesSelectedValue = value;
                DoPropertyChanged(WMSTRANSPARENCIESSELECTEDVALUE);
            }
        }
        
        /// <summary>
        /// There is no equality check, so every set, even to the same tab, reruns the tab reaction
        /// in DoPropertyChanged, which can clear Url, Name and the selection.
        /// </summary>
        public int TabItemSelectedIndex
        {        
            get
            {                
                return _tabItemSelectedIndex;
            }
            set
            {                
                _tabItemSelectedIndex = value;
                DoPropertyChanged(TABITEMSELECTEDINDEX);
            }
        }
        
        /// <summary>
        /// Drives the panel visibilities through DoPropertyChanged: checked hides the tab area, and
        /// unchecked shows it along with both service panels.
        /// </summary>
        public bool PredefinedChecked
        {        
            get
            {                
                return _predefinedChecked;
            }
            set
            {                
                _predefinedChecked = value;
                DoPropertyChanged(PREDEFINEDCHECKED);
            }
        }
        
        public Visibility TabVisible
        {        
            get
            {                
                return _tabVisible;
            }
            set
            {                 
                _tabVisible = value;
                DoPropertyChanged(TABVISIBLE);
            }
        }
        
        public Visibility WmsVisible
        {        
            get
            {                
                return _wmsVisible;
            }
            set
            {                
                _wmsVisible = value;
                DoPropertyChanged(WMSVISIBLE);
            }
        }
        
        public Visibility CrsVisible
        {        
            get
            {                
                return _crsVisible;
            }
            set
            {                 
                _crsVisible = value;
                DoPropertyChanged(CRSVISIBLE);
            }
        }
        
        public Visibility ArcGisVisible
        {        
            get
            {                
                return _arcGisVisible;
            }
            set
            {                 
                _arcGisVisible = value;
                DoPropertyChanged(ARCGISVISIBLE);
            }
        }
        
        public string User
        {        
            get
            {                
                return _user;
            }
            set
            {
                _user = value;
                DoPropertyChanged(USER);
            }
        }
        
        public string Password
        {        
            get
            {                
                return _password;
            }
            set
            {                 
                _password = value;
                DoPropertyChanged(PASSWORD);
            }
        }

        /// <summary>
        /// Unlike the other data properties, this one raises a change only when the value differs.
        /// </summary>
        public bool OkCancelButtonBar
        {
            get
            {
                return _okCancelButtonBar;
            }
            set
            {
                if (_okCancelButtonBar != value)
                {
                    _okCancelButtonBar = value;
                    DoPropertyChanged(OKCANCELBUTTONBAR);
                }
            }
        }

        

        /// <summary>
        /// Builds a MapServiceSet from the fields of the selected tab, names it, and adds it to the
        /// map control. It zooms to the set only when the control reports it as present. A
        /// parameter error is shown, and the set is still added with whatever was filled in.
        /// </summary>
        public void Apply()
        {
            MapServiceSet mapServiceSet = new MapServiceSet();
            mapServiceSet.Crs = _crs;

            // Reassigning the code to itself rebuilds _crs as a new CoordinateSystem and raises
            // the CrsCode change.
            CrsCode = CrsCode;

            mapServiceSet.Url = Url;

            // Only the two known tab indices add a class, a family and parameters; any other index
            // sends a set carrying just Crs, Url and Id.
            if (_tabItemSelectedIndex == MapServerView.GISSERVERTAB)
            {
                // The GIS-server tab produces a tiled ArcGIS set that carries the user and
                // password as parameters.
                mapServiceSet.ServiceClass = MapServiceClass.ArcGIS;
                mapServiceSet.ServiceType = MapServiceType.TILES;
                
                try
                {
                    mapServiceSet.Family = MapServiceFamily.Agsi;
                    mapServiceSet.Parameters.Add("User", User);
                    mapServiceSet.Parameters.Add("Password", Password);
                }
                catch (Exception ex)
                {
                    MapUtilities.ShowException(ex, "Gis Server", false);
                }
            }
            else if (_tabItemSelectedIndex == MapServerView.WMSTAB)
            {
                // The WMS tab carries six parameters: Version, the chosen format and transparency,
                // Layers, Styles and Map.
                mapServiceSet.ServiceClass = MapServiceClass.WMS;

                try
                {
                    mapServiceSet.Family = MapServiceFamily.OGC;
                    mapServiceSet.Parameters.Add("Version", WmsVersion);
                    mapServiceSet.Parameters.Add("Format", WmsFormatsSelectedValue);
                    mapServiceSet.Parameters.Add("Layers", WmsLayers);
                    mapServiceSet.Parameters.Add("Styles", WmsStyles);
                    mapServiceSet.Parameters.Add("Transparentbg", WmsTransparenciesSelectedValue);
                    mapServiceSet.Parameters.Add("Map", WmsMap);
                }
                catch (Exception ex)
                {
                    MapUtilities.ShowException(ex, "Gis Server", false);
                }                
            }

            // The id also becomes the dialog's Name, so a repeated Apply reuses it unless the map
            // control reports a layer with that name.
            mapServiceSet.Id = GetId(mapServiceSet);
            Name = mapServiceSet.Id;
            var mSets = MapControl;
            mSets.AddSet(mapServiceSet);            
            if (mSets.HasSet(mapServiceSet))
            {
                var mAction = MapControl;
                mAction.ZoomToSet(mapServiceSet);                
            }            
        }

        /// <summary>
        /// Keeps the user's Name unless it is NONAME, is already a layer name on the map, or is
        /// empty; in those cases it generates one from the set's class.
        /// </summary>
        private string GetId(MapServiceSet mapServiceSet)
        {
            string name = Name;
            if (name == NONAME || MapControl.HasLayer(name) || name.Length == 0)
            {       
                name = GenerateId(mapServiceSet);             
            }
            return name;
        }

        /// <summary>
        /// Loads a catalog entry into the editable fields. It parses the XML into a MapServiceSet,
        /// switches to the matching tab, then copies Url and the parameters. Absent parameters
        /// reset Layers, Styles, Map, User and Password to empty and Version to 1.1.1, while Format
        /// and Transparentbg keep their current selection. Name and CrsCode are set last. Parse
        /// errors are shown, and fields set before the error keep their new values.
        /// </summary>
        private void PreDefinedServiceSelectionChanged(string xmlKey)
        {
            if (xmlKey == null)
            {
                return;
            }

            // Indexing throws KeyNotFoundException for a name missing from the catalog; this line
            // is outside the try, so that exception does not go through ShowException.
            string xml = DefaultServicesCatalog[xmlKey];
            
            MapServiceSet mapServiceSet = new MapServiceSet();

            try
            {
                mapServiceSet.Xml = xml;
                mapServiceSet.Id = xmlKey;

                if (mapServiceSet.ServiceClass == MapServiceClass.WMS)
                {
                    // The tab is switched before any field is filled, so the tab reaction cannot
                    // overwrite them. For WMS that reaction only shows the CRS field, because the
                    // selection is already non-null here.
                    TabItemSelectedIndex = MapServerView.WMSTAB;
                    string key = "Url";
                    string val = null;                    
                    Url = mapServiceSet.Url;
                    key = "Version";
                    val = null;
                    WmsVersion = "1.1.1";
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        WmsVersion = val;
                    }

                    key = "Format";
                    val = null;
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        WmsFormatsSelectedValue = val;
                    }

                    key = "Layers";
                    val = null;
                    WmsLayers = "";
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        WmsLayers = val;
                    }

                    key = "Styles";
                    val = null;
                    WmsStyles = "";
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        WmsStyles = val;
                    }

                    key = "Transparentbg";
                    val = null;
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        WmsTransparenciesSelectedValue = val;
                    }

                    key = "Map";
                    val = null;
                    WmsMap = "";
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        WmsMap = val;
                    }

                    key = "User";
                    val = null;
                    User = "";
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        User = val;
                    }

                    key = "Password";
                    val = null;
                    Password = "";
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        Password = val;
                    }

                }
                else if (mapServiceSet.ServiceClass == MapServiceClass.ArcGIS)
                {
                    // For the GIS-server tab, the tab reaction generates a Name, clears Url and
                    // sets the selection to null. Url is restored just below and Name at the end,
                    // but the selection stays null after the load.
                    TabItemSelectedIndex = MapServerView.GISSERVERTAB;
                    string key = "Url";
                    string val = null;                    
                    Url = mapServiceSet.Url;
                    key = "User";
                    val = null;
                    // WmsMap, User and Password are reset so values from an entry loaded earlier
                    // do not carry over when this entry lacks them.
                    WmsMap = "";
                    User = "";
                    Password = "";
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        User = val;
                    }

                    key = "Password";
                    val = null;
                    
                    if (mapServiceSet.Parameters.ContainsKey(key))
                    {
                        val = mapServiceSet.Parameters[key];
                        Password = val;
                    }
                }
                // Set after the tab switch so it replaces any name the tab reaction generated.
                Name = xmlKey;
                // Set through CrsCode so Crs is rebuilt to match the entry.
                CrsCode = mapServiceSet.Crs.Code;
            }
            catch (Exception ex)
            {
                MapUtilities.ShowException(ex, "Gis Server", false);
            }
        }

        /// <summary>
        /// Builds ClassName_N with N from 1 to 99, because Random.Next's upper bound is exclusive;
        /// for example a WMS set gets an id such as WMS_42.
        /// </summary>
        private string GenerateId(MapServiceSet mapServiceSet)
        {
            return mapServiceSet.ServiceClass.ToString() + "_" + _random.Next(1, 100); 
        }

        /// <summary>
        /// Tab-based variant used when leaving the WMS tab. The WMS index gives Wms_N and any other
        /// index gives ArcGIS_N, with N from 1 to 99, so the initial None is replaced in every
        /// case.
        /// </summary>
        private string GenerateId()
        {
            string name = "None";
            if (TabItemSelectedIndex == MapServerView.WMSTAB)
            {
                name = "Wms";
            }
            else             
            {                 
                name = "ArcGIS";
            }
            name = name +  "_" + _random.Next(1, 100);
            return name;
        }

        /// <summary>
        /// Raises the change, then reacts to the three properties that drive other state. These
        /// reactions set properties that come back through here, so a single call can run a chain
        /// such as tab change, automatic selection, entry load and tab change again.
        /// </summary>
        private void DoPropertyChanged(string property)
        {
            OnPropertyChanged(property);
            
            if (property == DEFAULTSERVICESSELECTEDVALUE)
            {
                // Loads the newly selected entry; a null selection returns without changing
                // anything.
                PreDefinedServiceSelectionChanged(_defaultServicesSelectedValue);
            }
            else if (property == PREDEFINEDCHECKED)
            {
                if (PredefinedChecked)
                {
                    // Checking only collapses the tab area; WmsVisible and ArcGisVisible keep the
                    // values set when it was last unchecked.
                    TabVisible = Visibility.Collapsed;
                }
                else
                {
                    TabVisible = Visibility.Visible;
                    WmsVisible = Visibility.Visible;
                    ArcGisVisible = Visibility.Visible;
                }
            }
            else if (property == TABITEMSELECTEDINDEX)
            {
                if (TabItemSelectedIndex == MapServerView.WMSTAB)
                {   
                    CrsVisible = Visibility.Visible;
                    // With no selection, this picks the first listed entry whose XML parses as
                    // WMS. Selecting it loads the entry, which sets this tab again and re-enters
                    // here, but the selection is then non-null, so the recursion stops after one
                    // level.
                    if (DefaultServicesSelectedValue == null)
                    {
                        foreach (string serviceName in DefaultServices)
                        {
                            MapServiceSet mapServiceSet = new MapServiceSet();
                            try
                            {
                                // An entry that fails to parse is skipped silently and the search
                                // moves on; if no entry is WMS, the selection stays null.
                                mapServiceSet.Xml = DefaultServicesCatalog[serviceName];

                                if (mapServiceSet.ServiceClass == MapServiceClass.WMS)
                                {
                                    DefaultServicesSelectedValue = serviceName;
                                    break;
                                }
                            }
                            catch (Exception)
                            { 
                            
                            }
                        }
                    }

                }
                else
                {   
                    // Leaving the WMS tab hides the CRS field, gives Name a fresh generated id,
                    // and clears Url and the selection; clearing the selection loads nothing.
                    CrsVisible = Visibility.Collapsed;
                    Name = GenerateId();
                    Url = "";                    
                    DefaultServicesSelectedValue = null;
                }
            }
        }
    }
}
