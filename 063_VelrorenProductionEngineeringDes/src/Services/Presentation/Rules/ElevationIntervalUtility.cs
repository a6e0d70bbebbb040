using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.Utilities;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Rules
{
    /// <summary>
    /// Resamples a flowline's route: between each two control points it adds points at most the
    /// interval distance apart, where the elevations are then read.
    /// </summary>
    internal static class ElevationIntervalUtility
    {
        /// <summary>
        /// Gives the control points, and the control points with the interval points between them
        /// in route order. The error message is set, and no interval point added, when the route
        /// would take more interval points than the maximum.
        /// </summary>
        public static Tuple<List<GeographicPoint>, List<GeographicPoint>> CreateIntervals(List<GeographicPoint> controlPoints, double intervalDistanceInMeters, int maximumIntervalPoints, out string errorMessage)
        {
            errorMessage = null;
            var result = new List<GeographicPoint>();
            var added = 0;
            for (int i = 0; i < controlPoints.Count; i++)
            {
                var point = controlPoints[i];
                result.Add(point);
                if (i == controlPoints.Count - 1 || !(intervalDistanceInMeters > 0))
                {
                    continue;
                }

                var next = controlPoints[i + 1];
                FlowlineGeographicalHelper.GetDistances(new GeographicLine(new[] { point, next }), out double[] horizontalDistances, out double[] _);
                var segmentLength = horizontalDistances[horizontalDistances.Length - 1];
                var count = double.IsNaN(segmentLength) ? 0 : Math.Max(0, (int)Math.Ceiling(segmentLength / intervalDistanceInMeters) - 1);
                if (added + count > maximumIntervalPoints)
                {
                    errorMessage = "Too many intermediate points limit is " + maximumIntervalPoints;
                    return Tuple.Create(controlPoints, new List<GeographicPoint>(controlPoints));
                }

                added += count;
                for (int k = 1; k <= count; k++)
                {
                    var fraction = (double)k / (count + 1);
                    result.Add(new GeographicPoint(point.X + (next.X - point.X) * fraction, point.Y + (next.Y - point.Y) * fraction, GeographicPointType.Linear));
                }
            }

            return Tuple.Create(controlPoints, result);
        }
    }
}
