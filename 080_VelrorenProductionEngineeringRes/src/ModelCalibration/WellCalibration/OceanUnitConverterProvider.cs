/*
 * Keeps one OceanUnitConverter per measurement name. The first request for a name creates and
 * stores the converter, and later requests return that same instance for the rest of the process.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Common.Units;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public static class OceanUnitConverterProvider
    {
        private static readonly Dictionary<string, OceanUnitConverter> UnitConverterMap = new Dictionary<string, OceanUnitConverter>();
        public static OceanUnitConverter GetOceanUnitConverter(string measurement)
        {
            OceanUnitConverter converter;
            // Keys use the default case-sensitive string comparison, so names differing only in
            // case get separate converters; a null measurement makes TryGetValue throw
            // ArgumentNullException.
            if (!UnitConverterMap.TryGetValue(measurement, out converter))
            {
                converter = new OceanUnitConverter(measurement);
                UnitConverterMap.Add(measurement, converter);
            }
            return converter;
        }
    }
}
