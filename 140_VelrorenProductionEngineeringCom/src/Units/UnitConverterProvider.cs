using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Common.Units
{
    public static class UnitConverterProvider
    {
        /// <summary>The converter of a measurement's values from the unit of a symbol to the invariant unit.</summary>
        public static IUnitConverter ConvertCustomToSI(string measurementName, string symbol)
        {
            var settings = ServiceDirectory.GetService<IUnitServiceSettings>();
            var catalog = settings.CurrentCatalog;
            var measurement = catalog.GetUnitMeasurement(measurementName);
            return catalog.GetConverter(measurement, catalog.GetUnit(symbol), settings.InvariantSystem.GetUnit(measurement));
        }
    }
}
