using NORVOTOR.Utilities.Numerics;
using Xunit;

namespace NORVOTOR.Utilities.Tests
{
    public class NumberRangeTests
    {
        [Fact]
        public void AxisRangeRoundsAWideRangeOutToWholeSteps()
        {
            var axis = NumberRange.GetAxisRange(3, 47);
            Assert.Equal(0, axis.Minimum, 9);
            Assert.Equal(100, axis.Maximum, 9);
        }

        [Fact]
        public void AxisRangeContainsTheDataAndStaysOpenForUnboundedInput()
        {
            var axis = new NumberRange(999.9, 1000.1).GetAxisRange();
            Assert.True(axis.IsBounded());
            Assert.True(axis.Minimum <= 999.9 && axis.Maximum >= 1000.1);

            Assert.Equal("<unbounded>", NumberRange.GetAxisRange(double.NegativeInfinity, 5).ToString());
        }

        [Fact]
        public void RangeFromValuesSpansThemAndAnInvertedRangeHasNoSpan()
        {
            var range = new NumberRange(new double[] { 4, -2, 9 });
            Assert.Equal("[-2,9]", range.ToString());
            Assert.Equal(11, range.Range);
            Assert.True(double.IsNaN(new NumberRange(5, 1).Range));
        }
    }
}
