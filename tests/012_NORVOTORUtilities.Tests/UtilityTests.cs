using System;
using System.Linq;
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
    }
}
