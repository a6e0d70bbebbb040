using System;
using System.Data;
using System.Linq;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.Reporting;
using Xunit;

namespace NORVOTOR.Data.Tests
{
    /// <summary>
    /// A report is built from raw rows (Object, Variable, Units, case, Value) pivoted into one
    /// column per case, then read and formatted through ReportData.
    /// </summary>
    public class ReportBuildingTests
    {
        static DataTable RawRows(params object[][] rows)
        {
            var raw = new DataTable();
            raw.Columns.Add("Object", typeof(string));
            raw.Columns.Add("Variable", typeof(string));
            raw.Columns.Add("Units", typeof(string));
            raw.Columns.Add("CaseTime", typeof(string));
            raw.Columns.Add("Value", typeof(double));
            foreach (var row in rows)
                raw.Rows.Add(row.Select(v => v ?? DBNull.Value).ToArray());
            return raw;
        }

        [Fact]
        public void RawRowsBecomeATimeSeriesReportWithOneColumnPerCase()
        {
            var raw = RawRows(
                new object[] { "FEED", "Temperature", "C", "2024-01-02 00:00:00", 27.5 },
                new object[] { "FEED", "Temperature", "C", "2024-01-01 00:00:00", 25.0 },
                new object[] { "FEED", "Pressure", "kPa", "2024-01-01 00:00:00", 101.3 },
                new object[] { "FEED", "Pressure", null, "2024-01-02 00:00:00", 102.0 });

            var table = raw.Pivot("CaseTime", "Value", SortOrder.Ascending, flexColumnName: "Units");
            var report = new ReportData(table, new[] { "Object" });

            Assert.Equal(ReportStyle.TimeSeries, report.Style);
            Assert.Equal(new[] { new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2024, 1, 2, 0, 0, 0, DateTimeKind.Utc) },
                report.CaseTimes.Select(t => t.ToUniversalTime()));
            // The row without units merges into the row of the same variable that has them.
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(new[] { 101.3, 102.0 }, report.GetValues(new[] { "FEED" }, "Pressure"));
            Assert.Equal("kPa", report.GetUnits(new[] { "FEED" }, "Pressure"));

            var formatted = report.GetFormattedTable(null);
            var temperature = formatted.Rows.Cast<DataRow>().Single(r => (string)r["Variable"] == "Temperature");
            Assert.Equal(new object[] { "FEED", "Temperature", "C", "25.00", "27.50" }, temperature.ItemArray);
        }

        [Fact]
        public void CasesThatAreNotDatesGiveACaseCompareReport()
        {
            var raw = RawRows(
                new object[] { "FEED", "Temperature", "C", "Design", 25.0 },
                new object[] { "FEED", "Temperature", "C", "Test run", -32767.0 });
            var report = new ReportData(raw.Pivot("CaseTime", "Value"), new[] { "Object" });

            Assert.Equal(ReportStyle.CaseCompare, report.Style);
            Assert.Equal(new[] { "Design", "Test run" }, report.CaseNames);
            Assert.Throws<InvalidOperationException>(() => report.CaseTimes);
            // The missing-value marker is shown as an empty cell.
            Assert.Equal(new object[] { "FEED", "Temperature", "C", "25.00", "" }, report.GetFormattedTable(null).Rows[0].ItemArray);
        }

        [Fact]
        public void MergingOnAColumnLeavesRowsThatDifferInAnotherKeyAlone()
        {
            var raw = RawRows(
                new object[] { "FEED", "Temperature", "C", "A", 25.0 },
                new object[] { "PRODUCT", "Pressure", "kPa", "A", 101.3 });

            var table = raw.Pivot("CaseTime", "Value", mergeColumnName: "Object");

            Assert.Equal(new[] { new object[] { "FEED", "Temperature", "C", 25.0 }, new object[] { "PRODUCT", "Pressure", "kPa", 101.3 } },
                table.Rows.Cast<DataRow>().Select(r => r.ItemArray));
        }

        [Fact]
        public void BadInputIsRejected()
        {
            var unnamedCase = RawRows(new object[] { "FEED", "Temperature", "C", "", 25.0 });
            Assert.Throws<InvalidOperationException>(() => unnamedCase.Pivot("CaseTime", "Value"));
            Assert.Throws<InvalidOperationException>(() => unnamedCase.Pivot("Case", "Value"));

            var noVariable = RawRows();
            noVariable.Columns.Remove("Variable");
            Assert.Throws<ArgumentException>(() => new ReportData(noVariable, new[] { "Object" }));

            var report = new ReportData(RawRows(new object[] { "FEED", "Temperature", "C", "A", 1.0 }).Pivot("CaseTime", "Value"), new[] { "Object" });
            Assert.Throws<InvalidOperationException>(() => report.GetValues(new[] { "FEED" }, "Pressure"));
            double[] values;
            Assert.False(report.TryGetValues(new[] { "PRODUCT" }, "Temperature", out values));
        }

        [Fact]
        public void RowsAreSortedByAListAndUnlistedRowsGoLast()
        {
            var raw = RawRows(
                new object[] { "C", "T", "C", "A", 1.0 },
                new object[] { "X", "T", "C", "A", 2.0 },
                new object[] { "A", "T", "C", "A", 3.0 },
                new object[] { "B", "T", "C", "A", 4.0 });

            raw.SortRows("Object", "B", "A", "C");

            Assert.Equal(new[] { "B", "A", "C", "X" }, raw.Rows.Cast<DataRow>().Select(r => (string)r["Object"]));
        }

        [Fact]
        public void ATemplateTakesSectionsAndFiltersBeforeItsUnitSetIsChosen()
        {
            var main = new ReportTemplate(null, "Main");
            var streams = new ReportTemplate(main, "Streams", "Stream");
            main.VariableFilters.Add(new ReportFilter("Hot", "Stream", "Temperature", PropertyTypes.Temperature));

            var copy = main.ToTemplate();
            main.DbUnitSetId = 3;

            // The unit set chosen later reaches the section added before it.
            Assert.Equal(3, streams.DbUnitSetId);
            Assert.Equal(new[] { "Streams" }, copy.SubSections.Select(s => s.Name));
            var filter = (ReportFilter)copy.VariableFilters.Single();
            Assert.Null(filter.BoundValue);
            Assert.Same(PropertyTypes.Temperature, filter.PropertyType);
        }
    }
}
