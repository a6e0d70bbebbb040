using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Core;
using Velroren.Ocean.Units.ReferenceImpl;
using Xunit;

namespace Velroren.Ocean.Units.Tests
{
    public class UnitSystemTests : UnitModuleHost
    {
        private IUnitMeasurement Measurement(string name) => this.Catalog.GetUnitMeasurement(name);

        [Fact]
        public void SystemsGiveTheUnitOfEachMeasurement()
        {
            IUnitSystem metric = this.Catalog.GetSystem("Metric");
            IUnitSystem english = this.Catalog.GetSystem("English");
            IUnitSystem canonical = this.Catalog.GetSystem("Canonical");

            Assert.Equal("m", metric.GetUnit(this.Measurement("Depth")).Symbol);
            Assert.Equal("ft", english.GetUnit(this.Measurement("Depth")).Symbol);
            Assert.Equal("degF", english.GetUnit(this.Measurement("Temperature")).Symbol);
            Assert.Equal("kPa", metric.GetUnit(this.Measurement("Pressure")).Symbol);

            // Canonical maps no pressure: the SI unit of the dimension stands in.
            Assert.Equal("Pa", canonical.GetUnit(this.Measurement("Pressure")).Symbol);
            Assert.Null(canonical.GetUnit(null));
        }

        [Fact]
        public void EveryMappedUnitIsAUnitOfItsMeasurement()
        {
            foreach (IUnitSystem system in this.Catalog.Systems)
            {
                foreach (IUnitMeasurement measurement in this.Catalog.GetUnitMeasurements())
                {
                    IUnit unit = system.GetUnit(measurement);
                    if (unit != null)
                    {
                        Assert.Contains(unit, measurement.Units);
                        Assert.Equal(measurement.BaseMeasurement, unit.BaseMeasurement);
                    }
                }
            }
        }

        [Fact]
        public void MeasurementsFormATreeWhoseChildrenShareTheUnitsOfTheirBase()
        {
            IUnitMeasurement length = this.Measurement("Length");
            IUnitMeasurement depth = this.Measurement("Depth");

            Assert.Contains(depth, length.Children);
            Assert.Equal(length, depth.BaseMeasurement);
            Assert.Contains(length, this.Catalog.GetBaseUnitMeasurements());
            Assert.DoesNotContain(depth, this.Catalog.GetBaseUnitMeasurements());
            Assert.Equal(length.Units, depth.Units);

            // Preferred are the units the systems map the measurement to.
            IEnumerable<IUnit> preferred = ((IUnitMeasurementWithPreferredUnits)this.Measurement("Pressure")).PreferredUnits;
            Assert.Equal(new[] { "atm", "bar", "kPa", "psi" }, preferred.Select(unit => unit.Symbol).OrderBy(symbol => symbol));
        }

        [Fact]
        public void TheModuleRegistersTheConfiguredSettingsThatReportEachSwitchOfSystem()
        {
            var settings = Assert.IsType<ReferenceUnitServiceSettings>(CoreSystem.GetService<IUnitServiceSettings>());
            int changes = 0;
            settings.SettingsChanged += (sender, e) => changes++;

            settings.SetCurrentCatalog(this.Catalog);
            settings.SetInvariantSystem(this.Catalog.GetSystem("Canonical"));
            settings.SetCurrentUISystem(this.Catalog.GetSystem("Metric"));
            Assert.Equal(3, changes);

            // The same system again is no change; another one is.
            settings.SetCurrentUISystem(this.Catalog.GetSystem("Metric"));
            Assert.Equal(3, changes);
            settings.SetCurrentUISystem(this.Catalog.GetSystem("English"));
            Assert.Equal(4, changes);

            IUnitMeasurement depth = settings.CurrentCatalog.GetUnitMeasurement("Depth");
            IUnitConverter toDisplay = settings.CurrentCatalog.GetConverter(
                settings.InvariantSystem.GetUnit(depth), settings.CurrentUISystem.GetUnit(depth));
            Assert.Equal(1000, toDisplay.Convert(304.8), 9);
        }

        [Fact]
        public void TheUnitModuleRefusesToLoadASecondService()
        {
            Assert.Throws<IncompleteStateException>(() => new UnitServiceModule().Initialize());
        }
    }
}
