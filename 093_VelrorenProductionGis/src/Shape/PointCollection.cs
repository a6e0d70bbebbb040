using System;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// Ordered list of points that is its own enumerator: a foreach goes on from the current
    /// position, so callers call Reset first. Its extent is the bounding box of its points, built
    /// anew on every change; an empty collection has the inverted infinite bounds of a new
    /// <see cref="Extent" />.
    /// </summary>
    public class PointCollection : IPointCollection
    {
        private List<IPoint> _points = new List<IPoint>();
        private int _position = -1;
        private Extent _extent = new Extent();
        private ICoordinateSystem _crs;

        public PointCollection()
        {
            Id = "unknownID";
            Name = "UnknownName";
            Category = "unknownCategory";
            ZLevel = -1;
        }

        #region points

        public int Count
        {
            get { return _points.Count; }
        }

        public IPoint FirstPoint
        {
            get { return _points.Count > 0 ? _points[0] : null; }
            set { Set(0, value); }
        }

        public IPoint LastPoint
        {
            get { return _points.Count > 0 ? _points[_points.Count - 1] : null; }
            set { Set(_points.Count - 1, value); }
        }

        /// <summary>
        /// The first point added gives the coordinate system when none is set.
        /// </summary>
        public void AddPoint(IPoint point)
        {
            _points.Add(point);
            if (_crs == null && point != null)
            {
                _crs = point.Crs;
            }
            UpdateExtent();
        }

        public void RemovePoint(IPoint point)
        {
            _points.Remove(point);
            UpdateExtent();
        }

        public void ClearPoints()
        {
            _points.Clear();
            _position = -1;
            UpdateExtent();
        }

        public int GetIndex(IPoint point)
        {
            return _points.IndexOf(point);
        }

        public void Insert(int index, IPoint point)
        {
            _points.Insert(index, point);
            UpdateExtent();
        }

        public void Set(int index, IPoint point)
        {
            _points[index] = point;
            UpdateExtent();
        }

        public IPoint GetPoint(int index)
        {
            return _points[index];
        }

        /// <summary>
        /// Z and M count as present when every point has them.
        /// </summary>
        public bool HasZ()
        {
            return _points.Count > 0 && _points.TrueForAll(p => p.HasZ());
        }

        public bool HasM()
        {
            return _points.Count > 0 && _points.TrueForAll(p => p.HasM());
        }

        public bool ValidZ { get; set; }

        public override string ToString()
        {
            string s = "";
            foreach (IPoint p in _points)
            {
                s += "[X=" + p.X + ",Y=" + p.Y + "] ";
            }
            return s;
        }

        #endregion

        #region enumeration

        public IEnumerator GetEnumerator()
        {
            return this;
        }

        public object Current
        {
            get { return _points[_position]; }
        }

        public bool MoveNext()
        {
            if (_position < _points.Count)
            {
                _position++;
            }
            return _position < _points.Count;
        }

        public void Reset()
        {
            _position = -1;
        }

        #endregion

        #region extent

        private void UpdateExtent()
        {
            double minx = double.PositiveInfinity, miny = double.PositiveInfinity;
            double maxx = double.NegativeInfinity, maxy = double.NegativeInfinity;
            foreach (IPoint p in _points)
            {
                if (p != null)
                {
                    minx = Math.Min(minx, p.X);
                    miny = Math.Min(miny, p.Y);
                    maxx = Math.Max(maxx, p.X);
                    maxy = Math.Max(maxy, p.Y);
                }
            }
            _extent = minx <= maxx ? new Extent(_crs, minx, miny, maxx, maxy) : new Extent();
        }

        public IExtent Extent
        {
            get { return _extent; }
        }

        public double Minx
        {
            get { return _extent.Minx; }
            set { _extent.Minx = value; }
        }

        public double Miny
        {
            get { return _extent.Miny; }
            set { _extent.Miny = value; }
        }

        public double Maxx
        {
            get { return _extent.Maxx; }
            set { _extent.Maxx = value; }
        }

        public double Maxy
        {
            get { return _extent.Maxy; }
            set { _extent.Maxy = value; }
        }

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
            get { return _extent.UpperRight; }
            set { _extent.UpperRight = value; }
        }

        public IPoint UpperLeft
        {
            get { return _extent.UpperLeft; }
            set { _extent.UpperLeft = value; }
        }

        public bool IsValid()
        {
            return _extent.IsValid();
        }

        public IExtent ValidExtent
        {
            get { return _extent.ValidExtent; }
        }

        #endregion

        #region identity

        public string Id { get; set; }

        public string Name { get; set; }

        public string Category { get; set; }

        public ShapeType ShapeType
        {
            get { return ShapeType.MULTIPOINT; }
        }

        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set
            {
                _crs = value;
                _extent.Crs = value;
            }
        }

        public int ZLevel { get; set; }

        #endregion
    }
}
