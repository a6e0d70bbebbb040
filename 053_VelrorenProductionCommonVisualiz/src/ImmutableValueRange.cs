/*
 * Maps a step index to evenly spaced values across a fixed span. GetValue adds start to GetOffset,
 * which is size × index / count; for example, start 0.05, size 0.15, count 200 and index 10 give
 * 0.0575.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal sealed class ImmutableValueRange : IImmutableValueRange
    {
        private readonly double _start;
        private readonly double _size;

        public ImmutableValueRange(double start, double size)
        {
            _start = start;
            _size = size;
        }

        public double GetValue(int incrementCount, int incrementIndex)
        {
            return _start + GetOffset(incrementCount, incrementIndex);
        }

        public double GetOffset(int incrementCount, int incrementIndex)
        {
            return _size * incrementIndex / incrementCount;
        }
    }
}
