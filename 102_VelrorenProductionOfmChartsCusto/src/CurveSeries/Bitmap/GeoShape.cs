using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap
{
    /// <summary>
    /// Enumeration of marker shapes; each static field is one selectable shape, found by
    /// ShapeManager through Enumeration.GetAll.
    /// </summary>
    public abstract class GeoShape : Enumeration, IGeoShape
    {
        /// <summary>
        /// Default shapes available
        /// </summary>
        public static readonly GeoShape None = new GeoResourceShape(0, nameof(None), 0);
        /// <summary>
        /// Values must stay unique and display names must match both OfmPointType names and the
        /// lower-cased resource keys.
        /// </summary>
        public static readonly GeoShape Circle = new GeoResourceShape(1, nameof(Circle), 0);
        public static readonly GeoShape Triangle = new GeoResourceShape(2, nameof(Triangle), 0);
        public static readonly GeoShape Pyramid = new GeoResourceShape(3, nameof(Pyramid), 0);
        public static readonly GeoShape Square = new GeoResourceShape(4, nameof(Square), 0);
        public static readonly GeoShape Diamond = new GeoResourceShape(5, nameof(Diamond), 0);
        public static readonly GeoShape Pentagon = new GeoResourceShape(6, nameof(Pentagon), 0);
        public static readonly GeoShape Hexagon = new GeoResourceShape(7, nameof(Hexagon), 0);
        public static readonly GeoShape Tetragram = new GeoResourceShape(8, nameof(Tetragram), 0);
        public static readonly GeoShape Pentagram = new GeoResourceShape(9, nameof(Pentagram), 0);
        public static readonly GeoShape Hexagram = new GeoResourceShape(10, nameof(Hexagram), 0);
        public static readonly GeoShape X = new GeoResourceShape(11, nameof(X), 0);

        /// <summary>
        /// Brush of an empty color
        /// </summary>
        internal static readonly SolidColorBrush emptyBrush = new SolidColorBrush(Colors.LightGray.ToAlpha(127));

        /// <summary>
        /// Unique Identify string of the shape
        /// </summary>
        public abstract string Key { get; }

        /// <summary>
        /// Gets whether the color representation will be locked
        /// </summary>
        public abstract bool LockColor { get; }

        /// <summary>
        /// Gets whether the shape is a chart or not
        /// </summary>
        public abstract bool IsChart { get; }

        /// <summary>
        /// Gets the Point type
        /// </summary>
        public abstract OfmPointType PointType { get; }

        /// <summary>
        /// Gets a PixelMap of this shape
        /// </summary>
        /// <param name="point">One data point of a series</param>
        /// <param name="border">Brush representing a color for the outline</param>
        /// <returns>PixelMap representing this shape</returns>
        public abstract PixelMap GetPixelMap(ICurveSeriesItem point, SolidColorBrush border);

        /// <summary>
        /// Gets a PixelMap of this shape when it is selected
        /// </summary>
        /// <returns>PixelMap representing this selected shape</returns>
        public abstract PixelMap GetSelectedPixelMap();

        /// <summary>
        /// Initialize some variables of the shape to be generated
        /// </summary>
        /// <param name="point">One data point of a series</param>
        /// <param name="radius">Shape radius</param>
        public abstract void Initialize(ICurveSeriesItem point, int radius);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Unique identification</param>
        /// <param name="displayName">Shape name</param>
        /// <param name="rotateDegrees">Rotate the shape</param>
        protected GeoShape(int value, string displayName, int rotateDegrees) : base(value, displayName, displayName)
        {
            RotateDegrees = rotateDegrees;
        }

        /// <summary>
        /// Gets or sets One data point of a series
        /// </summary>
        internal ICurveSeriesItem Point { get; set; }

        /// <summary>
        /// Gets or sets Shape radius
        /// </summary>
        internal int Radius { get; set; }

        /// <summary>
        /// Gets the rotation angle of the shape
        /// </summary>
        internal int RotateDegrees { get; }

        /// <summary>
        /// Gets or sets the shape length
        /// </summary>
        internal int Length { get; set; }

        /// <summary>
        /// Gets or sets whether is a selected shape
        /// </summary>
        internal bool IsSelected { get; set; }
    }
}
