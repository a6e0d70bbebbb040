/*
 * Represents an axis-aligned rectangle twice over: as four bound fields (_minx, _miny, _maxx,
 * _maxy) and as four corner points that setExtent builds from those bounds, all tagged with the
 * extent's coordinate system. Every constructor except the four-point one goes through setExtent
 * after _crs is assigned, so the corners get the right system. The Crs setter later re-tags the
 * corners, while the Minx/Miny/Maxx/Maxy setters change only the bounds. IsValid checks both
 * forms, and the other members compare, combine, test or reshape extents by reading the bounds and
 * returning new Extent instances rather than changing this one.
 */
#region Using Directives

using System;
using System.ComponentModel;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Utilities;

#endregion

namespace Velroren.Production.Gis.Shape
{
    #region Extent

    /// <summary>
    /// Rectangular extent shape with identifier attributes
    /// </summary>
    public class Extent : IIdentifiedExtent
    {
        /// <summary>
        /// Result of the tolerance-based Equals overload, which returns only Yes, Width, Height or
        /// No: Width means the x bounds matched, Height the y bounds. Same shares the underlying
        /// value of Yes, so the two compare equal.
        /// </summary>
        public enum ExtentEqualType
        {
            Width,
            Height,
            Yes,
            No,
            Disjoint,
            Larger,
            // The name the map control uses for Yes.
            Same = Yes
        }
        /// <summary>
        /// Sentinel bounds: an unset minimum is positive infinity and an unset maximum negative
        /// infinity, so a default Extent fails IsValid until all four bounds get real values. These
        /// are writable statics, and IsValid compares against their current values.
        /// </summary>
        public static double MINDEFAULT = double.PositiveInfinity;
        public static double MAXDEFAULT = double.NegativeInfinity;

        /// <summary>
        /// Corner points stay null in a default-constructed extent; setExtent or the four-point
        /// constructor fills them.
        /// </summary>
        IPoint _lowerLeft;
        IPoint _lowerRight;
        IPoint _upperRight;
        IPoint _upperLeft;
        /// <summary>
        /// Defaults to WGS84 unless a constructor or the Crs setter replaces it.
        /// </summary>
        ICoordinateSystem _crs = CoordinateSystem.GetWgs84();
        double _maxx = MAXDEFAULT;
        double _minx = MINDEFAULT;
        double _maxy = MAXDEFAULT;
        double _miny = MINDEFAULT;

        string _Id = "unknownID";
        string _category = "unknownCategory";
        string _name = "inknownName";
        ShapeType _shapeType = ShapeType.EXTENT;
        int _zLevel = -1;

        public Extent()
        {
            
        }

        public Extent(double minx, double miny, double maxx, double maxy) 
        {
            setExtent(minx, miny, maxx, maxy);
        }

        public Extent(ICoordinateSystem crs, double minx, double miny, double maxx, double maxy)
        {
            _crs = crs;
            setExtent(minx, miny, maxx, maxy);
        }

        public Extent(CoordinateSystem crs, double minx, double miny, double maxx, double maxy,
                      bool adjust)
        {
            _crs = crs;
            setExtent(minx, miny, maxx, maxy);
        }

        /// <summary>
        /// Takes the coordinate system from lowerLeft only when it has one, and derives the bounds
        /// only from lowerLeft and upperRight; lowerRight and upperLeft are stored but not checked
        /// against them.
        /// </summary>
        public Extent(Point lowerLeft, Point lowerRight, Point upperRight, Point upperLeft)
        {
            LowerLeft = lowerLeft;
            if (LowerLeft.Crs != null)
            {
                _crs = LowerLeft.Crs;
            }
            LowerRight = lowerRight;
            UpperRight = upperRight;
            UpperLeft = upperLeft;
            _minx = LowerLeft.X;
            _maxx = upperRight.X;
            _miny = LowerLeft.Y;
            _maxy = upperRight.Y;
        }

        /// <summary>
        /// Copies the bounds and coordinate system from any IExtent, building fresh corner points
        /// through setExtent.
        /// </summary>
        public Extent(IExtent extent)
        {           
            _crs = extent.Crs;
            setExtent(extent.Minx, extent.Miny, extent.Maxx, extent.Maxy);
        }

        /// <summary>
        /// Needs _crs assigned first, since each new corner is tagged with its current value.
        /// Example: (0, 0, 10, 5) gives corners (0,0), (10,0), (10,5), (0,5) and the matching four
        /// bounds.
        /// </summary>
        void setExtent(double minx, double miny, double maxx, double maxy) 
        {
            LowerLeft = new Point(minx, miny);
            LowerLeft.Crs = _crs;
            LowerRight = new Point(maxx, miny);
            LowerRight.Crs = _crs;
            UpperRight = new Point(maxx, maxy);
            UpperRight.Crs = _crs;
            UpperLeft = new Point(minx, maxy);
            UpperLeft.Crs = _crs;
            _minx = minx;
            _maxx = maxx;
            _miny = miny;
            _maxy = maxy;
        }

        /// <summary>
        /// Lower Left Point of the Extent.
        /// </summary>
        public IPoint LowerLeft
        {
            get { return _lowerLeft; }
            set { _lowerLeft = value; }
        }

        /// <summary>
        /// Lower Right Point of the Extent.
        /// </summary>
        public IPoint LowerRight
        {
            get { return _lowerRight; }
            set { _lowerRight = value; }
        }
        /// <summary>
        /// Upper Right Point of the Extent.
        /// </summary>
        public IPoint UpperRight
        {
            get { return _upperRight; }
            set { _upperRight = value; }
        }

        /// <summary>
        /// Upper Left Point of the Extent.
        /// </summary>
        public IPoint UpperLeft
        {
            get { return _upperLeft; }
            set { _upperLeft = value; }
        }

        /// <summary>
        /// Extent shape type
        /// </summary>
        public ShapeType ShapeType
        {
            get { return _shapeType; }
        }

        /// <summary>
        /// Extent CoordinateSystem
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
                // Corners are null on a default-constructed extent, so the lower-left point is
                // tested before all four are re-tagged.
                if (LowerLeft!=null)
                {
                    LowerLeft.Crs = _crs;
                    LowerRight.Crs = _crs;
                    UpperRight.Crs = _crs;
                    UpperLeft.Crs = _crs;
                }
            }
        }

        /// <summary>
        /// Is extent valid
        /// </summary>
        public bool IsValid()
        {
            // Returns false as soon as any bound still holds its sentinel value, before the
            // corners are inspected.
            var result = _minx != MINDEFAULT && _maxx != MAXDEFAULT && _miny != MINDEFAULT && _maxy != MAXDEFAULT;
            if (!result)
            {
                return false;
            }

            // Bounds alone are not enough: each corner must also pass GeneralMapUtilities.IsValid,
            // so an extent whose bounds were changed through the property setters is judged partly
            // on the corners it already had.
            result = GeneralMapUtilities.IsValid(LowerLeft) && GeneralMapUtilities.IsValid(LowerRight) &&
                     GeneralMapUtilities.IsValid(UpperRight) && GeneralMapUtilities.IsValid(UpperLeft);

            return result;
        }

        /// <summary>
        /// Return a valid extent
        /// </summary>
        public IExtent ValidExtent
        {
            get
            {
                if (IsValid())
                {
                    return this;
                }
                // An invalid extent is handed to GeneralMapUtilities.AdjustExtent; a valid one is
                // returned as the same instance, not a copy.
                return GeneralMapUtilities.AdjustExtent(this);
            }
        }

        /// <summary>
        /// Get Minx of the Extent.
        /// </summary>
        public double GetMinx()
        {
            return _minx;
        }


        /// <summary>
        /// Get Maxx of the Extent.
        /// </summary>
        public double GetMaxx()
        {
            return _maxx;
        }

        /// <summary>
        /// Get Miny of the Extent.
        /// </summary>
        public double GetMiny()
        {
            return _miny;
        }

        /// <summary>
        /// Get Maxy of the Extent.
        /// </summary>
        public double GetMaxy()
        {
            return _maxy;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var rect = obj as Extent;
            if (rect == null) return false;
            // Exact comparison of the four bounds. Coordinate system, corners, Id and name are
            // ignored, and subclasses such as BookMark also pass the type test.
            return _minx == rect.GetMinx() && _miny == rect.GetMiny() && _maxx == rect.GetMaxx() && _maxy == rect.GetMaxy();
        }

        /// <summary>
        /// Get hashcode.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the same four bounds that Equals(object) compares, so extents that are equal
            // there also hash alike.
            var hc = _minx.GetHashCode() ^
                   _miny.GetHashCode() ^
                   _maxx.GetHashCode() ^
                   _maxy.GetHashCode();
            return hc;
        }

        /// <summary>
        /// Test extent equality
        /// </summary>
        public bool Equals(Extent p)
        {
            if (p == null)
            {
                return false;
            }

            string currentMinx;
            string currentMiny;
            string currentMaxx;
            string currentMaxy;

            // Precision depends only on this extent's coordinate system code: with code 4326 every
            // bound of both extents is rounded to one decimal, with any other code to six. Example
            // with 4326: minx 10.04 and 10.01 both format as 10.0 and count as equal, while 10.04
            // and 10.06 give 10.0 and 10.1 and do not.
            if (Crs.Code == 4326)
            {
                currentMinx = string.Format("{0:0.0}", _minx);
                currentMiny = string.Format("{0:0.0}", _miny);
                currentMaxx = string.Format("{0:0.0}", _maxx);
                currentMaxy = string.Format("{0:0.0}", _maxy);
            }
            else
            {
                currentMinx = string.Format("{0:0.000000}", _minx);
                currentMiny = string.Format("{0:0.000000}", _miny);
                currentMaxx = string.Format("{0:0.000000}", _maxx);
                currentMaxy = string.Format("{0:0.000000}", _maxy);
            }
            string minxString;
            string minyString;
            string maxxString;
            string maxyString;
            if (Crs.Code == 4326)
            {
                minxString = string.Format("{0:0.0}", p.GetMinx());
                minyString = string.Format("{0:0.0}", p.GetMiny());
                maxxString = string.Format("{0:0.0}", p.GetMaxx());
                maxyString = string.Format("{0:0.0}", p.GetMaxy());
            }
            else
            {
                minxString = string.Format("{0:0.000000}", p.GetMinx());
                minyString = string.Format("{0:0.000000}", p.GetMiny());
                maxxString = string.Format("{0:0.000000}", p.GetMaxx());
                maxyString = string.Format("{0:0.000000}", p.GetMaxy());
            }
            var minx = currentMinx == minxString;
            var miny = currentMiny == minyString;
            var maxx = currentMaxx == maxxString;
            var maxy = currentMaxy == maxyString;
            
            if (minx)
            {
                if (miny)
                {
                    if (maxx)
                    {
                        if (maxy)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The tolerance is a fraction of this extent's size: each bound of p may differ from the
        /// matching bound here by at most percentTolerance times the width (for x) or the height
        /// (for y). A null or invalid p gives No; the validity of this extent is not checked.
        /// </summary>
        public ExtentEqualType Equals(Extent p, double percentTolerance)
        {
            if (p == null)
            {
                return ExtentEqualType.No;
            }
            if(!p.IsValid())
            {
                return ExtentEqualType.No;
            }

            bool minx;
            bool miny;
            bool maxx;
            bool maxy;

            // The width and height of this extent are the divisors below. When either is zero, the
            // ratios become infinite, or NaN when the delta is also zero, and the tolerance
            // comparison then yields false.
            double currentWidth = _maxx - Minx;
            double currentHeight = _maxy - _miny;

            // Example: this x range is 0..100, p has minx 2 and maxx 103, and the tolerance is
            // 0.05. The ratios are 2/100 = 0.02 and 3/100 = 0.03, both pass, so the x test
            // succeeds.
            double minXDelta = (p.Minx - _minx);
            double pDeltaXPerCenter = System.Math.Abs(minXDelta / currentWidth);
            minx = pDeltaXPerCenter <= percentTolerance;
            double minYDelta = (p.Miny - _miny);
            double pDeltaYPerCenter = System.Math.Abs(minYDelta / currentHeight);
            miny = pDeltaYPerCenter <= percentTolerance;

            double maxXDelta = (p.Maxx - _maxx);
            double pDeltaXPerCenterMax = System.Math.Abs(maxXDelta / currentWidth);
            maxx = pDeltaXPerCenterMax <= percentTolerance;
            double maxYDelta = ( p.Maxy - _maxy );
            double pDeltaYPerCenterMax = System.Math.Abs(maxYDelta / currentHeight);
            maxy = pDeltaYPerCenterMax <= percentTolerance;
            bool xTest = minx && maxx;
            bool yTest = miny && maxy;
            // Order matters: if both axes match the result is Yes; otherwise a matching x range
            // reports Width before a matching y range can report Height.
            if (xTest && yTest)
            {
                return ExtentEqualType.Yes;
            }
            if (xTest)
            {
                return ExtentEqualType.Width;
            }
            if (yTest)
            {
                return ExtentEqualType.Height;
            }
            return ExtentEqualType.No;
        }

        /// <summary>
        /// Trims the extent along one axis, about its centre, so that its width-to-height ratio
        /// matches width/height; it never enlarges either axis. A NaN width or height returns an
        /// unchanged copy.
        /// </summary>
        public static Extent AspectExtent(IExtent extent, double width, double height)
        {
            if (double.IsNaN(width) || double.IsNaN(height))
            {
                return new Extent(extent);
            }
            var minx = extent.Minx;
            var maxx = extent.Maxx;
            var miny = extent.Miny;
            var maxy = extent.Maxy;
            var widthExtent = maxx - minx;
            var newWidthExtent = widthExtent;
            var heightExtent = maxy - miny;
            var newHeightExtent = heightExtent;
            var aspectRatioExtent = widthExtent / heightExtent;
            var aspectRatioCurrent = width / height;
            var aspectRatioCurrentInv = height /width;
            
            // The extent is wider than the target ratio, so its height is kept and x is narrowed.
            // Example: extent 0..200 by 0..100 (ratio 2) with width = height = 100 (ratio 1) gives
            // a new width of 100 centred on 100, so x becomes 50..150.
            if (aspectRatioExtent > aspectRatioCurrent)
            {
                newWidthExtent = heightExtent * aspectRatioCurrent;
                var deltaWidthExtent = newWidthExtent / 2;
                var centerWidthExtent = (minx + maxx) / 2;
                minx = centerWidthExtent - deltaWidthExtent;
                maxx = centerWidthExtent + deltaWidthExtent;
            }
            else
            {
                // The extent is no wider than the target, so its width is kept and y becomes width
                // * height / width, centred on the old y midpoint. Equal ratios land here and
                // leave y unchanged.
                newHeightExtent = widthExtent*aspectRatioCurrentInv;
                var deltaHeightExtent = newHeightExtent / 2;
                var centerheightExtent = (miny + maxy) / 2;
                miny = centerheightExtent - deltaHeightExtent;
                maxy = centerheightExtent + deltaHeightExtent;
            }
            var aspectExtent = new Extent(extent.Crs, minx, miny, maxx, maxy);
            return aspectExtent;
        }

        /// <summary>
        /// The four bound setters change only the bound fields; the corner points, and so the
        /// corner check in IsValid, keep their earlier values.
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
        /// Union between this extent and given one
        /// </summary>
        public Extent Union(Extent extent)
        {
            // A null argument returns this same instance rather than a copy.
            if (extent == null)
            {
                return this;
            }
            var minx = Minx;
            var maxx = Maxx;
            var miny = Miny;
            var maxy = Maxy;

            if (extent.Minx < minx)
            {
                minx = extent.Minx;
            }
            if (extent.Maxx > maxx)
            {
                maxx = extent.Maxx;
            }

            if (extent.Miny < miny)
            {
                miny = extent.Miny;
            }
            if (extent.Maxy > maxy)
            {
                maxy = extent.Maxy;
            }
            // The result takes this extent's coordinate system; the argument's system is neither
            // consulted nor converted.
            return new Extent(Crs, minx, miny, maxx, maxy);
        }

        /// <summary>
        /// dx and dy are scale factors about the centre: a factor of 1 leaves that axis unchanged,
        /// above 1 grows it, below 1 shrinks it. Example: width 100 with dx 1.5 gives xDelta = 100
        /// * 0.5 / 2 = 25, so 0..100 becomes -25..125, a width of 150.
        /// </summary>
        public static IExtent Expand(IExtent extent, double dx, double dy)
        {
            var width = System.Math.Abs(extent.Maxx - extent.Minx);
            var height = System.Math.Abs(extent.Maxy - extent.Miny);
            var xDelta = width * (dx - 1) / 2;
            var yDelta = height * (dy - 1) / 2;

            var minx = extent.Minx - xDelta;
            var miny = extent.Miny - yDelta;
            var maxx = extent.Maxx + xDelta;
            var maxy = extent.Maxy + yDelta;
            var newExtent = new Extent(extent.Crs, minx, miny, maxx, maxy);
            return newExtent;
        }

        /// <summary>
        /// Is this extent containing given one
        /// </summary>
        public bool Contains(Extent extent)
        {
            // A null extent counts as contained. Shared edges also count, since only going
            // strictly past a bound clears the flag.
            var contains = true;
            if (extent != null)
            {
                var minx = Minx;
                var maxx = Maxx;
                var miny = Miny;
                var maxy = Maxy;

                if (extent.Minx < minx)
                {
                    contains = false;
                }

                if (extent.Maxx > maxx)
                {
                    contains = false;
                }

                if (extent.Miny < miny)
                {
                    contains = false;
                }

                if (extent.Maxy > maxy)
                {
                    contains = false;
                }
            }
            return contains;

        }

        /// <summary>
        /// IS this extent intersecting given one
        /// </summary>
        public bool Intersects(Extent extent)
        {
            var intersects = false;
            if (extent != null)
            {
                var minx = Minx;
                var maxx = Maxx;
                var miny = Miny;
                var maxy = Maxy;

                // Each axis is tested as a closed-interval overlap, so extents that only touch
                // along an edge or at a corner count as intersecting. A null extent never
                // intersects.
                var intersectsX = extent.Minx <= maxx && extent.Maxx >= minx;
                var intersectsY = extent.Miny <= maxy && extent.Maxy >= miny;


                if (intersectsX)
                {
                    if (intersectsY)
                    {
                        intersects = true;
                    }
                }
            }
            return intersects;
        }

        public Extent GetValid()
        {
            if (IsValid())
            {
                return this;
            }
            // Only geodetic systems are repaired: bounds beyond ±180 longitude or ±90 latitude are
            // clamped into range and a new extent is returned. An invalid extent in a non-geodetic
            // system is returned unchanged.
            if (Crs.IsGeodetic())
            {
                var minx = Minx;
                var maxx = Maxx;
                var miny = Miny;
                var maxy = Maxy;
                if (Minx <-180)
                {
                    minx = -180;
                }
                if(Maxx > 180)
                {
                    maxx = 180;
                }

                if (Miny < -90)
                {
                    miny = -90;
                }
                if (Maxy > 90)
                {
                    maxy = 90;
                }
                return new Extent(Crs, minx, miny, maxx, maxy);
            }
            return this;
        }

        /// <summary>
        /// Z level
        /// </summary>
        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }

        /// <summary>
        /// Identifier.
        /// </summary>
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Used on symbolized results to specify symbol to be used from category.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
    }
    #endregion
}
