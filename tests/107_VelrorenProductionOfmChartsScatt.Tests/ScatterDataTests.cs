using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;
using Xunit;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Tests
{
    /// <summary>
    /// The scatter chart's data, as its SessionState reads it. The points themselves carry WPF
    /// brushes, which Mono lacks, so the tests stop at the data they are built from.
    /// </summary>
    public class ScatterDataTests
    {
        private static readonly DateTime Jan = new DateTime(2020, 1, 1);
        private static readonly DateTime Feb = new DateTime(2020, 2, 1);
        private static readonly DateTime Mar = new DateTime(2020, 3, 1);

        [Fact]
        public void Results_of_the_axis_variables_give_their_value_ranges_and_the_dates_with_data()
        {
            var x = Variable("Oil", ViewModelVariableType.X);
            var y = Variable("Water", ViewModelVariableType.Y);
            var well1 = Entity(1, "W1");
            var well2 = Entity(2, "W2");

            var data = new ScatterSeriesDataContainer(new Dictionary<ContainerVariableViewModel, List<AnalysisResult>>
            {
                { x, new List<AnalysisResult> { Result(well1, x, new[] { Jan, Mar }, 10.0, 30.0), Result(well2, x, new[] { Feb }, 5) } },
                { y, new List<AnalysisResult> { Result(well1, y, new[] { Jan }, 1.5) } }
            });

            Assert.Equal(new[] { x, y }, data.Variables);
            Assert.Equal(new RangeDouble(5, 30), data.VariableRanges[0]);
            Assert.Equal(new RangeDouble(1.5, 1.5), data.VariableRanges[1]);
            Assert.Equal(new[] { Jan, Feb, Mar }, data.DateTimes);
        }

        [Fact]
        public void Values_that_are_no_numbers_keep_their_date_but_stay_out_of_the_range()
        {
            var x = Variable("Oil", ViewModelVariableType.X);
            var size = Variable("Gas", ViewModelVariableType.SizeBy);
            var well = Entity(1, "W1");

            var data = new ScatterSeriesDataContainer(new Dictionary<ContainerVariableViewModel, List<AnalysisResult>>
            {
                { x, new List<AnalysisResult> { Result(well, x, new[] { Jan, Feb, Mar }, double.NaN, "n/a", 4) } },
                { size, new List<AnalysisResult> { Result(well, size, new[] { Jan }, new object[] { null }) } }
            });

            Assert.Equal(new RangeDouble(4, 4), data.VariableRanges[0]);
            Assert.Equal(RangeDouble.DefaultRange, data.VariableRanges[1]);
            Assert.Equal(new[] { Jan, Feb, Mar }, data.DateTimes);
        }

        [Theory]
        [InlineData("Completion", CategoryType.Completion)]
        [InlineData("Wellbore", CategoryType.Wellbore)]
        [InlineData("Pattern Set 2", CategoryType.PatternSet)]
        [InlineData("FilterArchive", CategoryType.FilterArchive)]
        [InlineData("Field", CategoryType.Category)]
        public void Split_by_category_names_map_to_their_category_types(string name, CategoryType expected)
        {
            // Built without its constructor, which needs a workspace and the chart's view model.
            var session = (SessionState)FormatterServices.GetUninitializedObject(typeof(SessionState));

            Assert.Equal(expected, session.GetCategoryTypeFromCategoryName(name));
        }

        private static ContainerVariableViewModel Variable(string name, ViewModelVariableType role)
        {
            return new ContainerVariableViewModel(name) { ViewModelVariableType = role };
        }

        private static Entity Entity(ulong id, string name)
        {
            return new Entity(new WorkspaceItemId(id), name, new HashSet<Completion>());
        }

        private static AnalysisResult Result(Entity entity, ContainerVariableViewModel variable, DateTime[] dates, params object[] values)
        {
            return new AnalysisResult(new EntityPair(entity, null), variable, ResultTimePeriodLength.Month, dates, values.ToList(), ResultValueTypeCode.Double);
        }
    }
}
