using System;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// Performs shared unit conversions based on default measurements
    /// </summary>
    internal class MeasurementUnitConverter : IMeasurementUnitConverter
    {
        private readonly IUnitConverter toEngineConverter;
        private readonly IUnitConverter toSIConverter;

        /// <summary>
        /// Initializes a new instance of MeasurementUnitConverter, specifies a base measurement for conversion of just numbers to strings
        /// </summary>
        /// <param name="productionUnitsService">The production unit system related service.</param>
        /// <param name="measurement">unit measurement</param>
        public MeasurementUnitConverter(IProductionUnitsService productionUnitsService, string measurement)
        {
            // A null service falls back to the one registered in the model system directory.
            if (productionUnitsService == null)
            {
                productionUnitsService = NuSystem.GetService<IProductionUnitsService>();
            }

            var engineSystem = productionUnitsService.EngineSystem;
            var siUnitSystem = productionUnitsService.InternationalSystem;
            var productionCatalog = productionUnitsService.ProductionCatalog;

            // A blank measurement gives identity converters, so both directions return their input
            // unchanged.
            if (string.IsNullOrWhiteSpace(measurement))
            {
                this.toEngineConverter = IdentityConverter.Converter;
                this.toSIConverter = IdentityConverter.Converter;
            }
            else
            {
                var unitMeasurement = productionCatalog.GetUnitMeasurement(measurement);
                // Converts from the international system unit to the engine system unit of the
                // same measurement; the reverse converter mirrors it.
                this.toEngineConverter = productionCatalog.GetConverter(unitMeasurement, siUnitSystem.GetUnit(unitMeasurement), engineSystem.GetUnit(unitMeasurement));
                this.toSIConverter = productionCatalog.GetConverter(unitMeasurement, engineSystem.GetUnit(unitMeasurement), siUnitSystem.GetUnit(unitMeasurement));
            }
        }

        /// <summary>
        /// Convert the input value in international unit to engine value
        /// </summary>
        /// <param name="valueSI">The international unit value.</param>
        /// <returns>The converted value</returns>
        public double ToEngine(double valueSI)
        {
            return this.toEngineConverter.Convert(valueSI);
        }

        /// <summary>
        /// Convert the input value in engine unit to international value
        /// </summary>
        /// <param name="valueEngine">The engine unit value.</param>
        /// <returns>The converted value</returns>
        public double ToSI(double valueEngine)
        {
            return this.toSIConverter.Convert(valueEngine);
        }
    }
}
