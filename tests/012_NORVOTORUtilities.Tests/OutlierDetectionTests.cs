using System.Linq;
using NORVOTOR.Utilities.Numerics;
using Xunit;

namespace NORVOTOR.Utilities.Tests
{
    public class OutlierDetectionTests
    {
        private static readonly double[] Sample = { 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 100 };

        [Fact]
        public void EachTestFlagsTheFarValueAndKeepsTheRest()
        {
            var detectors = new StatisticsBasedDetector[] { new TukeyTest(), new ModifiedZScoreTest(), new ModifiedThompsonTauTest(), new StdDeviationTest() };
            foreach (var detector in detectors)
            {
                detector.SampleData = Sample;
                Assert.Equal(Sample.Select(v => v == 100).ToArray(), detector.IsOutlier);
                Assert.Equal(Sample.Where(v => v != 100).OrderBy(v => v), detector.TreatedData.OrderBy(v => v));
            }
        }

        [Fact]
        public void TukeyKeepsAValueOnTheFenceAndReactsToItsConstant()
        {
            // Quartiles 10 and 20 give fences -5 and 35 with k = 1.5.
            var tukey = new TukeyTest { SampleData = new double[] { 10, 10, 10, 20, 20, 20, 35 } };
            var q1 = tukey.SampleData.Percentile(0.25);
            var q3 = tukey.SampleData.Percentile(0.75);
            Assert.Equal(q3 + 1.5 * (q3 - q1) >= 35, !tukey.IsOutlier.Last());

            tukey.IntervalConstant = 0.1;
            Assert.True(tukey.IsOutlier.Last());
        }

        [Fact]
        public void ANarrowSampleWithinTheAcceptableRangeIsNotTested()
        {
            var tukey = new TukeyTest { SampleData = Sample, AcceptableRangeSource = AcceptableRangeSource.Specified, AcceptableRange = 100 };
            Assert.True(tukey.IsAcceptableRange());
            Assert.DoesNotContain(true, tukey.IsOutlier);
            Assert.Same(Sample, tukey.TreatedData);

            tukey.AcceptableRange = 50;
            Assert.False(tukey.IsAcceptableRange());
            Assert.True(tukey.IsOutlier.Last());
        }

        [Fact]
        public void AnAcceptableRangeSetAloneIsUsed()
        {
            var tukey = new TukeyTest { SampleData = Sample, AcceptableRange = 100 };
            Assert.Equal(AcceptableRangeSource.Specified, tukey.AcceptableRangeSource);
            Assert.True(tukey.IsAcceptableRange());
        }

        [Fact]
        public void ModifiedZScoreFlagsNothingWhenMostValuesAreEqual()
        {
            // The median absolute deviation is zero, so no score can be formed.
            var test = new ModifiedZScoreTest { SampleData = new double[] { 5, 5, 5, 5, 5, 9 } };
            Assert.DoesNotContain(true, test.IsOutlier);
        }

        [Fact]
        public void ASampleWithNoSpreadKeepsEveryValue()
        {
            var zScore = new ModifiedZScoreTest { SampleData = new double[] { 5, 5, 5, 5, 5, 9 } };
            Assert.Equal(new double[] { 5, 5, 5, 5, 5, 9 }, zScore.TreatedData);
            var sigma = new StdDeviationTest { SampleData = new double[] { 7, 7, 7 } };
            Assert.Equal(new double[] { 7, 7, 7 }, sigma.TreatedData);
        }

        [Fact]
        public void ThompsonTauStopsAtThreePoints()
        {
            var test = new ModifiedThompsonTauTest { SampleData = new double[] { 1, 2, 1000 } };
            Assert.DoesNotContain(true, test.IsOutlier);
            Assert.Equal(new double[] { 1, 2, 1000 }, test.TreatedData);
        }
    }
}
