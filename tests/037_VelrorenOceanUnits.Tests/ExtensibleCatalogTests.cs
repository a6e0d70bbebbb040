using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Core;
using Velroren.Ocean.Units.Extensible;
using Xunit;

namespace Velroren.Ocean.Units.Tests
{
    public class ExtensibleCatalogTests : UnitModuleHost
    {
        private readonly IExtensibleUnitCatalog catalog;

        public ExtensibleCatalogTests()
        {
            IExtensibleUnitService service = CoreSystem.GetService<IExtensibleUnitService>();
            this.catalog = service.CreateExtensibleUnitCatalog("PIPESIM_UNITS", "PIPESIM Units", "OSDD");
        }

        [Fact]
        public void ACustomUnitConvertsWithTheUnitsOfItsMeasurement()
        {
            var pressure = (IExtensibleBaseMeasurement)this.catalog.GetUnitMeasurement("Pressure");
            ICustomUnit custom = pressure.CreateCustomUnit("kgf/cm2", "kilogram-force per square centimetre", "", 98066.5, 0);

            IUnit psi = this.catalog.GetUnit("psi");
            Assert.Equal(14.223343307119563, this.catalog.GetConverter(this.catalog.GetUnit("kgf/cm2"), psi).Convert(1.0), 9);
            Assert.IsAssignableFrom<ICustomUnit>(this.catalog.GetUnit("kgf/cm2"));
            Assert.Equal(98066.5, custom.Scale);
            Assert.Equal(new[] { "kgf/cm2" }, pressure.CustomUnits.Select(unit => unit.Symbol));
            Assert.Contains(custom, pressure.Units);

            // The custom unit belongs to this catalog only.
            Assert.Throws<NotFoundException>(() => this.Catalog.GetUnit("kgf/cm2"));
            Assert.Throws<ArgumentException>(() => pressure.CreateCustomUnit("psi", "psi", "", 1, 0));
        }

        [Fact]
        public void TheCatalogCopiesItsReferenceAndIsListedByTheService()
        {
            Assert.Equal("OSDD", this.catalog.ReferenceCatalogName);
            Assert.Contains(this.catalog, CoreSystem.GetService<IExtensibleUnitService>().Catalogs);
            Assert.Equal(this.Catalog.GetUnits().Count(), this.catalog.GetUnits().Count());
            Assert.Equal(0.3048, this.catalog.GetConverter(this.catalog.GetUnit("ft"), this.catalog.GetUnit("m")).Convert(1.0), 12);
            Assert.Throws<NotFoundException>(
                () => CoreSystem.GetService<IExtensibleUnitService>().CreateExtensibleUnitCatalog("X", "", "Other"));
        }

        [Fact]
        public void ACustomSystemMapsAsItsReferenceUntilGivenItsOwnMappings()
        {
            IUnitMeasurement pressure = this.catalog.GetUnitMeasurement("Pressure");
            IExtensibleUnitSystem system = this.catalog.CreateCustomUnitSystem("Mine", "", "Metric");

            Assert.Equal("Metric", system.ReferenceUnitSystemName);
            Assert.Equal("kPa", system.GetUnit(pressure).Symbol);
            Assert.False(system.HasCustomMapping(pressure));

            system.AddCustomMapping(pressure, this.catalog.GetUnit("psi"));
            Assert.True(system.HasCustomMapping(pressure));
            Assert.Equal("psi", system.GetUnit(pressure).Symbol);
            Assert.Throws<ArgumentException>(() => system.AddCustomMapping(pressure, this.catalog.GetUnit("bar")));
            system.ReplaceCustomMapping(pressure, this.catalog.GetUnit("bar"));
            Assert.Equal("bar", system.GetUnit(pressure).Symbol);
            system.AddCustomMappings(new Dictionary<string, string> { { "Depth", "ft" } });
            Assert.Equal("ft", system.GetUnit(this.catalog.GetUnitMeasurement("Depth")).Symbol);

            Assert.Equal(new[] { "Mine" }, this.catalog.CustomUnitSystems.Select(custom => custom.Name));
            this.catalog.RemoveCustomUnitSystem(system);
            Assert.False(this.catalog.HasSystem("Mine"));
        }

        [Fact]
        public void MappingsOutsideTheRulesAreRefused()
        {
            IUnitMeasurement pressure = this.catalog.GetUnitMeasurement("Pressure");
            IExtensibleUnitSystem system = this.catalog.CreateCustomUnitSystem("Mine", "", "Metric");
            var metric = (IExtensibleUnitSystem)this.catalog.GetSystem("Metric");

            Assert.Throws<ArgumentException>(() => system.AddCustomMapping(pressure, this.catalog.GetUnit("m")));
            Assert.Throws<InvalidOperationException>(() => metric.AddCustomMapping(pressure, this.catalog.GetUnit("psi")));
            Assert.Throws<InvalidOperationException>(() => this.catalog.RemoveCustomUnitSystem(metric));
            Assert.Throws<ArgumentException>(() => this.catalog.CreateCustomUnitSystem("Mine", "", "Metric"));
            Assert.Throws<NotFoundException>(() => this.catalog.CreateCustomUnitSystem("Other", "", "Nothing"));
        }

        [Fact]
        public void CustomMeasurementsJoinTheTreeAndLeaveItWithTheirUnits()
        {
            IUnitMeasurement length = this.catalog.GetUnitMeasurement("Length");
            IExtensibleUnitMeasurement inside = this.catalog.CreateCustomChildMeasurement("Inside_Diameter", "", length);
            IExtensibleBaseMeasurement money = this.catalog.CreateCustomBaseMeasurement("Money", "");
            money.CreateCustomUnit("USD", "dollar", "", 1, 0);
            money.CreateCustomUnit("kUSD", "thousand dollars", "", 1000, 0);

            Assert.Equal("in", this.catalog.GetSystem("English").GetUnit(this.catalog.GetUnitMeasurement("Short_Length")).Symbol);
            Assert.Equal("ft", this.catalog.GetSystem("English").GetUnit(inside).Symbol);
            Assert.Equal(length.Units, inside.Units);
            Assert.Contains(inside, length.Children);
            Assert.Equal(2500, this.catalog.GetConverter(this.catalog.GetUnit("kUSD"), this.catalog.GetUnit("USD")).Convert(2.5));
            Assert.Equal(new[] { "Money" }, this.catalog.CustomBaseMeasurements.Select(measurement => measurement.Name));
            Assert.Equal(new[] { "Inside_Diameter" }, this.catalog.CustomChildMeasurements.Select(measurement => measurement.Name));

            this.catalog.RemoveCustomUnitMeasurement(money);
            this.catalog.RemoveCustomUnitMeasurement(inside);
            Assert.Throws<NotFoundException>(() => this.catalog.GetUnit("USD"));
            Assert.Throws<NotFoundException>(() => this.catalog.GetUnitMeasurement("Inside_Diameter"));
            Assert.DoesNotContain(inside, length.Children);
            Assert.Throws<InvalidOperationException>(
                () => this.catalog.RemoveCustomUnitMeasurement((IExtensibleUnitMeasurement)length));
        }
    }
}
