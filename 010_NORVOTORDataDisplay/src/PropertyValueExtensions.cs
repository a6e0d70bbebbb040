/*
 * Adds Sum and Average extensions over PropertyValue sequences, both delegating to
 * PropertyValue.Average, which reports the sum and count through out parameters.
 */
using System.Collections.Generic;

namespace NORVOTOR.Data.Display
{
    public static class PropertyValueExtensions
    {
        public static PropertyValue Sum(this IEnumerable<PropertyValue> values)
        {
            PropertyValue sum;
            int count;

            // Only the sum is kept here; the returned value and the count are discarded.
            PropertyValue.Average(values, out sum, out count);

            return sum;
        }

        public static PropertyValue Average(this IEnumerable<PropertyValue> values)
        {
            PropertyValue sum;
            int count;

            return PropertyValue.Average(values, out sum, out count);
        }
    }
}
