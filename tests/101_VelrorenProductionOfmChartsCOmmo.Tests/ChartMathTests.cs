using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.CurveFit;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Xunit;

namespace Velroren.Production.Ofm.Charts.Common.Tests
{
    /// <summary>
    /// The chart maths that runs without WPF: axis scales, decline curve fits and the scatter
    /// chart's trend lines.
    /// </summary>
    public class ChartMathTests
    {
        [Fact]
        public void Numeric_axis_takes_round_limits_and_steps_around_the_data()
        {
            var scale = new AxisNumericScaleCalculator(0, 87, 10);

            Assert.Equal(0, scale.Minimum);
            Assert.Equal(90, scale.Maximum);
            Assert.Equal(10, scale.Interval);
            Assert.Equal(2.5, scale.MinorInterval);
            Assert.Equal(9, scale.NumIntervals);
        }

        [Fact]
        public void Numeric_axis_from_a_negative_low_ends_a_whole_number_of_steps_above_its_minimum()
        {
            var scale = new AxisNumericScaleCalculator(-7, 87, 10);

            Assert.Equal(new[] { -10.0, 90, 10 }, new[] { scale.Minimum, scale.Maximum, scale.Interval });
            Assert.Equal(scale.Maximum, scale.Minimum + scale.Interval * scale.NumIntervals);
        }

        [Fact]
        public void Numeric_axis_without_a_span_falls_back_to_steps_of_ten_from_zero()
        {
            var flat = new AxisNumericScaleCalculator(5, 5, 8);
            var missing = new AxisNumericScaleCalculator(double.NaN, 3, 8);

            Assert.Equal(0, flat.Minimum);
            Assert.Equal(80, flat.Maximum);
            Assert.Equal(10, missing.Interval);
        }

        [Fact]
        public void Log_axis_widens_to_whole_decades_and_starts_above_zero()
        {
            var scale = new AxisLogScaleCalculator(3, 450);
            var fromZero = new AxisLogScaleCalculator(0, 50);
            var missing = new AxisLogScaleCalculator(double.NaN, 50);
            var belowOne = new AxisLogScaleCalculator(0, 0.5);

            Assert.Equal(new[] { 1.0, 1000.0, 3 }, new[] { scale.Minimum, scale.Maximum, scale.NumIntervals });
            Assert.Equal(new[] { 1.0, 100.0, 2 }, new[] { fromZero.Minimum, fromZero.Maximum, fromZero.NumIntervals });
            Assert.Equal(new[] { 1.0, 10.0, 1 }, new[] { missing.Minimum, missing.Maximum, missing.NumIntervals });
            Assert.Equal(new[] { 1.0, 10.0, 1 }, new[] { belowOne.Minimum, belowOne.Maximum, belowOne.NumIntervals });
        }

        [Fact]
        public void Arps_fit_finds_the_decline_of_a_hyperbolic_well()
        {
            var points = Enumerable.Range(0, 60)
                .Select(t => new DataPoint(t, OfmArpsCalculation.ArpsRate(t, 1000, 0.1, 0.5)))
                .ToArray();

            var parameters = new OfmArpsCalculation(points).SolveOptimizeParameters();

            Assert.Equal(1000, parameters[0], 0);
            Assert.Equal(0.1, parameters[1], 2);
            Assert.Equal(0.5, parameters[2], 1);
        }

        [Fact]
        public void Arps_rate_and_cumulative_follow_the_exponential_harmonic_and_hyperbolic_forms()
        {
            Assert.Equal(100 * Math.Exp(-0.5), OfmArpsCalculation.ArpsRate(5, 100, 0.1, 0), 10);
            Assert.Equal(100 / 1.5, OfmArpsCalculation.ArpsRate(5, 100, 0.1, 1), 10);
            Assert.Equal(100 / Math.Pow(1.25, 2), OfmArpsCalculation.ArpsRate(5, 100, 0.1, 0.5), 10);

            // Di is per month and the cumulative takes days: one month at 100 a day, no decline.
            Assert.Equal(100 * 30.4368, OfmArpsCalculation.ArpsCum(30.4368, 100, 0, 0), 6);
            Assert.Equal(100 * (1 - Math.Exp(-0.1)) / (0.1 / 30.4368), OfmArpsCalculation.ArpsCum(30.4368, 100, 0.1, 0), 6);
        }

        [Fact]
        public void Linear_trend_line_fits_its_points_and_reads_as_an_equation()
        {
            var fit = new LinearFit();
            fit.CalculateFitLine(new List<Point> { new Point(0, 1), new Point(1, 3), new Point(2, 5), new Point(double.NaN, 9) });

            Assert.Equal(2, fit.Slope, 12);
            Assert.Equal(1, fit.Intercept, 12);
            Assert.Equal("Oil: y = 2x + 1 : R2=1", fit.GetEquation("Oil", true, true, true));
            Assert.Equal(new[] { 1.0, 3.0, double.NaN }, fit.GetFitLine(0, 3, 0, 4, 3).Select(p => p.Y));
            // No usable point leaves no line rather than throwing.
            fit.CalculateFitLine(new List<Point> { new Point(double.NaN, 9) });
            Assert.True(double.IsNaN(fit.Slope));
        }

        [Fact]
        public void Power_exponential_and_logarithmic_trend_lines_fit_through_their_logs()
        {
            var xs = new[] { 1.0, 2, 3, 4, 5 };
            var power = new PowerLawFit();
            power.CalculateFitLine(xs.Select(x => new Point(x, 2 * x * x)).ToList());
            var exponential = new ExponentialFit();
            exponential.CalculateFitLine(xs.Select(x => new Point(x, 3 * Math.Exp(0.2 * x))).Concat(new[] { new Point(6, 0) }).ToList());
            var logarithmic = new LogarithmicFit();
            logarithmic.CalculateFitLine(xs.Select(x => new Point(x, 1 + 2 * Math.Log(x))).Concat(new[] { new Point(-1, 7) }).ToList());

            Assert.Equal(new[] { 2.0, 2.0 }, new[] { Math.Round(power.A, 9), Math.Round(power.B, 9) });
            Assert.Equal(new[] { 3.0, 0.2 }, new[] { Math.Round(exponential.A, 9), Math.Round(exponential.B, 9) });
            Assert.Equal(new[] { 1.0, 2.0 }, new[] { Math.Round(logarithmic.A, 9), Math.Round(logarithmic.B, 9) });
            Assert.Equal("y = 3e^(0.2x)", exponential.GetEquation(null, false, true, false));
        }

        [Fact]
        public void Trend_line_r2_is_taken_over_the_fitted_points_and_falls_below_zero_for_a_fit_worse_than_the_mean()
        {
            var points = new List<Point> { new Point(1, 100), new Point(2, 1), new Point(3, 100), new Point(4, double.NaN) };
            var power = new PowerLawFit();
            power.CalculateFitLine(points);
            var exponential = new ExponentialFit();
            exponential.CalculateFitLine(points);

            Assert.Equal(-0.8468, power.RSquared, 4);
            Assert.Equal(-0.9487, exponential.RSquared, 4);
        }
    }
}
