using System;
using System.IO;
using Velroren.Production.Ofm.Utilities;
using Xunit;

namespace Velroren.Production.Ofm.Utilities.Tests
{
    /// <summary>
    /// One class: ExecuteBatchReport keeps its messages in a static list.
    /// </summary>
    public class BatchReportTests
    {
        private static string WriteBatch(string xml)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "run.xml");
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void A_batch_file_is_read_into_workspaces_tests_entities_and_functions()
        {
            string batch = WriteBatch(
                "<ReportTestSuite LogFile=\"run.log\"><Workspace Name=\"fields/north.ofm\"><Tests>" +
                "<Test FileName=\"rates.rpt\" Frequency=\"Monthly\" ReportDateType=\"DateRange\" StartDate=\"2020-01-01\" EndDate=\"2020-12-31\" LogReport=\"TRUE\">" +
                "<Entities><Entity StepType=\"Pattern\" StepName=\"Completion Step\" All=\"true\"><N>W1</N><N>W2</N></Entity>" +
                "<Entity StepType=\"Pattern\" StepName=\"Groups\" Name=\"G1\"/></Entities>" +
                "<Functions><Function Equation=\"Oil.CalDay\"/><Function/></Functions></Test>" +
                "<Test FileName=\"wells.rpt\"/></Tests></Workspace></ReportTestSuite>");
            string folder = Path.GetDirectoryName(batch);

            var workspaces = new ExecuteBatchReport(batch).Workspaces;

            Assert.Equal(Path.Combine(folder, "run.log"), workspaces.LogFileName);
            var workspace = Assert.Single(workspaces);
            Assert.Equal(Path.Combine(folder, "fields", "north.ofm"), workspace.FilePath);
            Assert.Equal(2, workspace.Tests.Count);
            var test = workspace.Tests[0];
            Assert.Equal(Path.Combine(folder, "rates.rpt"), test.FileName);
            Assert.Equal(ReportFrequency.eResultFrequencyMonthly, test.Frequency);
            Assert.Equal(ReportDateType.DateRange, test.ReportDateType);
            Assert.Equal(new DateTime(2020, 12, 31), test.EndDate);
            Assert.True(test.LogReport);
            Assert.Equal(new[] { "W1", "W2" }, test.EntityCollection[0].Names);
            Assert.True(test.EntityCollection[0].All);
            // The step name decides over the step type attribute.
            Assert.Equal(StepType.Completion, test.EntityCollection[0].StepType);
            Assert.Equal(StepType.Pattern, test.EntityCollection[1].StepType);
            Assert.Equal(new[] { "Oil.CalDay", null }, new[] { test.Functions[0].Equation, test.Functions[1].Equation });
            Assert.Contains("No Equation is specified for Function", ExecuteBatchReport.ErrorStrings);

            var defaults = workspace.Tests[1];
            Assert.Equal(ReportFrequency.eResultFrequencyAllRows, defaults.Frequency);
            Assert.Equal(ReportDateType.LastDate, defaults.ReportDateType);
            Assert.False(defaults.LogReport);
        }

        [Fact]
        public void A_missing_or_malformed_batch_file_is_reported_and_a_bad_date_goes_to_the_log_file()
        {
            new ExecuteBatchReport("/nonexistent/run.xml");
            Assert.Equal(new[] { "Batch File missing : /nonexistent/run.xml" }, ExecuteBatchReport.ErrorStrings);

            string batch = WriteBatch(
                "<reporttestsuite LogFile=\"bad.log\"><workspace Name=\"a.ofm\"><tests>" +
                "<test FileName=\"a.rpt\" ReportDateType=\"AtDate\" AtDate=\"not a date\"/></tests></workspace></reporttestsuite>");

            var report = new ExecuteBatchReport(batch);

            Assert.Empty(report.Workspaces);
            Assert.NotEmpty(File.ReadAllText(Path.Combine(Path.GetDirectoryName(batch), "bad.log")));

            // Without a log file the failure still reaches the messages.
            new ExecuteBatchReport(WriteBatch("<reporttestsuite><workspace"));
            Assert.NotEmpty(ExecuteBatchReport.ErrorStrings);
        }

        [Fact]
        public void Named_images_come_from_the_resources_and_round_trip_through_text()
        {
            var image = ImageUtilities.BitmapFromResource("pan_16");

            Assert.Equal(16, image.Width);
            Assert.Equal(16, ImageUtilities.StringToBitmap(ImageUtilities.BitmapToString(image)).Height);
            Assert.Null(ImageUtilities.BitmapFromResource("no_such_image"));
        }
    }
}
