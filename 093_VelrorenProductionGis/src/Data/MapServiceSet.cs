/*
 * Holds one map service layer description (family, class, type, coordinate system, id, url, token,
 * extra parameters and a bounding box) and converts it to and from a small XML string. Assigning
 * Xml, directly or through the string constructor, clears Parameters and runs Parse, which copies
 * the attributes of each Layer element into the properties and throws a plain Exception at the
 * first missing or unrecognised required value. ToXml writes the properties back as a Map element
 * wrapping one Layer element. The bounding box lives in four double fields, and every bound or
 * corner setter rebuilds the Extent object from them using the current Crs.
 */
using System;
using System.Xml;
using System.Security;
using System.Collections.Generic;
using System.Globalization;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Data
{
    public class MapServiceSet : IMapServiceSet, ISet, IIdentifier, IExtent, IShape
    {
        /// <summary>
        /// Rebuilt from the four bound fields by SetExtent. It stays null until a bound setter, a
        /// corner setter or the Extent property assigns it, and ToXml writes no Extent attribute
        /// while it is null.
        /// </summary>
        protected IExtent _extent = null;
        protected object _custom = null;
        /// <summary>
        /// Parse replaces this with the Id attribute, or with a generated name when the attribute
        /// is absent.
        /// </summary>
        protected string _id = "None";
        protected string _category = "None";
        protected string _url = null;
        protected string _token = null;
        protected string _xml = null;
        /// <summary>
        /// Starts as WGS84; Parse replaces it with a system built from the CrsId attribute.
        /// </summary>
        protected ICoordinateSystem _crs = CoordinateSystem.GetWgs84();
        protected ShapeType _shapeType = ShapeType.POLYGON;
        /// <summary>
        /// The min fields start at positive infinity and the max fields at negative infinity, an
        /// empty box, so the first extent given to UpdateExtent wins all four comparisons and
        /// supplies every bound.
        /// </summary>
        public static double MINDEFAULT = double.PositiveInfinity;
        public static double MAXDEFAULT = double.NegativeInfinity;
        protected double _maxx = MAXDEFAULT;
        protected double _minx = MINDEFAULT;

        protected double _maxy = MAXDEFAULT;
        protected double _miny = MINDEFAULT;

        protected double _minValue = MINDEFAULT;
        protected double _maxValue = MAXDEFAULT;

        protected MapServiceClass _serviceClass = MapServiceClass.UNKNOWN;
        protected MapServiceType _serviceType = MapServiceType.UNKNOWN;
        protected MapServiceFamily _family = MapServiceFamily.UNKNOWN;

        public static string ESRIFAMILY = "Esri";
        public static string BINGFAMILY = "Bing";
        public static string OPENSTREETFAMILY = "OpenStreet";
        public static string OGCFAMILY = "Ogc";
        public static string SERVERCLASS = "Server";
        public static string WMSCLASS = "Wms";

        /// <summary>
        /// Holds extra Layer attributes as strings for ToXml to write back; Parse fills it right
        /// after the Xml setter has cleared it.
        /// </summary>
        protected Dictionary<string, string> _parameters = new Dictionary<string, string>();
        protected bool _valid = true;
        /// <summary>
        /// Supplies the numeric suffix of the Ids that Parse generates for layers without one.
        /// </summary>
        private Random _randomLayer = new Random();


        protected SetType _setType = SetType.RASTERSET;
        protected int _count = 0;

        protected StorageType _storageType = StorageType.SERVER;
        protected String _name = null;

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        public MapServiceFamily Family
        {
            get { return _family; }
            set { _family = value; }
        }

        public MapServiceClass ServiceClass
        {
            get { return _serviceClass; }
            set { _serviceClass = value; }
        }

        public MapServiceType ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }

        public Dictionary<string, string> Parameters
        {
            get { return _parameters; }
            set{_parameters = value;}
        }
        public bool Valid
        {
            get { return _valid; }
            set{_valid = value;}
        }


        public MapServiceSet()
        {
        }
        /// <summary>
        /// Parses at once, so a malformed string or a Layer missing a required attribute makes the
        /// constructor throw.
        /// </summary>
        public MapServiceSet(String xml)
        {
            Xml = xml;
        }

        public String Xml
        {
            get
            {
                // Once a string is stored it is returned as is, so property changes made after it
                // was set or first built do not appear in it.
                if (_xml == null)
                {
                    _xml = ToXml();
                }
                return _xml;
            }
            set
            {
                // Stored before parsing, so if Parse throws, this raw string stays in _xml
                // alongside whatever properties were set before the failing check.
                _xml = value;
                // Cleared first because Parse adds entries with Dictionary.Add, which throws on a
                // key that is already present.
                _parameters.Clear();
                Parse(value);
            }
        }

        /// <summary>
        /// Visits every Layer element in document order; each one overwrites the same properties.
        /// </summary>
        private void Parse(String xmlString)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(xmlString);

            String tag = "Layer";

            XmlNodeList nodeList = xmlDocument.GetElementsByTagName(tag);

            String family = null;
            String sclass = null;
            String srid = null;
            String id = null;
            String type = null;
            String url = null;
            String extent = null;
            String token = null;


            ICoordinateSystem crs = CoordinateSystem.GetWgs84();

            // A document with no Layer element is rejected before any property changes.
            if (nodeList.Count == 0)
            {
                throw new Exception("Layer missing");
            }
            foreach (XmlNode node in nodeList)
            {

                // Family is required and must match a MapServiceFamily name ignoring case, e.g.
                // "esri" gives ESRI.
                if (!GeneralMapUtilities.GetXmlLayerKeyword(node, "Family", out family))
                {
                    throw new Exception("No family tag");
                }
                Family = GetFamily(family);
                if (Family == MapServiceFamily.UNKNOWN)
                {
                    throw new Exception("Bad family tag");
                }

                if (!GeneralMapUtilities.GetXmlLayerKeyword(node, "Class", out sclass))
                {
                    throw new Exception("No class tag");
                }

                // OpenStreet layers may omit Url, in which case url stays null and is stored that
                // way further down.
                if (Family != MapServiceFamily.OPENSTREET &&
                    !GeneralMapUtilities.GetXmlLayerKeyword(node, "Url", out url))
                {
                    throw new Exception("No url tag");
                }

                GeneralMapUtilities.GetXmlLayerKeyword(node, "CrsId", out srid);
                if (srid == null)
                {
                    srid = "4326";
                }
                // Any exception in this block, whether from the number conversion or from the
                // CoordinateSystem constructor, surfaces as the same "Crs not a number" message.
                // For example, CrsId="abc" fails in Convert.ToInt32.
                try
                {
                    int sid = Convert.ToInt32(srid);
                    crs = new CoordinateSystem(sid);
                    crs.Id = srid;
                    _crs = crs;
                    Crs = _crs;
                }
                catch (Exception)
                {
                    throw new Exception("Crs not a number");
                }

                // Class is validated only after the Crs step, so a layer with both a bad Class and
                // a bad CrsId reports the Crs error.
                ServiceClass = GetServiceClass(sclass);
                if (ServiceClass == MapServiceClass.UNKNOWN)
                {
                    throw new Exception("Unknown class tag");
                }
                GeneralMapUtilities.GetXmlLayerKeyword(node, "Id", out id);
                // The generated Id joins the raw Family text, with the casing found in the XML, to
                // a random number from 1 to 999, e.g. "Esri_417".
                if (id == null)
                {
                    id = family + "_" + _randomLayer.Next(1,1000);
                }
                Id = id;

                GeneralMapUtilities.GetXmlLayerKeyword(node, "Type", out type);

                // When present, the token is kept both in Token and, further down, in Parameters.
                // ToXml skips the Parameters copy while Token is set, so the attribute is written
                // only once.
                GeneralMapUtilities.GetXmlLayerKeyword(node, "Token", out token);
                if (token != null)
                {
                    Token = token;
                }

                ServiceType = GetServiceType(type);
                // Only OpenStreet layers may have a missing or unmatched Type.
                if((Family != MapServiceFamily.OPENSTREET) &&
                    Family != MapServiceFamily.UNKNOWN && ServiceType == MapServiceType.UNKNOWN)
                {
                    throw new Exception("Unknown type tag");
                }
                // Category keeps the raw Type text rather than the enum name, so "road" stays
                // lower case.
                if (type != null)
                {
                    Category = type.ToString();
                }

                Url = url;

                GeneralMapUtilities.GetXmlLayerKeyword(node, "Token", out token);
                if (token != null)
                {
                    Parameters.Add("Token", token);
                }

                // Each optional attribute is copied under its own name; attribute names in XML are
                // case-sensitive, so "version" is not picked up.
                if(node.Attributes.GetNamedItem("Version") != null)
                {
                    Parameters.Add("Version", node.Attributes.GetNamedItem("Version").Value);
                }
                if(node.Attributes.GetNamedItem("Format") != null)
                {
                    Parameters.Add("Format", node.Attributes.GetNamedItem("Format").Value);
                }
                if(node.Attributes.GetNamedItem("Layers") != null)
                {
                    Parameters.Add("Layers", node.Attributes.GetNamedItem("Layers").Value);
                }
                if(node.Attributes.GetNamedItem("Styles") != null)
                {
                    Parameters.Add("Styles", node.Attributes.GetNamedItem("Styles").Value);
                }
                if(node.Attributes.GetNamedItem("Transparentbg") != null)
                {
                    Parameters.Add("Transparentbg", node.Attributes.GetNamedItem("Transparentbg").Value);
                }
                if(node.Attributes.GetNamedItem("Map") != null)
                {
                    Parameters.Add("Map", node.Attributes.GetNamedItem("Map").Value);
                }

                // The Extent text is read as "minx,miny,maxx,maxy" with en-US rules, so the
                // decimal separator is a point, e.g. "-10.5,40,2,51.25". Any count other than four
                // values leaves the bounds unchanged.
                GeneralMapUtilities.GetXmlLayerKeyword(node, "Extent", out extent);
                if (extent != null)
                {
                    string[] items = extent.Split(',');
                    if (items.Length == 4)
                    {
                        for (int i = 0; i < items.Length; i++)
                        {
                            // Each assignment goes through a bound setter, which rebuilds the
                            // Extent object. Until the loop reaches the later bounds they keep
                            // their previous values, which are the infinities on a fresh object.
                            if (i == 0)
                            {
                                //minx
                                ((IExtent)this).Minx = Convert.ToDouble(items[i], CultureInfo.GetCultureInfo("en-us"));
                            }
                            else if (i == 1)
                            {
                                //miny
                                ((IExtent)this).Miny = Convert.ToDouble(items[i], CultureInfo.GetCultureInfo("en-us"));
                            }
                            else if (i == 2)
                            {
                                //maxx
                                ((IExtent)this).Maxx = Convert.ToDouble(items[i], CultureInfo.GetCultureInfo("en-us"));
                            }
                            else if (i == 3)
                            {
                                //maxy
                                ((IExtent)this).Maxy = Convert.ToDouble(items[i], CultureInfo.GetCultureInfo("en-us"));
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds the string by concatenation. Family, Class and Type are written as enum names
        /// passed through CapitalizeWords, and CrsId as the coordinate system's Code. Token, Id,
        /// Url and parameter values go through SecurityElement.Escape, which turns the five XML
        /// special characters into entities. The result is a Map element with one self-closing
        /// Layer element, the same shape that Parse reads.
        /// </summary>
        public String ToXml()
        {
            String xmlString = "<Map>";

            xmlString += "<Layer Family=\"" + GeneralUtilities.CapitalizeWords(_family.ToString()) + "\"";
            if (_token != null)
            {
                xmlString += " Token=\"" + SecurityElement.Escape(_token) + "\"";
            }
            xmlString += " Class=\"" + GeneralUtilities.CapitalizeWords(_serviceClass.ToString()) + "\"";
            xmlString += " Type=\"" + GeneralUtilities.CapitalizeWords(_serviceType.ToString()) + "\"";
            xmlString += " CrsId=\"" + _crs.Code + "\"";
            xmlString += " Id=\"" + SecurityElement.Escape(_id) + "\"";
            // A null url, which OpenStreet layers allow, is escaped to null and written as Url="".
            xmlString += " Url=\"" + SecurityElement.Escape(_url) + "\"";

            if (_extent != null)
            {
                // Formatted with en-US rules so that Parse reads the numbers back with the same
                // culture.
                xmlString += " Extent=\"" + Convert.ToString(_extent.Minx, CultureInfo.GetCultureInfo("en-us")) + "," +
                Convert.ToString(_extent.Miny, CultureInfo.GetCultureInfo("en-us")) + "," +
                Convert.ToString(_extent.Maxx, CultureInfo.GetCultureInfo("en-us")) + "," +
                Convert.ToString(_extent.Maxy, CultureInfo.GetCultureInfo("en-us")) + "\"";
            }
            foreach(String key in _parameters.Keys)
            {
                if (key == "Token" && _token != null)
                {
                    continue;
                }
                xmlString += " " + key + "=\"" + SecurityElement.Escape(_parameters[key]) + "\""; 
            }

            xmlString += " /></Map>";

            return xmlString;
        }
        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

        public String Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String Category
        {
            get { return _category; }
            set { _category = value; }
        }
        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        /// <summary>
        /// The setter copies the four bounds into the fields but keeps the passed object itself. A
        /// null value clears the object and leaves the old bounds in place, so the next bound or
        /// corner setter builds a new object from them.
        /// </summary>
        public IExtent Extent
        {
            get { return _extent; }
            set
            {
                _extent = value;
                if (value != null)
                {
                    _minx = value.Minx;
                    _miny = value.Miny;
                    _maxx = value.Maxx;
                    _maxy = value.Maxy;
                }
            }
        }

        /// <summary>
        /// Sets the full longitude and latitude range in degrees (x from -180 to 180, y from -90 to
        /// 90) and builds the Extent in the current Crs.
        /// </summary>
        private void SetDefaultExtent()
        {
            _minx = -180.0;
            _maxx = 180.0;
            _miny = -90.0;
            _maxy = 90.0;
            SetExtent();
        }

        /// <summary>
        /// Expects a non-null extent; it copies the extent's four bounds and then builds a new
        /// Extent object from them.
        /// </summary>
        private void SetExtent(IExtent extent)
        {
            _maxx = extent.Maxx;
            _minx = extent.Minx;
            _maxy = extent.Maxy;
            _miny = extent.Miny;
        
            SetExtent();
        }

        /// <summary>
        /// Every bound change ends here. The new object carries the current _crs, so a later Crs
        /// assignment does not reach it until some bound is set again.
        /// </summary>
        private void SetExtent()
        {
            _extent = new Extent(_crs, _minx, _miny, _maxx, _maxy);
        }

        /// <summary>
        /// Widens the box so that it covers the given extent as well. For example, a current x
        /// range of 0..10 and an extent with x -5..4 gives -5..10. A null extent changes nothing.
        /// </summary>
        private void UpdateExtent(IExtent extent)
        {
            if (extent != null)
            {
                if (extent.Maxx > _maxx)
                {
                    _maxx = extent.Maxx;
                }
                if (extent.Minx < _minx)
                {
                    _minx = extent.Minx;
                }
                if (extent.Maxy > _maxy)
                {
                    _maxy = extent.Maxy;
                }
                if (extent.Miny < _miny)
                {
                    _miny = extent.Miny;
                }

                SetExtent();
            }
        }

        //IShape
        public IPoint LowerLeft
        {
            // Each get returns a new Point with z at 0 in the current Crs, so changing that point
            // does not move the box; only the setter writes back.
            get { return new Point(_minx, _miny, 0.0, _crs); }
            set
            {
                if (value != null)
                {
                    _minx = value.X;
                    _miny = value.Y;
                    SetExtent();
                }
            }
        }
        public IPoint LowerRight
        {
            get { return new Point(_maxx, _miny, 0.0, _crs); }
            // Each corner setter writes only the two bounds that its corner touches, here maxx and
            // miny, and ignores null.
            set
            {
                if (value != null)
                {
                    _maxx = value.X;
                    _miny = value.Y;
                    SetExtent();
                }
            }
        }
        public IPoint UpperRight
        {
            get { return new Point(_maxx, _maxy, 0.0, _crs); }
            set
            {
                if (value != null)
                {
                    _maxx = value.X;
                    _maxy = value.Y;
                    SetExtent();
                }
            }
        }
        public IPoint UpperLeft
        {
            get { return new Point(_minx, _maxy, 0.0, _crs); }
            set
            {
                if (value != null)
                {
                    _minx = value.X;
                    _maxy = value.Y;
                    SetExtent();
                }
            }
        }

        public ShapeType ShapeType
        {
            get { return _shapeType; }
        }

        public double Minx
        {
            get { return _minx; }
            // A single bound change rebuilds the Extent; nothing here keeps min below max.
            set { _minx = value; SetExtent(); }
        }
        public double Miny
        {
            get { return _miny; }
            set { _miny = value; SetExtent(); }
        }
        public double Maxx
        {
            get { return _maxx; }
            set { _maxx = value; SetExtent(); }
        }
        public double Maxy
        {
            get { return _maxy; }
            set { _maxy = value; SetExtent(); }
        }

        //not implemented
        public bool IsValid()
        {
            return true;
        }

        public IExtent ValidExtent
        {
            get
            {
                // Extent is returned while IsValid reports true; only otherwise is it passed to
                // AdjustExtent.
                if (IsValid())
                {
                    return Extent;
                }
                return GeneralMapUtilities.AdjustExtent(Extent);                
            }
        }

        public SetType SetType
        {
            get { return _setType; }
            set { _setType = value; }
        }


        public int Count
        {
            get { return _count; }
        }

        public StorageType StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value;}
        }

        /// <summary>
        /// Matches case-insensitively by lower-casing both the input and the enum names. Null or
        /// unmatched input gives UNKNOWN, e.g. "Wms" gives WMS and "Tile" gives UNKNOWN.
        /// </summary>
        public static MapServiceClass GetServiceClass(String value)
        {
            MapServiceClass sclass = MapServiceClass.UNKNOWN;

            if (value != null)
            {
                if (value.ToLower() == MapServiceClass.SERVER.ToString().ToLower())
                {
                    sclass = MapServiceClass.SERVER;
                }
                else if (value.ToLower() == MapServiceClass.FILE.ToString().ToLower())
                {
                    sclass = MapServiceClass.FILE;
                }
                else if (value.ToLower() == MapServiceClass.LAYER.ToString().ToLower())
                {
                    sclass = MapServiceClass.LAYER;
                }
                else if (value.ToLower() == MapServiceClass.WMS.ToString().ToLower())
                {
                    sclass = MapServiceClass.WMS;
                }
                else if (value.ToLower() == MapServiceClass.KML.ToString().ToLower())
                {
                    sclass = MapServiceClass.KML;
                }
                else if (value.ToLower() == MapServiceClass.RSS.ToString().ToLower())
                {
                    sclass = MapServiceClass.RSS;
                }
                else if (value.ToLower() == MapServiceClass.SERVICE.ToString().ToLower())
                {
                    sclass = MapServiceClass.SERVICE;
                }
            }
            return sclass;
        }

        /// <summary>
        /// Only the five listed names map, e.g. "AerialWithLabels" gives AERIALWITHLABELS; anything
        /// else gives UNKNOWN.
        /// </summary>
        public static MapServiceType GetServiceType(String value)
        {
            MapServiceType type = MapServiceType.UNKNOWN;

            if (value != null)
            {
                if (value.ToLower() == MapServiceType.TILES.ToString().ToLower())
                {
                    type = MapServiceType.TILES;
                }
                else if (value.ToLower() == MapServiceType.DYNAMIC.ToString().ToLower())
                {
                    type = MapServiceType.DYNAMIC;
                }
                else if (value.ToLower() == MapServiceType.AERIAL.ToString().ToLower())
                {
                    type = MapServiceType.AERIAL;
                }
                else if (value.ToLower() == MapServiceType.AERIALWITHLABELS.ToString().ToLower())
                {
                    type = MapServiceType.AERIALWITHLABELS;
                }
                else if (value.ToLower() == MapServiceType.ROAD.ToString().ToLower())
                {
                    type = MapServiceType.ROAD;
                }

            }
            return type;
        }

        /// <summary>
        /// Recognises four families; any other input gives UNKNOWN, which Parse rejects.
        /// </summary>
        public static MapServiceFamily GetFamily(String value)
        {
            MapServiceFamily family = MapServiceFamily.UNKNOWN;

            if (value != null)
            {
                if (value.ToLower() == MapServiceFamily.BING.ToString().ToLower())
                {
                    family = MapServiceFamily.BING;
                }
                else if (value.ToLower() == MapServiceFamily.ESRI.ToString().ToLower())
                {
                    family = MapServiceFamily.ESRI;
                }
                else if (value.ToLower() == MapServiceFamily.OGC.ToString().ToLower())
                {
                    family = MapServiceFamily.OGC;
                }
                else if (value.ToLower() == MapServiceFamily.OPENSTREET.ToString().ToLower())
                {
                    family = MapServiceFamily.OPENSTREET;
                }
            }

            return family;
        }

        private int _zLevel = -1;

        public int ZLevel { get => _zLevel; set => _zLevel = value; }
    }
}
