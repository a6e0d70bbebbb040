/*
 * A pair of doubles, set only in the constructor, with exact equality and an ordering on the first
 * value and then the second.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal class DoublePair: IComparable<DoublePair>, IEquatable<DoublePair>
    {
        private double _one;
        private double _two;

        public double One => _one;
        public double Two => _two;

        public DoublePair(double one, double two)
        {
            _one = one;
            _two = two;
        }

        public bool Equals(DoublePair other)
        {
            if (other._one == _one && other._two == _two)
                return true;
            return false;
        }

        /// <summary>
        /// The comparison runs from other to this, which reverses the usual direction, so a sort
        /// puts larger pairs first. For this=(1,5) and other=(2,0), 2.CompareTo(1) returns 1, so
        /// (2,0) sorts ahead.
        /// </summary>
        public int CompareTo(DoublePair other)
        {
            // Compare the first value first, then the second value
            if (other._one == _one)
            {
                return other._two.CompareTo(_two);
            }
            return other._one.CompareTo(_one);
        }
    }
}
