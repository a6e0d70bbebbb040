/*
 * Copies the printer queue and print ticket chosen in a PrintDialog onto a report's settings. The
 * same ticket becomes the queue's user, current-job and default ticket.
 */
using System.Windows.Controls;
using Infragistics.Windows.Reporting;

namespace Velroren.Production.Ofm.PrintManager.Utilities
{
    public static class PrinterSettingsHelper
    {
        internal static void ApplyPrinterSettings(PrintDialog printDialog, Report report)
        {
            // Assign PrintQueue to ReportSettings
            report.ReportSettings.PrintQueue = printDialog.PrintQueue;
            // This line and the ones after it write through the queue assigned just above, so the
            // queue has to be assigned first.
            report.ReportSettings.PrintQueue.UserPrintTicket = printDialog.PrintTicket;
            report.ReportSettings.PrintQueue.CurrentJobSettings.CurrentPrintTicket = printDialog.PrintTicket;
            report.ReportSettings.PrintQueue.DefaultPrintTicket = printDialog.PrintTicket;
        }
    }
}
