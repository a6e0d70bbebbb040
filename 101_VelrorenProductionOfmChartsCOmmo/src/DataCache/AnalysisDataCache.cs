// Written for this build: the first commit uses this cache of the chart common library (the shared
// source of every chart's data) but no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Range = Velroren.Production.Ofm.Charts.Common.Helpers.Range;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// Reads the data of chart variables for entities from the workspace and prepares it for the
    /// charts: each series is cut to the requested dates and grouped by period (kept in a memory
    /// cache per variable, entity pair and options), then the series of one request are merged
    /// onto their common dates, filled as their variables ask, and given the elapsed time of each
    /// sample since the series' start.
    /// </summary>
    public sealed class AnalysisDataCache : IAnalysisDataCache
    {
        private const char KeySeparator = '|';
        private static readonly Lazy<AnalysisDataCache> LazyInstance = new Lazy<AnalysisDataCache>(() => new AnalysisDataCache());

        private readonly object gate = new object();
        private MemoryCache cache = new MemoryCache(nameof(AnalysisDataCache));
        private AnalysisResults lastResults;

        private AnalysisDataCache()
        {
        }

        public static AnalysisDataCache Instance => LazyInstance.Value;

        /// <summary>
        /// The key of a variable's data request: its kind (variable, equation or type well), name,
        /// multiplier, frequency, fill type and condition, joined by "|".
        /// </summary>
        public string GetVariableKey(ContainerVariableViewModel variable)
        {
            if (variable == null)
            {
                return string.Empty;
            }

            var kind = variable.IsEquation ? "Eq" : variable.IsTypeWell ? "Tw" : "Var";
            return string.Join(KeySeparator.ToString(), kind, variable.VariableName, Clean(variable.Multiplier?.Name),
                Clean(variable.FrequencyString), Clean(variable.FillType), Clean(variable.Condition));
        }

        /// <summary>
        /// The key of a result: the variable's key and the entity pair's key; the variable name is
        /// the seventh part from the end.
        /// </summary>
        public string GetResultsKey(ContainerVariableViewModel variable, EntityPair entityPair)
        {
            return GetResultsKey(variable, entityPair?.ToString() ?? EntityPair.CreateString(null, null));
        }

        public string GetResultsKey(ContainerVariableViewModel variable, string entityPairKey)
        {
            return GetVariableKey(variable) + KeySeparator + entityPairKey;
        }

        public AnalysisResults GetAndMergeResultsFor(IList<EntityPair> entityPairs, IList<ContainerVariableViewModel> variables, AnalysisDataOptions dataOptions)
        {
            var options = dataOptions ?? new AnalysisDataOptions();
            var prepared = new List<Tuple<string, AnalysisResult>>();
            foreach (var entityPair in entityPairs ?? new List<EntityPair>())
            {
                foreach (var variable in variables ?? new List<ContainerVariableViewModel>())
                {
                    var result = GetPreparedResult(entityPair, variable, options);
                    if (result != null)
                    {
                        prepared.Add(Tuple.Create(GetResultsKey(variable, entityPair), result));
                    }
                }
            }

            var uniqueDates = prepared.SelectMany(p => p.Item2.SampleTimes)
                .Where(d => d != DateTime.MinValue).Distinct().OrderBy(d => d).ToList();
            var results = new AnalysisResults(uniqueDates);
            if (uniqueDates.Count > 0)
            {
                results.StartDate = uniqueDates.First();
                results.EndDate = uniqueDates.Last();
            }

            foreach (var item in prepared)
            {
                results.Add(item.Item1, Merge(item.Item2, uniqueDates, options));
            }

            lock (gate)
            {
                lastResults = results;
            }

            return results;
        }

        public void Clear()
        {
            lock (gate)
            {
                var old = cache;
                cache = new MemoryCache(nameof(AnalysisDataCache));
                old.Dispose();
                lastResults = null;
            }
        }

        public void ClearPatterns()
        {
            PatternChangeMonitor.PatternExpired();
        }

        public void ClearForecasts()
        {
            ForecastChangeMonitor.ForecastExpired();
        }

        /// <summary>
        /// Drops the cached data of the variable of that name.
        /// </summary>
        public void ClearIdentifier(string identifier)
        {
            lock (gate)
            {
                foreach (var key in cache.Select(entry => entry.Key).ToList())
                {
                    var parts = key.Split(KeySeparator);
                    if (parts.Length > 1 && parts[1] == identifier)
                    {
                        cache.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Forgets the results of the last request (the cached data stays).
        /// </summary>
        public void ClearLastRequest()
        {
            lock (gate)
            {
                lastResults = null;
            }
        }

        /// <summary>
        /// The variable's data for the entity pair, cut to the requested dates and grouped, from
        /// the cache or else from the workspace.
        /// </summary>
        private AnalysisResult GetPreparedResult(EntityPair entityPair, ContainerVariableViewModel variable, AnalysisDataOptions options)
        {
            var cacheKey = GetResultsKey(variable, entityPair) + KeySeparator + OptionsKey(options);
            lock (gate)
            {
                var cached = cache.Get(cacheKey) as AnalysisResult;
                if (cached != null)
                {
                    return cached;
                }
            }

            var raw = ReadResult(entityPair, variable);
            if (raw == null)
            {
                return null;
            }

            var result = Prepare(new AnalysisResult(entityPair, raw, variable), raw, options);
            if (!variable.DoNotCache)
            {
                var policy = new CacheItemPolicy();
                if (result.IsPatternData)
                {
                    policy.ChangeMonitors.Add(new PatternChangeMonitor());
                }

                if (result.IsForecastData)
                {
                    policy.ChangeMonitors.Add(new ForecastChangeMonitor());
                }

                lock (gate)
                {
                    cache.Set(cacheKey, result, policy);
                }
            }

            return result;
        }

        private static Result ReadResult(EntityPair entityPair, ContainerVariableViewModel variable)
        {
            var workspace = OfmServices.WorkspaceFacade;
            if (workspace == null || entityPair?.Entity == null || variable == null)
            {
                return null;
            }

            if (variable.IsEquation)
            {
                return workspace.EvaluateAdHocVariable(entityPair.Entity, variable.Equation);
            }

            if (variable.IsTypeWell)
            {
                return workspace.EvaluateTypeWell(variable.Model.TypeWellIdentifier, variable.StartTime.ToOADate(), variable.StartRate);
            }

            var workspaceVariable = variable.VariableForAnaysisDataCacheOnly;
            return workspaceVariable == null
                ? null
                : workspace.GetResult(entityPair.Entity, workspaceVariable, variable.Multiplier, variable.Frequency, entityPair.ParentEntity);
        }

        /// <summary>
        /// Cuts the series to the requested dates, treats zeros of forward-filled cumulative
        /// variables as empty, and groups numbers by the requested period.
        /// </summary>
        internal static AnalysisResult Prepare(AnalysisResult result, Result raw, AnalysisDataOptions options)
        {
            var times = raw.SampleTimes.ToList();
            var values = raw.ValuesAsObjects.ToList();
            var isNumber = raw.TypeCode == ResultValueTypeCode.Double || raw.TypeCode == ResultValueTypeCode.Int32;
            if (isNumber)
            {
                values = values.Select(v => (object)ToDouble(v, result.HasZeroEmpty)).ToList();
            }

            var isStatic = times.Count == 1 && times[0] == DateTime.MinValue;
            if (!isStatic)
            {
                Cut(times, values, options);
                if (isNumber && options.GroupBy != GroupByOptions.None)
                {
                    Group(times, values, options);
                }
            }

            var prepared = new AnalysisResult(result.EntityPair, result.VariableViewModel, raw.PeriodLength, times, values, raw.TypeCode);
            return prepared;
        }

        /// <summary>
        /// The series on the request's dates (a static value stays as it is), filled as its
        /// variable asks, with its start, elapsed times and value range.
        /// </summary>
        internal static AnalysisResult Merge(AnalysisResult prepared, IList<DateTime> uniqueDates, AnalysisDataOptions options)
        {
            var isStatic = prepared.SampleTimes.Count == 1 && prepared.SampleTimes[0] == DateTime.MinValue;
            var isNumber = prepared.TypeCode == ResultValueTypeCode.Double || prepared.TypeCode == ResultValueTypeCode.Int32;
            IList<DateTime> times = prepared.SampleTimes;
            var values = prepared.ValuesAsObjects.ToList();
            if (!isStatic && isNumber)
            {
                var byDate = new Dictionary<DateTime, object>();
                for (var i = 0; i < times.Count; i++)
                {
                    byDate[times[i]] = values[i];
                }

                times = uniqueDates.ToList();
                values = times.Select(d => byDate.TryGetValue(d, out var v) ? v : double.NaN).ToList();
                var numbers = values.Select(v => (double)v).ToArray();
                Fill(numbers, times, prepared.FillType);
                if (options.FillOption == FillOptions.NaNToZero)
                {
                    numbers = numbers.Select(v => double.IsNaN(v) ? 0 : v).ToArray();
                }

                values = numbers.Select(v => (object)v).ToList();
            }

            var merged = new AnalysisResult(prepared.EntityPair, prepared.VariableViewModel, prepared.PeriodLength, times, values, prepared.TypeCode);
            merged.StartTime = StartOf(times, values, options.NormalizationOption);
            merged.ElapsedTime = ElapsedTimes(times, values, merged.StartTime, options);
            merged.LastRequestTime = DateTime.Now;
            if (isNumber)
            {
                merged.ValueRange = new Range(typeof(double));
                foreach (var value in values.Select(v => (double)v).Where(v => !double.IsNaN(v)))
                {
                    merged.ValueRange.SetRange(value);
                }
            }

            return merged;
        }

        /// <summary>
        /// Keeps the samples within the options' start and end dates, and within the date range
        /// counted back from the last sample ("last month" keeps the month before it, "YTD" the
        /// last sample's year).
        /// </summary>
        private static void Cut(List<DateTime> times, List<object> values, AnalysisDataOptions options)
        {
            if (times.Count == 0)
            {
                return;
            }

            var last = times.Max();
            var from = options.StartDate ?? DateTime.MinValue;
            var to = options.EndDate ?? DateTime.MaxValue;
            var rangeStart = RangeStart(options.DateRange, last);
            if (rangeStart > from)
            {
                from = rangeStart;
            }

            for (var i = times.Count - 1; i >= 0; i--)
            {
                if (times[i] < from || times[i] > to)
                {
                    times.RemoveAt(i);
                    values.RemoveAt(i);
                }
            }
        }

        internal static DateTime RangeStart(DateRangeOptions range, DateTime last)
        {
            switch (range)
            {
                case DateRangeOptions.OneDay:
                    return last.AddDays(-1);
                case DateRangeOptions.ThreeDays:
                    return last.AddDays(-3);
                case DateRangeOptions.FiveDays:
                    return last.AddDays(-5);
                case DateRangeOptions.OneMonth:
                    return last.AddMonths(-1);
                case DateRangeOptions.ThreeMonths:
                    return last.AddMonths(-3);
                case DateRangeOptions.SixMonths:
                    return last.AddMonths(-6);
                case DateRangeOptions.OneYear:
                    return last.AddYears(-1);
                case DateRangeOptions.ThreeYears:
                    return last.AddYears(-3);
                case DateRangeOptions.FiveYears:
                    return last.AddYears(-5);
                case DateRangeOptions.TenYears:
                    return last.AddYears(-10);
                case DateRangeOptions.YTD:
                    return new DateTime(last.Year, 1, 1);
                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// One value per period of the options' grouping, combined as the options ask (sum,
        /// average, first or last), dated at the period's start.
        /// </summary>
        private static void Group(List<DateTime> times, List<object> values, AnalysisDataOptions options)
        {
            var order = Enumerable.Range(0, times.Count).OrderBy(i => times[i]).ToList();
            var aggregate = new AggegrateValue<double>(options, double.NaN);
            var grouped = new List<DateValue<double>>();
            foreach (var i in order)
            {
                var closed = aggregate.Add(times[i], (double)values[i]);
                if (closed != null)
                {
                    grouped.Add(closed);
                }
            }

            var last = aggregate.Flush();
            if (last != null)
            {
                grouped.Add(last);
            }

            times.Clear();
            values.Clear();
            foreach (var item in grouped)
            {
                times.Add(item.Date);
                values.Add(item.Value);
            }
        }

        /// <summary>
        /// Fills empty (NaN) values from their neighbours: forward, backward, both, or along the
        /// line between them (then forward or backward beyond the ends).
        /// </summary>
        internal static void Fill(double[] values, IList<DateTime> times, CollectionFillType fillType)
        {
            switch (fillType)
            {
                case CollectionFillType.FillForward:
                    FillForward(values);
                    break;
                case CollectionFillType.FillBackward:
                    FillBackward(values);
                    break;
                case CollectionFillType.FillForwardAndBackward:
                    FillForward(values);
                    FillBackward(values);
                    break;
                case CollectionFillType.LinearInterpolation:
                    Interpolate(values, times);
                    break;
                case CollectionFillType.LinearInterpolationWithFillForward:
                    Interpolate(values, times);
                    FillForward(values);
                    break;
                case CollectionFillType.LinearInterpolationWithFillBackward:
                    Interpolate(values, times);
                    FillBackward(values);
                    break;
                case CollectionFillType.Initialize:
                    for (var i = 0; i < values.Length; i++)
                    {
                        if (double.IsNaN(values[i]))
                        {
                            values[i] = 0;
                        }
                    }

                    break;
            }
        }

        private static void FillForward(double[] values)
        {
            for (var i = 1; i < values.Length; i++)
            {
                if (double.IsNaN(values[i]))
                {
                    values[i] = values[i - 1];
                }
            }
        }

        private static void FillBackward(double[] values)
        {
            for (var i = values.Length - 2; i >= 0; i--)
            {
                if (double.IsNaN(values[i]))
                {
                    values[i] = values[i + 1];
                }
            }
        }

        private static void Interpolate(double[] values, IList<DateTime> times)
        {
            var previous = -1;
            for (var i = 0; i < values.Length; i++)
            {
                if (double.IsNaN(values[i]))
                {
                    continue;
                }

                if (previous >= 0 && i - previous > 1)
                {
                    var span = (times[i] - times[previous]).TotalDays;
                    for (var j = previous + 1; j < i; j++)
                    {
                        var fraction = span > 0 ? (times[j] - times[previous]).TotalDays / span : 0;
                        values[j] = values[previous] + (values[i] - values[previous]) * fraction;
                    }
                }

                previous = i;
            }
        }

        /// <summary>
        /// Where the series' elapsed time starts: at its first value other than zero (the start of
        /// production), or at its highest value for the peak normalizations; the first sample when
        /// it holds no such value.
        /// </summary>
        internal static DateTime StartOf(IList<DateTime> times, IList<object> values, NormalizationOptions normalization)
        {
            var numbers = values.Select(v => v is double ? (double)v : double.NaN).ToList();
            var index = -1;
            if (normalization == NormalizationOptions.PeakProduction || normalization == NormalizationOptions.PeakCompressedTime)
            {
                var peak = double.NegativeInfinity;
                for (var i = 0; i < numbers.Count; i++)
                {
                    if (!double.IsNaN(numbers[i]) && numbers[i] > peak)
                    {
                        peak = numbers[i];
                        index = i;
                    }
                }
            }
            else
            {
                index = numbers.FindIndex(v => !double.IsNaN(v) && v != 0);
            }

            if (index < 0)
            {
                return times.Count > 0 ? times[0] : DateTime.MinValue;
            }

            return times[index];
        }

        /// <summary>
        /// The time of each sample since the start, in days or else months; the compressed
        /// normalizations count only the periods with a value other than zero, each sample's period
        /// lasting until the next sample.
        /// </summary>
        internal static IList<double> ElapsedTimes(IList<DateTime> times, IList<object> values, DateTime start, AnalysisDataOptions options)
        {
            var inDays = options.ElapsedTime == ElapsedOptions.ElapsedDays;
            var compressed = options.NormalizationOption == NormalizationOptions.FlowingCompressedTime ||
                             options.NormalizationOption == NormalizationOptions.PeakCompressedTime;
            var groupBy = options.GroupBy;
            Func<DateTime, double> measure = d => inDays ? d.PeriodToDays(groupBy) : d.PeriodToMonths(groupBy);
            var elapsed = new List<double>(times.Count);
            var producing = 0d;
            for (var i = 0; i < times.Count; i++)
            {
                if (!compressed)
                {
                    elapsed.Add(times[i] == DateTime.MinValue ? 0 : measure(times[i]) - measure(start));
                    continue;
                }

                var value = values[i] is double ? (double)values[i] : double.NaN;
                if (times[i] < start || double.IsNaN(value) || value == 0)
                {
                    elapsed.Add(double.NaN);
                    continue;
                }

                elapsed.Add(producing);
                producing += i + 1 < times.Count ? measure(times[i + 1]) - measure(times[i]) : 0;
            }

            return elapsed;
        }

        private static double ToDouble(object value, bool zeroIsEmpty)
        {
            var number = value == null ? double.NaN : Convert.ToDouble(value);
            return zeroIsEmpty && number == 0 ? double.NaN : number;
        }

        private static string OptionsKey(AnalysisDataOptions options)
        {
            return string.Join(",", options.StartDate, options.EndDate, options.DateRange, options.GroupBy, options.AggregateOption);
        }

        private static string Clean(string text)
        {
            return (text ?? string.Empty).Replace(KeySeparator, '/');
        }
    }
}
