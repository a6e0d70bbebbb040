using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;
using Xunit;

namespace Velroren.Production.Ofm.Common.Tests
{
    /// <summary>
    /// The property inspector's items: how edits reach the saved setting.
    /// </summary>
    public class InspectorItemTests
    {
        [Fact]
        public void Compound_item_edits_the_custom_value_of_the_setting_only_while_custom_applies()
        {
            var setting = new OfmCompoundValue<double> { DefaultValue = 1, CustomValue = 3 };
            var item = new CompoundValueItem<double>("Line Thickness", new CompoundValueViewModel<double>(setting));

            Assert.False(item.IsEditable);
            item.SelectedPropertyValue = 5;
            Assert.Equal(1, item.SelectedPropertyValue);
            Assert.Equal(3, setting.CustomValue);

            item.IsDefault = false;
            item.SelectedPropertyValue = 5;

            Assert.False(setting.IsDefaultValue);
            Assert.Equal(5, setting.CustomValue);
            Assert.Equal(5, item.SelectedPropertyValue);
        }

        [Fact]
        public void Value_item_saves_a_new_value_before_keeping_it_and_skips_the_same_value()
        {
            var saved = new List<string>();
            var item = new BasicValueItem<string>("Text", "a") { Save = saved.Add };

            item.PropertyValue = "a";
            item.PropertyValue = "b";
            Assert.Equal(new[] { "b" }, saved);

            item.Save = s => throw new InvalidOperationException();
            Assert.Throws<InvalidOperationException>(() => item.PropertyValue = "c");
            Assert.Equal("b", item.PropertyValue);
        }

        [Fact]
        public void Range_item_keeps_values_within_its_bounds()
        {
            var saved = new List<int>();
            var item = new ValueItemWithRange<int>("Border Thickness", 2, 1, 19) { Save = saved.Add };

            item.PropertyValue = 40;
            item.PropertyValue = -3;

            Assert.Equal(new[] { 19, 1 }, saved);
            Assert.False(new ValueItemWithRange<int>("Bars", 2, 1, 9, false) { Save = saved.Add }.IsEditable);
        }

        [Fact]
        public void Marker_item_follows_the_default_flag_of_its_setting()
        {
            var setting = new OfmCompoundValue<string> { DefaultValue = "Circle", CustomValue = "Square" };
            var viewModel = new CompoundValueViewModel<string>(setting);
            var item = new MarkerTypeValueItem("Marker Shape", viewModel);

            Assert.Equal(Series.OfmPointType.Circle, item.SelectedShapeType);
            Assert.False(item.IsEditable);

            viewModel.IsDefaultValue = false;
            item.SelectedShapeType = Series.OfmPointType.Diamond;

            Assert.Equal("Diamond", setting.CustomValue);
            Assert.Equal(MarkerTypeValueItem.DefaultOfmPointTypes, item.ShapeTypes);
        }

        [Fact]
        public void Number_format_names_give_format_strings()
        {
            Assert.Equal("F2", NumberFormatItem.BuildFormatString("FixedPoint", "D2"));
            Assert.Equal("0.000E+0", NumberFormatItem.BuildFormatString("Exponential", "D3"));
            Assert.Equal("0.#E+0", NumberFormatItem.BuildFormatString("Exponential", "D0"));
            Assert.Equal("N3", NumberFormatItem.BuildFormatString("Number", "x"));
            Assert.Equal(string.Empty, NumberFormatItem.BuildFormatString("Default", "D2"));
        }
    }
}
