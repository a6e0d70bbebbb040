using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Utility
{
    /// <summary>
    /// The geometry that keeps a network's schematic (logical) and geographic layouts in step:
    /// mapping a point from one layout's extent onto the other's, growing an extent by a point,
    /// placing a point at a bearing, and a flowline's route from its surveys.
    /// </summary>
    internal static class NetworkLayoutUtility
    {
        /// <summary>The span an extent that is a single point is widened to before points are mapped onto it.</summary>
        private const double DefaultSpan = 100;

        /// <summary>Grows the schematic extent so that it holds the point; an extent without bounds becomes the point.</summary>
        public static void AdjustLogicalNetworkLayoutExtent(GeographicExtent extent, double x, double y)
        {
            Include(extent, x, y);
        }

        /// <summary>Grows the geographic extent so that it holds the point; an extent without bounds becomes the point.</summary>
        public static void AdjustGeographicalNetworkLayoutExtent(GeographicExtent extent, double x, double y)
        {
            Include(extent, x, y);
        }

        public static bool IsExtentAPoint(GeographicExtent extent)
        {
            return IsZero(extent.Maxx - extent.Minx) && IsZero(extent.Maxy - extent.Miny);
        }

        /// <summary>
        /// Places a point at the given distance from <paramref name="origin"/>, in the direction
        /// that leads from <paramref name="from"/> to <paramref name="to"/>.
        /// </summary>
        public static void ProjectToSameAngleWithDefaultDistance(Point from, Point to, Point origin, out double x, out double y, double distance)
        {
            var angle = Math.Atan2(to.Y - from.Y, to.X - from.X);
            x = origin.X + distance * Math.Cos(angle);
            y = origin.Y + distance * Math.Sin(angle);
        }

        /// <summary>
        /// Maps a point of one extent onto another by scaling each axis. Along an axis where the
        /// source extent has no span the point goes to the middle of the target, moved by the
        /// given offset, so that it does not land on what is already there.
        /// </summary>
        public static GeographicPoint Project(GeographicPoint point, GeographicExtent fromExtent, GeographicExtent toExtent, double offsetX, double offsetY)
        {
            return new GeographicPoint(
                ProjectAxis(point.X, fromExtent.Minx, fromExtent.Maxx, toExtent.Minx, toExtent.Maxx, offsetX),
                ProjectAxis(point.Y, fromExtent.Miny, fromExtent.Maxy, toExtent.Miny, toExtent.Maxy, offsetY));
        }

        /// <summary>Widens an extent that has no span along an axis, around its middle, so that points can be mapped onto it.</summary>
        public static void ExpandLayoutExtentIfNeeded(GeographicExtent extent)
        {
            if (extent == null || extent.HasInfinityOrNaN())
                return;
            var width = extent.Maxx - extent.Minx;
            var height = extent.Maxy - extent.Miny;
            if (IsZero(width))
            {
                var half = (IsZero(height) ? DefaultSpan : height) / 2;
                extent.Minx -= half;
                extent.Maxx += half;
            }

            if (IsZero(height))
            {
                var half = (IsZero(width) ? DefaultSpan : width) / 2;
                extent.Miny -= half;
                extent.Maxy += half;
            }
        }

        public static double GetDistanceBetween(Point a, Point b)
        {
            return (a - b).Length;
        }

        /// <summary>
        /// The route of a flowline through its surveys, in the order of their ids: its first
        /// point is the start, its last the end, the rest vertices or points along the line.
        /// </summary>
        public static GeographicLine GetTrajectory(IEnumerable<SimpleGeographicSurvey> surveys)
        {
            var ordered = surveys.OrderBy(survey => survey.Id).ToList();
            var line = new GeographicLine(ordered.Select((survey, i) => new GeographicPoint(survey.Longitude, survey.Latitude, survey.Elevation)
            {
                GeographicType = i == 0 ? GeographicPointType.Start
                    : i == ordered.Count - 1 ? GeographicPointType.End
                    : survey.IsVertex ? GeographicPointType.Vertex : GeographicPointType.Linear
            }));
            return line;
        }

        private static double ProjectAxis(double value, double fromMin, double fromMax, double toMin, double toMax, double offset)
        {
            var fromSpan = fromMax - fromMin;
            if (IsZero(fromSpan))
                return (toMin + toMax) / 2 + offset;
            return toMin + (toMax - toMin) * (value - fromMin) / fromSpan;
        }

        private static void Include(GeographicExtent extent, double x, double y)
        {
            if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y))
                return;
            if (extent.HasInfinityOrNaN())
            {
                extent.Minx = extent.Maxx = x;
                extent.Miny = extent.Maxy = y;
                return;
            }

            extent.Minx = Math.Min(extent.Minx, x);
            extent.Maxx = Math.Max(extent.Maxx, x);
            extent.Miny = Math.Min(extent.Miny, y);
            extent.Maxy = Math.Max(extent.Maxy, y);
        }

        private static bool IsZero(double value) => Math.Abs(value) <= DataHelper.MapTolerance;
    }
}
