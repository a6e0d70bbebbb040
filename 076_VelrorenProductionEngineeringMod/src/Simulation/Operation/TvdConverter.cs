using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Converts between measured depth (MD) and true vertical depth (TVD) along a well's
    /// trajectory, by linear interpolation between its survey points (sorted by MD); a vertical
    /// well, or one with no survey, has TVD equal to MD. Beyond the last point the last segment's
    /// slope goes on.
    /// </summary>
    internal static class TvdConverter
    {
        public static double GetTVDFromMD(double md, DeviationSurveyType surveyType, IEnumerable<TrajectoryMeasurement> sortedSurveys)
        {
            return Interpolate(md, surveyType, sortedSurveys, m => m.MeasuredDepth, m => m.TrueVerticalDepth);
        }

        public static double GetMDFromTVD(double tvd, DeviationSurveyType surveyType, IEnumerable<TrajectoryMeasurement> sortedSurveys)
        {
            return Interpolate(tvd, surveyType, sortedSurveys, m => m.TrueVerticalDepth, m => m.MeasuredDepth);
        }

        /// <summary>The TVD of the MD as the input writes it; where it is interpolated, the note follows it.</summary>
        public static string GetTVDFromMDString(double md, DeviationSurveyType surveyType, IEnumerable<TrajectoryMeasurement> sortedSurveys,
            bool addNote = false, string note = "")
        {
            var tvd = GetTVDFromMD(md, surveyType, sortedSurveys);
            var text = ModelUnitConverterFactoryProxy.ToEngineDistance(tvd).ToString(CultureInfo.InvariantCulture);
            var measured = sortedSurveys != null && sortedSurveys.Any(m => DataHelper.AlmostEqual(m.MeasuredDepth, md));
            return addNote && !measured && surveyType != DeviationSurveyType.VerticalDeviation ? text + " " + note : text;
        }

        private static double Interpolate(double x, DeviationSurveyType surveyType, IEnumerable<TrajectoryMeasurement> sortedSurveys,
            System.Func<TrajectoryMeasurement, double> from, System.Func<TrajectoryMeasurement, double> to)
        {
            var points = (sortedSurveys ?? Enumerable.Empty<TrajectoryMeasurement>())
                .Where(m => !double.IsNaN(from(m)) && !double.IsNaN(to(m))).OrderBy(from).ToList();
            if (surveyType == DeviationSurveyType.VerticalDeviation || points.Count == 0 || double.IsNaN(x))
            {
                return x;
            }
            if (points.Count == 1)
            {
                return to(points[0]) + (x - from(points[0]));
            }
            var i = points.FindIndex(p => from(p) >= x);
            var upper = i <= 0 ? (i == 0 ? 1 : points.Count - 1) : i;
            var a = points[upper - 1];
            var b = points[upper];
            var span = from(b) - from(a);
            return span == 0 ? to(a) : to(a) + (x - from(a)) * (to(b) - to(a)) / span;
        }

        private static class ModelUnitConverterFactoryProxy
        {
            public static double ToEngineDistance(double value) =>
                Infrastructure.ModelUnitConverterFactory.ToEngineConverter("Length")(value);
        }
    }
}
