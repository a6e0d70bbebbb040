using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Xunit;

namespace Velroren.Production.Ofm.Charts.Mapping.Tests
{
    /// <summary>
    /// The map's data for a bubble layer, as its bubble builder reads it: the values of a variable
    /// for each well. The bubbles themselves (GeoPoint) carry WPF colours and the map's view model
    /// derives from a class whose members take WPF types, which Mono lacks, so the test stops at the
    /// data the bubbles are built from.
    /// </summary>
    public class BubbleMapDataTests
    {
        private static readonly DateTime Jan = new DateTime(2020, 1, 1);
        private static readonly DateTime Feb = new DateTime(2020, 2, 1);

        [Fact]
        public void A_bubble_layer_reads_each_wells_values_of_its_variable_by_date()
        {
            var oil = new ContainerVariableViewModel("Oil");
            var well1 = Entity(1, "W1");
            var well2 = Entity(2, "W2");
            var results = new AnalysisResults(new List<DateTime> { Jan, Feb });
            results.Add(new EntityPair(well1, null), Result(well1, oil, 10.0, 20.0), oil);
            results.Add(new EntityPair(well2, null), Result(well2, oil, 5.0, 7.5), oil);
            // Made without its constructor, which reads the map's view model; its per-call cache is
            // the one the constructor would make.
            var mapData = (AnalysisDataFactory)FormatterServices.GetUninitializedObject(typeof(AnalysisDataFactory));
            typeof(AnalysisDataFactory).GetField("variableResultsDict", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(mapData, new Dictionary<string, List<VariableResult>>());
            mapData.AnalysisResults = results;

            var values = mapData.GetVariableResults(oil, well2);

            Assert.Equal(new[] { Jan, Feb }, values.Select(v => v.Date));
            Assert.Equal(new[] { 5.0, 7.5 }, values.Select(v => v.Value));
            Assert.Equal(new[] { 10.0, 20.0 }, mapData.GetVariableResults(oil, well1).Select(v => v.Value));
            Assert.Equal(2, mapData.GetResultsForVariable(oil).Count());
            Assert.Null(mapData.GetVariableResults(new ContainerVariableViewModel("Gas"), well1));
        }

        private static Entity Entity(ulong id, string name)
        {
            return new Entity(new WorkspaceItemId(id), name, new HashSet<Completion>());
        }

        private static AnalysisResult Result(Entity entity, ContainerVariableViewModel variable, params object[] values)
        {
            return new AnalysisResult(new EntityPair(entity, null), variable, ResultTimePeriodLength.Month, new[] { Jan, Feb }, values.ToList(), ResultValueTypeCode.Double);
        }
    }
}
