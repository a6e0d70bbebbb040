using System;
using System.Linq;
using Xunit;

namespace Velroren.Ocean.Units.Tests
{
    public class ConversionTests : UnitModuleHost
    {
        private double Convert(string from, string to, double value) =>
            this.Catalog.GetConverter(this.Catalog.GetUnit(from), this.Catalog.GetUnit(to)).Convert(value);

        [Fact]
        public void TheUnitServiceConvertsBetweenUnitsOfADimension()
        {
            Assert.Equal(30.48, this.Convert("ft", "m", 100), 10);
            Assert.Equal(100, this.Convert("degF", "degC", 212), 10);
            Assert.Equal(-40, this.Convert("degC", "degF", -40), 10);
            Assert.Equal(6.894757293168361, this.Convert("psi", "kPa", 1), 12);
            Assert.Equal(158.987294928, this.Convert("bbl/d", "m3/d", 1000), 9);
            Assert.Equal(101.325, this.Convert("psig", "kPa", 0), 10);
        }

        [Fact]
        public void UnknownSymbolsAndUnitsOfOtherDimensionsAreReported()
        {
            IUnit metre = this.Catalog.GetUnit("m");
            IUnit kilogram = this.Catalog.GetUnit("kg");

            Assert.Equal("furlong", Assert.Throws<NotFoundException>(() => this.Catalog.GetUnit("furlong")).Message);
            Assert.Throws<NotFoundException>(() => this.Catalog.GetUnitMeasurement("Nothing"));
            Assert.Throws<NotFoundException>(() => this.Catalog.GetSystem("Nothing"));
            Assert.False(this.Catalog.HasSystem("Nothing"));
            Assert.False(this.Catalog.CanConvert(metre, kilogram));
            Assert.False(metre.CanConvert(kilogram));
            Assert.Null(this.Catalog.GetConverter(metre, kilogram));
        }

        [Fact]
        public void AUnitConvertsToItselfUnchangedAndEquivalentUnitsAreKnown()
        {
            IUnit metre = this.Catalog.GetUnit("m");

            IUnitConverter identity = this.Catalog.GetConverter(metre, this.Catalog.GetUnit("m"));
            Assert.IsAssignableFrom<IIdentityConverter>(identity);
            Assert.Equal(12.5, identity.Convert(12.5));
            Assert.True(this.Catalog.GetUnit("Gy").IsEquivalent(this.Catalog.GetUnit("J/kg")));
            Assert.False(metre.IsEquivalent(this.Catalog.GetUnit("ft")));
            Assert.Equal(metre, this.Catalog.GetUnits().Single(unit => unit.Symbol == "m"));
        }

        [Fact]
        public void ArraysAndEnumeratorsAreConvertedByTheSameRule()
        {
            IUnitConverter converter = this.Catalog.GetConverter(this.Catalog.GetUnit("ft"), this.Catalog.GetUnit("m"));
            double[] values = { 1, 10, 100 };

            Assert.Equal(new[] { 0.3048, 3.048, 30.48 }, converter.Convert(values).Select(value => Math.Round(value, 10)));
            Assert.Equal(100, values[2]);

            converter.Convert(values, 1, 2);
            Assert.Equal(new[] { 1, 3.048, 30.48 }, values.Select(value => Math.Round(value, 10)));

            IFloatEnumerator converted = converter.Convert(new FloatEnumerator(new float[] { 10 }));
            Assert.True(converted.MoveNext());
            Assert.Equal(3.048f, converted.Current, 5);
            Assert.False(converted.MoveNext());
        }

        [Fact]
        public void ArrayArgumentsOutsideTheRulesAreRefused()
        {
            IUnitConverter converter = this.Catalog.GetConverter(this.Catalog.GetUnit("ft"), this.Catalog.GetUnit("m"));

            Assert.Throws<ArgumentOutOfRangeException>(() => converter.Convert(new double[3], 2, 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => converter.Convert(new float[3], -1, 1));
            Assert.Throws<ArgumentException>(() => converter.Convert(new double[0]));
            Assert.Throws<ArgumentNullException>(() => converter.Convert((float[])null));
        }
    }
}
