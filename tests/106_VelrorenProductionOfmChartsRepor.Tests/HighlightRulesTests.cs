using System;
using System.Linq;
using Velroren.Production.Ofm.Charts.Report.Model;
using Xunit;

namespace Velroren.Production.Ofm.Charts.Report.Tests
{
    /// <summary>
    /// Conditional highlighting: which cell values a criterion picks out, and the criteria list
    /// with its "click to add" row.
    /// </summary>
    public class HighlightRulesTests
    {
        private static CriteriaData Criterion(SearchTypes type, string value, string value2 = "")
        {
            var criterion = new CriteriaData("Oil.Rate", "Oil.Rate");
            criterion.Operator.OperatorType = type.ToString();
            criterion.Value.ValueString = value;
            criterion.Value2.ValueString = value2;
            return criterion;
        }

        [Fact]
        public void Numbers_are_compared_with_the_operator_and_between_is_inclusive()
        {
            Assert.True(Criterion(SearchTypes.Greater, "100").Matches(150.0, null));
            Assert.False(Criterion(SearchTypes.Greater, "100").Matches(100.0, null));
            Assert.True(Criterion(SearchTypes.LessEqual, "100").Matches(100.0, null));
            Assert.True(Criterion(SearchTypes.NotEqual, "100").Matches(99.0, null));

            var between = Criterion(SearchTypes.Between, "10", "20");
            Assert.True(between.Matches(10.0, null));
            Assert.True(between.Matches(20.0, null));
            Assert.False(between.Matches(20.5, null));
        }

        [Fact]
        public void A_missing_value_or_operator_never_matches_and_compare_to_uses_the_other_cell()
        {
            Assert.False(Criterion(SearchTypes.Less, "100").Matches(double.NaN, null));
            Assert.False(Criterion(SearchTypes.None, "100").Matches(5.0, null));
            Assert.False(Criterion(SearchTypes.Equal, "").Matches(null, null));

            // Against another column's value of the same row instead of the typed value.
            Assert.True(Criterion(SearchTypes.Less, "1").Matches(5.0, 8.0));
            Assert.True(Criterion(SearchTypes.Equal, "well a").Matches("WELL A", null));
            Assert.True(Criterion(SearchTypes.Greater, "").Matches(new DateTime(2021, 1, 1), new DateTime(2020, 1, 1)));
        }

        [Fact]
        public void Typed_values_drop_quotes_and_keep_the_last_number_that_parsed()
        {
            var value = new ValueData();
            value.ValueString = "'12.5'";
            Assert.Equal("12.5", value.ValueString);
            Assert.Equal(12.5, value.ValueDouble);

            value.ValueString = "abc";
            Assert.Equal("abc", value.ValueString);
            Assert.Equal(12.5, value.ValueDouble);

            value.IsCompareTo = true;
            value.ValueDouble = 3;
            Assert.Equal("3", value.ValueString);
            Assert.False(value.IsCompareTo);
        }

        [Fact]
        public void The_click_to_add_row_stays_single_and_last()
        {
            var conditional = new ConditionalData();
            ConditionalData.AddNewClickCriteria(conditional);
            var real = Criterion(SearchTypes.Greater, "1");
            conditional.CriteriaListAdd(real);
            ConditionalData.AddNewClickCriteria(conditional);

            var names = conditional.CriteriaList.OfType<CriteriaData>().Select(c => c.Name).ToList();
            Assert.Equal(new[] { "Oil.Rate", Properties.Resources.Text_ClickToAddACriteria }, names);
            Assert.Null(conditional.CriteriaList.OfType<CriteriaData>().Last().VariableName);

            conditional.CriteriaListRemove(real);
            Assert.Single(conditional.CriteriaList);
        }
    }
}
