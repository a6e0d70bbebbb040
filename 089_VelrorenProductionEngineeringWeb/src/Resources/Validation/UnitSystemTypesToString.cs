using System.Collections.Generic;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Validation
{
    /// <summary>
    /// Extension Method to demangle server string for unit system
    /// </summary>
    public static class UnitSystemTypesToString
    {
        /// <summary>
        /// Map to convert UnitSystemTypes to strings.
        /// </summary>
        static Dictionary<UnitSystemTypes, string> _map =
            new Dictionary<UnitSystemTypes, string>() {
                    {UnitSystemTypes.Default, string.Empty}
                    , {UnitSystemTypes.Si, "PIPESIM_SI"}
                    , {UnitSystemTypes.Field, "PIPESIM_FIELD"}
                    , {UnitSystemTypes.Metric, "PIPESIM_METRIC"}
                };

        /// <summary>
        /// Gets the enum value as a string
        /// </summary>
        /// <param name="t">enum type</param>
        /// <returns>string</returns>
        public static string Value(this UnitSystemTypes t)
        {
            // The indexer throws KeyNotFoundException for any enum value that has no entry in the
            // map.
            return _map[t];
        }
    }
}
