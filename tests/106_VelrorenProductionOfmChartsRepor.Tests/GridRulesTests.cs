using System;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.Utility;
using Xunit;

namespace Velroren.Production.Ofm.Charts.Report.Tests
{
    /// <summary>The report grid's summaries and the saved form of its record filters.</summary>
    public class GridRulesTests
    {
        private static object Summarize(SummaryCalculator calculator, params object[] values)
        {
            var result = new SummaryResult();
            calculator.BeginCalculation(result);
            foreach (var value in values)
            {
                calculator.Aggregate(value, result, null);
            }

            return calculator.EndCalculation(result);
        }

        [Fact]
        public void Summaries_skip_missing_values()
        {
            Assert.Equal(3.0, Summarize(new AverageCalculator(), 2.0, double.NaN, 4.0, null));
            Assert.Equal(0, Convert.ToInt32(Summarize(new AverageCalculator())));
            Assert.Equal(3.0, Summarize(new MinimumCalculator(), 5.0, 3.0, double.NaN, 7.0));
            Assert.True(double.IsNaN((double)Summarize(new MinimumCalculator(), double.NaN)));
            Assert.Equal(2, Summarize(new CountCalculator(), 1.0, double.NaN, "A", "", null));
            Assert.Equal("Count = 1,234", new CountCalculator().ApplyDefaultFormat(1234, null).Replace('\u00a0', ','));
        }

        [Fact]
        public void Record_filters_are_saved_and_restored_with_their_operand_types()
        {
            var group = new CrossFieldRecordFilterGroup { LogicalOperator = LogicalOperator.And };
            group.Filters.Add(new CrossFieldRecordFilter { FieldName = "Column0", Operator = ComparisonOperator.GreaterThan, Operand = 2.5 });
            var inner = new CrossFieldRecordFilterGroup { LogicalOperator = LogicalOperator.Or };
            inner.Filters.Add(new CrossFieldRecordFilter { FieldName = "Column1", Operator = ComparisonOperator.Equals, Operand = 7 });
            inner.Filters.Add(new CrossFieldRecordFilter { FieldName = "Column2", Operator = ComparisonOperator.Contains, Operand = "PROD" });
            group.Filters.Add(inner);

            CrossFieldFilter saved = group.SerializeCrossFilters();
            var restored = saved.DeserializeCrossFieldGroup();

            Assert.Equal(LogicalOperator.And, restored.LogicalOperator);
            var first = Assert.IsType<CrossFieldRecordFilter>(restored.Filters[0]);
            Assert.Equal(ComparisonOperator.GreaterThan, first.Operator);
            Assert.Equal(2.5, first.Operand);
            var restoredInner = Assert.IsType<CrossFieldRecordFilterGroup>(restored.Filters[1]);
            Assert.Equal(LogicalOperator.Or, restoredInner.LogicalOperator);
            Assert.Equal(7, ((CrossFieldRecordFilter)restoredInner.Filters[0]).Operand);
            Assert.Equal("PROD", ((CrossFieldRecordFilter)restoredInner.Filters[1]).Operand);

            // Only a group can be restored as the root.
            Assert.Null(group.Filters[0].SerializeCrossFilters().DeserializeCrossFieldGroup());
        }
    }
}
