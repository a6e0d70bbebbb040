/*
 * Defines the abstract marker contract and a fixed set of named shape instances. Each instance
 * gets a numeric value and a display name for the Enumeration base, plus a rotation. Each named
 * shape is a single static object, so Initialize writes state such as Radius and Length on that
 * shared object. Key and the pixel-map methods read whatever the last Initialize call left, so
 * Initialize must run before them.
 */
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Series;
using PixelMap = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap.PixelMap;

namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public abstract class GeoShape : Enumeration, IGeoShape
    {
        /// <summary>
        /// Values run 0 to 20 with distinct names. Bar and StackedBar reuse the column classes with
        /// a 90-degree rotation.
        /// </summary>
        public static readonly GeoShape None = new GeoResourceShape(0, "None", 0);
        public static readonly GeoShape Circle = new GeoResourceShape(1, "Circle", 0);
        public static readonly GeoShape Triangle = new GeoResourceShape(2, "Triangle", 0);
        public static readonly GeoShape Pyramid = new GeoResourceShape(3, "Pyramid", 0);
        public static readonly GeoShape Square = new GeoResourceShape(4, "Square", 0);
        public static readonly GeoShape Diamond = new GeoResourceShape(5, "Diamond", 0);
        public static readonly GeoShape Pentagon = new GeoResourceShape(6, "Pentagon", 0);
        public static readonly GeoShape Hexagon = new GeoResourceShape(7, "Hexagon", 0);
        public static readonly GeoShape Tetragram = new GeoResourceShape(8, "Tetragram", 0);
        public static readonly GeoShape Pentagram = new GeoResourceShape(9, "Pentagram", 0);
        public static readonly GeoShape Hexagram = new GeoResourceShape(10, "Hexagram", 0);
        public static readonly GeoShape X = new GeoResourceShape(11, "X", 0);
        public static readonly GeoShape Pie = new GeoPieChart(12, "Pie", 0);
        public static readonly GeoShape Column = new GeoBarChart(13, "Column", 0);
        public static readonly GeoShape Bar = new GeoBarChart(14, "Bar", 90);
        public static readonly GeoShape StackedColumn = new GeoStackedChart(15, "StackedColumn", 0);
        public static readonly GeoShape StackedBar = new GeoStackedChart(16, "StackedBar", 90);
        public static readonly GeoShape Line = new GeoLineChart(17, "Line", 0);
        public static readonly GeoShape FillLine = new GeoLineChart(18, "FillLine", 0);
        public static readonly GeoShape StackedLine = new GeoStackedLineChart(19, "StackedLine", 0);
        public static readonly GeoShape WellSymbol = new GeoWellSymbol(20, "WellSymbol", 0);
        /// <summary>
        /// Light grey brought to alpha 127 by ToAlpha; the subclasses use it for placeholder and
        /// hollow markers.
        /// </summary>
        internal static readonly SolidColorBrush emptyBrush = new SolidColorBrush(Colors.LightGray.ToAlpha(127));

        public abstract string Key { get; }

        public abstract bool LockColor { get; }
        public abstract bool IsChart { get; }
        public abstract OfmPointType PointType { get; }

        public abstract PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point);
        public abstract PixelMap GetSelectedPixelMap();
        public abstract void Initialize(GeoPoint point, int radius);

        /// <summary>
        /// The display name is passed twice to the Enumeration base.
        /// </summary>
        protected GeoShape(int value, string displayName, int rotateDegrees)
            : base(value, displayName, displayName)
        {
            RotateDegrees = rotateDegrees;
        }

        internal GeoPoint Point { get; set; }
        internal int Radius { get; set; }
        /// <summary>
        /// Set only at construction: 90 for Bar and StackedBar, 0 for every other named shape.
        /// </summary>
        internal int RotateDegrees { get; }
        /// <summary>
        /// The side of the square pixel map, set to 2 * Radius + 1 by both Initialize
        /// implementations shown.
        /// </summary>
        internal int Length { get; set; }
        internal bool IsSelected { get; set; }
    }
}
