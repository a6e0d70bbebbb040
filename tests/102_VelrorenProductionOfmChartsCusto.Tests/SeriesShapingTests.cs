using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.CustomSeries.BarSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Common.Interfaces;
using Xunit;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Tests
{
    /// <summary>
    /// The custom series' data shaping that runs without WPF (Mono has no PresentationCore): how
    /// a bar chart's stacked columns lie, the names the bar series read their values under, and
    /// which chart types draw one aggregate curve. (The points themselves carry WPF brushes.)
    /// </summary>
    public class SeriesShapingTests
    {
        [Fact]
        public void Stacked_column_puts_positive_values_up_and_negative_values_down_from_zero()
        {
            var sections = StackedColumnLayout.Stack(new[] { 10.0, -4, 5, double.NaN, -1 });

            Assert.Equal(new[] { (0.0, 10.0), (0.0, -4.0), (10.0, 15.0) }, sections.Take(3).Select(s => (s.Item1, s.Item2)));
            Assert.True(double.IsNaN(sections[3].Item1) && double.IsNaN(sections[3].Item2));
            Assert.Equal((-4.0, -5.0), (sections[4].Item1, sections[4].Item2));
        }

        [Fact]
        public void Bar_series_value_path_names_the_property_bag_entry()
        {
            Assert.Equal("Oil12", "Property[Oil12]".GetPropertyBagName());
            Assert.Equal("Oil", "Oil".GetPropertyBagName());
        }

        [Fact]
        public void Only_sum_and_average_chart_types_draw_one_aggregate_curve()
        {
            Assert.True("Sum".IsAggregateSeries());
            Assert.True(OfmChartType.Average.IsAggregateSeries());
            Assert.False("Stacked".IsAggregateSeries());
        }

        private class Item : IIdentifiable
        {
            public string Id { get; set; }
        }

        [Fact]
        public void Rebuilding_a_list_keeps_the_item_whose_id_is_added_again()
        {
            var kept = new Item { Id = "Oil" };
            var list = new List<Item> { kept, new Item { Id = "Gas" } };

            using (var builder = new SelectiveListCollectionBuilder<Item>(list))
            {
                builder.Add(new Item { Id = "Oil" });
            }

            Assert.Equal(new[] { kept }, list);
        }

        [Fact]
        public void One_day_preset_of_high_frequency_data_shows_one_day_ending_half_a_day_past_the_last_date()
        {
            // No y axes count as sub-daily data, which takes the daily presets.
            var last = new DateTime(2020, 6, 10);
            var ranges = Tuple.Create(new RangeDouble(0, 1), new RangeDateTime(new DateTime(2020, 1, 1), last));

            var window = DataChartControlExtensions.GetFixedDateRange(ranges, DateRangeOptions.OneDay, null).Item2;

            Assert.Equal((last.AddHours(-12), last.AddHours(12)), (window.MinValue, window.MaxValue));
        }
    }
}
