using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.TypeWell.Builders;

namespace Velroren.Production.Ofm.Charts.TypeWell.Model
{
    /// <summary>
    /// Represents the model of a TypeWell containing WellCount, P10, P50, P90, PAvg and Pecv properties.
    /// </summary>
    public class TypeWell
    {
        private readonly IEnumerable<PValue> _pValues;

        /// <summary>
        /// Creates a new instance with a well count constraint and the user defined P values.
        /// </summary>
        /// <param name="wellCountConstraint">The minimum number of wells per day required to return a TimeValue.</param>
        /// <param name="pValues">The user defined P values.</param>
        public TypeWell(int wellCountConstraint, IEnumerable<PValue> pValues)
        {
            WellCountConstraint = wellCountConstraint;
            _pValues = pValues;
        }

        /// <summary>
        /// Gets the minimum number of wells per day required to return a
        /// <see cref="TimeValue"/>.
        /// </summary>
        private int WellCountConstraint { get; }

        /// <summary>
        /// Gets the source data series for the P10 production
        /// </summary>
        public IList<TimeValue> P10 { get; private set; }

        /// <summary>
        /// Gets the source data series for the P50 production
        /// </summary>
        public IList<TimeValue> P50 { get; private set; }

        /// <summary>
        /// Gets the source data series for the P90 production
        /// </summary>
        public IList<TimeValue> P90 { get; private set; }

        /// <summary>
        /// Gets the source data series for the average production
        /// </summary>
        public IList<TimeValue> PAvg { get; private set; }

        /// <summary>
        /// Gets the source data series for the calculated P-ECV value
        /// </summary>
        public IList<TimeValue> PEcv { get; private set; }

        /// <summary>
        /// Gets the source data series for well count
        /// </summary>
        public IList<TimeValue> WellCount { get; private set; }

        /// <summary>
        /// Get the source data series for the custom controlled P values
        /// </summary>
        public Dictionary<PValue, IList<TimeValue>> PValueDictionary { get; private set; }

        private void ClearDefaultTypeWell()
        {
            WellCount = new List<TimeValue>();
            P10 = new List<TimeValue>();
            P50 = new List<TimeValue>();
            P90 = new List<TimeValue>();
            PAvg = new List<TimeValue>();
            PEcv = new List<TimeValue>();
            PValueDictionary = new Dictionary<PValue, IList<TimeValue>>();
        }

        private void ClearUserDefinedTypeWell()
        {
            PValueDictionary.Clear();
        }

        /// <summary>
        /// Builds the well count input; NaN samples are kept so a date records every contributing
        /// well, and counting excludes them later.
        /// </summary>
        private Dictionary<DateTime, List<TimeValue>> BuildDateValueList(AnalysisResults results)
        {
            var valueDict = new Dictionary<DateTime, List<TimeValue>>();
            foreach (var entityResult in results.Results())
            {
                if (entityResult.Value == null) continue;
                // Skips entities whose results hold no double at all, since the cast below assumes
                // doubles.
                if (!entityResult.Value.ValuesAsObjects.Any(x => x is double)) continue;
                // An entity whose values are all NaN adds no dates.
                if (entityResult.Value.ValuesAsObjects.All(x => double.IsNaN((double)x))) continue;
                for (var i = 0; i < entityResult.Value.SampleTimes.Count; i++)
                {
                    var date = entityResult.Value.SampleTimes[i];
                    var elapsedTime = entityResult.Value.ElapsedTime[i];
                    var value = (double)entityResult.Value.ValuesAsObjects[i];
                    if (!valueDict.TryGetValue(date, out var values))
                    {
                        values = new List<TimeValue>();
                        valueDict.Add(date, values);
                    }
                    values.Add(new TimeValue(date, value, elapsedTime));
                }
            }
            return valueDict;
        }

        /// <summary>
        /// Same grouping as BuildDateValueList, except NaN samples are dropped so they never affect
        /// the percentiles.
        /// </summary>
        private Dictionary<DateTime, List<TimeValue>> BuildValueList(AnalysisResults results)
        {
            Dictionary<DateTime, List<TimeValue>> valueDict = new Dictionary<DateTime, List<TimeValue>>();
            foreach (var entityResult in results.Results())
            {
                if (entityResult.Value == null) continue;
                if (!entityResult.Value.ValuesAsObjects.Any(x => x is double)) continue;
                if (entityResult.Value.ValuesAsObjects.All(x => double.IsNaN((double)x))) continue;
                for (var i = 0; i < entityResult.Value.SampleTimes.Count; i++)
                {
                    var date = entityResult.Value.SampleTimes[i];
                    var elapsedTime = entityResult.Value.ElapsedTime[i];
                    var value = (double)entityResult.Value.ValuesAsObjects[i];
                    if (double.IsNaN(value)) continue; // don't include NaN value in the valid type well result

                    if (!valueDict.TryGetValue(date, out var values))
                    {
                        values = new List<TimeValue>();
                        valueDict.Add(date, values);
                    }
                    values.Add(new TimeValue(date, value, elapsedTime));
                }
            }
            return valueDict;
        }

        /// <summary>
        /// Builds the well count and typewell based off the calculation results
        /// </summary>
        /// <param name="results">Contains the calculation results</param>
        /// <returns>The start of the validity window</returns>
        public DateTime BuildTypeWell(AnalysisResults results)
        {
            // The NaN-free grouping feeds the percentiles, and the grouping that keeps NaN feeds
            // the well counts.
            var valueDict = BuildValueList(results);

            var wellCountDict = BuildDateValueList(results);

            // Default curves must be built first, because that step recreates WellCount and
            // PValueDictionary; the user-defined step then fills PValueDictionary.
            var date = BuildDefaultTypeWell(valueDict, wellCountDict);

            // if we have a set of PValues to build a user defined typewell from
            BuildUserDefinedTypeWell(valueDict, wellCountDict);

            return date;
        }

        private DateTime BuildDefaultTypeWell(Dictionary<DateTime, List<TimeValue>> valueDict, Dictionary<DateTime, List<TimeValue>> wellCountDict)
        {
            ClearDefaultTypeWell();

            // Stays at DateTime.MaxValue when no date has any valid value.
            var date = DateTime.MaxValue;

            foreach (var keyValuePair in valueDict.OrderBy(x => x.Key))
            {
                if (!valueDict.TryGetValue(keyValuePair.Key, out var values)) continue;
                // The dates arrive in ascending order, so the first date seen is the earliest.
                if (keyValuePair.Key < date) date = keyValuePair.Key;
                var valueContainer = new PercentileValueExtractor(values);
                // The names are reversed on purpose: P90 is read at the 10th percentile and P10 at
                // the 90th, so P90 is the low estimate.
                var p90 = values.Count > 0 ? valueContainer.GetValue(10) : new TimeValue(keyValuePair.Key, double.NaN, double.NaN);
                var p50 = values.Count > 0 ? valueContainer.GetValue(50) : new TimeValue(keyValuePair.Key, double.NaN, double.NaN);
                var p10 = values.Count > 0 ? valueContainer.GetValue(90) : new TimeValue(keyValuePair.Key, double.NaN, double.NaN);
                // A percentile of -1 is asked for here to get the average.
                var pAvg = values.Count > 0 ? valueContainer.GetValue(-1) : new TimeValue(keyValuePair.Key, double.NaN, double.NaN);

                // For now we only present the typewell time series if we
                // have sufficient data for that time interval. This is 
                // the constraint.
                if (values.Count >= WellCountConstraint)
                {
                    P10.Add(p10);
                    P50.Add(p50);
                    P90.Add(p90);
                    PAvg.Add(pAvg);
                    if (double.IsNaN(p10.Value) || double.IsNaN(p50.Value) || double.IsNaN(p90.Value))
                        PEcv.Add(new TimeValue(p10.Date, double.NaN, p10.ElapsedTime));
                    else
                    {
                        // The weighted expected value uses weights 0.25, 0.5 and 0.25; for example
                        // P10 = 100, P50 = 60 and P90 = 20 give 25 + 30 + 5 = 60.
                        var pecvValue = 0.25 * p10.Value + 0.5 * p50.Value + 0.25 * p90.Value;
                        PEcv.Add(new TimeValue(p10.Date, pecvValue, p10.ElapsedTime));
                    }
                }
            }
            // Every date gets a well count point; dates below the constraint get NaN, which leaves
            // a gap instead of dropping the point.
            foreach (var keyValuePair in wellCountDict.OrderBy(x => x.Key))
            {
                // NOTE: if wellcount criteria is not satisfied then the wellcount value NaN is returned.
                if (!wellCountDict.TryGetValue(keyValuePair.Key, out var values)) continue;
                var valueContainer = new PercentileValueExtractor(values);
                var p90 = values.Count > 0 ? valueContainer.GetValue(90) : new TimeValue(keyValuePair.Key, double.NaN, double.NaN);

                // Wells with a NaN sample on that date are not counted.
                var numberOfWells = values.Count(x => !double.IsNaN(x.Value));
                WellCount.Add(
                        numberOfWells < WellCountConstraint
                            ? new TimeValue(keyValuePair.Key, double.NaN, p90.ElapsedTime)
                            : new TimeValue(keyValuePair.Key, numberOfWells, p90.ElapsedTime));
            }

            return date;
        }

        public void BuildUserDefinedTypeWell(Dictionary<DateTime, List<TimeValue>> valueDict, Dictionary<DateTime, List<TimeValue>> wellCountDict)
        {
            // With no user P values the dictionary stays empty, as ClearDefaultTypeWell leaves it.
            if (_pValues == null) return;

            ClearUserDefinedTypeWell();

            foreach (var pvalue in _pValues)
            {
                var pDict = new List<TimeValue>();
                foreach (var keyValuePair in valueDict.OrderBy(x => x.Key))
                {
                    if (!valueDict.TryGetValue(keyValuePair.Key, out var values)) continue;
                    var valueContainer = new PercentileValueExtractor(values);
                    // Each date is read at the mirrored percentile 100 - Value, the same mirroring
                    // the default P10 and P90 use.
                    var pvalueResult = values.Count > 0 ? valueContainer.GetValue(100 - pvalue.Value) : new TimeValue(keyValuePair.Key, double.NaN, double.NaN);

                    if (values.Count >= WellCountConstraint)
                    {
                        pDict.Add(pvalueResult);
                    }
                }
                // Adding the same PValue instance twice throws, because it is used as a dictionary
                // key.
                PValueDictionary.Add(pvalue, pDict);

                // WellCount already holds one point for every date from the default step, so no
                // well count is added here.
            }
        }
    }
}
