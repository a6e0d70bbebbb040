/*
 * Translates line and point styles between the API's LineType and PointType, this library's
 * OfmLineType and OfmPointType, and WPF dash patterns. A line style can go out as a dash-array
 * string, taken from the shared pattern constants, or as a DashStyle, and a DashStyle can be read
 * back. Every switch ends in a default, so unknown enum values become Solid lines or Hexagram
 * points instead of throwing. Two small helpers decide whether a polyline or a single value can be
 * plotted.
 */
using System.Windows.Media;

using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Common.Extensions
{
    public static class OfmLineTypeExtensions
    {
        private const string None = "0 0";

        /// <summary>
        /// These pattern strings are shared by both ToDashArray overloads, so a LineType and the
        /// OfmLineType it maps to produce the same string.
        /// </summary>
        private const string Solid = "1 0";

        private const string Dash = "2 2";

        private const string Dot = "1 1";

        private const string DashDot = "2 1 1";

        private const string DashDotDot = "2 1 1 1 1";

        /// <summary>
        /// Enum.TryParse is case-sensitive here and also accepts numeric text, even a number with
        /// no named member; null or unknown names give Solid.
        /// </summary>
        public static OfmLineType Parse(string lineType)
        {
            OfmLineType result;
            if (System.Enum.TryParse(lineType, out result))
            {
                return result;
            }

            return OfmLineType.Solid;
        }

        /// <summary>
        /// Maps each OfmLineType to its pattern string, and unknown values fall back to the Solid
        /// pattern.
        /// </summary>
        public static string ToDashArray(this OfmLineType lineType)
        {
            switch (lineType)
            {
                case OfmLineType.None:
                    // None yields null rather than a pattern string, leaving the caller with no
                    // dash array.
                    return null;
                case OfmLineType.Solid:
                    return Solid;
                case OfmLineType.Dash:
                    return Dash;
                case OfmLineType.Dot:
                    return Dot;
                case OfmLineType.DashDot:
                    return DashDot;
                case OfmLineType.DashDotDot:
                    return DashDotDot;
                default:
                    return Solid;
            }
        }

        /// <summary>
        /// Uses the same mapping as the OfmLineType overload, written over the API's LineType; the
        /// cases are listed in a different order but give the same strings.
        /// </summary>
        public static string ToDashArray(this LineType lineType)
        {
            switch (lineType)
            {
                case LineType.None:
                    return null;
                case LineType.Solid:
                    return Solid;
                case LineType.DashDotDot:
                    return DashDotDot;
                case LineType.DashDot:
                    return DashDot;
                case LineType.Dash:
                    return Dash;
                case LineType.Dot:
                    return Dot;
                default:
                    return Solid;
            }
        }

        public static DashStyle ToDashStyle(this OfmLineType lineType)
        {
            switch (lineType)
            {
                // None maps to the solid style, so a None line sent through ToDashStyle and read
                // back by ToOfmLineType comes out as Solid.
                case OfmLineType.None:
                    return DashStyles.Solid;
                case OfmLineType.Solid:
                    return DashStyles.Solid;
                case OfmLineType.Dash:
                    return DashStyles.Dash;
                case OfmLineType.Dot:
                    return DashStyles.Dot;
                case OfmLineType.DashDot:
                    return DashStyles.DashDot;
                case OfmLineType.DashDotDot:
                    return DashStyles.DashDotDot;
                default:
                    return DashStyles.Solid;
            }
        }

        /// <summary>
        /// Maps one-to-one by name between the API enum and OfmLineType, and unlisted values fall
        /// back to Solid.
        /// </summary>
        public static OfmLineType ToOfmLineType(this LineType lineType)
        {
            switch (lineType)
            {
                case LineType.None: return OfmLineType.None;
                case LineType.DashDot: return OfmLineType.DashDot;
                case LineType.DashDotDot: return OfmLineType.DashDotDot;
                case LineType.Dash: return OfmLineType.Dash;
                case LineType.Dot: return OfmLineType.Dot;
                case LineType.Solid: return OfmLineType.Solid;
                default: return OfmLineType.Solid;
            }
        }

        public static OfmLineType ToOfmLineType(this DashStyle dashStyle)
        {
            // Compares against the five predefined DashStyles with object.Equals, checked in
            // order; a style equal to none of them, including a custom dash pattern, returns None.
            if (Equals(dashStyle, DashStyles.Solid))
            {
                return OfmLineType.Solid;
            }
            else if (Equals(dashStyle, DashStyles.Dash))
            {
                return OfmLineType.Dash;
            }
            else if (Equals(dashStyle, DashStyles.Dot))
            {
                return OfmLineType.Dot;
            }
            else if (Equals(dashStyle, DashStyles.DashDot))
            {
                return OfmLineType.DashDot;
            }
            else if (Equals(dashStyle, DashStyles.DashDotDot))
            {
                return OfmLineType.DashDotDot;
            }
            
            return OfmLineType.None;
        }

        /// <summary>
        /// Many-to-one: the API's point shapes are folded onto a smaller OfmPointType set, so the
        /// mapping cannot be reversed; BlackCircle and CircleCross both become Circle.
        /// </summary>
        public static OfmPointType ToOfmPointType(this PointType pointType)
        {
            switch (pointType)
            {
                case PointType.None: return OfmPointType.None;
                case PointType.BlackCircle: return OfmPointType.Circle;
                case PointType.BlackDownTriangle: return OfmPointType.Tetragram;
                case PointType.BlackLeftTriangle: return OfmPointType.Tetragram;
                case PointType.BlackSquare: return OfmPointType.Hexagram;
                case PointType.BlackStarDown: return OfmPointType.Tetragram;
                case PointType.BlackStarUp: return OfmPointType.Diamond;
                case PointType.CircleCross: return OfmPointType.Circle;
                case PointType.CircleDown: return OfmPointType.Diamond;
                case PointType.CircleVerticalMinus: return OfmPointType.Triangle;
                case PointType.CircleVerticalPlus: return OfmPointType.Triangle;
                case PointType.CircleXMinus: return OfmPointType.Triangle;
                case PointType.CircleXPlus: return OfmPointType.Triangle;
                case PointType.CircleXVerticalMinus: return OfmPointType.Triangle;
                case PointType.CircleXVerticalPlus: return OfmPointType.Triangle;
                case PointType.Cross: return OfmPointType.Triangle;
                case PointType.DownOpenTriangle: return OfmPointType.Triangle;
                case PointType.DownTriangle: return OfmPointType.Pyramid;
                case PointType.DownTriangleMinus: return OfmPointType.Pyramid;
                case PointType.DownTriangleMinusJoin: return OfmPointType.Pyramid;
                case PointType.DownTrianglePlus: return OfmPointType.Pyramid;
                case PointType.LeftOpenTriangle: return OfmPointType.Pyramid;
                case PointType.LeftTriangle: return OfmPointType.Pyramid;
                case PointType.LeftTriangleMinus: return OfmPointType.Pyramid;
                case PointType.LeftTrianglePlus: return OfmPointType.Pyramid;
                case PointType.OpenCircle: return OfmPointType.Square;
                case PointType.OpenSquare: return OfmPointType.Square;
                case PointType.OpenStarDown: return OfmPointType.Hexagram;
                case PointType.OpenStarUp: return OfmPointType.Pentagram;
                case PointType.PlusStar: return OfmPointType.Hexagram;
                case PointType.RightOpenTriangle: return OfmPointType.Tetragram;
                case PointType.Star: return OfmPointType.Hexagram;
                case PointType.StarDown: return OfmPointType.Pentagram;
                case PointType.StarUp: return OfmPointType.Pentagram;
                // WellSymbol becomes Hexagram here, and so does any unlisted value.
                case PointType.WellSymbol: return OfmPointType.Hexagram;
                default: return OfmPointType.Hexagram;
            }
        }

        public static bool HasEnoughPointsToDrawAPolyline(this PointCollection pointCollection)
        {
            // Returns true for one or more points, so a single point passes.
            return pointCollection.Count > 0;
        }

        public static bool IsPlottableValue(this double value, bool isLog)
        {
            // NaN is never plottable, and on a log axis a value that MathUtility.IsEqual treats as
            // 0 is rejected too. Other values pass, so with isLog true, -5 returns true.
            return !(double.IsNaN(value) || (isLog && MathUtility.IsEqual(value, 0)));
        }
    }
}
