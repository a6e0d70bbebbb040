using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.Builders;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Xunit;

namespace Velroren.Production.Ofm.Charts.TypeWell.Tests
{
    /// <summary>
    /// The type well as its view model builds it: the wells' results (dates and elapsed times from
    /// their first production, as the data cache gives them) lined up on a common start, then the
    /// percentile curves of each elapsed month.
    /// </summary>
    public class TypeWellTests
    {
        private static readonly DateTime Start = new DateTime(2020, 1, 1);
        private static readonly ContainerVariableViewModel Oil = new ContainerVariableViewModel("Oil");

        [Fact]
        public void Wells_that_started_apart_are_averaged_month_by_month_from_their_first_production()
        {
            var results = Results(
                Well(1, new DateTime(2019, 3, 1), 100, 80, 60),
                Well(2, new DateTime(2019, 7, 1), 200, 150),
                Well(3, new DateTime(2020, 2, 1), 300, 240, 180));

            var typeWell = new Model.TypeWell(2, null);
            typeWell.BuildTypeWell(TypeWellBuilder.AlignToCommonStart(results, Start, false));

            Assert.Equal(new[] { Start, Start.AddMonths(1), Start.AddMonths(2) }, typeWell.P50.Select(x => x.Date));
            Assert.Equal(new[] { 200.0, 150, 120 }, typeWell.P50.Select(x => x.Value));
            Assert.Equal(new[] { 0.0, 1, 2 }, typeWell.P50.Select(x => x.ElapsedTime));
            Assert.Equal(new[] { 200.0, 470.0 / 3, 120 }, typeWell.PAvg.Select(x => x.Value));
            Assert.Equal(new[] { 3.0, 3, 2 }, typeWell.WellCount.Select(x => x.Value));
        }

        [Fact]
        public void High_and_low_estimates_come_from_the_90th_and_10th_percentile_and_weigh_into_the_expected_value()
        {
            var results = Results(Well(1, Start, 10), Well(2, Start, 20), Well(3, Start, 30), Well(4, Start, 40), Well(5, Start, 50));

            var typeWell = new Model.TypeWell(1, new[] { new PValue("P25", "P25", 25) });
            typeWell.BuildTypeWell(TypeWellBuilder.AlignToCommonStart(results, Start, false));

            Assert.Equal(46, typeWell.P10.Single().Value, 9);
            Assert.Equal(14, typeWell.P90.Single().Value, 9);
            Assert.Equal(0.25 * 46 + 0.5 * 30 + 0.25 * 14, typeWell.PEcv.Single().Value, 9);
            Assert.Equal(40, typeWell.PValueDictionary.Values.Single().Single().Value, 9);
        }

        [Fact]
        public void User_defined_P_values_keep_one_well_count_per_month()
        {
            var results = Results(Well(1, Start, 5, 4), Well(2, Start, 7, 6));

            var typeWell = new Model.TypeWell(1, new[] { new PValue("P25", "P25", 25), new PValue("P75", "P75", 75) });
            typeWell.BuildTypeWell(TypeWellBuilder.AlignToCommonStart(results, Start, false));

            Assert.Equal(new[] { 2.0, 2 }, typeWell.WellCount.Select(x => x.Value));
        }

        [Fact]
        public void Months_with_fewer_wells_than_the_constraint_are_left_out_and_counted_as_a_gap()
        {
            var results = Results(Well(1, Start, 5, 4, 3), Well(2, Start, 7, 6), Well(3, Start, 9));

            var typeWell = new Model.TypeWell(2, null);
            typeWell.BuildTypeWell(TypeWellBuilder.AlignToCommonStart(results, Start, false));

            Assert.Equal(new[] { 0.0, 1 }, typeWell.P50.Select(x => x.ElapsedTime));
            Assert.Equal(3, typeWell.WellCount.Count);
            Assert.True(double.IsNaN(typeWell.WellCount[2].Value));
        }

        [Fact]
        public void Lining_up_drops_samples_before_the_start_or_without_a_value_and_counts_days_in_days()
        {
            var well = Result(1, new[] { Start, Start.AddDays(1), Start.AddDays(2), Start.AddDays(3) },
                new object[] { 1.0, 2.0, double.NaN, 4.0 }, new[] { -1.0, 0, 1, 2 });
            var results = new AnalysisResults(well.SampleTimes);
            results.Add("W1", well);

            var aligned = TypeWellBuilder.AlignToCommonStart(results, new DateTime(2000, 1, 1), true).Results().Single().Value;

            Assert.Equal(new[] { new DateTime(2000, 1, 1), new DateTime(2000, 1, 3) }, aligned.SampleTimes);
            Assert.Equal(new object[] { 2.0, 4.0 }, aligned.ValuesAsObjects);
            Assert.Equal(new[] { 0.0, 2 }, aligned.ElapsedTime);
        }

        [Fact]
        public void A_type_curve_gives_the_same_Arps_EUR_with_elapsed_time_in_days_as_in_months()
        {
            // Two years of a rate of 1000 a day declining exponentially by 0.05 a month.
            var inMonths = Enumerable.Range(0, 24).Select(i => new TimeValue(Start.AddMonths(i), 1000 * Math.Exp(-0.05 * i), i)).ToList();
            var inDays = inMonths.Select(x => new TimeValue(x.Date, x.Value, x.ElapsedTime * DataCacheExtensions.DaysPerMonth)).ToList();

            var monthsFit = TypeWellBuilder.FitArps(new OfmArpsCalculation(), inMonths, false);
            var daysFit = TypeWellBuilder.FitArps(new OfmArpsCalculation(), inDays, true);

            // By hand: qi (1 - e^(-Di t)) / Di over the 23 months to the last point, times the days of a month.
            var eur = 1000 * (1 - Math.Exp(-0.05 * 23)) / 0.05 * DataCacheExtensions.DaysPerMonth;
            Assert.Equal(1, monthsFit.GetValue(ParameterBase.Eur) / eur, 4);
            Assert.Equal(1, daysFit.GetValue(ParameterBase.Eur) / eur, 4);
            Assert.Equal(0.05, daysFit.GetValue(ParameterBase.Di), 4);
        }

        private static AnalysisResults Results(params AnalysisResult[] wells)
        {
            var results = new AnalysisResults(wells.SelectMany(x => x.SampleTimes).Distinct().OrderBy(x => x).ToList());
            foreach (var well in wells)
            {
                results.Add(well.EntityPair.Entity.Name, well);
            }
            return results;
        }

        /// <summary>A well's monthly rates from its first production on.</summary>
        private static AnalysisResult Well(ulong id, DateTime first, params double[] rates)
        {
            return Result(id, rates.Select((x, i) => first.AddMonths(i)).ToArray(), rates.Cast<object>().ToArray(), rates.Select((x, i) => (double)i).ToArray());
        }

        private static AnalysisResult Result(ulong id, DateTime[] times, object[] values, double[] elapsed)
        {
            var entity = new Entity(new WorkspaceItemId(id), "W" + id, new HashSet<Completion>());
            return new AnalysisResult(new EntityPair(entity, null), Oil, ResultTimePeriodLength.Month, times, values, ResultValueTypeCode.Double)
            {
                ElapsedTime = elapsed
            };
        }
    }
}
