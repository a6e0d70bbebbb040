// Stand-in for Telerik Reporting (Telerik.Reporting), which can't be had here: report sources.
namespace Telerik.Reporting
{
    public abstract class ReportSource
    {
    }

    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }

    public interface IReportDocument
    {
    }
}

namespace Telerik.Reporting
{
    /// <summary>A report item that shows another report where it stands.</summary>
    public class SubReport : ReportItem
    {
        public ReportSource ReportSource { get; set; }
    }
}
