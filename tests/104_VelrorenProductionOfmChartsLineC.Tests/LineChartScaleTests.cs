using System;
using System.Linq;
using Velroren.Production.Ofm.Charts.LineChart.Generators;
using Velroren.Production.Ofm.Charts.LineChart.Utilities;
using Xunit;

namespace Velroren.Production.Ofm.Charts.LineChart.Tests
{
    /// <summary>
    /// The line chart's rules that run without WPF (Mono has no PresentationCore): the automatic
    /// date scale of its time axis and the scaling of colour-by and size-by values. (Its view model,
    /// views and series take WPF types.)
    /// </summary>
    public class LineChartScaleTests
    {
        [Fact]
        public void Date_scale_is_monthly_up_to_five_years_and_yearly_beyond()
        {
            var start = new DateTime(2010, 3, 10);

            var monthly = DateAxisHelper.GetAutoScale(start, new DateTime(2010, 5, 2));
            Assert.Equal(new DateTime(2010, 2, 1), monthly.First().Date);
            Assert.Equal(new DateTime(2010, 6, 1), monthly.Last().Date);
            Assert.Equal(5, monthly.Count);

            Assert.Equal(DateAxisHelper.DateScaleLogicType.YearlyDetailed, DateAxisHelper.GetDateScaleLogic(start, start.AddYears(4)));
            Assert.Equal(DateAxisHelper.DateScaleLogicType.Yearly, DateAxisHelper.GetDateScaleLogic(start, start.AddYears(10)));
            Assert.Equal(DateAxisHelper.DateScaleLogicType.LowYearly, DateAxisHelper.GetDateScaleLogic(start, start.AddYears(30)));

            var yearly = DateAxisHelper.GetAutoScale(new DateTime(2010, 6, 1), new DateTime(2022, 3, 1));
            Assert.Equal(new DateTime(2009, 1, 1), yearly.First().Date);
            Assert.Equal(new DateTime(2023, 1, 1), yearly.Last().Date);
        }

        [Fact]
        public void Open_date_range_gives_no_scale()
        {
            Assert.Empty(DateAxisHelper.GetAutoScale(DateTime.MinValue, new DateTime(2010, 1, 1)));
            Assert.Empty(DateAxisHelper.GetAutoScale(new DateTime(2010, 1, 1), DateTime.MaxValue));
        }

        [Fact]
        public void Range_values_are_clamped_to_0_100()
        {
            Assert.Equal(50, CurveGenerator.GetLinearSize(-10, 30, 10));
            Assert.Equal(0, CurveGenerator.GetLinearSize(-10, 30, -20));
            Assert.Equal(100, CurveGenerator.GetLinearSize(-10, 30, 40));
            Assert.Equal(0, CurveGenerator.GetLinearSize(0, 10, double.NaN));
        }
    }
}
