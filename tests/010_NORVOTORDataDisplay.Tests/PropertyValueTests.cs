using System;
using System.Collections.Generic;
using NORVOTOR.Data.Display;
using Xunit;

namespace NORVOTOR.Data.Display.Tests
{
    /// <summary>
    /// Values are held in internal units (C, kPa, kgmole/h, kg/m3, cSt) and shown in any units of
    /// their type. StandardConditions is shared, so the tests that change it run in one class.
    /// </summary>
    [Collection("StandardConditions")]
    public class PropertyValueTests
    {
        [Fact]
        public void AValueIsHeldInInternalUnitsAndShownInAnyUnitsOfItsType()
        {
            var t = new PropertyValue(60, "F", "Temperature");
            Assert.Same(PropertyTypes.Temperature, t.Type);
            Assert.Equal(15.5556, t.Value, 4);
            Assert.Equal(288.7056, t.GetValueInUnits("K"), 4);
            Assert.Equal(-32767, t.GetValueInUnits("kPa"));

            t.PreferredUnits = "F";
            Assert.Equal("60.00 F", t.ToString());
            Assert.Equal("15.56 C", t.ToStringWithUnits("C"));
        }

        [Fact]
        public void GaugeDensityAndViscosityUnitsConvertBothWays()
        {
            Assert.Equal(101.325, new PropertyValue(0, "psig", "Pressure").Value, 3);
            var atmosphere = new PropertyValue(101.325, "kPa", "Pressure");
            Assert.Equal(14.696, atmosphere.GetValueInUnits("psia"), 3);
            Assert.Equal(0, atmosphere.GetValueInUnits("psig"), 6);

            var water = new PropertyValue(1000, "kg/m3", "StdLiqMassDen");
            Assert.Equal(1.0, water.GetValueInUnits("SG @Std. Cond."), 9);
            Assert.Equal(10.0, water.GetValueInUnits("API_60"), 9);
            Assert.Equal(1000, new PropertyValue(10, "API_60", "StdLiqMassDen").Value, 6);

            var oil = new PropertyValue(20, "cSt", "KinViscosity");
            double sus = oil.GetValueInUnits("SUS @100F");
            Assert.InRange(sus, 97, 99);
            Assert.Equal(20, new PropertyValue(sus, "SUS @100F", "KinViscosity").Value, 4);
        }

        [Fact]
        public void StandardGasFlowFollowsTheStandardConditions()
        {
            var flow = new PropertyValue(1, "MMSCFD", "MolarFlow");
            Assert.Equal(49.8, flow.Value, 1);
            Assert.Equal(1, flow.GetValueInUnits("MMSCFD"), 9);

            var saved = StandardConditions.Temperature;
            try
            {
                // Editing the value in place must drop the cached molar volume too.
                StandardConditions.Temperature = new PropertyValue(60, "F", PropertyTypes.Temperature);
                StandardConditions.Temperature.Value = 0;
                Assert.Equal(1.0 * 273.15 / 288.7056, flow.GetValueInUnits("MMSCFD"), 4);
            }
            finally
            {
                StandardConditions.Temperature = saved;
            }
            Assert.Equal(1, flow.GetValueInUnits("MMSCFD"), 9);
        }

        [Fact]
        public void UnitsAndNamesThatDoNotFitAreRefused()
        {
            Assert.Throws<InvalidUnitsException>(() => new PropertyValue(1, "cP", "KinViscosity"));
            Assert.Throws<PropertyTypeNotFoundException>(() => new PropertyValue(1, "cSt", "KinViscosit"));
            Assert.Null(PropertyType.FindTypeByName("KinViscosit"));
            Assert.Same(PropertyTypes.KinViscosity, PropertyType.FindTypeByName("kinviscosity"));

            // kg/h are units of both mass flow and component mass flow.
            Assert.Same(PropertyTypes.MassFlow, PropertyType.FindTypeByUnits("kg/h"));
            Assert.Throws<AmbiguousUnitsException>(() => new PropertyValue(1, "kg/h"));
            Assert.Same(PropertyTypes.Pressure, new PropertyValue(3, "psig").Type);
            Assert.Null(PropertyType.FindTypeByUnits("furlong"));
        }

        [Fact]
        public void OnlyValuesOfOneTypeAddUp()
        {
            var a = new PropertyValue(10, "kg/h", "MassFlow");
            var b = new PropertyValue(2.20462262, "lb/h", "MassFlow");
            Assert.Equal(11, (a + b).Value, 6);
            Assert.Equal(9, (a - b).Value, 6);
            Assert.Throws<InvalidOperationException>(() => a + new PropertyValue(1, "C", "Temperature"));
            var text = new PropertyValue(1, PropertyTypes.Text);
            Assert.Throws<InvalidOperationException>(() => text + text);
        }

        [Fact]
        public void AverageAndDeviationOfTemperaturesGiveATemperatureAndADelta()
        {
            var values = new List<PropertyValue> { new PropertyValue(50, "F", "Temperature"), null, new PropertyValue(70, "F", "Temperature") };
            values.ForEach(v => { if (v != null) v.PreferredUnits = "F"; });
            var deviation = PropertyValue.StandardDeviation(values.FindAll(v => v != null), out var average, out var sum, out var count);

            Assert.Equal(2, count);
            Assert.Equal(60, average.PreferredValue, 6);
            Assert.True(sum.IsEmpty); // temperatures don't add up
            Assert.Same(PropertyTypes.DeltaTemp, deviation.Type);
            Assert.Equal(10, deviation.GetValueInUnits("F"), 6);

            values.Add(new PropertyValue(1, "kPa", "Pressure"));
            Assert.True(PropertyValue.Average(values, out _, out _).IsEmpty);
        }

        [Fact]
        public void TheDeviationSkipsTheNullAndEmptyEntriesTheAverageSkips()
        {
            var values = new List<PropertyValue> { null, new PropertyValue(PropertyTypes.Temperature), new PropertyValue(50, "F", "Temperature"), new PropertyValue(70, "F", "Temperature") };
            values[2].PreferredUnits = values[3].PreferredUnits = "F";

            var deviation = PropertyValue.StandardDeviation(values, out var average, out _, out var count);

            Assert.Equal(2, count);
            Assert.Equal(60, average.PreferredValue, 6);
            Assert.Same(PropertyTypes.DeltaTemp, deviation.Type);
            Assert.Equal("F", deviation.PreferredUnits);
            Assert.Equal(10, deviation.GetValueInUnits("F"), 6);
        }

        [Fact]
        public void EmptyValuesSortFirstAndGoToTheDatabaseAsNull()
        {
            var empty = new PropertyValue(PropertyTypes.Temperature);
            var cold = new PropertyValue(-10, "C", "Temperature");
            Assert.True(empty < cold);
            Assert.Equal(DBNull.Value, empty.DataTableValue);
            Assert.Equal(PropertyValue.EmptyString, empty.ToString());
            Assert.Equal(new PropertyValue(14, "F", "Temperature").Value, cold.Value, 9);
        }

        [Fact]
        public void AnAppliedUnitSetChoosesHowValuesAreShown()
        {
            UnitSet.AddUnitSet("Field", new Dictionary<PropertyType, string> { { PropertyTypes.Temperature, "F" }, { PropertyTypes.Pressure, "psia" } });
            string applied = null;
            EventHandler<string> onApplied = (s, name) => applied = name;
            UnitSet.UnitSetApplied += onApplied;
            try
            {
                UnitSet.ApplyUnitSet("Field");
                Assert.Equal("Field", applied);
                Assert.Equal("212.00 F", new PropertyValue(100, PropertyTypes.Temperature).ToString());
                Assert.Equal("Field", UnitSet.GetUnitSetByPreferredUnits(new Dictionary<PropertyType, string> { { PropertyTypes.Pressure, "psia" }, { PropertyTypes.Temperature, "F" } }).Name);
            }
            finally
            {
                UnitSet.ApplyUnitSet(UnitSet.DatabaseUnitSetName);
                UnitSet.UnitSetApplied -= onApplied;
            }
            Assert.Equal("C", PropertyTypes.Temperature.PreferredUnits);
        }
    }
}
