// Written for this build: the first commit's print preview helper opens this window of the print
// manager but no part holds it. It holds the report preview and nothing else.
using System.Windows;
using Infragistics.Windows.Reporting;

namespace Velroren.Production.Ofm.PrintManager.Views
{
    public class PrintPreviewWindow : Window
    {
        public PrintPreviewWindow()
        {
            Title = "Print Preview";
            ReportPreview = new XamReportPreview();
            Content = ReportPreview;
        }

        public XamReportPreview ReportPreview { get; }
    }
}
