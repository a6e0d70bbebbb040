using System;
using Velroren.Production.Ofm.Charts.CdfChart.SeriesBuilder;
using Xunit;

namespace Velroren.Production.Ofm.Charts.CdfChart.Tests
{
    /// <summary>
    /// The statistics the CDF chart shows beside a distribution: percentiles in the oil-field
    /// sense (P90 is exceeded by 90 % of the ordered samples), mean and sample deviation, and the
    /// fitted lognormal and beta parameters.
    /// </summary>
    public class StatisticDataTests
    {
        [Fact]
        public void Distribution_statistics_of_ordered_samples()
        {
            var data = new StatisticData(new[] { 10.0, 20, 30, 40, 50 });

            Assert.Equal(5, data.Samples);
            Assert.Equal(14, data.P90, 6);
            Assert.Equal(30, data.P50, 6);
            Assert.Equal(46, data.P10, 6);
            Assert.Equal(30, data.Mean, 6);
            Assert.Equal(Math.Sqrt(250), data.Dev, 6);
            Assert.Equal(3.29, data.Contents["P10/P90"], 6);
        }

        [Fact]
        public void Lognormal_parameters_match_the_mean_and_variance()
        {
            var data = new StatisticData(new[] { 10.0, 20, 30, 40, 50 });
            var variance = 250.0;

            var sigma2 = Math.Log(1 + variance / (30 * 30));
            Assert.Equal(Math.Sqrt(sigma2), data.Sigma, 9);
            Assert.Equal(Math.Log(30) - sigma2 / 2, data.Mu, 9);
        }

        [Fact]
        public void Too_few_or_equal_samples_give_zeros_instead_of_dividing_by_zero()
        {
            var empty = new StatisticData(new double[0]);
            var single = new StatisticData(new[] { 7.0 });
            var flat = new StatisticData(new[] { 4.0, 4, 4 });

            Assert.Equal(0, empty.P50);
            Assert.Equal(0, empty.Contents["P10/P90"]);
            Assert.Equal(7, single.P90);
            Assert.Equal(0, single.Dev);
            Assert.Equal(0, flat.Alpha);
            Assert.Equal(0, flat.Beta);
        }
    }
}
