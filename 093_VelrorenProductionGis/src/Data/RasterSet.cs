/*
 * Describes one raster layer: its bounds, coordinate system, value range, the field set or source
 * raster it comes from, and the operation that creates it. Bounds live in four fields, and each
 * bound or corner setter rebuilds the Extent object from them with the current Crs. The field-set
 * constructor starts from the -180..180 by -90..90 extent and narrows it to the field set's bounds
 * when those form a valid extent. The source-raster constructor takes the source's extent only
 * when it is valid. IsValid looks only at Custom.
 */
using System;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Data
{
    public class RasterSet : IRasterSet, ICloneable
    {
        /// <summary>
        /// Bounds and the value range start inverted, with min at +infinity and max at -infinity,
        /// until an extent or value is set.
        /// </summary>
        public static double MINDEFAULT = Double.PositiveInfinity;
        public static double MAXDEFAULT = Double.NegativeInfinity;

        private ISpatialFieldSet _spatialFieldSet;
        private IRasterCreateOperation _rasterCreateOperation;

        private string _id = "None";
        private string _category = "None";

        private ICoordinateSystem _crs = CoordinateSystem.GetWgs84();

        private IExtent _extent;

        private ShapeType _shapeType = ShapeType.RASTER;

        private double _maxx = MAXDEFAULT;
        private double _minx = MINDEFAULT;
        private double _maxy = MAXDEFAULT;
        private double _miny = MINDEFAULT;

        private double _minValue = MINDEFAULT;

        private double _maxValue = MAXDEFAULT;

        private object _renderer;
        private SetType _setType = SetType.RASTERSET;
        private RasterSet _rasterSetSource;
        private string _name = "UnknownName";
        private object _custom;
        /// <summary>
        /// Count is 1 for a raster built from a non-empty field set or from a source raster, and 0
        /// otherwise.
        /// </summary>
        private int _count;
        private string _accessPath;

        private bool _split;

        private StorageType _storageType;
        private int _zLevel = -1;

        public RasterSet()
        {
        }

        public RasterSet(ISpatialFieldSet spatialFieldSet, IRasterCreateOperation rasterCreateOperation)
        {
            _spatialFieldSet = spatialFieldSet;
            if (spatialFieldSet != null)
            {
                // A field set with no entries leaves Count at 0, whatever its bounds.
                if (spatialFieldSet.Count > 0)
                {
                    _count = 1;
                }
            }
            _rasterCreateOperation = rasterCreateOperation;

            // Keeps the default coordinate system when no field set is given.
            if (spatialFieldSet != null)
            {
                // _crs is taken before SetDefaultExtent so that the default extent already carries
                // the field set's coordinate system.
                _crs = _spatialFieldSet.Crs;
            }

            // Even a null field set gets the -180..180 by -90..90 extent.
            SetDefaultExtent();
            if (spatialFieldSet == null)
            {
                return;
            }

            IExtent extent = new Extent(
                spatialFieldSet.Crs,
                spatialFieldSet.Minx,
                spatialFieldSet.Miny,
                spatialFieldSet.Maxx,
                spatialFieldSet.Maxy);

            // An invalid field-set extent leaves the default extent and bounds in place.
            if (extent.IsValid())
            {
                SetExtent(extent);
            }
        }

        public RasterSet(RasterSet rasterSet, IRasterCreateOperation rasterCreateOperation)
        {
            // Needs a non-null source, since its Crs and Extent are read directly.
            _rasterSetSource = rasterSet;
            _rasterCreateOperation = rasterCreateOperation;
            _count = 1;
            _crs = rasterSet.Crs;

            IExtent extent = rasterSet.Extent;

            // No default extent is set here, so when the source extent is not valid, Extent stays
            // null and the bounds stay infinite.
            if (extent.IsValid())
            {
                SetExtent(extent);
            }
        }

        public RasterSet RasterSetSource
        {
            get { return _rasterSetSource; }
            set { _rasterSetSource = value; }
        }

        public ISpatialFieldSet SpatialFieldSet
        {
            get { return _spatialFieldSet; }
            set { _spatialFieldSet = value; }
        }

        public IRasterCreateOperation Operation
        {
            get { return _rasterCreateOperation; }
            set { _rasterCreateOperation = value; }
        }

        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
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

        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        public IExtent Extent
        {
            get
            {
                return _extent;
            }
            // Assigning Extent stores the object only; Minx..Maxy and the corner points keep their
            // old values.
            set { _extent = value; }
        }

        public object Renderer
        {
            get { return _renderer; }
            set { _renderer = value; }
        }

        private void SetDefaultExtent()
        {
            _minx = -180.0;
            _maxx = 180.0;

            _miny = -90.0;
            _maxy = 90.0;
            SetExtent();
        }

        /// <summary>
        /// Copies the four bounds and rebuilds a new Extent with this set's Crs, not with the given
        /// extent's.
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
        /// Called after every bound change so that Extent matches the four fields and the current
        /// Crs; changing Crs alone does not rebuild it.
        /// </summary>
        private void SetExtent()
        {
            _extent = new Extent(_crs, _minx, _miny, _maxx, _maxy);
        }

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

        /// <summary>
        /// Returns the Lower Left <see cref="Point"/> of the <see cref="IQuadGrid"/>.
        /// </summary>
        public IPoint LowerLeft
        {
            get
            {
                // Corners are built fresh on each read from the bound fields, at z 0, so changing
                // a returned point does not move the raster.
                return new Point(_minx, _miny, 0.0, _crs);
            }
            set
            {
                // A null point is ignored. Each corner setter moves two bounds; for example,
                // LowerLeft = (2, 3) sets Minx 2 and Miny 3 and leaves Maxx and Maxy unchanged.
                if (value != null)
                {
                    _minx = value.X;
                    _miny = value.Y;
                    SetExtent();
                }
            }
        }

        /// <summary>
        /// Returns the Lower Right <see cref="Point"/> of the <see cref="IQuadGrid"/>.
        /// </summary>
        public IPoint LowerRight
        {
            get
            {
                return new Point(_maxx, _miny, 0.0, _crs);
            }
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

        /// <summary>
        /// Returns the Upper Right <see cref="Point"/> of the <see cref="IQuadGrid"/>.
        /// </summary>
        public IPoint UpperRight
        {
            get
            {
                return new Point(_maxx, _maxy, 0.0, _crs);
            }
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

        /// <summary>
        /// Returns the Upper Left <see cref="Point"/> of the <see cref="IQuadGrid"/>.
        /// </summary>
        public IPoint UpperLeft
        {
            get
            {
                return new Point(_minx, _maxy, 0.0, _crs);
            }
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

        /// <summary>
        /// Minimum X ( W <--> E)
        /// </summary>
        public double Minx
        {
            get { return _minx; }
            set
            {
                // Each bound setter rebuilds Extent at once, so setting all four bounds builds
                // four Extent objects in turn.
                _minx = value;
                SetExtent();
            }
        }

        /// <summary>
        /// Minimum Y ( S <--> N)
        /// </summary>
        public double Miny
        {
            get { return _miny; }
            set
            {
                _miny = value;
                SetExtent();
            }
        }

        /// <summary>
        /// Maximum X ( W <--> E)
        /// </summary>
        public double Maxx
        {
            get { return _maxx; }
            set
            {
                _maxx = value;
                SetExtent();
            }
        }

        /// <summary>
        ///  Maximum Y ( S <--> N)
        /// </summary>
        public double Maxy
        {
            get { return _maxy; }
            set
            {
                _maxy = value;
                SetExtent();
            }
        }

        /// <summary>
        /// -- set to true if we are able to create a simple raster
        /// set
        /// </summary>
        public bool IsValid()
        {
            // Validity depends only on Custom being set, not on the extent.
            bool valid = true;
            if (_custom == null)
            {
                valid = false;
            }
            return valid;
        }

        public IExtent ValidExtent
        {
            get
            {
                if (IsValid())
                {
                    return Extent;
                }
                // Without Custom, ValidExtent passes Extent through
                // GeneralMapUtilities.AdjustExtent.
                return Velroren.Production.Gis.Utilities.GeneralMapUtilities.AdjustExtent(Extent);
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

        public bool Split
        {
            // _split is not assigned in this class, so Split is false.
            get { return _split; }
        }

        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public StorageType StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        public string AccessPath
        {
            get { return _accessPath; }
            set { _accessPath = value; }
        }

        /// <summary>
        /// A shallow copy: CRS, extent, renderer and sources are shared by reference. The corner
        /// setters run after the bound setters and set them again to the same values. Split is not
        /// copied.
        /// </summary>
        public object Clone()
        {
            RasterSet rasterSet = new RasterSet();
            rasterSet.Id = this.Id;
            rasterSet.AccessPath = AccessPath;
            // Crs is copied before the bound and corner setters, so each Extent they rebuild uses
            // the copied Crs. The shared Extent assigned below is replaced by the first rebuild,
            // leaving the clone with its own Extent built from the copied bounds.
            rasterSet.Crs = Crs;
            rasterSet.Id = Id;
            rasterSet.Category = Category;
            rasterSet.Custom = Custom;
            rasterSet.Extent = Extent;
            rasterSet.LowerLeft = LowerLeft;
            rasterSet.LowerRight = LowerRight;
            rasterSet.MaxValue = MaxValue;
            rasterSet.Maxx = Maxx;
            rasterSet.Maxy = Maxy;
            rasterSet.MinValue = MinValue;
            rasterSet.Minx = Minx;
            rasterSet.Miny = Miny;
            rasterSet.Name = Name;
            rasterSet.Operation = Operation;
            rasterSet.RasterSetSource = RasterSetSource;
            rasterSet.Renderer = this.Renderer;
            rasterSet.SetType = this.SetType;
            rasterSet.SpatialFieldSet = SpatialFieldSet;
            rasterSet.UpperLeft = UpperLeft;
            rasterSet.UpperRight = UpperRight;
            rasterSet.StorageType = this.StorageType;
            // Count has no setter, so the field is copied directly.
            rasterSet._count = _count;
            rasterSet.ZLevel = ZLevel;
            return rasterSet;
        }

        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }
    }
}
