using System;
using System.Threading;

namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// Identity of a visual, a transition or a fetcher. The default value (new Id()) stands for
    /// "no id": dispensers never hand it out.
    /// </summary>
    public struct Id : IEquatable<Id>
    {
        private readonly int _value;

        public Id(int value)
        {
            _value = value;
        }

        public bool Equals(Id other)
        {
            return _value == other._value;
        }

        public override bool Equals(object obj)
        {
            return obj is Id other && Equals(other);
        }

        public override int GetHashCode()
        {
            return _value;
        }

        public override string ToString()
        {
            return _value.ToString();
        }

        public static bool operator ==(Id left, Id right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Id left, Id right)
        {
            return !left.Equals(right);
        }
    }

    /// <summary>
    /// Hands out ids that are unique for the dispenser.
    /// </summary>
    public interface IIdDispenser
    {
        Id CreateId();
    }

    /// <summary>
    /// Thread-safe dispenser of ids 1, 2, 3...
    /// </summary>
    public sealed class IdDispenser : IIdDispenser
    {
        private int _last;

        public Id CreateId()
        {
            return new Id(Interlocked.Increment(ref _last));
        }
    }

    /// <summary>
    /// Thread-safe counter of numbers 1, 2, 3..., used to make names unique.
    /// </summary>
    public sealed class NumberDispenser
    {
        private int _last;

        public int GetNextNumber()
        {
            return Interlocked.Increment(ref _last);
        }
    }
}
