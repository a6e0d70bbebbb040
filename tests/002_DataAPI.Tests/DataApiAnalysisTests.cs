using System;
using System.Collections;
using System.IO;
using System.Linq;
using DataAPI;
using OFMCalcEngine;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Linguacode;
using Xunit;

namespace DataAPI.Tests
{
    /// <summary>
    /// Runs the analysis the way the analysis application does: the engine (stand-in) starts the
    /// API platform and opens a workspace, the analysis is created on it, and its ribbon commands
    /// are raised against the instance through DelegateRouter, as the host's ribbon does.
    /// </summary>
    public class DataApiAnalysisTests
    {
        static DataApiAnalysisTests()
        {
            CPluginManager.Instance().SetApiTaskQueue(new OfmTaskQueue());
            CPluginManager.Instance().Initialize();
        }

        private static DataApiAnalysis Open()
        {
            Platform.Singleton.SetCurrentThread();
            var tables = new EngineWorkspace { Filter = new[] { "A1", "B1" } };
            tables.Completions.Add(Completion("A1", "W1", "North"));
            tables.Completions.Add(Completion("A2", "W1", "South"));
            tables.Completions.Add(Completion("B1", "W2", "North"));
            tables.Variables.Add(new EngineVariable { Name = "Oil", Type = VariableType.Input });
            tables.Variables.Add(new EngineVariable { Name = "Ratio", Type = VariableType.Calculated, Equation = "@Div(Oil,\"Gas\")" });
            tables.Deviations.Add(new EngineDeviation { Wellbore = "W2" });
            tables.Deviations.Add(new EngineDeviation { Wellbore = "W2", Md = 800, Tvd = 790, Xdelt = 30, Ydelt = 40 });
            foreach (var completion in new[] { "A1", "A2" })
                tables.Patterns.Add(new EnginePatternEntry { PatternSet = "Flood", Pattern = "P1", Completion = completion, Date = new DateTime(2024, 1, 1), Factor = 0.5 });
            var forecast = new EngineForecast { Name = "A1 oil", Entity = "A1", Case = "Base", Phase = "Oil", DcaId = 7, Start = new DateTime(2025, 1, 1) };
            forecast.Rates.AddRange(new[] { 120.0, 110.0 });
            tables.Forecasts.Add(forecast);
            CPluginManager.Instance().OpenWorkspace(tables);
            return new DataApiAnalysis();
        }

        private static EngineCompletion Completion(string name, string wellbore, string field)
        {
            var completion = new EngineCompletion { Name = name, Alias = name + "x", Wellbore = wellbore, X = 10, Y = 20 };
            completion.CategoryValues["Field"] = field;
            return completion;
        }

        private static OfmTypeMember Member(DataApiAnalysis analysis, string name)
        {
            return analysis.GetOfmType().GetMembers()[name];
        }

        private static void Click(DataApiAnalysis analysis, string command)
        {
            var router = new DelegateRouter<ExecuteAction>(typeof(DataApiAnalysis));
            router.Add(((OfmTypeCommand)Member(analysis, command)).Execute);
            router.Raise(analysis, null);
        }

        private static bool IsEnabled(DataApiAnalysis analysis, string command)
        {
            var router = new DelegateRouter<MayBeEnabledDelegate>(typeof(DataApiAnalysis));
            router.Add(Member(analysis, command).MayBeEnabled);
            return (bool)router.Raise(analysis, null);
        }

        private static void Set(DataApiAnalysis analysis, string property, object value)
        {
            ((OfmTypeProperty)Member(analysis, property)).SetValueAsObject(analysis, value);
        }

        private static string[] Names(IEnumerable items)
        {
            return items.Cast<object>().Select(i => (string)i.GetType().GetProperty("Name").GetValue(i)).ToArray();
        }

        [Fact]
        public void Export_writes_the_ticked_collections_of_the_current_filter_to_csv_files()
        {
            var analysis = Open();
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            Assert.False(IsEnabled(analysis, "Export"));

            Set(analysis, "ExportFolder", folder);
            Set(analysis, "ExportFilePrefix", "Field");
            foreach (var property in new[] { "ExportCompletions", "ExportWellbores", "ExportCategoryValues", "ExportVariables" })
                Set(analysis, property, true);
            Assert.True(IsEnabled(analysis, "Export"));
            Click(analysis, "Export");

            Assert.Equal(new[] { "Field_catvalues.csv", "Field_vars.csv", "Field_wb.csv", "Field_xy.csv" },
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            var completions = File.ReadAllLines(Path.Combine(folder, "Field_xy.csv"));
            var alias = Array.IndexOf(completions[0].Split(','), "Alias");
            Assert.Equal(new[] { "A1x", "B1x" }, completions.Skip(1).Select(l => l.Split(',')[alias]).OrderBy(a => a));
            var values = File.ReadAllLines(Path.Combine(folder, "Field_catvalues.csv"));
            Assert.Equal("Entity,Category,Name,CanUse", values[0]);
            Assert.Equal(new[] { "A1,Field,North,True", "B1,Field,North,True" }, values.Skip(1).OrderBy(l => l));
            Assert.Equal(2, File.ReadAllLines(Path.Combine(folder, "Field_wb.csv")).Length - 1);
            Assert.EndsWith(",@Div(Oil_comma__quote_Gas_quote_)", File.ReadAllLines(Path.Combine(folder, "Field_vars.csv"))[2]);
        }

        [Fact]
        public void Deviations_patterns_and_forecasts_come_from_the_workspace_tables()
        {
            var analysis = Open();
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            Set(analysis, "ExportFolder", folder);
            Set(analysis, "ExportFilePrefix", "Field");
            Set(analysis, "ExportDeviations", true);
            Set(analysis, "ExportPatterns", true);
            Click(analysis, "Export");

            Assert.Equal(new[] { "Name,Md,Tvd,Xdelt,Ydelt", "W2,0,0,0,0", "W2,800,790,30,40" }, File.ReadAllLines(Path.Combine(folder, "Field_dev.csv")));
            // A2 is outside the current filter, so only A1's entry of the pattern is written.
            Assert.StartsWith("Flood,P1,A1,", File.ReadAllLines(Path.Combine(folder, "Field_pat.csv")).Skip(1).Single());

            Click(analysis, "Forecasts");
            analysis.SelectedItem = analysis.MasterContext.Cast<object>().Single();
            Assert.Equal(new[] { "A1" }, Names(analysis.MasterContext));
            Assert.Equal(new object[] { 120.0, 110.0 }, analysis.Details.Cast<object>().Select(d => d.GetType().GetProperty("Value").GetValue(d)));
        }

        [Fact]
        public void Browsing_shows_the_filters_items_and_the_details_of_the_selection()
        {
            var analysis = Open();

            Click(analysis, "Wellbores");
            Assert.Equal(new[] { "W1", "W2" }, Names(analysis.MasterContext));
            analysis.SelectedItem = analysis.MasterContext.Cast<object>().First();
            Assert.Equal(new[] { "A1" }, Names(analysis.Details));

            Click(analysis, "Categories");
            Assert.Null(analysis.Details);
            analysis.SelectedItem = analysis.MasterContext.Cast<object>().Single();
            Assert.Equal(new[] { "North" }, Names(analysis.Details));

            Click(analysis, "Deviations");
            analysis.SelectedItem = analysis.MasterContext.Cast<object>().First();
            Assert.Equal("W1", Names(analysis.MasterContext)[0]);
            Assert.Null(analysis.Details);
        }

        [Fact]
        public void Csv_keeps_simple_columns_and_puts_the_escaped_equation_last()
        {
            var rows = new object[]
            {
                new { Equation = "a,\"b\"", Name = "x", Value = 1.5, When = new DateTime(2024, 1, 2), Tags = new[] { "t" } },
                new { Equation = (string)null, Name = (string)null, Value = 2.0, When = new DateTime(2024, 1, 3), Tags = new string[0] },
            };

            var lines = DataApiAnalysis.ToCsv(";", rows).ToArray();

            Assert.Equal("Equation;Name;Value;When", lines[0]);
            Assert.StartsWith(";x;1.5;", lines[1]);
            Assert.EndsWith(";a_comma__quote_b_quote_", lines[1]);
            Assert.EndsWith(";", lines[2]);
            Assert.Empty(DataApiAnalysis.ToCsv(",", new object[0]));
        }
    }
}
