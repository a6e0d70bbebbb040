namespace Velroren.Production.Gis.Shape
{
    using Velroren.Production.Gis.Data;
    using System;
    using System.ComponentModel;
    using System.Windows.Threading;

    /// <summary>
    /// A point locator always points to the same position on the map. It can display
    /// information external to the map (an emblem, for example).
    /// 
    /// Zooming over the map has no effect on the point locator. The offset fields place it
    /// relative to its placement on the map.
    /// </summary>
    public class PointLocator : IIdentifiedShape, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Type of the primitive object (POINT, POLYLINE or POLYGON).
        /// </summary>
        private ShapeType _shapeType = ShapeType.POINT;

        /// <summary>
        /// Id of the primitive.
        /// </summary>
        private string _id = "unknownID";

        /// <summary>
        /// Category of the primitive.
        /// </summary>
        private string _category = "unknownCategory";

        /// <summary>
        /// Coordinate system of this primitive.
        /// </summary>
        private ICoordinateSystem _crs;

        /// <summary>
        /// Location of the origin of the primitive.
        /// </summary>
        private PointLocatorPlacement _placement = PointLocatorPlacement.BOTTOMRIGHT;

        /// <summary>
        /// Name of the primitive.
        /// </summary>
        private string _name = "UnknownName";

        /// <summary>
        /// Horizontal offset from the placement.
        /// </summary>
        private double _offsetX;

        /// <summary>
        /// Vertical Offset from the placement
        /// </summary>
        private double _offsetY;

        /// <summary>
        /// Display level of the primitive on the map.
        /// </summary>
        private int _zLevel = -1;

        /// <summary>
        /// Dispatcher of the thread UI.
        /// </summary>
        private Dispatcher _dispatcher;
        #endregion

        #region Data Fields
        /// <summary>
        /// These strings are the property names sent with PropertyChanged and must match OffsetX
        /// and OffsetY for bindings to refresh.
        /// </summary>
        public static string OFFSETX = "OffsetX";
        public static string OFFSETY = "OffsetY";
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public PointLocator()
        {
            // CurrentDispatcher belongs to the thread running the constructor, so build the
            // locator on the UI thread for notifications to reach it.
            this._dispatcher = Dispatcher.CurrentDispatcher;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the Offset from the X-axis placement.
        /// </summary>
        public double OffsetX
        {
            get { return this._offsetX; }
            set
            {
                // The comparison runs before the assignment, so setting the current value raises
                // nothing. NaN never equals itself, so setting NaN raises the event every time.
                bool changed = this._offsetX != value;
                this._offsetX = value;
                if (changed)
                {
                    this.OnPropertyChanged(OFFSETX);
                }                
            }
        }

        /// <summary>
        /// Gets and sets the Offset from the Y-axis placement.
        /// </summary>
        public double OffsetY
        {
            get { return this._offsetY; }
            set
            {
                // Same rule as OffsetX: no event for an unchanged value, but one for every NaN.
                bool changed = this._offsetY != value;
                this._offsetY = value;
                if (changed)
                {
                    this.OnPropertyChanged(OFFSETY);
                }
            }
        }

        /// <summary>
        /// Gets and sets the relative placement of this PointLocator.
        /// </summary>
        public PointLocatorPlacement Placement
        {
            get { return this._placement; }
            // Unlike the offsets, a new placement raises no PropertyChanged, so listeners are not
            // told of it.
            set
            {
                this._placement = value;
            }
        }

        /// <summary>
        /// Gets and sets the type of the shape (POINT, Polyline, Polygon, ...)
        /// </summary>
        public ShapeType ShapeType
        {
            get { return this._shapeType; }
            // Only code in this assembly can change the shape type. Outside it, the type stays
            // POINT.
            internal set
            {
                this._shapeType = value;
            }
        }

        /// <summary>
        /// Gets and sets the coordinate system reference of the shape. 
        /// </summary>
        public ICoordinateSystem Crs
        {
            get { return this._crs; }
            set { this._crs = value; }
        }

        /// <summary>
        /// To know if the object is valid.
        /// </summary>
        /// <returns>
        /// Always <c>true</c>.
        /// </returns>
        public bool IsValid()
        {
            // No field is checked, so an unset Crs or the default id still counts as valid.
            bool isValid = true;

            return isValid;
        }

        /// <summary>
        /// Gets and sets the Id of the shape.
        /// </summary>
        public string Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Gets and sets the name of the shape.
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Gets and sets the category of the shape.
        /// </summary>
        public string Category
        {
            get { return this._category; }
            set { this._category = value; }
        }

        /// <summary>
        /// Gets and sets the display level of the shape over the map.
        /// </summary>
        public int ZLevel
        {
            get { return this._zLevel; }
            set { this._zLevel = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Event when a property is changed.
        /// WARNING: Do not forget to call the method OnPropertyChanged in order to raise this event !
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event to call anywhere you have changed a value within this object.
        /// </summary>
        /// <param name="property">
        /// Name of the property that has changed.
        /// </param>
        protected void OnPropertyChanged(string property)
        {
            // The handler is copied first, so a listener unsubscribing after the null check cannot
            // cause a null reference on the call.
            PropertyChangedEventHandler inpc = this.PropertyChanged;
            if (inpc != null)
            {
                // On any other thread the event is queued with BeginInvoke and fires after the
                // setter returns, so a listener may read a later offset than the change it is told
                // about.
                if (this._dispatcher != null && !this._dispatcher.CheckAccess())
                {
                    this._dispatcher.BeginInvoke(new Action(() =>
                    {
                        inpc(this, new PropertyChangedEventArgs(property));
                    }));

                    // Returning here keeps a queued notification from also firing on the calling
                    // thread.
                    return;
                }

                inpc(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
}
