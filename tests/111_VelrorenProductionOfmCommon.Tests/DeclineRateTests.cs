using System;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Xunit;

namespace Velroren.Production.Ofm.Common.Tests
{
    /// <summary>
    /// Decline rate units and the API's line and point types as the charts read them.
    /// </summary>
    public class DeclineRateTests
    {
        [Fact]
        public void Converts_a_decline_rate_between_units()
        {
            double? monthlyNominal = 0.1;

            Assert.Equal(1.2, monthlyNominal.ToRateValue(0.5, DeclineRateFormat.MonthlyNominal, DeclineRateFormat.AnnualNominal, true), 12);
            Assert.Equal(1 - Math.Exp(-0.1), monthlyNominal.ToRateValue(0, DeclineRateFormat.MonthlyNominal, DeclineRateFormat.MonthlyEffective, true), 12);
            Assert.Equal(1 - Math.Pow(1 + 0.5 * 1.2, -2), monthlyNominal.ToRateValue(0.5, DeclineRateFormat.MonthlyNominal, DeclineRateFormat.AnnualEffective, true), 12);
        }

        [Fact]
        public void Effective_rates_come_back_to_the_nominal_rate()
        {
            double? annualEffective = 0.3;
            var monthlyNominal = annualEffective.ToRateValue(0.8, DeclineRateFormat.AnnualEffective, DeclineRateFormat.MonthlyNominal, true);

            Assert.Equal(0.3, ((double?)monthlyNominal).ToRateValue(0.8, DeclineRateFormat.MonthlyNominal, DeclineRateFormat.AnnualEffective, true), 12);
        }

        [Fact]
        public void Leaves_the_rate_as_it_is_when_not_arps_or_same_unit_and_gives_nan_without_b()
        {
            double? di = 0.2;

            Assert.Equal(0.2, di.ToRateValue(0.5, DeclineRateFormat.MonthlyNominal, DeclineRateFormat.AnnualNominal, false));
            Assert.Equal(0.2, di.ToRateValue(0.5, DeclineRateFormat.AnnualEffective, DeclineRateFormat.AnnualEffective, true));
            Assert.True(double.IsNaN(di.ToRateValue(null, DeclineRateFormat.MonthlyNominal, DeclineRateFormat.AnnualNominal, true)));
        }

        [Fact]
        public void Rate_units_read_back_and_unknown_text_is_monthly_nominal()
        {
            foreach (DeclineRateFormat format in Enum.GetValues(typeof(DeclineRateFormat)))
            {
                Assert.Equal(format, format.ToRateUnit().ToRateFormat());
            }

            Assert.Equal(DeclineRateFormat.MonthlyNominal, "x".ToRateFormat());
        }

        [Fact]
        public void Api_line_and_point_types_map_to_the_chart_styles()
        {
            Assert.Equal("2 2", LineType.Dashed.ToDashArray());
            Assert.Equal("1 1", LineType.Dot.ToDashArray());
            Assert.Null(LineType.None.ToDashArray());
            Assert.Equal(OfmLineType.Dash, LineType.Dash.ToOfmLineType());
            Assert.Equal(OfmPointType.Circle, PointType.FilledCircle.ToOfmPointType());
            Assert.Equal(OfmPointType.Hexagram, PointType.WellSymbol.ToOfmPointType());
            Assert.Equal(OfmPointType.Hexagram, PointType.Antenna1.ToOfmPointType());
        }
    }
}
