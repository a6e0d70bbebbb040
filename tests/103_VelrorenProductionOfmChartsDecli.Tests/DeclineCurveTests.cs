using System;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.DeclineCurves.Generators;
using Xunit;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Tests
{
    /// <summary>
    /// The fit and forecast of a decline curve as the unconventional forecast service has the
    /// decline curve builder make it, over 101's Arps calculation. (The builder's curve points carry
    /// WPF colours, which Mono lacks, so the tests take its fit and forecast steps.)
    /// </summary>
    public class DeclineCurveTests
    {
        private static readonly DateTime Start = new DateTime(2018, 1, 1);

        [Theory]
        [InlineData(0.0)]
        [InlineData(0.5)]
        public void A_declining_rate_is_fitted_and_forecast_to_the_rate_limit(double b)
        {
            // Two years of monthly rates of an exponential (b = 0) or hyperbolic well.
            var history = Enumerable.Range(0, 24).Select(i => Start.AddMonths(i))
                .Select(d => Tuple.Create(d, OfmArpsCalculation.ArpsRate(Months(d), 1000, 0.05, b))).ToList();
            var calculation = new OfmArpsCalculation();

            var parameters = DeclineCurveBuilder<ArpsParameters>.Fit(calculation, history, Start);

            Assert.Equal(1000, parameters.GetValue("qi"), 0);
            Assert.Equal(0.05, parameters.GetValue("Di"), 2);
            Assert.Equal(b, parameters.GetValue("b"), 1);

            var last = history.Last().Item1;
            var forecast = DeclineCurveBuilder<ArpsParameters>.Forecast(calculation, parameters, Start, last, 30, 150, 5000, 1);

            Assert.Equal(last.AddMonths(1), forecast.First().Item1);
            Assert.True(forecast.All(x => x.Item2 >= 150));
            Assert.True(calculation.DeclineCalculationValue(Months(forecast.Last().Item1.AddMonths(1)), parameters) < 150);
            Assert.Equal(OfmArpsCalculation.ArpsRate(Months(forecast[5].Item1), 1000, 0.05, b), forecast[5].Item2, 0);
            // The cumulative goes on from the last historical one by each month's rate times its days.
            Assert.Equal(5000 + forecast[0].Item2 * (forecast[0].Item1 - last).TotalDays, forecast[0].Item3, 6);
            Assert.Equal(forecast[4].Item3 + forecast[5].Item2 * (forecast[5].Item1 - forecast[4].Item1).TotalDays, forecast[5].Item3, 6);
        }

        [Fact]
        public void The_forecast_ends_with_its_period_when_the_rate_stays_above_the_limit()
        {
            var calculation = new OfmArpsCalculation();
            var parameters = new ArpsParameters();
            parameters.SetValue("qi", 1000);
            parameters.SetValue("Di", 0.01);
            parameters.SetValue("b", 0);

            var forecast = DeclineCurveBuilder<ArpsParameters>.Forecast(calculation, parameters, Start, Start.AddMonths(11), 2, 1, 0, 1000);

            Assert.Equal(24, forecast.Count);
            Assert.Equal(Start.AddMonths(35), forecast.Last().Item1);
            // The cumulative is in the units of its factor (for example thousands).
            Assert.Equal(forecast[0].Item2 * 31 / 1000, forecast[0].Item3, 6);
        }

        private static double Months(DateTime date)
        {
            return (date - Start).TotalDays / 30.436833333333336;
        }
    }
}
