using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Xunit;

namespace Velroren.Ocean.UI.WellboreSchematic.Tests
{
    public class SchematicLayoutTests
    {
        private const int Precision = 6;

        /// <summary>
        /// The schematic depth mapping as the wellbore builds it: each depth interval gets a base
        /// height (three times as much beyond 500 depth units) plus a share of the spare height in
        /// proportion to its length, and the view depths add up to the height asked for.
        /// </summary>
        [Fact]
        public void SchematicMappingSharesTheSpareHeightByIntervalLength()
        {
            var depths = new List<double> { 0, 100, 700 };
            double height = 1000;

            var mapping = DepthMappingHelper.CreateSchematicDepthMapping(0, 700, depths, new List<DepthConstraint>(), ref height, 0, 10);

            // Base heights 10 and 30 leave 960 to share: 100/700 and 600/700 of it.
            Assert.Equal(3, mapping.Count);
            Assert.Equal(0, mapping[0].ViewDepth, Precision);
            Assert.Equal(10 + 960.0 * 100 / 700, mapping[1].ViewDepth, Precision);
            Assert.Equal(1000, mapping[2].ViewDepth, Precision);
            Assert.Equal(1000, height, Precision);
            Assert.True(mapping.IsValid);
        }

        [Fact]
        public void SchematicMappingOutsideTheViewOrWithoutAHeightUsesBaseHeightsOnly()
        {
            var depths = new List<double> { 0, 100, 200, 300 };
            var height = double.PositiveInfinity;

            // Intervals ending at 100 and 200 are in view and make up the height; the one ending at
            // 300 is outside but still grows by the base height.
            var mapping = DepthMappingHelper.CreateSchematicDepthMapping(100, 200, depths, new List<DepthConstraint>(), ref height, 0, 10);

            Assert.Equal(new[] { 0.0, 10, 20, 30 }, new[] { mapping[0].ViewDepth, mapping[1].ViewDepth, mapping[2].ViewDepth, mapping[3].ViewDepth });
            Assert.Equal(20, height, Precision);
        }

        [Fact]
        public void SchematicMappingNeedsTwoDepths()
        {
            double height = 100;
            Assert.Throws<ArgumentException>(() =>
                DepthMappingHelper.CreateSchematicDepthMapping(0, 100, new List<double> { 0 }, new List<DepthConstraint>(), ref height, 0, 10));
        }

        [Fact]
        public void DepthMappingThatDoesNotRiseIsInvalid()
        {
            var mapping = new DepthMappingCollection(new List<DepthMappingEntry>
            {
                new DepthMappingEntry(0, 0),
                new DepthMappingEntry(100, 50),
                new DepthMappingEntry(200, 50)
            });

            Assert.False(mapping.IsValid);
        }

        /// <summary>
        /// The sideways offset of a tubular string, as items read it at their depths: interpolated
        /// between entries, held below the deepest one, zero above the first.
        /// </summary>
        [Fact]
        public void StringOffsetIsInterpolatedBetweenEntries()
        {
            var offsets = new OffsetCollection { new OffsetEntry(100, 2), new OffsetEntry(200, 4) };

            Assert.Equal(3, offsets.GetOffsetAtDepth(150), Precision);
            Assert.Equal(2, offsets.GetOffsetAtDepth(100), Precision);
            Assert.Equal(4, offsets.GetOffsetAtDepth(250), Precision);
            Assert.Equal(0, offsets.GetOffsetAtDepth(50), Precision);
            Assert.Equal(0, new OffsetCollection().GetOffsetAtDepth(150), Precision);
        }

        /// <summary>
        /// Stencil thread sizes as XAML reads them through the type's converter: one number sets
        /// both ends, two set top and bottom, and equal ends are written back as one number.
        /// </summary>
        [Fact]
        public void ThreadSizeReadsOneOrTwoNumbersAndWritesThemBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(ThreadSize));
            var culture = CultureInfo.InvariantCulture;

            var both = (ThreadSize)converter.ConvertFrom(null, culture, "80");
            var pair = (ThreadSize)converter.ConvertFrom(null, culture, "80,90");

            Assert.Equal(80, both.Top);
            Assert.Equal(80, both.Bottom);
            Assert.Equal(80, pair.Top);
            Assert.Equal(90, pair.Bottom);
            Assert.Equal("80", converter.ConvertTo(null, culture, both, typeof(string)));
            Assert.Equal("80,90", converter.ConvertTo(null, culture, pair, typeof(string)));
            // Where the comma is the decimal separator, the list separator is a semicolon.
            Assert.Equal(2.5, ((ThreadSize)converter.ConvertFrom(null, new CultureInfo("de-DE"), "2,5;3")).Top);
        }

        [Fact]
        public void ThreadSizeIsWrittenInTheCultureAskedForNotTheThreadCulture()
        {
            var converter = TypeDescriptor.GetConverter(typeof(ThreadSize));
            var threadCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var text = converter.ConvertTo(null, CultureInfo.InvariantCulture, new ThreadSize(2.5, 3), typeof(string));

                Assert.Equal("2.5,3", text);
                var back = (ThreadSize)converter.ConvertFrom(null, CultureInfo.InvariantCulture, text);
                Assert.Equal(2.5, back.Top);
                Assert.Equal(3, back.Bottom);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = threadCulture;
            }
        }

        [Fact]
        public void StringOffsetIndexFindsTheNextDeeperEntry()
        {
            var offsets = new OffsetCollection { new OffsetEntry(100, 2), new OffsetEntry(200, 4) };

            Assert.Equal(1, offsets.FindIndex(150));
            Assert.Equal(1, offsets.FindIndex(300));
            Assert.Equal(-1, offsets.FindExactIndex(150));
            Assert.Equal(1, offsets.FindExactIndex(200.00001));
        }
    }
}
