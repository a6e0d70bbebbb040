using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    /// <summary>
    /// The report the reports view shows (PerforationAnalysisReportsViewModel.MasterReportSource):
    /// the input reports (gun systems, completion, rock and casing strength, productivity), then,
    /// for each gun case, its perforating system table, entrance holes and area open to flow; each
    /// one a sub-report over the same view model, one under the other.
    /// </summary>
    public class MasterReport : Report
    {
        public MasterReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            Name = "MasterReport";
            Width = Unit.Inch(7.2);

            var reports = new List<Report>
            {
                new GunSystemReport(reportsViewModel),
                new CompletionDataReport(reportsViewModel),
                new CompletionDataGravelAndFracPackComplementReport(reportsViewModel),
                new RockDataReport(reportsViewModel),
                new RockDataComplementReport(reportsViewModel),
                new RemainingCasingStrengthReport(reportsViewModel),
                new ProductivityReport(reportsViewModel),
            };
            int caseCount = reportsViewModel.PerforatingSystemDetailRecord?.Length ?? 0;
            for (int caseNumber = 1; caseNumber <= caseCount; caseNumber++)
            {
                reports.Add(new PerforatingSystemTableReport(reportsViewModel, caseNumber));
                reports.Add(new EntranceHoleReport(reportsViewModel, caseNumber));
                reports.Add(new AreaOpenToFlowReport(reportsViewModel, caseNumber));
            }

            var detail = new DetailSection { Name = "detail" };
            Unit top = Unit.Inch(0);
            foreach (var report in reports)
            {
                detail.Items.Add(new SubReport
                {
                    Name = report.Name,
                    Location = new PointU(Unit.Inch(0), top),
                    Size = new SizeU(Width, Unit.Inch(0.2)),
                    ReportSource = new InstanceReportSource { ReportDocument = report }
                });
                top = top + Unit.Inch(0.25);
            }

            detail.Height = top;
            Items.Add(detail);
            DataSource = reportsViewModel.MasterReportRecords?.FirstOrDefault();
        }
    }
}
