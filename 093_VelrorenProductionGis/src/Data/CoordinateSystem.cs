using System;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A coordinate system given by its numeric code, or by an id or WKT when it has none. Unset
    /// text fields hold "None" and an unset code holds -1, as in <see cref="CoordinateSystemTransform" />.
    /// </summary>
    [Serializable]
    public class CoordinateSystem : ICoordinateSystem
    {
        public static string NOTDEFINED = "None";
        public static int UNKNOWNCODE = -1;

        /// <summary>
        /// Code of screen coordinates: not a code of any authority, and never converted.
        /// </summary>
        public static int SCREENCODE = -2;

        public static int WGS84 = 4326;
        public static int WEBMERCATOR = 102100;
        public static string WGS84_WKT = "GEOGCS[\"GCS_WGS_1984\"";
        public static string WEBMERCATOR_WKT = "PROJCS[\"WGS_1984_Web_Mercator_Auxiliary_Sphere\"";

        private int _code = UNKNOWNCODE;
        private int _epsgCode = UNKNOWNCODE;
        private string _wkt;
        private string _id = NOTDEFINED;
        private string _description = NOTDEFINED;
        private string _alias = NOTDEFINED;
        private string _area = CoordinateSystemTransform.WORLD;
        private CoordinateSystemAuthorityType _authority = CoordinateSystemAuthorityType.ESRI;
        private object _custom;

        public CoordinateSystem()
        {
        }

        /// <summary>
        /// The id is the code written as text.
        /// </summary>
        public CoordinateSystem(int code)
        {
            _code = code;
            _id = code.ToString();
        }

        /// <summary>
        /// An id that reads as a number gives the code too, so a system stored by its id comes
        /// back with the same code.
        /// </summary>
        public CoordinateSystem(string id)
        {
            _id = id;
            int code;
            if (id != null && int.TryParse(id, out code))
            {
                _code = code;
            }
        }

        public static CoordinateSystem GetWgs84()
        {
            CoordinateSystem crs = new CoordinateSystem(WGS84);
            crs._epsgCode = WGS84;
            crs._description = "GCS_WGS_1984";
            return crs;
        }

        public static CoordinateSystem GetWebMercator()
        {
            CoordinateSystem crs = new CoordinateSystem(WEBMERCATOR);
            crs._epsgCode = 3857;
            crs._description = "WGS_1984_Web_Mercator_Auxiliary_Sphere";
            return crs;
        }

        public static CoordinateSystem GetScreen()
        {
            return new CoordinateSystem(SCREENCODE);
        }

        public static CoordinateSystem GetUnknown()
        {
            return new CoordinateSystem(UNKNOWNCODE);
        }

        /// <summary>
        /// Two systems are equal when both are null, or when they have the same known code, or,
        /// with no known code on either side, the same WKT.
        /// </summary>
        public static bool AreEqual(ICoordinateSystem crs1, ICoordinateSystem crs2)
        {
            if (crs1 == null || crs2 == null)
            {
                return crs1 == crs2;
            }
            if (crs1.Code != UNKNOWNCODE || crs2.Code != UNKNOWNCODE)
            {
                return crs1.Code == crs2.Code;
            }
            return crs1.Wkt != null && crs1.Wkt == crs2.Wkt;
        }

        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public int EpsgCode
        {
            get { return _epsgCode; }
            set { _epsgCode = value; }
        }

        public string Wkt
        {
            get { return _wkt; }
            set { _wkt = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }

        public CoordinateSystemAuthorityType CoordinateSystemAuthority
        {
            get { return _authority; }
            set { _authority = value; }
        }

        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

        /// <summary>
        /// Geographic systems: WGS84, the geographic code ranges of EPSG (4000-4999) and ESRI
        /// (37000-37999, 104000-104999), or a GEOGCS WKT.
        /// </summary>
        public bool IsGeodetic()
        {
            if (_code == WGS84 || (_code >= 4000 && _code < 5000) || (_code >= 37000 && _code < 38000)
                || (_code >= 104000 && _code < 105000))
            {
                return true;
            }
            return _code == UNKNOWNCODE && _wkt != null && _wkt.TrimStart().StartsWith("GEOGCS");
        }

        public bool IsScreen()
        {
            return _code == SCREENCODE;
        }

        /// <summary>
        /// Valid with a known code, the screen code, or a WKT.
        /// </summary>
        public bool IsValid()
        {
            return _code > 0 || IsScreen() || !string.IsNullOrEmpty(_wkt);
        }

        public override string ToString()
        {
            return "id='" + Id + "' code=" + Code + " epsgCode=" + EpsgCode + " wkt='" + Wkt + "'";
        }
    }
}
