using System;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// Open or closed line through its points; the extent is that of the points. As with
    /// <see cref="Polygon" />, the coordinate system is WGS84 until the first point brings its own.
    /// </summary>
    public class PolyLine : IPolyLine
    {
        private PointCollection _points = new PointCollection();
        private bool _defaultCrs = true;
        private bool _closed;

        public PolyLine()
        {
            Id = "unknownID";
            Name = "UnknownName";
            Category = "unknownCategory";
            ZLevel = -1;
            _points.Crs = CoordinateSystem.GetWgs84();
        }

        #region points

        /// <summary>
        /// Invalid points are not added, and false is returned for them.
        /// </summary>
        public bool AddPoint(IPoint point)
        {
            if (point == null || !point.IsValid())
            {
                return false;
            }
            if (_defaultCrs && point.Crs != null)
            {
                _points.Crs = point.Crs;
                _defaultCrs = false;
            }
            _points.AddPoint(point);
            return true;
        }

        public void RemovePoint(IPoint point)
        {
            _points.RemovePoint(point);
        }

        public IPointCollection GetPoints()
        {
            return _points;
        }

        public void ClearPoints()
        {
            _points.ClearPoints();
            _closed = false;
        }

        /// <summary>
        /// Closes the line by repeating its first point at the end, unless it already ends there.
        /// </summary>
        public void Close()
        {
            IPoint first = _points.FirstPoint;
            if (first != null && !first.IsEqual(_points.LastPoint))
            {
                _points.AddPoint((IPoint)first.Clone());
            }
            _closed = true;
        }

        public bool IsClosed()
        {
            return _closed;
        }

        public bool HasZ()
        {
            return _points.HasZ();
        }

        public bool HasM()
        {
            return _points.HasM();
        }

        public int GetIndex(IPoint point)
        {
            return _points.GetIndex(point);
        }

        public void Insert(int index, IPoint point)
        {
            _points.Insert(index, point);
        }

        public bool ValidZ { get; set; }

        public override string ToString()
        {
            return "PolyLine id=" + Id + "\n" + _points;
        }

        public object Clone()
        {
            PolyLine line = new PolyLine { Id = Id, Name = Name, Category = Category, ZLevel = ZLevel, ValidZ = ValidZ };
            for (int i = 0; i < _points.Count; i++)
            {
                line.AddPoint(_points.GetPoint(i));
            }
            line.Crs = Crs;
            line._closed = _closed;
            return line;
        }

        #endregion

        #region shape and extent

        public string Id { get; set; }

        public string Name { get; set; }

        public string Category { get; set; }

        public ShapeType ShapeType
        {
            get { return ShapeType.POLYLINE; }
        }

        public ICoordinateSystem Crs
        {
            get { return _points.Crs; }
            set
            {
                _points.Crs = value;
                _defaultCrs = false;
            }
        }

        public int ZLevel { get; set; }

        public IExtent Extent
        {
            get { return _points.Extent; }
        }

        public bool IsValid()
        {
            return _points.IsValid();
        }

        public IExtent ValidExtent
        {
            get { return _points.ValidExtent; }
        }

        public double Minx
        {
            get { return _points.Minx; }
            set { _points.Minx = value; }
        }

        public double Miny
        {
            get { return _points.Miny; }
            set { _points.Miny = value; }
        }

        public double Maxx
        {
            get { return _points.Maxx; }
            set { _points.Maxx = value; }
        }

        public double Maxy
        {
            get { return _points.Maxy; }
            set { _points.Maxy = value; }
        }

        public IPoint LowerLeft
        {
            get { return _points.LowerLeft; }
            set { _points.LowerLeft = value; }
        }

        public IPoint LowerRight
        {
            get { return _points.LowerRight; }
            set { _points.LowerRight = value; }
        }

        public IPoint UpperRight
        {
            get { return _points.UpperRight; }
            set { _points.UpperRight = value; }
        }

        public IPoint UpperLeft
        {
            get { return _points.UpperLeft; }
            set { _points.UpperLeft = value; }
        }

        #endregion
    }
}
