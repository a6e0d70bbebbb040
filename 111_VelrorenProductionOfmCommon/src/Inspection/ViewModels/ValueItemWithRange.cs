// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// A value item whose value stays within a minimum and a maximum: a value outside is taken as
    /// the nearer bound.
    /// </summary>
    public class ValueItemWithRange<T> : ValueItem<T> where T : IComparable
    {
        public ValueItemWithRange(string propertyName, T propertyValue, T minimum, T maximum, bool isEnabled = true)
            : base(propertyName, propertyValue, isEnabled)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>An item showing the value in force of a default-or-custom value.</summary>
        public ValueItemWithRange(string propertyName, CompoundValueViewModel<T> propertyValue, T minimum, T maximum, bool isEnabled = true)
            : this(propertyName, propertyValue.Value, minimum, maximum, isEnabled)
        {
        }

        public T Minimum { get; }

        public T Maximum { get; }

        protected override T CoerceValue(T value)
        {
            return value.CompareTo(Minimum) < 0 ? Minimum : value.CompareTo(Maximum) > 0 ? Maximum : value;
        }
    }
}
