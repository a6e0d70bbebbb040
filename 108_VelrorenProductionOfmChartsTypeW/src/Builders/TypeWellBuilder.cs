// Written for this build: the first commit's type-well editor clears the production curves of this
// builder (TypePelriTecModel.TypeWellBuilder) but no part holds it. It holds what the type-well
// view model needs to line the wells up and to keep their curves.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;

namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    /// <summary>
    /// Lines the wells of a type well up on a common start (each well's first production, as the
    /// data cache's elapsed times count from it), and keeps each well's production curve until the
    /// chart's wells change.
    /// </summary>
    public class TypeWellBuilder
    {
        private readonly Dictionary<string, TypeCurveViewModel> productionCurves = new Dictionary<string, TypeCurveViewModel>();

        /// <summary>
        /// The production curve of a well: the one kept for its key, else a new one from create.
        /// </summary>
        public TypeCurveViewModel GetProductionCurve(string key, Func<TypeCurveViewModel> create)
        {
            if (!productionCurves.TryGetValue(key, out var curve))
            {
                curve = create();
                productionCurves.Add(key, curve);
            }
            return curve;
        }

        /// <summary>Forgets the wells' curves (the chart's wells changed).</summary>
        public void ClearProductionCurveDictionary()
        {
            foreach (var curve in productionCurves.Values)
            {
                curve.Dispose();
            }
            productionCurves.Clear();
        }

        /// <summary>
        /// Each well's numbers moved onto a common time line: a sample that is its well's elapsed
        /// time after the well's start lands that many days (inDays) or whole months after start.
        /// Samples before a well's start, or without a value, are left out; the elapsed times go
        /// with the samples, so wells that started on other dates share each point of the line.
        /// </summary>
        internal static AnalysisResults AlignToCommonStart(AnalysisResults results, DateTime start, bool inDays)
        {
            var aligned = new List<KeyValuePair<string, AnalysisResult>>();
            foreach (var entry in results.Results())
            {
                var result = entry.Value;
                if (result?.SampleTimes == null || result.ElapsedTime == null || result.ValuesAsObjects == null)
                {
                    continue;
                }

                var times = new List<DateTime>();
                var values = new List<object>();
                var elapsed = new List<double>();
                for (var i = 0; i < result.SampleTimes.Count; i++)
                {
                    var time = result.ElapsedTime[i];
                    if (double.IsNaN(time) || time < 0 || !(result.ValuesAsObjects[i] is double value) || double.IsNaN(value))
                    {
                        continue;
                    }
                    times.Add(inDays ? start.AddDays(time) : start.AddMonths((int)Math.Round(time)));
                    values.Add(value);
                    elapsed.Add(time);
                }

                aligned.Add(new KeyValuePair<string, AnalysisResult>(entry.Key,
                    new AnalysisResult(result.EntityPair, result.VariableViewModel, result.PeriodLength, times, values, result.TypeCode)
                    {
                        ElapsedTime = elapsed,
                        StartTime = start
                    }));
            }

            var alignedResults = new AnalysisResults(aligned.SelectMany(x => x.Value.SampleTimes).Distinct().OrderBy(x => x).ToList());
            foreach (var entry in aligned)
            {
                alignedResults.Add(entry.Key, entry.Value);
            }
            return alignedResults;
        }

        /// <summary>
        /// The Arps decline fitted through a type-well curve's points, with its EUR (the cumulative
        /// at the last point). The fit takes the elapsed time in months, so that Di is per month,
        /// as the calculation's cumulative and the type well's saved Di ("M.n.") take it.
        /// </summary>
        internal static ParameterBase FitArps(OfmArpsCalculation arps, IList<TimeValue> points, bool inDays)
        {
            arps.LoadDataPoints(points.Select(x => new DataPoint(Months(x.ElapsedTime, inDays), x.Value)));
            var parameters = arps.GetOptimizeParameters();
            parameters.SetValue(ParameterBase.Eur, arps.DeclineCalculationCum(Months(points.Last().ElapsedTime, inDays), parameters));
            return parameters;
        }

        /// <summary>An elapsed time in months (given in days when inDays).</summary>
        internal static double Months(double elapsed, bool inDays) => inDays ? elapsed / DataCacheExtensions.DaysPerMonth : elapsed;
    }
}
