using System.Collections.Generic;

using Velroren.Production.Engineering.GISNetwork.Shape;

namespace Velroren.Production.Engineering.GISNetwork.Data
{
    /// <summary>
    /// Defines a coordinate system.
    /// </summary>
    public class CoordinateSystem : ICoordinateSystem
    {
        private static readonly CoordinateSystem wgs84 = new CoordinateSystem(WGS84);
        private static readonly CoordinateSystem webMercator = new CoordinateSystem(WEBMERCATOR);

        /// <summary>
        /// Any type of geographic coordinate system.
        /// </summary>
        public static readonly ICollection<int> SupportedGeographicWKIDs = new int[] { WGS84 };

        /// <summary>
        /// Any type of projected coordinate system.
        /// </summary>
        public static readonly ICollection<int> SupportedProjectedWKIDs = new int[] { 3857, 102100 };

        private static readonly IExtent extent = new Extent(wgs84, -180, -85.06, 180, 85.06);

        /// <summary>
        /// Not defined name.
        /// </summary>
        public const string NOTDEFINED = "None";

        /// <summary>
        /// Unknown code.
        /// </summary>
        public const int UNKNOWNCODE = -1;

        /// <summary>
        /// Web Mercator WKID.
        /// </summary>
        public const int WEBMERCATOR = 102100;

        /// <summary>
        /// WGS84 WKID.
        /// </summary>
        public const int WGS84 = 4326;

        private object _custom;
        private int _code = UNKNOWNCODE;
        private string _description = string.Empty;
        private string _id = string.Empty;
        private string _name;
        private string _wkt = string.Empty;

        /// <summary>
        /// Instantiates a new <see cref="CoordinateSystem"/> with <see cref="UNKNOWNCODE">unknown</see> <see cref="Code"/> and none <see cref="Wkt">definition</see>.
        /// </summary>
        public CoordinateSystem()
            : this(UNKNOWNCODE, string.Empty)
        {
        }

        /// <summary>
        /// Instantiates a new <see cref="CoordinateSystem"/> for <see cref="Code"/> with none <see cref="Wkt">definition</see>.
        /// </summary>
        /// <param name="code">EPSG code number.</param>
        public CoordinateSystem(int code)
            : this(code, string.Empty)
        {
        }

        /// <summary>
        /// Instantiates a new <see cref="CoordinateSystem"/> for provided <see cref="Code"/> and WKT definition.
        /// </summary>
        /// <param name="code">EPSG code number.</param>
        /// <param name="wkt">Well-Known Text definition.</param>
        public CoordinateSystem(int code, string wkt)
        {
            this._code = code;
            if (code <= 0)
            {
                this._code = UNKNOWNCODE;
            }

            if (!string.IsNullOrEmpty(wkt))
            {
                this._wkt = wkt;
            }
        }

        /// <summary>
        /// Instantiates a new <see cref="CoordinateSystem"/> by specifying its ID.
        /// </summary>
        /// <param name="id">Coordinate system ID.</param>
        public CoordinateSystem(string id)
        {
            this._id = id;
        }

        /// <inheritdoc />
        public int Code
        {
            get
            {
                return this._code;
            }

            set
            {
                this._code = value;
            }
        }

        /// <inheritdoc />
        public object Custom
        {
            get
            {
                return this._custom;
            }

            set
            {
                this._custom = value;
            }
        }

        /// <inheritdoc />
        public string Description
        {
            get
            {
                return this._description;
            }

            set
            {
                this._description = value;
            }
        }

        /// <inheritdoc />
        public string Id
        {
            get
            {
                return this._id;
            }

            set
            {
                this._id = value;
            }
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }

        /// <inheritdoc />
        public string Wkt
        {
            get
            {
                return this._wkt;
            }

            set
            {
                this._wkt = value;
            }
        }

        /// <summary>
        /// Checks whether two <see cref="ICoordinateSystem"/> are equal or not by looking at their Codes and their WKT representation.
        /// </summary>
        /// <param name="crs1">Fist Coordinate system.</param>
        /// <param name="crs2">Second Coordinate system.</param>
        /// <returns>True if the two are equal / the same.</returns>
        public static bool AreEqual(ICoordinateSystem crs1, ICoordinateSystem crs2)
        {
            if (crs1 == null)
            {
                return crs2 == null;
            }

            if (crs2 == null)
            {
                return false;
            }

            if (crs1.Code == crs2.Code && (crs1.Code != UNKNOWNCODE || crs1.Wkt == crs2.Wkt))
            {
                return true;
            }

            if (crs1.Wkt != string.Empty && crs2.Wkt != string.Empty && crs1.Wkt == crs2.Wkt)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Return the coordinate system unknown.
        /// </summary>
        public static CoordinateSystem GetUnknown()
        {
            return new CoordinateSystem(UNKNOWNCODE);
        }

        /// <summary>
        /// Return the coordinate system web mercator.
        /// </summary>
        public static CoordinateSystem GetWebMercator()
        {
            return CoordinateSystem.webMercator;
        }

        /// <summary>
        /// Return the web mercator extent in decimal degrees.
        /// </summary>
        public static IExtent GetWebMercatorExtentInDegrees()
        {
            return extent;
        }

        /// <summary>
        /// Return the coordinate system wgs84.
        /// </summary>
        public static CoordinateSystem GetWgs84()
        {
            return CoordinateSystem.wgs84;
        }

        /// <summary>
        /// Returns true when there is a valid EPSG code.
        /// </summary>
        public bool HasValidCode()
        {
            return this._code > 0;
        }

        /// <summary>
        /// Convert the instance to an ocean CRS identifier.
        /// </summary>
        public string ToOceanCrsId()
        {
            string id = null;
            if (this.HasValidCode())
            {
                id = "EPSG:" + this.Code;
            }
            else if (!string.IsNullOrEmpty(this.Wkt))
            {
                id = this.Wkt;
            }

            return id;
        }

        /// <summary>
        /// Indicates whether the system is geodetic.
        /// </summary>
        public bool IsGeodetic()
        {
            return (this.HasValidCode()
                && (this._code == WGS84
                    || (this._code >= 4000 && this._code <= 4999) // geographic
                    || (this._code >= 37000 && this._code <= 37999) // geocentric
                    || (this._code >= 104000 && this._code <= 104999) // altitude
                    || (this._code >= 204000 && this._code <= 204999))); // depth
        }

        /// <summary>
        /// Convert the instance to a readable string.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Id:{0},Code:{1},Wkt:{2},Description:{3}", this.Id, this.Code, this.Wkt, this.Description);
        }
    }
}
