using System;
using System.Linq;
using Velroren.Ocean.Basics;
using Xunit;

namespace Velroren.Ocean.Basics.Tests
{
    public class IndexArithmeticTests
    {
        [Theory]
        [InlineData(RoundingMethod.Nearest, 2, -2)]
        [InlineData(RoundingMethod.Floor, 2, -3)]
        [InlineData(RoundingMethod.Ceiling, 3, -2)]
        public void FloatingIndicesRoundToGridIndices(RoundingMethod rounding, int i, int j)
        {
            Index2 index = new IndexDouble2(2.5, -2.5).ToIndex2(rounding);

            Assert.Equal(i, index.I);
            Assert.Equal(j, index.J);
        }

        [Fact]
        public void ExtentsOnOneGridIntersectInTheirCommonValues()
        {
            var lhs = new Extent(3, 5, 6);   // 3, 9, 15, 21, 27
            var rhs = new Extent(1, 6, 4);   // 1, 5, 9, 13, 17, 21

            Extent common = lhs.Intersection(rhs);

            Assert.Equal(new[] { 9, 21 }, common.ToArray());
            Assert.Equal("9:12:21", common.ToString());
            Assert.True(lhs.Intersection(new Extent(4, 3, 6)).IsEmpty);
            Assert.Equal("empty", new Extent().ToString());
        }

        [Fact]
        public void ASingleValueOfAnotherStrideSplitsAnExtentOnItsOwnGrid()
        {
            var lhs = new Extent(0, 11, 2);   // 0, 2, ..., 20

            Extent[] parts = Extent.Difference(lhs, new Extent(6, 1, 3));

            Assert.Equal("0:2:4", parts[0].ToString());
            Assert.Equal("8:2:20", parts[1].ToString());
        }

        [Fact]
        public void ExtentRejectsIndicesOutsideItAndBadShapes()
        {
            var extent = new Extent(10, 3, -2);   // 10, 8, 6

            Assert.Equal(6, extent[2]);
            var outside = Assert.Throws<ArgumentOutOfRangeException>(() => extent[3]);
            Assert.Contains("Index 3 lies outside the extent 10:-2:6", outside.Message);
            Assert.Throws<ArgumentOutOfRangeException>(() => new Extent(0, 2, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new Extent(0, -1, 1));
        }

        [Fact]
        public void ValuesAreNarrowedToARange()
        {
            var range = new Range1<int>(2, 8);

            Assert.Equal(2, Algorithm.NarrowToInterval(-4, range));
            Assert.Equal(8, Algorithm.NarrowToInterval(9, range));
            Assert.True(Algorithm.InsideInterval(8, range));
            Assert.Equal(1, Algorithm.SignInterval(9, range));
        }

        [Fact]
        public void MultiplesNeedAPositiveStep()
        {
            Assert.Equal(-9, Algorithm.LargerMultiple(-7, 3));
            Assert.Equal(8, Algorithm.NearestMultiple(6, 4));
            var error = Assert.Throws<ArgumentException>(() => Algorithm.NearestMultiple(6, 0));
            Assert.Equal("The value must be an integer greater than zero.", error.Message);
        }

        [Fact]
        public void AlmostEqualScalesItsToleranceWithTheValues()
        {
            Assert.True(100.0.AlmostEqual(101.0, 0.01));
            Assert.False(0.0.AlmostEqual(1.0, 0.01));
            Assert.True(1.0.AlmostEqual(1.0, 0));
        }

        [Fact]
        public void AlmostEqualWithoutAToleranceAcceptsRoundingErrorOnly()
        {
            Assert.True(Algorithm.AlmostEqual(0.1 + 0.2, 0.3));
            Assert.False(Algorithm.AlmostEqual(1.0, 1.000001));
        }
    }
}
