using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Xunit;

namespace Velroren.Production.Ofm.Charts.Common.Tests
{
    /// <summary>
    /// The rules the shared data cache prepares a chart series by: grouping by period, the date
    /// range, filling gaps and the elapsed time since the series' start. (The cache's request
    /// itself asks the workspace service, whose interface takes WPF types, which Mono lacks.)
    /// </summary>
    public class SeriesDataTests
    {
        private static readonly DateTime Jan = new DateTime(2020, 1, 1);

        [Fact]
        public void Groups_daily_values_into_months_by_the_chosen_aggregate()
        {
            var days = new[] { Jan, Jan.AddDays(10), Jan.AddMonths(1), Jan.AddMonths(1).AddDays(5), Jan.AddMonths(1).AddDays(6) };
            var values = new[] { 1.0, 3, 10, double.NaN, 20 };

            Assert.Equal(new[] { 4.0, 30 }, Group(days, values, AggregateOptions.Sum));
            Assert.Equal(new[] { 2.0, 15 }, Group(days, values, AggregateOptions.Average));
            Assert.Equal(new[] { 1.0, 10 }, Group(days, values, AggregateOptions.First));
            Assert.Equal(new[] { 3.0, 20 }, Group(days, values, AggregateOptions.Last));
        }

        [Fact]
        public void Fills_gaps_forward_backward_or_along_the_line()
        {
            var months = Enumerable.Range(0, 5).Select(i => Jan.AddMonths(i)).ToList();

            Assert.Equal(new[] { double.NaN, 1, 1, 4, 4 }, Filled(new[] { double.NaN, 1, double.NaN, 4, double.NaN }, months, CollectionFillType.FillForward));
            Assert.Equal(new[] { 1.0, 1, 4, 4, double.NaN }, Filled(new[] { double.NaN, 1, double.NaN, 4, double.NaN }, months, CollectionFillType.FillBackward));
            Assert.Equal(new[] { 1.0, 1, 1, 4, 4 }, Filled(new[] { double.NaN, 1, double.NaN, 4, double.NaN }, months, CollectionFillType.FillForwardAndBackward));
            // February has 29 days in 2020: the point between January 31 days on and March falls at 31/60.
            Assert.Equal(1 + 3 * 31.0 / 60, Filled(new[] { 1, double.NaN, 4, 0, 0 }, months, CollectionFillType.LinearInterpolation)[1], 12);
            Assert.Equal(new[] { 0.0, 2, 0 }, Filled(new[] { double.NaN, 2, double.NaN }, months, CollectionFillType.Initialize));
            Assert.Equal(new[] { double.NaN, 2 }, Filled(new[] { double.NaN, 2 }, months, CollectionFillType.None));
        }

        [Fact]
        public void Date_ranges_count_back_from_the_last_sample()
        {
            var last = new DateTime(2021, 8, 15);

            Assert.Equal(new DateTime(2021, 5, 15), AnalysisDataCache.RangeStart(DateRangeOptions.ThreeMonths, last));
            Assert.Equal(new DateTime(2021, 1, 1), AnalysisDataCache.RangeStart(DateRangeOptions.YTD, last));
            Assert.Equal(new DateTime(2011, 8, 15), AnalysisDataCache.RangeStart(DateRangeOptions.TenYears, last));
            Assert.Equal(DateTime.MinValue, AnalysisDataCache.RangeStart(DateRangeOptions.All, last));
        }

        [Fact]
        public void Elapsed_time_counts_from_first_production_or_the_peak_and_compressed_skips_idle_months()
        {
            var months = Enumerable.Range(0, 5).Select(i => Jan.AddMonths(i)).ToList();
            IList<object> rates = new object[] { 0.0, 5.0, 9.0, 0.0, 7.0 };

            var start = AnalysisDataCache.StartOf(months, rates, NormalizationOptions.FlowingTime);
            var peak = AnalysisDataCache.StartOf(months, rates, NormalizationOptions.PeakProduction);
            var monthly = AnalysisDataCache.ElapsedTimes(months, rates, start, Options(NormalizationOptions.FlowingTime, ElapsedOptions.ElapsedMonths));
            var compressed = AnalysisDataCache.ElapsedTimes(months, rates, start, Options(NormalizationOptions.FlowingCompressedTime, ElapsedOptions.ElapsedMonths));

            Assert.Equal(Jan.AddMonths(1), start);
            Assert.Equal(Jan.AddMonths(2), peak);
            Assert.Equal(new[] { -1.0, 0, 1, 2, 3 }, monthly);
            Assert.Equal(new[] { double.NaN, 0, 1, double.NaN, 2 }, compressed);
            Assert.Equal(Jan.AddMonths(4).Subtract(Jan.AddMonths(1)).TotalDays,
                AnalysisDataCache.ElapsedTimes(months, rates, start, Options(NormalizationOptions.FlowingTime, ElapsedOptions.ElapsedDays))[4]);
            // Daily samples count a day each.
            var days = Enumerable.Range(0, 5).Select(i => Jan.AddDays(i)).ToList();
            Assert.Equal(new[] { double.NaN, 0, 1, double.NaN, 2 },
                AnalysisDataCache.ElapsedTimes(days, rates, Jan.AddDays(1), Options(NormalizationOptions.FlowingCompressedTime, ElapsedOptions.ElapsedDays)));
        }

        private static double[] Group(IEnumerable<DateTime> days, IEnumerable<double> values, AggregateOptions aggregate)
        {
            var options = new AnalysisDataOptions(DateRangeOptions.All, GroupByOptions.Month, aggregate, NormalizationOptions.None, 5, ElapsedOptions.Date, false);
            var grouped = new AggegrateValue<double>(options, double.NaN);
            var closed = days.Zip(values, (d, v) => grouped.Add(d, v)).Where(v => v != null).ToList();
            closed.Add(grouped.Flush());
            Assert.Equal(new[] { Jan, Jan.AddMonths(1) }, closed.Select(v => v.Date));
            return closed.Select(v => v.Value).ToArray();
        }

        private static double[] Filled(double[] values, IList<DateTime> months, CollectionFillType fill)
        {
            AnalysisDataCache.Fill(values, months, fill);
            return values;
        }

        private static AnalysisDataOptions Options(NormalizationOptions normalization, ElapsedOptions elapsed)
        {
            return new AnalysisDataOptions(DateRangeOptions.All, GroupByOptions.None, AggregateOptions.Sum, normalization, 5, elapsed, false);
        }
    }
}
