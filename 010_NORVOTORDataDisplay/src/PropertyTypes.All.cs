/*
 * Exposes the property types held in AllTypes as a read-only sequence of its values.
 */
using System.Collections.Generic;

namespace NORVOTOR.Data.Display
{
    public static partial class PropertyTypes
    {
        public static IEnumerable<PropertyType> All
        {
            get
            {
                return AllTypes.Values;
            }
        }
    }
}
