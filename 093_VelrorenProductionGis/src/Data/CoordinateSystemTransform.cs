/*
 * Describes a coordinate system transformation by identifier, numeric code, EPSG code or WKT text,
 * together with the source and target systems it converts between. The constructors fill only the
 * values they receive. Unset fields keep their defaults: "None" for Id, WKT, description and
 * alias; -1 for the codes; "World" for the area; ESRI as authority; and the WGS84 code at both
 * ends. Name and Custom stay null.
 */
using System;

namespace Velroren.Production.Gis.Data
{
    public class CoordinateSystemTransform : ICoordinateSystemTransform
    {
        /// <summary>
        /// These shared defaults are read by the field initialisers whenever an instance is
        /// created, so changing them affects only instances created afterwards.
        /// </summary>
        public static string NOTDEFINED = "None";
        public static int UNKNOWNCODE = -1;
        public static string WORLD = "World";

        private string _name;

        private object _custom;

        private string _id = NOTDEFINED;

        private int _code = UNKNOWNCODE;

        private int _epsgCode = UNKNOWNCODE;

        private string _wkt = NOTDEFINED;

        private string _description = NOTDEFINED;

        private string _alias = NOTDEFINED;

        private string _areaOfUse = WORLD;

        private static int _unknownCode = UNKNOWNCODE;

        //2D transformation support
        private int _fromCode = CoordinateSystem.GetWgs84().Code;

        /// <summary>
        /// Both ends start at the WGS84 code, so a transform built without from/to codes reads as
        /// WGS84 to WGS84.
        /// </summary>
        private int _toCode = CoordinateSystem.GetWgs84().Code;

        private string _fromId = NOTDEFINED;

        private string _toId = NOTDEFINED;

        private CoordinateSystemAuthorityType _coordinateSystemAuthorityType
            = CoordinateSystemAuthorityType.ESRI;

        public CoordinateSystemTransform()
        {
        }

        /// <summary>
        /// Each single-value constructor fills only that value; the WGS84 from/to codes and the
        /// "None" from/to ids remain.
        /// </summary>
        public CoordinateSystemTransform(int code)
        {
            _code = code;
        }

        public CoordinateSystemTransform(int code, int fromCode, int toCode)
        {
            _code = code;
            _fromCode = fromCode;
            _toCode = toCode;
        }

        public CoordinateSystemTransform(string id)
        {
            _id = id;
        }

        public CoordinateSystemTransform(string id, string fromId, string toId)
        {
            _id = id;
            _fromId = fromId;
            _toId = toId;
        }

        /// <summary>
        /// Create a CoordinateSystemTransform from a mappedId
        /// mainly used to build transformations from Syscode2Transformation mapping
        /// </summary>
        /// <param name="mappedId"></param>
        public CoordinateSystemTransform(CoordinateSystemMappedIdentifier mappedId)
        {
            // The target id is kept as Code when it parses as an Int32. Any other text, including
            // a number too large for Int32 such as 99999999999, is written to the console and
            // stored as Wkt, and Code stays -1.
            IIdentifier target = mappedId.TargetId;
            string i = target.Id;
            try
            {
                int code = Int32.Parse(i);
                _code = code;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                _wkt = i;
            }
        }

        /// <summary>
        /// Id of transformation
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Code transformation i.e 32771
        /// </summary>
        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// EPsg numeric code defines a transform
        /// </summary>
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

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Name, alias, area and authority are left out of this text.
        /// </summary>
        public override string ToString()
        {
            return
                "id='" + Id + "'" +
                " code=" + Code +
                " fromCode=" + FromCode +
                " toCode=" + ToCode +
                " epsgCode=" + EpsgCode +
                " wkt='" + Wkt + "'" +
               " description='" + Description + "'";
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

        public CoordinateSystemAuthorityType CoordinateSystemAuthority
        {
            get { return _coordinateSystemAuthorityType; }
            set { _coordinateSystemAuthorityType = value; }
        }

        public string Area
        {
            get { return _areaOfUse; }
            set { _areaOfUse = value; }
        }

        /// <summary>
        /// Same effect as the EpsgCode setter, but callable only within the assembly.
        /// </summary>
        internal void SetEpsgCode(int code)
        {
            _epsgCode = code;
        }

        /// <summary>
        /// Transformation from code
        /// </summary>
        public int FromCode
        {
            get { return _fromCode; }
            set { _fromCode = value; }
        }

        /// <summary>
        /// Transformation to code
        /// </summary>
        public int ToCode
        {
            get { return _toCode; }
            set { _toCode = value; }
        }

        /// <summary>
        /// Object custom
        /// </summary>
        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }
    }
}
