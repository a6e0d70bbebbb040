/*
 * Keeps process-wide map settings in a static name-to-value table, with a parallel table of
 * readable descriptions, and exposes them through one shared instance. The static constructor
 * fills both tables with defaults. Callers read values with GetGlobal and change them with
 * SetGlobal. SetGlobal also keeps the geonames server and batch size in step with the token, and
 * raises OnExtentChanging when the extent key is written. The callback and geometry-service
 * properties wrap static fields, so every reference sees the same values.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.Data;
namespace Velroren.Production.Gis.ArcGisWpf.Utilities
{
    class MapGlobalSingleton
    {
        #region Private Vars
        /// <summary>
        /// The instance holds no data of its own except the OnExtentChanging subscriber list;
        /// everything else is static.
        /// </summary>
        internal static readonly MapGlobalSingleton _instance = new MapGlobalSingleton();
        private static ExceptionCallBack _exceptionCallBack = null;
        private static ConvertDataCallBack _convertDataCallBack = null;
        private static string _geometryService = "http://sampleserver3.arcgisonline.com/ArcGIS/rest/services/Geometry/GeometryServer";
        /// <summary>
        /// Only this description table is exposed, through Globals, so callers can list setting
        /// names without their values.
        /// </summary>
        static Dictionary<string, string> _globalDescriptions = new Dictionary<string, string>();
        static Dictionary<string, object> _globals = new Dictionary<string, object>();

        static string _bingToken = "YOUR_BING_MAPS_KEY";
        static string _geonamesServiceUrl = "http://ws.geonames.org";

        #endregion

        #region Public and Static globals
        public static string GEOMETRY_SERVICE = "GeometryService";
        public static string GEONAMES_SERVICE = "GeonamesService";
        public static string GEONAMES_SERVICE_PACK = "GeonamesServicePack";
        public static string GEONAMES_TOKEN = "GeonamesToken";
        public static string BING_TOKEN = "BingToken";
        public static string EXTENT_CHANGING = "ExtentChanging";
        public static string SHAPEFILE_MAX_ITEMS = "ShapeFileMaxItems";
        public static string SHAPEFILE_CLUSTER_COUNT = "SHAPEFILE_CLUSTER_COUNT";
        public static string LABEL_COUNT = "LABEL_COUNT";
        #endregion
        #region Event.
        public event EventHandler<EventArgs> OnExtentChanging;
        #endregion
        #region Constructor
        /// <summary>
        /// Runs once before first use; Add throws on a duplicate key, so each constant must be
        /// distinct. GEONAMES_TOKEN gets a description but no value, so GetGlobal returns null for
        /// it until it is set.
        /// </summary>
        static MapGlobalSingleton()
        {
            // Descriptions.
            _globalDescriptions.Add(GEOMETRY_SERVICE, "Geometry service url ex: "+_geometryService);
            _globalDescriptions.Add(BING_TOKEN, "Bing map token");
            _globalDescriptions.Add(GEONAMES_SERVICE, "Geonames service");
            _globalDescriptions.Add(GEONAMES_SERVICE_PACK, "Max number of lat/lng on the url request");
            _globalDescriptions.Add(GEONAMES_TOKEN, "Geonames token such as (username=xxx)");
            _globalDescriptions.Add(SHAPEFILE_MAX_ITEMS, "Maximum number of records for a shape file");
            _globalDescriptions.Add(SHAPEFILE_CLUSTER_COUNT, "Minimum number of cluster records for a shape file");
            _globalDescriptions.Add(LABEL_COUNT, "Max number of features labeled");
            
            // Values.
            _globals.Add(GEOMETRY_SERVICE, _geometryService);
            _globals.Add(BING_TOKEN,_bingToken);
            _globals.Add(GEONAMES_SERVICE, _geonamesServiceUrl);
            _globals.Add(GEONAMES_SERVICE_PACK, 20);
            _globals.Add(SHAPEFILE_MAX_ITEMS,1000000);
            _globals.Add(SHAPEFILE_CLUSTER_COUNT, 500);
            _globals.Add(LABEL_COUNT, 100);
        }
        #endregion
        #region public Members.
        public static MapGlobalSingleton Instance
        {
            get { return _instance; }
        }

        public Velroren.Production.Gis.Data.ConvertDataCallBack ConvertDelegate
        {
            get
            {
                return (_convertDataCallBack);
            }
            set
            {
                    _convertDataCallBack = value;
           }
        }
         public Velroren.Production.Gis.Data.ExceptionCallBack ExceptionDelegate
        {
             get
             {
                 return (_exceptionCallBack);
             }
             set
             {
                     _exceptionCallBack = value;
             }
         }
         /// <summary>
         /// Changes only the field; the GEOMETRY_SERVICE table entry took the field's value at
         /// startup and does not follow this setter.
         /// </summary>
         public string GeometryServiceUrl
         {
             get
             {
                 return (_geometryService);
             }
             set
             {
                 _geometryService = value;
             }
         }
         public Dictionary<string, string> Globals
         {
             get { return (_globalDescriptions); }
         }
         /// <summary>
         /// An unknown name gives null, the same as a name stored with null; a null name makes
         /// ContainsKey throw.
         /// </summary>
         public object GetGlobal(string globalName)
         {
             object returnObject = null;
             if (_globals.ContainsKey(globalName))
             {
                 returnObject = _globals[globalName];
             }
             return (returnObject);
         }
         /// <summary>
         /// Stores or overwrites any key, including ones without a description, and returns true on
         /// every path. An empty token selects the first server with packs of 20, any other string
         /// the second with packs of 300, and a non-string token changes neither.
         /// </summary>
         public bool SetGlobal(string globalName, object globalObject)
         {
             _globals[globalName] = globalObject;
             if (globalName == GEONAMES_TOKEN && globalObject is string)
             {
                 if (((string)globalObject).Length == 0)
                 {
                     _globals[GEONAMES_SERVICE] = "http://ws.geonames.org";
                     _globals[GEONAMES_SERVICE_PACK] = 20;
                 }
                 else
                 {
                     _globals[GEONAMES_SERVICE] = "http://ws.geonames.net";
                     _globals[GEONAMES_SERVICE_PACK] = 300;
                 }
             }
             if (globalName == EXTENT_CHANGING)
             {
                 RaiseExtentChangingEvent();
             }
             return (true);
         }
            #endregion
         #region "Events registration"
         private void RaiseExtentChangingEvent()
         {
             // Raise event.
             EventHandler<EventArgs> handler = OnExtentChanging;
             // Check if handler has been set.
             if (handler != null)
             {
                 // Subscribers get null rather than EventArgs.Empty; the local copy keeps an
                 // unsubscribe after the check from making the call fail.
                 handler(this, null);
             }
         }
         #endregion
    }
}
