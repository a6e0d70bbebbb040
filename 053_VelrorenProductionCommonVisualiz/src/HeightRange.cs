/*
 * Hands out consecutive equal slices of a range of the given size that begins at start, wrapping
 * back to the first slice after numDistinctValues calls.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System;

    public sealed class HeightRange : IHeightRange
    {
        private readonly double _start;
        private readonly double _offset;
        private readonly int _maxAllocations;
        private int _nextValue;

        public HeightRange(double start, double rangeSize, int numDistinctValues)
        {
            _start = start;
            _offset = rangeSize / Convert.ToSingle(numDistinctValues);
            _maxAllocations = numDistinctValues;
            _nextValue = 0;
        }

        public IImmutableValueRange GetRange()
        {
            // For start 10, size 6 and 3 values the offset is 2, so calls return starts 10, 12 and
            // 14, then 10 again.
            var rangeStart = (_nextValue * _offset) + _start;
            _nextValue = (_nextValue + 1) % _maxAllocations;
            return new ImmutableValueRange(rangeStart, _offset);
        }
    }
}
