/*
 * Asks the IPipesimUnitsM service for the measurement name of a numeric unit class; a
 * NotSupportedException from the service becomes an empty string.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Units
{
    public static class PipesimMeasurements
    {
        public static string PipesimToOceanMeasurement(int unitClass)
        {
            var units = Infrastructure.System.NuSystem.GetService<Infrastructure.IPipesimUnitsM>();
            try
            {
                return units.GetUnitClassMeasurement(unitClass);
            }
            catch (NotSupportedException)
            {
                return string.Empty;
            }
        }
    }
}
