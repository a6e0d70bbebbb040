using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace NORVOTOR.Utilities.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void CompressedTextComesBackUnchanged()
        {
            var text = string.Concat(Enumerable.Repeat("Ünits ° ", 200));
            var packed = Compression.Compress(text);
            Assert.True(packed.Length < text.Length);
            Assert.Equal(text, Compression.Uncompress(packed));
        }

        [Fact]
        public void MultiValueDictionaryGroupsValuesByKeyInOrder()
        {
            var byLength = new[] { "a", "bb", "c", "dd", "e" }.ToMultiValueDictionary(s => s.Length, s => s);
            Assert.Equal(new[] { "a", "c", "e" }, byLength[1]);
            Assert.Equal(new[] { "bb", "dd" }, byLength[2]);
            Assert.False(byLength.TryGetValue(3, out _));
        }

        [Fact]
        public void BiDirectionalMapRefusesARepeatedKeyOrValue()
        {
            var map = new[] { "x", "y" }.ToBiDirectionalMap(s => s, s => s.ToUpperInvariant());
            Assert.Throws<ArgumentException>(() => map.Add("x", "Z"));
            Assert.Throws<ArgumentException>(() => map.Add("z", "X"));
        }

        [Fact]
        public void EnumDisplayNameComesFromItsAttributeElseFromItsName()
        {
            Assert.Equal("Warnings", EnumParser.GetDisplayName(DiagnosticLevel.Warning));
            Assert.Equal("Not specified", EnumParser.GetDisplayName(Numerics.AcceptableRangeSource.NotSpecified));
        }

        [Fact]
        public void LikeMatchesAfterAFalseStartAndRefusesExtraCharacters()
        {
            Assert.True("aab".Like("%ab"));
            Assert.True("aa1".Like("%a[0-9]"));
            Assert.False("abcc".Like("abc"));
        }

        [Fact]
        public void StripTagsLeavesAnUnclosedSpanAsItIs()
        {
            var strip = Task.Run(() => "<span style=".StripTags());
            Assert.True(strip.Wait(10000));
            Assert.Equal("<span style=", strip.Result);
        }

        [Fact]
        public void AFractionalDeltaReadsAPointAsTheDecimalSign()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var start = new DateTime(2020, 1, 1);
                Assert.Equal(start.AddHours(36), start.ApplyDelta("+1.5D"));
                Assert.Equal(start.AddMinutes(-90), start.ApplyDelta("-1.5h"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        public class Gauge
        {
            public Gauge(string name, string unit) { Name = name; Unit = unit; }
            public string Name { get; }
            public string Unit { get; }
        }

        [Fact]
        public void ConstructorArgumentsAreTakenFromTheAttributesByName()
        {
            var gauge = TypeLoader.InstantiateFrom<Gauge>(XElement.Parse("<Gauge unit=\"bar\" name=\"Tubing head\" />"));
            Assert.Equal("Tubing head", gauge.Name);
            Assert.Equal("bar", gauge.Unit);
        }

        [Flags]
        private enum Wide : uint { Low = 1, High = 0x80000000 }

        [Fact]
        public void BitMaskKeepsTheTopBitOfAUintFlagsEnum()
        {
            var mask = new BitMask<Wide>(Wide.Low);
            mask.Add(Wide.High);
            Assert.True(mask.Has(Wide.High));
            Assert.Equal(0x80000001u, (uint)mask);
        }

        [Fact]
        public void StopDuringARunHoldsTheTaskUntilItIsRestarted()
        {
            int runs = 0;
            var running = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            using (var task = new RecurringTask(_ => { Interlocked.Increment(ref runs); running.Set(); release.Wait(); }, TimeSpan.FromMilliseconds(20)))
            {
                Assert.True(running.Wait(10000));
                task.Stop();
                release.Set();
                Thread.Sleep(500);
                Assert.Equal(1, Volatile.Read(ref runs));

                task.Restart();
                Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref runs) > 1, 10000));
            }
        }
    }
}
