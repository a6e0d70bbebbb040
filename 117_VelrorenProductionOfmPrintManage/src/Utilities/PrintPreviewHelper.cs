/*
 * Shows a report in a modal preview window and, when the Print command runs inside the preview,
 * passes the preview control to a caller-supplied print function and closes the window.
 * PrintWithPrintPreview stores the print function and window in static fields and sets a static
 * flag. OnPreviewCommand, which has the signature of a routed-command Executed handler, reads that
 * shared state. It acts only between a PrintWithPrintPreview call and the first Print command that
 * follows it. Because the state is static, starting a second preview replaces the stored window
 * and function of the first.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Ofm.PrintManager.Views;

namespace Velroren.Production.Ofm.PrintManager.Utilities
{
    using System.Diagnostics;
    using System.Windows.Interop;
    using Infragistics.Windows.Reporting;

    class PrintPreviewHelper
    {
        private static bool _isPrintingReport;
        private static PrintPreviewWindow _printPreviewWindow;
        private static Action<object> _printFunction;

        public PrintPreviewHelper()
        {
        }

        public void PrintWithPrintPreview(Report Report, Action<object> printFunction)
        {
            // The flag is set before ShowDialog because ShowDialog blocks until the window closes,
            // and OnPreviewCommand has to find it set while the dialog is open.
            _isPrintingReport = true;
            _printFunction = printFunction;
            _printPreviewWindow = new PrintPreviewWindow();
            _printPreviewWindow.ShowInTaskbar = false;
            _printPreviewWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var windowInteropHelper = new WindowInteropHelper(_printPreviewWindow);
            // Giving the preview the process main window as its native owner lets CenterOwner
            // center it over that window.
            windowInteropHelper.Owner = Process.GetCurrentProcess().MainWindowHandle;
            // Landscape reports get a window as wide as the work area; all other orientations get
            // one as tall as it. The other dimension keeps its default.
            if (Report.ReportSettings.PageOrientation == PageOrientation.Landscape)
            {
                _printPreviewWindow.Width = SystemParameters.WorkArea.Width;
            }
            else
            {
                _printPreviewWindow.Height = SystemParameters.WorkArea.Height;
            }
            var omitPrintPreviewDialog = false;
            _printPreviewWindow.ReportPreview.GeneratePreview(Report, omitPrintPreviewDialog, true);
            _printPreviewWindow.ShowDialog();
        }

        internal static void OnPreviewCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Commands that arrive before any preview was opened, or after one has already
            // printed, are ignored.
            if (!_isPrintingReport)
            {
                return;
            }

            var xamReportPreview = sender as XamReportPreview;
            if (xamReportPreview == null)
            {
                return;
            }

            // Only the Print command is intercepted. Every other command keeps routing unhandled.
            if (e.Command == ApplicationCommands.Print)
            {
                _printFunction?.Invoke(xamReportPreview);

                // Marking the command handled stops it from routing any further once the supplied
                // function has printed.
                e.Handled = true;
                _isPrintingReport = false;

                // Close PrintPreview
                if (_printPreviewWindow != null)
                {
                    _printPreviewWindow.Close();
                    // The field is cleared so a later Print command cannot close a window that is
                    // already closed.
                    _printPreviewWindow = null;
                }
            }

        }

    }
}
