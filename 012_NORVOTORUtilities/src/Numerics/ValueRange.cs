using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// A closed range [Minimum, Maximum] of comparable values.
    /// </summary>
    public class ValueRange<T> where T : IComparable<T>
    {
        public ValueRange()
        {
        }

        /// <summary>
        /// The range that spans the values of source; an empty source leaves both bounds at default.
        /// </summary>
        public ValueRange(IEnumerable<T> source)
        {
            var values = source.ToList();
            if (values.Count == 0)
                return;
            Minimum = values.Min();
            Maximum = values.Max();
        }

        public T Minimum { get; set; }
        public T Maximum { get; set; }

        public bool IsValid()
        {
            return Minimum.CompareTo(Maximum) <= 0;
        }
    }
}
