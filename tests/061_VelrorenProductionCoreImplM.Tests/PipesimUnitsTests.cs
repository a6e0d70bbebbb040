using System.Linq;
using Velroren.Ocean.Units.Extensible;
using Velroren.Ocean.Units.Standalone;
using Xunit;

namespace Velroren.Production.Core.ImplM.Tests
{
    public class PipesimUnitsTests
    {
        private const string CatalogName = "PIPESIM_UNITS";

        /// <summary>
        /// Set up as the model's unit settings do: the extensible catalog first, then the PIPESIM systems.
        /// </summary>
        private static PipesimUnitsM SetUp(out IExtensibleUnitCatalog catalog)
        {
            IExtensibleUnitService service = UnitServiceFactory.CreateUnitServiceHandle().ExtensibleUnitService;
            catalog = service.Catalogs.OfType<IExtensibleUnitCatalog>().FirstOrDefault(item => item.Name == CatalogName)
                ?? service.CreateExtensibleUnitCatalog(CatalogName, "PIPESIM Units", "OSDD");
            var units = new PipesimUnitsM();
            units.SetupPipesimUnits(CatalogName);
            units.InitializeDefaultPreferredUnits();
            return units;
        }

        [Fact]
        public void UnitsAreSetUpInTheCatalogAndConvertToSiAndEngineUnits()
        {
            using (PipesimUnitsM units = SetUp(out IExtensibleUnitCatalog catalog))
            {
                Assert.True(catalog.HasSystem(PipesimUnitsM.PipesimEngineString));
                Assert.Equal("psi", catalog.GetSystem(PipesimUnitsM.PipesimFieldString).GetUnit(catalog.GetUnitMeasurement("Pressure")).Symbol);

                Assert.Equal(30.48, units.ConvertUnitToSi("ft", 100), 10);
                Assert.Equal(new[] { 373.15 }, units.ConvertUnitToSi("degC", new[] { 100.0 }).Select(value => System.Math.Round(value, 10)));
                Assert.Equal(100, units.ConvertUnitToEngineField("m", 30.48), 10);
                Assert.Equal(212, units.ConvertUnitToEngineField("degC", new[] { 100.0 }).Single(), 10);
            }
        }

        [Fact]
        public void TheEngineUnitClassesConvertFromTheirEngineUnitToSi()
        {
            using (PipesimUnitsM units = SetUp(out IExtensibleUnitCatalog catalog))
            {
                // Class 12, the engine's distance in feet, is a measurement made under Length.
                Assert.Equal("Distance", units.GetUnitClassMeasurement(12));
                Assert.Equal("Length", catalog.GetUnitMeasurement("Distance").BaseMeasurement.Name);
                Assert.Equal(30.48, units.ConvertEngineFieldUnitToSi(12, 100), 10);
                Assert.Contains("Measured_Depth", units.GetCustomizedMeasurements());
                // A class the table lacks is not known.
                Assert.Throws<System.NotSupportedException>(() => units.ConvertEngineFieldUnitToSi(67, 1));
            }
        }

        [Fact]
        public void GaugeUnitsAreReadAgainstTheGivenAtmosphere()
        {
            using (PipesimUnitsM units = SetUp(out _))
            {
                Assert.Equal(100000, units.ConvertGaugeUnitToSi("psig", 0, 100000), 6);
                Assert.Equal(1, units.ConvertSiToGaugeUnit("psig", 106894.757293168361, 100000), 10);
                Assert.Equal(6894.757293168361, units.ConvertGaugeUnitToSi("psi", 1, 100000), 6);
                Assert.Equal(1, units.ConvertSiToGaugeUnit("psi", 6894.757293168361, 100000), 10);
                // Only gauge pressure units move; a temperature keeps its own zero.
                Assert.Equal(293.15, units.ConvertGaugeUnitToSi("degC", 20, 101325), 10);
                Assert.Equal(20, units.ConvertSiToGaugeUnit("degC", 293.15, 101325), 10);
            }
        }
    }
}
