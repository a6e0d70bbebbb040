using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;
using System.Runtime.Serialization;

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// Represents the point object.
    /// </summary>
    [Serializable]
    public class Point : IPoint, IIdentifiedShape, IShape, IIdentifier, ICloneable, ISerializable
    {
        #region private

        /// <summary>
        /// X and Y default to 0, and Crs stays null, when the parameterless constructor is used.
        /// </summary>
        private double _x;
        private double _y;

        private bool _zaware;
        private bool _maware;

        private ShapeType _shapeType = ShapeType.POINT;

        /// <summary>
        /// Negative infinity marks an unset Z or M. GetHashCode relies on this marker for Z.
        /// </summary>
        private double _z = double.NegativeInfinity;
        private double _m = double.NegativeInfinity;

        /// <summary>
        /// Id, category and name are placeholders until they are set, so two transient points can
        /// share the same id.
        /// </summary>
        private string _id = "unknownID"; // For a transient point, there is no id but a shape needs an id
        private string _category = "unknownCategory";
        private ICoordinateSystem _crs = null;
        /// <summary>
        /// Kept apart from HasZ; setting Z does not change it, and Clone and serialization do not
        /// carry it.
        /// </summary>
        private bool _validZ = false;

        /// <summary>
        /// Gets or sets a value indicating whether the Z value is valid.
        /// </summary>
        /// <value><c>True</c> if Z is valid; otherwise, <c>false</c>.</value>
        public bool ValidZ
        {
            get
            {
                return _validZ;
            }
            set
            {
                _validZ = value;
            }
        }
        private Unit _zUnit = Unit.UNKNOWN;

        /// <summary>
        /// Gets or sets the unit of the z value.
        /// </summary>
        public Unit ZUnit
        {
            get
            {
                return _zUnit;
            }
            set
            {
                _zUnit = value;
            }
        }

        private PointType _type = PointType.UNKNOWN;
        private string _name = "UnknownName";
        /// <summary>
        /// -1 is the default level. The value is not serialized.
        /// </summary>
        private int _zLevel = -1;

        #endregion

        #region public

        /// <summary>
        /// Initializes a new instance of <see cref="Point" /> class.
        /// </summary>
        public Point()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Point" /> class with the specified <paramref name="x" /> and
        /// <paramref name="y" /> coordinate. The default coordinate system is <see cref="CoordinateSystem.GetWgs84()" />.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public Point(double x, double y)
        {
            _x = x;
            _y = y;

            // With only x and y given, the point is placed in WGS84.
            setDefaultCrs();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Point" /> class with the specified <paramref name="x" /> and
        /// <paramref name="y" /> coordinate and <paramref name="crs" />.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="crs">The crs.</param>
        public Point(double x, double y, ICoordinateSystem crs)
        {
            _x = x;
            _y = y;
            // Z is set to 0 without calling ZAware, so HasZ stays false and the shape type stays
            // POINT.
            _z = 0;
            _crs = crs;

            // A null crs falls back to WGS84, so Crs is non-null after this constructor.
            if (crs == null)
            {
                setDefaultCrs();
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Point" /> class with the specified <paramref name="x" />, <paramref name="y" />, and <paramref name="z" /> coordinate.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        public Point(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
            // Giving a Z makes the point a POINT3D.
            ZAware();
            setDefaultCrs();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Point" /> class with the specified <paramref name="x" />, <paramref name="y" />, <paramref name="z" /> coordinate, and <paramref name="crs" />.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="crs">The crs.</param>
        public Point(double x, double y, double z, ICoordinateSystem crs)
        {
            _x = x;
            _y = y;
            _z = z;
            ZAware();
            _crs = crs;

            if (crs == null)
            {
                setDefaultCrs();
            }
        }


        #region IShape Members

        private void setDefaultCrs()
        {
            _crs = CoordinateSystem.GetWgs84();
        }


        /// <summary>
        /// Determines whether current coordinates are equal to specified point coordinates.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns>True if the x, y and z coordinate values are equal to.</returns>
        public bool IsEqual(IPoint p)
        {
            // Z is compared only when this point has Z, so a 2D point equals a 3D point with the
            // same X and Y. The reverse call can differ.
            bool isEqual = true;
            // Exact floating-point comparison with no tolerance. NaN never matches, so a point
            // with NaN coordinates is never equal.
            if (X != p.X)
            {
                isEqual = false;
            }
            else if (Y != p.Y)
            {
                isEqual = false;
            }
            else if (HasZ() && Z != p.Z)
            {
                isEqual = false;
            }
            return isEqual;
        }

        /// <summary>
        /// Gets or sets x coordinate.
        /// </summary>				
        public double X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        /// <summary>
        /// Gets or sets y coordinate.
        /// </summary>						
        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        /// <summary>
        /// Gets or sets z coordinate. Setting z makes the point z aware.
        /// </summary>				
        public double Z
        {
            get
            {
                return _z;
            }
            set
            {
                _z = value;
                // Any write to Z, even writing negative infinity back, switches the shape type to
                // POINT3D.
                ZAware();
            }
        }

        /// <summary>
        /// Makes the shape Z aware (setting z 'true').
        /// </summary>				
        public void ZAware()
        {
            _zaware = true;
            // There is no matching call that turns Z awareness off or goes back to POINT.
            _shapeType = ShapeType.POINT3D;
        }

        /// <summary>
        /// Makes the shape M aware (setting m 'true').
        /// </summary>
        public void MAware()
        {
            _maware = true;
        }

        /// <summary>
        /// Gets or sets m value.
        /// </summary>				
        public double M
        {
            get
            {
                return _m;
            }
            set
            {
                _m = value;
                // Any write to M makes the point M aware.
                _maware = true;
            }
        }

        /// <summary>
        /// Determines if the shape has z value.
        /// </summary>		        
        /// <returns><c>True</c> if the z value exists; otherwise, <c>false</c>.</returns>
        public bool HasZ()
        {
            return _zaware;
        }

        /// <summary>
        /// Determines if the shape has m value.
        /// </summary>		
        /// <returns><c>True</c> if the m value exists; otherwise, <c>false</c>.</returns>
        public bool HasM()
        {
            return _maware;
        }

        /// <summary>
        /// Determines if the shape is 2.5D or measure aware. The shape type is set to 'POINT' for 2D point and 'POINT3D' for 3D point.
        /// </summary>

        public ShapeType ShapeType
        {
            get
            {
                return _shapeType;
            }
            internal set { _shapeType = value;}
        }



        /// <summary>
        /// Gets or sets the coordinate system.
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

        /// <summary>
        /// Determines whether the point is valid. The default check is for double.IsNaN, double.MaxValue, and double.MinValue but further checks may be added depending on the context, for example for a geodetic points, the longitude range should be (-180,180).
        /// </summary>		
        /// <returns><c>True</c> if the x and y coordinate values are valid.</returns>
        public bool IsValid()
        {
            bool isValid = true;
            // Only NaN and the exact Double extremes are rejected here; infinities pass this first
            // check.
            if (Double.IsNaN(_x) || Double.IsNaN(_y))
            {
                isValid = false;
            }
            else if (_x == Double.MaxValue || _y == Double.MaxValue)
            {
                isValid = false;
            }
            else if (_x == Double.MinValue || _y == Double.MinValue)
            {
                isValid = false;
            }

            // The range check runs only for a geodetic coordinate system. Bounds are inclusive, so
            // for example x = 180 and y = -90 are valid.
            if (_crs != null && _crs.IsGeodetic())
            {
                if (_x < -180 || _x > 180)
                {
                    isValid = false;
                }
                if (_y < -90 || _y > 90)
                {
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// The shape identifier. For example, the shape identifier can be a URN that
        /// may resolve to the shape definition.
        /// <para>urn:x-ogp:data:well_180932081091</para>
        /// </summary>
        public string Id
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

        /// <summary>
        /// Gets or sets the name of the shape.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets or sets the category of this shape. A category contains a list of control points or a shape definition.
        /// <para>urn:x-ogp:data_set:well</para>
        /// </summary>
        public string Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        /// <summary>
        /// Gets or set type of the point.
        /// </summary>
        public PointType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        #endregion
        #endregion

        #region Equality

        /// <summary>
        /// Z is always compared, unlike in IsEqual, so a point with unset Z (negative infinity) and
        /// one with Z = 0 are not equal.
        /// </summary>
        private bool Same(Point point)
        {
            // Only coordinates count; id, crs, M and the other properties are ignored.
            if (_x != point.X) { return false; };
            if (_y != point.Y) { return false; };
            if (_z != point.Z) { return false; };
            return true;

        }

        /// <summary>
        /// Equalses the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            Point pointObj = obj as Point;
            if (pointObj == null) { return false; }
            else
            {
                return Same(pointObj);
            }
        }


        /// <summary>
        /// Equalses the specified p.
        /// </summary>
        /// <param name="p">The p.</param>
        public bool Equals(Point p)
        {
            if (p == null) { return false; }
            else
            {
                return Same(p);
            }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>		
        /// <returns>Return the hash code.</returns>
        public override int GetHashCode()
        {
            int hash = _x.GetHashCode() ^ _y.GetHashCode();
            // Z is skipped only while it holds the unset marker. Points equal under Same have the
            // same Z, so they still get the same hash.
            if (_z != double.NegativeInfinity)
            {
                hash = _x.GetHashCode() ^ _y.GetHashCode() ^ _z.GetHashCode();
            }
            return hash;

        }
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>        
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return "Point id=" + _id + " x=" + _x + " y=" + _y + " z=" + _z + " crs=" + _crs;
        }
        #endregion

        #region clone
        /// <summary>
        /// Creates a shallow copy.
        /// </summary>
        /// <returns>A new object that is a shallow copy of this instance.</returns>
        public object Clone()
        {
            // The Z and M setters turn on Z and M awareness, so the flags and shape type are
            // copied from the source afterwards.
            Point p = new Point()
            {
                Category = Category,
                Crs = Crs,
                Id = Id,
                M = M,
                ShapeType = ShapeType,
                X = X,
                Y = Y,
                Z = Z,
                Type = Type,
                ZLevel = ZLevel,
                ZUnit = ZUnit,
                Name = Name
            };
            p._zaware = _zaware;
            p._maware = _maware;
            p._shapeType = _shapeType;

            return p;
        }

        #endregion



        #region ISerializable Members

        // Special serialization constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Point" /> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected Point(SerializationInfo info, StreamingContext context)
        {
            // Values are gathered into a map first, so missing names can be skipped rather than
            // making the lookups throw.
            var dataMap = new Dictionary<string, Object>();

            // Field initializers still run for this constructor, so values that are not serialized
            // (name, type, ZLevel, ZUnit, ValidZ) take their declared defaults.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                dataMap.Add(enumerator.Name, enumerator.Value);
            }

            object currentO;

            if (dataMap.TryGetValue("Id", out currentO))
            {
                _id = currentO as String;
            }

            if (dataMap.TryGetValue("Category", out currentO))
            {
                _category = currentO as String;
            }

            // Data written without a crs, which happens when the crs was null, comes back as WGS84
            // rather than null.
            String tmpCrsId = CoordinateSystem.NOTDEFINED;

            if (dataMap.TryGetValue("Crs", out currentO))
            {
                tmpCrsId = currentO as String;
            }
            if (tmpCrsId == CoordinateSystem.NOTDEFINED)
            {
                _crs = CoordinateSystem.GetWgs84();
            }
            else
            {
                // Only the id is restored; a new coordinate system is built from it.
                _crs = new CoordinateSystem(tmpCrsId);
            }

            if (dataMap.TryGetValue("X", out currentO))
            {
                // These unboxing casts need the stored value to be exactly a double or bool, or
                // they throw.
                _x = (double)currentO;
            }
            if (dataMap.TryGetValue("Y", out currentO))
            {
                _y = (double)currentO;
            }
            if (dataMap.TryGetValue("Z", out currentO))
            {
                _z = (double)currentO;
            }
            if (dataMap.TryGetValue("M", out currentO))
            {
                _m = (double)currentO;
            }
            if (dataMap.TryGetValue("MAware", out currentO))
            {
                _maware = (bool)currentO;
            }
            // ZAware comes from the stored flag and is not derived from Z, so an unset Z
            // round-trips as not aware.
            if (dataMap.TryGetValue("ZAware", out currentO))
            {
                _zaware = (bool)currentO;
            }

            // Missing shape type data defaults to POINT.
            String tmp = "POINT";
            if (dataMap.TryGetValue("ShapeType", out currentO))
            {
                tmp = currentO as String;
            }

            // Parsing is by enum name and throws on a name ShapeType does not define.
            _shapeType = (ShapeType)Enum.Parse(typeof(ShapeType), tmp);
        }

        /// <summary>
        /// Populates the <see cref="SerializationInfo" /> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext" />) for this serialization.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // us the AddValue method to specify serialized values.

            info.AddValue("Id", _id);

            // Written by name, so the serialization constructor can read the values back in any
            // order.
            info.AddValue("Category", _category);
            // The Crs entry is left out for a null crs; on reading, a missing entry becomes WGS84.
            if (_crs != null)
            {
                info.AddValue("Crs", _crs.Id);
            }

            info.AddValue("X", _x);
            info.AddValue("Y", _y);
            info.AddValue("Z", _z);

            info.AddValue("ZAware", _zaware);
            info.AddValue("MAware", _maware);

            info.AddValue("M", _m);

            // Stored by name so the serialization constructor can parse it back with Enum.Parse.
            info.AddValue("ShapeType", _shapeType.ToString());
        }

        #endregion

        /// <summary>
        /// Gets or sets the z level.
        /// </summary>
        /// <value>The z level.</value>
        public int ZLevel
        {
            get
            {
                return _zLevel;
            }
            set
            {
                _zLevel = value;
            }
        }
    }
}
