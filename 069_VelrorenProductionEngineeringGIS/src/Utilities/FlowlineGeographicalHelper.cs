/*
 * Converts a flowline's stored survey records into GeographicLine and control-point lists, and
 * writes edited lines back as new survey records. Reading sorts surveys by Id.
 * SetMeasuredDistances uses the same order, so the i-th point or distance lines up with the i-th
 * survey. GetDistances copies a line's points into a plain array, converts them from projected to
 * geographic coordinates through a service looked up at run time, and returns cumulative
 * horizontal and measured distances. SetFlowlinePosition and SetMeasuredDistances write through
 * the caller's transaction, while SetFlowlineDefaultGISView opens its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    public static class FlowlineGeographicalHelper
    {
        /// <summary>
        /// Keeps the first and last surveys by Id plus every survey flagged IsVertex, typed Start,
        /// End or Vertex. A single survey is both first and last, and it becomes Start because
        /// isFirst is tested first.
        /// </summary>
        public static List<GeographicPoint> GetControlPoints(IReadOnlyList<SimpleGeographicSurvey> surveys)
        {
            var result = new List<GeographicPoint>();
            var orderedSurveys = surveys.OrderBy(o => o.Id).ToList();
            for (int i = 0; i < orderedSurveys.Count; i++)
            {
                var survey = orderedSurveys[i];
                bool isFirst = i == 0;
                bool isLast = i == orderedSurveys.Count - 1;
                if (survey.IsVertex || isFirst || isLast)
                {
                    var controlPoint = new GeographicPoint(survey.Longitude, survey.Latitude)
                    {
                        GeographicType = isFirst ? GeographicPointType.Start : (isLast ? GeographicPointType.End : GeographicPointType.Vertex)
                    };
                    result.Add(controlPoint);
                }
            }
            // Invalid coordinates are dropped only after types are assigned, so if the first
            // survey is invalid the returned list has no Start point.
            return result.Where(x => x.HasValidXYCoordinates).ToList();
        }

        public static void GetDistances(GeographicLine geographicLine, out double[] cumulativeHorizontalDistances, out double[] cumulativeMeasuredDistances)
        {
            // The array is 2 or 3 columns wide depending on HasValidZCoordinates. The same flag
            // tells the distance service whether elevation takes part.
            double[,] wgs84Data = ConvertToSimpleDoubleArray(geographicLine);
            ICoordinateConversionService coordinateConversionService = Model.Infrastructure.Basics.ServiceDirectory.GetService<ICoordinateConversionService>();
            // The conversion works in place through ref, so from here on wgs84Data holds
            // geographic coordinates. The service is looked up from ServiceDirectory on each call.
            coordinateConversionService.ConvertFromProjectedToGeographic(ref wgs84Data);

            var vincentyDistanceMeasurementService = new VincentyDistanceMeasurementService();
            vincentyDistanceMeasurementService.ComputeCumulativeDistancesAlongEllipsoid(wgs84Data, geographicLine.HasValidZCoordinates, out cumulativeHorizontalDistances, out cumulativeMeasuredDistances);
        }

        /// <summary>
        /// Builds a line from all surveys ordered by Id and skips any with NaN latitude or
        /// longitude. An empty collection returns an empty line.
        /// </summary>
        public static GeographicLine GetGeographicLine(List<SimpleGeographicSurvey> surveyCollection)
        {
            var geographicLine = new GeographicLine();

            int surveyCount = surveyCollection.Count;
            if (surveyCount > 0)
            {
                int index = 0;
                // ZAware starts true and is cleared by any kept survey whose elevation is NaN, so
                // one missing elevation makes the whole line not Z-aware.
                geographicLine.ZAware = true;
                foreach (var survey in surveyCollection.OrderBy(o => o.Id))
                {
                    double latitude = survey.Latitude;
                    double longitude = survey.Longitude;

                    if (!Double.IsNaN(latitude) && !Double.IsNaN(longitude))
                    {
                        double elevation = survey.Elevation;
                        if (Double.IsNaN(elevation))
                        {
                            geographicLine.ZAware = false;
                        }

                        var newPoint = new GeographicPoint(longitude, latitude, elevation);
                        // index counts only kept surveys, so the first survey with valid
                        // coordinates becomes Start even if earlier ones were skipped.
                        if (index == 0)
                        {
                            newPoint.GeographicType = GeographicPointType.Start;
                        }
                        else if (index == surveyCollection.Count - 1)
                        {
                            newPoint.GeographicType = GeographicPointType.End;
                        }
                        else
                        {
                            // Interior points keep their IsVertex flag as Vertex or Point, which
                            // SetFlowlinePosition later turns back into IsVertex.
                            newPoint.GeographicType = survey.IsVertex ? GeographicPointType.Vertex : GeographicPointType.Point;
                        }

                        geographicLine.AddPoint(newPoint);

                        index++;
                    }
                }
            }

            return geographicLine;
        }

        /// <summary>
        /// Looks only at the first incoming and first outgoing connection. Returns true only when
        /// neither gives an equipment, including when both lists are empty.
        /// </summary>
        public static bool IsFlowlineDisconnectedBothEnds(Flowline flowline)
        {
            Equipment startEquipment = flowline.ConnectionsTo.Any() ? flowline.ConnectionsTo.First().StartEquipment : null;
            Equipment endEquipment = flowline.ConnectionsFrom.Any() ? flowline.ConnectionsFrom.First().EndEquipment : null;
            return startEquipment == null && endEquipment == null;
        }

        public static void SetFlowlineDefaultGISView(Flowline flowline)
        {
            // Returning here means the transaction is opened only when at least one flag needs to
            // change.
            if (flowline.DetailedModel && flowline.UseGISData)
            {
                return;
            }

            TransactionHelper.InsideTransaction(flowline, transaction =>
            {
                if (!flowline.DetailedModel)
                {
                    flowline.DetailedModel = true;
                }

                if (!flowline.UseGISData)
                {
                    flowline.UseGISData = true;
                }
            });
        }

        public static void SetFlowlinePosition(INuTransaction t, Flowline flowline, GeographicLine geographicLine,
                                               IList<double> cumulativeHorizontalDistances, IList<double> cumulativeMeasuredDistances)
        {
            SimpleGeographicSurveyAccessor simpleGeographicSurveyAccessor = SimpleGeographicSurveyAccessor.GetFacadeAccessor(flowline.FacadeAccessor.Host);
            bool hasHorizontalDistances = false;
            bool hasMeasuredDistances = false;
            // A distance list is used only if it holds exactly one value per point; otherwise
            // every new record gets NaN. For example, 2 distances for 3 points gives NaN on all 3
            // records.
            if (cumulativeHorizontalDistances != null && cumulativeHorizontalDistances.Count == geographicLine.Points.Count)
            {
                hasHorizontalDistances = true;
            }

            if (cumulativeMeasuredDistances != null && cumulativeMeasuredDistances.Count == geographicLine.Points.Count)
            {
                hasMeasuredDistances = true;
            }

            // delete all existing simpleGeographicSurveys
            foreach (var simpleGeographicSurvey in flowline.SimpleGeographicSurveys.ToList())
            {
                // The surveys are copied with ToList first, so deleting records does not change
                // the sequence being enumerated. Each record is locked in t before Delete.
                t.Lock(simpleGeographicSurvey);
                simpleGeographicSurveyAccessor.Delete(simpleGeographicSurvey);
            }

            var count = geographicLine.Points.Count;
            for (int i = 0; i < count; i++)
            {
                var geoPoint = geographicLine.Points[i];
                var newSimpleGeographicSurvey = simpleGeographicSurveyAccessor.Create(flowline.DataSource);
                newSimpleGeographicSurvey.Flowline = flowline;
                // Start and End count as vertices, so GetControlPoints keeps them on a later read;
                // only Point entries become non-vertex records.
                newSimpleGeographicSurvey.IsVertex = geoPoint.GeographicType == GeographicPointType.Vertex ||
                                                        geoPoint.GeographicType == GeographicPointType.Start ||
                                                        geoPoint.GeographicType == GeographicPointType.End;
                newSimpleGeographicSurvey.Longitude = geoPoint.X;
                newSimpleGeographicSurvey.Latitude = geoPoint.Y;
                newSimpleGeographicSurvey.Elevation = geoPoint.Z;
                newSimpleGeographicSurvey.HorizontalDistance = hasHorizontalDistances ? cumulativeHorizontalDistances[i] : Double.NaN;
                newSimpleGeographicSurvey.MeasuredDistance = hasMeasuredDistances ? cumulativeMeasuredDistances[i] : Double.NaN;
            }
        }

        /// <summary>
        /// Requires at least two surveys, and checks that the first and last in collection order
        /// (not by Id) have finite latitude and longitude. Interior surveys are not checked.
        /// </summary>
        public static bool IsValid(Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<SimpleGeographicSurvey> simpleGeographicSurveys)
        {
            if (simpleGeographicSurveys == null)
            {
                return false;
            }

            if (simpleGeographicSurveys.Count < 2)
            {
                return false;
            }

            var startPoint = simpleGeographicSurveys.First();
            var endPoint = simpleGeographicSurveys.Last();

            return !DataHelper.IsNaNOrInfinity(startPoint.Latitude) &&
                   !DataHelper.IsNaNOrInfinity(startPoint.Longitude) &&
                   !DataHelper.IsNaNOrInfinity(endPoint.Latitude) &&
                   !DataHelper.IsNaNOrInfinity(endPoint.Longitude);
        }

        /// <summary>
        /// Surveys are ordered by Id to match the point order of GetGeographicLine. A null or
        /// wrongly sized list sets every MeasuredDistance to NaN, and each survey is locked before
        /// it is changed.
        /// </summary>
        internal static void SetMeasuredDistances(INuTransaction transaction, Flowline flowline, IList<double> measuredDistances)
        {
            var simpleGeographicSurveys = flowline.SimpleGeographicSurveys.OrderBy(o => o.Id).ToList();
            var count = simpleGeographicSurveys.Count;
            bool hasMeasuredDistances = measuredDistances != null && measuredDistances.Count == count;
            for (int i = 0; i < count; i++)
            {
                var survey = simpleGeographicSurveys[i];
                transaction.Lock(survey);
                survey.MeasuredDistance = hasMeasuredDistances ? measuredDistances[i] : double.NaN;
            }
        }

        /// <summary>
        /// One row per point, with X and Y in columns 0 and 1 and Z in column 2 only when the line
        /// has valid Z values. For example, 4 points without Z give a 4 by 2 array.
        /// </summary>
        private static double[,] ConvertToSimpleDoubleArray(GeographicLine geographicLine)
        {
            var count = geographicLine.Points.Count;
            var dimension = geographicLine.HasValidZCoordinates ? 3 : 2;
            var arr = new double[count, dimension];

            for (int i = 0; i < count; i++)
            {
                GeographicPoint gp = geographicLine.Points[i];
                arr[i, 0] = gp.X;
                arr[i, 1] = gp.Y;
                if (geographicLine.HasValidZCoordinates)
                {
                    arr[i, 2] = gp.Z;
                }
            }

            return arr;
        }
    }
}
