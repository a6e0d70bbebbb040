using System;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// This class defines a arc which can be drawn on the map. An arc has 2 end points, an angle range start angle and a radius defining the arc.
    /// </summary>
    /// <remarks>Version 1.3.3</remarks>
    /// 
    public class Arc : IArc
    {
        #region IShape Members

        /// <summary>
        /// Start values for the running bounds. Any first point is below +infinity and above
        /// -infinity, so it sets both min and max.
        /// </summary>
        public static double MINDEFAULT = double.PositiveInfinity;
        public static double MAXDEFAULT = double.NegativeInfinity;

        private ArcType _arcType;
        private ShapeType _shapeType = ShapeType.ARC;
        private string _Id = "unknownID";
        private string _category = "unknownCategory";
        private string _name = "UnknownName";
        /// <summary>
        /// Starts as an empty extent; ValidExtent supplies an adjusted one while this one is not
        /// valid.
        /// </summary>
        private Extent _extent = new Extent();
        private double _maxx = MAXDEFAULT;
        private double _minx = MINDEFAULT;
        private double _maxy = MAXDEFAULT;
        private double _miny = MINDEFAULT;
        private ICoordinateSystem _crs;
        private int _zLevel = -1;

        #endregion


        private Point _point1;
        private Point _point2;
        private double _radius;
        private double _startAngle;
        private double _sweepAngle;

        #region IArc Members

        /// <summary>
        /// Gets or sets the point1.
        /// </summary>
        /// <value>The point1.</value>
        /// <remarks>Version 1.3.3</remarks>
        public Point Point1
        {
            get { return _point1; }
            set { _point1 = value; }
        }
        /// <summary>
        /// Gets or sets the point2.
        /// </summary>
        /// <value>The point2.</value>
        /// <remarks>Version 1.3.3</remarks>
        public Point Point2
        {
            get { return _point2; }
            set { _point2 = value; }
        }
        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        /// <value>The radius.</value>
        /// <remarks>Version 1.3.3</remarks>
        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
        /// <summary>
        /// Gets or sets the start angle.
        /// </summary>
        /// <value>The start angle.</value>
        /// <remarks>Version 1.3.3</remarks>
        public double StartAngle
        {
            get { return _startAngle; }
            set { _startAngle = value; }
        }
        /// <summary>
        /// Gets or sets the sweep angle.
        /// </summary>
        /// <value>The sweep angle.</value>
        /// <remarks>Version 1.3.3</remarks>
        public double SweepAngle
        {
            get { return _sweepAngle; }
            set { _sweepAngle = value; }
        }

        #endregion
        public Arc()
        {
        }

        /// <summary>
        /// Instantiates a new instance of this class
        /// </summary>
        /// <param name="point1">The start point of the line.</param>
        /// <param name="point2">The end point of the line.</param>
        /// <param name="radius">The radius of the arc.</param>
        /// <param name="startAngle">Start angle of the arc.</param>
        /// <param name="sweepAngle">Sweep angle of the arc.</param>
        /// <remarks>Version 1.3.3</remarks>
        public Arc(Point point1, Point point2, double radius, double startAngle, double sweepAngle)
        {
            _point1 = point1;
            _point2 = point2;
            _radius = radius;
            _startAngle = startAngle;
            _sweepAngle = sweepAngle;
        }

        #region IArc Members


        /// <summary>
        /// Gets or sets the type of the arc.
        /// </summary>
        /// <value>The type of the arc.</value>
        /// <remarks>Version 1.3.3</remarks>
        public ArcType ArcType
        {
            get
            {
                return this._arcType;
            }
            set
            {
                this._arcType = value;
            }
        }

        #endregion

        #region IShape Members

        public IExtent Extent
        {
            get { return _extent; }
        }

        /// <summary>
        /// Widens the running bounds to include (x, y) and rebuilds the extent; z is ignored. After
        /// points (2, 5) and (4, 1), the extent is x 2..4 and y 1..5.
        /// </summary>
        private void UpdateExtent(double x, double y, double z)
        {
            if (x > _maxx)
                _maxx = x;
            if (x < _minx)
                _minx = x;
            if (y > _maxy)
                _maxy = y;
            if (y < _miny)
                _miny = y;

            setExtent();
        }
        /// <summary>
        /// This method either returns exactly what the Extent property does if the extent is valid or it returns a version of the extent which is valid.
        /// </summary>
        /// <value>A valid extent</value>
        /// <remarks>Version 1.3.3</remarks>
        public IExtent ValidExtent
        {
            get
            {
                if (IsValid())
                    return Extent;
                else
                    return GeneralMapUtilities.AdjustExtent(Extent);
            }
        }

        private void setExtent()
        {
            // A new Extent is built each time, using the coordinate system current at that moment.
            _extent = new Extent(_crs, _minx, _miny, _maxx, _maxy);
        }

        public ShapeType ShapeType
        {
            get { return _shapeType; }
            // The setter is internal, so outside this assembly an arc reports the type set here,
            // ARC by default.
            internal set { _shapeType = value; }
        }

        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        /// <summary>
        /// A null extent counts as invalid; otherwise the extent's own check decides.
        /// </summary>
        public bool IsValid()
        {
            bool ret = true;
            IExtent ext = this.Extent;
            if (ext == null)
                ret = false;
            else
                ret = ext.IsValid();

            return ret;
        }

        #endregion

        #region IIdentifier Members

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

        #endregion

        #region IShape Members

        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Point1 and Point2 are cloned, so the copy does not share points with this arc. Both
            // must be non-null, or Clone throws. The internal ShapeType setter is reachable here
            // because this code is inside the class.
            Arc arc = new Arc()
            {
                Category = Category,
                Crs = Crs,
                Id = Id,
                Name = Name,
                ZLevel = ZLevel,
                Point1 = (Point1.Clone()) as Point,
                Point2 = (Point2.Clone()) as Point,
                ShapeType = ShapeType,
                Radius = Radius,
                StartAngle = StartAngle,
                SweepAngle = SweepAngle,
                ArcType = ArcType
            };
            return arc;
        }

        #endregion
    }
}
