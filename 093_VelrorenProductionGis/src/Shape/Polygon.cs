/*
 * Models a polygon as an outer ring of points plus a list of inner rings, and keeps a bounding
 * extent in step with the outer ring. Points enter through AddPoint, which skips invalid points.
 * The first accepted point sets Z/M awareness, and also the CRS while the default is still in
 * place. Each added point widens the min/max bounds, and the Extent object is rebuilt from them.
 * RemovePoint recomputes the bounds from the remaining points. Clone replays points through
 * AddPoint, so the copy's extent is built the same way.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Shape
{
    public class Polygon : IPolygon
    {
    	/// <summary>
    	/// Starting bounds: min at +infinity and max at -infinity, so the first point replaces all
    	/// four. For example, adding (2, 5) to an empty polygon gives minx = maxx = 2 and miny =
    	/// maxy = 5.
    	/// </summary>
    	public static double MINDEFAULT = double.PositiveInfinity;
    	public static double MAXDEFAULT = double.NegativeInfinity;
        private Data.ICoordinateSystem _crs;
        /// <summary>
        /// True while _crs is the WGS84 fallback from setDefaultCrs; the first point added then
        /// replaces that CRS and clears this flag.
        /// </summary>
        private bool defaultCrs;
        Velroren.Production.Gis.Data.ShapeType _shapeType = Velroren.Production.Gis.Data.ShapeType.POLYGON;
        IPointCollection _points = new PointCollection();
        List<IPointCollection> _innerPointCollections = new List<IPointCollection>();
        private bool _zaware = false;
        private bool _maware = false;
        private double _maxx = MAXDEFAULT;
        private double _minx = MINDEFAULT;
        private double _maxy = MAXDEFAULT;
        private double _miny = MINDEFAULT;
        private string _Id = "unknownID";
        private string _category = "unknownCategory";
        private IExtent _extent = new Extent();
        private string _name = "UnknownName";
        private bool _convexHull = false;
        private bool _validZ = false;
        private int _zLevel = -1; // default to no zLevel

        public Polygon()
        {
            setDefaultCrs();
        }

        /// <summary>
        /// Builds a closed five-point ring from the corners, in the order lower-left, lower-right,
        /// upper-right, upper-left and back to lower-left. This constructor does not call
        /// setDefaultCrs, so the CRS is taken from the lower-left point. A null extent leaves the
        /// polygon empty with a null CRS.
        /// </summary>
        public Polygon (IExtent extent)
        {
            if (extent != null)
            {
                IPoint point = extent.LowerLeft;
                AddPoint(point);
                point = extent.LowerRight;
                AddPoint(point);
                point = extent.UpperRight;
                AddPoint(point);
                point = extent.UpperLeft;
                AddPoint(point);
                point = extent.LowerLeft;
                AddPoint(point);
                _crs = point.Crs;
            }
         }

        /// <summary>
        /// A null CRS falls back to WGS84 and is marked as the default, so the first point may
        /// replace it; a CRS that is given is kept.
        /// </summary>
        public Polygon(Data.CoordinateSystem crs)
        {
            _crs = crs;
            if (crs == null)
            {
                setDefaultCrs();
            }
        }

        private void setDefaultCrs()
        {
            _crs = Data.CoordinateSystem.GetWgs84();
            defaultCrs = true;
        }

        /// <summary>
        /// The first accepted point updates the CRS before UpdateExtent runs, so the rebuilt extent
        /// carries the point's CRS. For example, adding (2, 5) and then (-1, 3) gives minx -1, maxx
        /// 2, miny 3 and maxy 5.
        /// </summary>
        public void AddPoint(IPoint p)
        {
            if (!p.IsValid())
            {
                return;
            }
            _points.AddPoint(p);
            if (_points.Count == 1)
            {
                if (defaultCrs)
                {
                    _crs = p.Crs;
                    defaultCrs = false;
                }
                _zaware = p.HasZ();
                _maware = p.HasM();
            }
            UpdateExtent(p.X, p.Y, p.Z);
        }

        /// <summary>
        /// Returns the live list, so changes made through it change this polygon.
        /// </summary>
        public List<IPointCollection> GetDonutPointCollections()
        {
            return _innerPointCollections;
        }

        /// <summary>
        /// Inner rings are cut out of the outer ring, so they leave the extent as it is.
        /// </summary>
        public void AddDonutPointCollection(IPointCollection pointCollection)
        {
            _innerPointCollections.Add(pointCollection);
        }

        public void RemoveDonutPointCollection(IPointCollection pointCollection)
        {
            _innerPointCollections.Remove(pointCollection);
        }

        public IExtent Extent
        {
            get { return _extent; }
        }

        /// <summary>
        /// Merges another extent into the bounds, only ever widening them; a null extent leaves
        /// everything unchanged.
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
                setExtent();
            }
        }

        /// <summary>
        /// Each coordinate is tested against both its min and its max, with no else, so a single
        /// point sets both ends. z is accepted but does not affect the bounds.
        /// </summary>
        private void UpdateExtent(double x, double y, double z)
        {
            if (x > _maxx)
            {
                _maxx = x;
            }
            if (x < _minx)
            {
                _minx = x;
            }
            if (y > _maxy)
            {
                _maxy = y;
            }
            if (y < _miny)
            {
                _miny = y;
            }
            setExtent();
        }

        /// <summary>
        /// Resets the bounds to the infinite defaults, then folds in every remaining point; with no
        /// points left, the bounds stay infinite.
        /// </summary>
        private void UpdateExtent()
        {
            ResetExtent();
            _points.Reset();
            foreach (IPoint p in _points)
            {
                UpdateExtent(p.X, p.Y, p.Z);
            }
        }

        private void ResetExtent()
        {
            _maxx = MAXDEFAULT;
            _minx = MINDEFAULT;
            _maxy = MAXDEFAULT;
            _miny = MINDEFAULT;
            setExtent();
        }

        /// <summary>
        /// Uses the _crs in place at the time of the call, so a later change to Crs reaches the
        /// extent only on the next bounds update.
        /// </summary>
        private void setExtent()
        {
            _extent = new Extent(_crs, _minx, _miny, _maxx, _maxy);
        }

        public Data.ShapeType ShapeType
        {
            get { return _shapeType; }
            internal set { _shapeType = value; }
        }

        public Data.ICoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        /// <summary>
        /// Validity rests entirely on the extent; a null extent counts as invalid.
        /// </summary>
        public bool IsValid()
        {
            bool valid = true;
            IExtent extent = Extent;
            if (extent == null)
            {
                valid = false;
            }
            else
            {
                valid = extent.IsValid();
            }

            return valid;
        }

        /// <summary>
        /// When the extent fails IsValid, this returns the result of
        /// GeneralMapUtilities.AdjustExtent instead; the _extent field is not reassigned.
        /// </summary>
        public IExtent ValidExtent
        {
            get
            {
                if (IsValid() == true)
                {
                    return Extent;
                }
                else
                {
                    return Velroren.Production.Gis.Utilities.GeneralMapUtilities.AdjustExtent(Extent);
                }
            }
        }
        #region IShape Members

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public override string ToString()
        {
            string s = "Polygon id=" + Id + "\n";
            s += _points.ToString();
            return s;
        }

        #endregion

        #region IExtent Members
        /// <summary>
        /// These setters change only the stored bound; Extent is not rebuilt until the next point
        /// is added or removed.
        /// </summary>
        public double Minx
        {
            get { return _minx; }
            set { _minx = value; }
        }

        public double Miny
        {
            get { return _miny; }
            set { _miny = value; }
        }

        public double Maxx
        {
            get { return _maxx; }
            set { _maxx = value; }
        }

        public double Maxy
        {
            get { return _maxy; }
            set { _maxy = value; }
        }
        /// <summary>
        /// The corner accessors act on the current Extent object. That object is replaced on the
        /// next bounds change, so a corner set here does not last beyond it.
        /// </summary>
        public IPoint LowerLeft
        {
            get { return _extent.LowerLeft; }
            set { _extent.LowerLeft = value; }
        }

        public IPoint LowerRight
        {
            get { return _extent.LowerRight; }
            set { _extent.LowerRight = value; }
        }

        public IPoint UpperRight
        {
            get { return _extent.UpperRight;}
            set { _extent.UpperRight = value; }
        }
        public IPoint UpperLeft
        {
            get { return _extent.UpperLeft; }
            set { _extent.UpperLeft = value; }
        }

        public bool ConvexHull
        {
            get {return _convexHull;}
            set { _convexHull = value; }
        }
        #endregion



        #region IPolygon Members


        /// <summary>
        /// The extent is recomputed from the remaining points.
        /// </summary>
        public void RemovePoint(IPoint point)
        {
            _points.RemovePoint(point);
            UpdateExtent();
        }

        public IPointCollection GetPoints()
        {
            return _points;
        }

        public bool HasZ()
        {
            return _zaware;
        }

        public bool HasM()
        {
            return _maware;
        }

        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies the descriptive fields, CRS and default-CRS flag first, then replays each outer
        /// point through AddPoint, which rebuilds the bounds and Z/M flags. When defaultCrs is
        /// true, the first replayed point sets the copy's CRS. The copy gets a new inner-ring list
        /// that holds the same ring objects, so editing a ring affects both polygons.
        /// </summary>
        public object Clone()
        {
            Polygon polygon = new Polygon() ;
            polygon.Category = this.Category;
            polygon.Crs = this.Crs;
            polygon.defaultCrs = this.defaultCrs;
            polygon.Id = this.Id;
            polygon.Name = this.Name;
            polygon.ZLevel = this.ZLevel;
            polygon.ShapeType = this.ShapeType;
            polygon.ConvexHull = this.ConvexHull;
            polygon.ValidZ = this.ValidZ;
            polygon._innerPointCollections.AddRange(this._innerPointCollections);
            _points.Reset();
            foreach (IPoint star in _points)
            {
                Point thePoint = star as Point;
                polygon.AddPoint(thePoint);
            }
            return polygon;
        }

        #endregion

        #region IClear Members

        /// <summary>
        /// Empties the outer ring and resets the Z/M flags and the bounds to their infinite
        /// defaults. Inner rings, CRS, id, name and category are kept. The new Extent is built
        /// without the CRS.
        /// </summary>
        public void ClearPoints()
        {
            _points.ClearPoints();
            _extent = new Extent();
            _zaware = false;
            _maware = false;
            _maxx = MAXDEFAULT;
            _minx = MINDEFAULT;
            _maxy = MAXDEFAULT;
            _miny = MINDEFAULT;
        }

        #endregion

        #region IPolygon Members


        public bool ValidZ
        {
            get { return _validZ; }
            set { _validZ = value; }
        }


        #endregion
    }

}
