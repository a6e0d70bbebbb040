/*
 * Builds a page-sized print view for an IPrintable and sends it to the printer in one of three
 * ways, keeping its shared state (dialog, job name, XPS file list, batch flag and result flags) on
 * PrintController.Instance. PrintReport drives the flow: it runs printer setup and then
 * PrepareForPrinting, and GetPrintView wraps the printable via GetPrintViewControl and hosts it in
 * a hidden off-screen window until it is laid out and ready. In batch mode GenerateXpsFiles only
 * appends XPS files to the shared list, and EndBatchPrint later sends them all as one job. A call
 * with grid reports outside batch mode produces and processes its own files at once, and any other
 * call goes through a print preview whose callback is PrintFunction. Cleanup in the finally block
 * closes the host window and drops the print dialog unless a batch is running.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Printing;

using Infragistics.Windows.Reporting;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.PrintManager.Interfaces;
using Velroren.Production.Ofm.PrintManager.Utilities;
using Velroren.Production.Ofm.PrintManager.Views;

namespace Velroren.Production.Ofm.PrintManager
{
    public class DashboardPrinter
    {
        /// <summary>
        /// Lazy defers building the single instance until Instance is first read, and with its
        /// default mode only one instance is ever created, even across threads.
        /// </summary>
        private static readonly Lazy<DashboardPrinter> Lazy = new Lazy<DashboardPrinter>(() => new DashboardPrinter());
        public static DashboardPrinter Instance => Lazy.Value;

        /// <summary>
        /// Holds the view only on the preview path, so PrintFunction can print it when the preview
        /// calls back; PrintReport resets it at the start of every call.
        /// </summary>
        private FrameworkElement _printView;

        private DashboardPrinter()
        {
        }

        #region Properties

        private List<string> XpsFiles => PrintController.Instance.XpsFiles;
        /// <summary>
        /// Both of these are null when PrintController has no dialog, because of the
        /// null-conditional access.
        /// </summary>
        private PrintQueue PrintQueue => PrintController.Instance.PrintDialog?.PrintQueue;
        private PrintTicket PrintTicket => PrintController.Instance.PrintDialog?.PrintTicket;

        #endregion

        #region Printing

        private void InitializeBatchPrint()
        {
            PrintQueue.Refresh();
            PrintQueue.CurrentJobSettings.Description = PrintController.Instance.PrintJobName;
        }

        /// <summary>
        /// Sends every file gathered in XpsFiles during the batch as a single job named
        /// PrintJobName; it does nothing outside batch mode.
        /// </summary>
        internal void EndBatchPrint()
        {
            if (PrintController.Instance.IsBatchPrint)
            {
                XpsHelper.PrintXpsFilesAsOneJob(
                    PrintController.Instance.PrintDialog,
                    PrintController.Instance.PrintJobName,
                    XpsFiles);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; the outcome is reported through
        /// printCompletionHandler, PagePrintSuccess and IsPrintTaskFinished.
        /// </summary>
        public async void PrintReport(
            IPrintable printable,
            List<IPrintableGrid> gridReports = null,
            Action printCompletionHandler = null)
        {
            _printView = null;
            // Cleared up front so any early return or exception leaves it false; it is set to true
            // only at the end of the try block.
            PrintController.Instance.PagePrintSuccess = false;

            // This return happens before the try block, so the finally block, and with it
            // IsPrintTaskFinished, is not reached on this path.
            if (!PrintController.Instance.SetupForPrinting())
            {
                Cleanup(printable);
                return;
            }

            FrameworkElement printView = null;
            try
            {
                PrepareForPrinting(printable);

                // determine printable area within margins
                var pageArea = PrintQueue.GetPrintCapabilities(PrintTicket).PageImageableArea;

                // This await runs inside the try, so an exception here still reaches the finally.
                printView = await GetPrintView(printable, pageArea);

                WpfRenderingHelper.DoEvents();

                if (PrintController.Instance.IsBatchPrint)
                {
                    // Counts one page for the view plus each grid report's PhysicalPageNumber; for
                    // example, grids of 3 and 2 pages give 6. The files stay in the list until
                    // EndBatchPrint.
                    int pages = GenerateXpsFiles(printView, gridReports);
                    PrintController.Instance.PagesPrinted = pages;
                }
                else if (gridReports?.Count > 0)
                {
                    // The list is shared with batch mode, so it is emptied first and only this
                    // call's files get processed.
                    XpsFiles.Clear();
                    GenerateXpsFiles(printView, gridReports);
                    PrintController.Instance.SetPrintJobName(printable.PrintTitle);
                    PrintController.Instance.ProcessXpsFiles(true);
                }
                else
                {
                    // Kept for PrintFunction, which the preview helper calls to do the actual
                    // printing.
                    _printView = printView;
                    PrintController.Instance.SetPrintJobName(printable.PrintTitle);
                    var report = new Infragistics.Windows.Reporting.Report();

                    PrinterSettingsHelper.ApplyPrinterSettings(PrintController.Instance.PrintDialog, report);

                    // The cast always succeeds because FrameworkElement derives from Visual.
                    report.Sections.Add(new EmbeddedVisualReportSection((Visual)printView));
                    var printPreviewHelper = new PrintPreviewHelper();
                    printPreviewHelper.PrintWithPrintPreview(report, PrintFunction);
                }

                // call handler for print workflow to continue after print job finished on printer
                printCompletionHandler?.Invoke();   

                PrintController.Instance.PagePrintSuccess = true;
            }
            finally
            {
                //mark print finished with or without error
                PrintController.Instance.IsPrintTaskFinished = true;
                Cleanup(printable,printView);
            }
        }

        /// <summary>
        /// The view is saved as the first file and counted as a single page whatever its size. Each
        /// grid is turned into a report with the current PrintTicket and saved after it, and its
        /// physical page count is added. When gridReports is null the result is 1.
        /// </summary>
        private int GenerateXpsFiles(FrameworkElement printView,List<IPrintableGrid> gridReports)
        {
            int pageCount = 0;

            string summaryViewPath = XpsHelper.SaveVisualToFile(printView, PrintTicket);
            XpsFiles.Add(summaryViewPath);
            pageCount++;

            if (gridReports != null)
            {
                foreach (var reportGrid in gridReports)
                {
                    var report = GridReportPrinter.Instance.GetPrintableAsReport(
                        reportGrid,
                        PrintTicket);
                    string reportFile = XpsHelper.SaveReportToFile(report);
                    XpsFiles.Add(reportFile);
                    pageCount += report.PhysicalPageNumber;
                }
            }

            WpfRenderingHelper.DoEvents();
            return pageCount;
        }

        /// <summary>
        /// Matches the preview callback signature and ignores its argument. It needs PrintDialog to
        /// be set and _printView to have been assigned by PrintReport.
        /// </summary>
        internal void PrintFunction(object notUsed)
        {
            PrintController.Instance.PrintDialog.PrintVisual(_printView,PrintController.Instance.PrintJobName);
        }

        #endregion

        #region Print Helpers

        public void WriteLog(object source, string text, params object[] args)
        {
        }

        /// <summary>
        /// Completes at once only when the source is already ready, is an IDashboard and no batch
        /// is running. In every other case it waits for the next OnReadyToPrint, so during a batch
        /// even a ready source must raise the event again.
        /// </summary>
        private Task<object> WaitForPrintReadyEvent(IPrintEventSource printEventSource)
        {
            var tcs = new TaskCompletionSource<object>();
            if (printEventSource.IsReadyToPrint && printEventSource is IDashboard && !PrintController.Instance.IsBatchPrint)
            {
                tcs.SetResult(null);
            }
            else
            {
                EventHandler handler = null;
                // The handler is declared first so the lambda can remove itself before completing,
                // which keeps a later event from calling SetResult a second time.
                handler = (o, e) =>
                {
                    printEventSource.OnReadyToPrint -= handler;
                    tcs.SetResult(null);
                };
                printEventSource.OnReadyToPrint += handler;
            }

            return tcs.Task;
        }

        /// <summary>
        /// Turns the imageable area into a page-sized control and uses the origin as the margin on
        /// all four sides. For example, origin 48,48 with extent 720x960 gives a 720x960 control
        /// with a margin of 48 on each side.
        /// </summary>
        private async Task<FrameworkElement> GetPrintView(IPrintable printable,System.Printing.PageImageableArea pageArea)
        {
            var pageBounds = new Rect(pageArea.OriginWidth,pageArea.OriginHeight, pageArea.ExtentWidth, pageArea.ExtentHeight);
            var margin = new Thickness(pageArea.OriginWidth, pageArea.OriginHeight, pageArea.OriginWidth, pageArea.OriginHeight);

            FrameworkElement printView = GetPrintViewControl(printable, pageBounds, margin);

            // need this so that ActualWidth and ActualHeight properties are set, or measurement never occurs
            var printWindow = new Views.PrintWindow()
            {
                Title = printable.PrintTitle,
                Visibility = Visibility.Hidden,
                SizeToContent = SizeToContent.WidthAndHeight,
                Top = SystemParameters.VirtualScreenHeight + 1,
                Left = SystemParameters.VirtualScreenWidth + 1
            };
            printWindow.ViewModel.PrintView = printView;
            // Stored so that Cleanup can close the window whether printing succeeds or fails.
            PrintWindow = printWindow;
            using (new WaitCursor())
            {
                printWindow.Show();
                WpfRenderingHelper.DoEvents();

                // Both branches call PrepareForPrintingAfterPrintViewCreated; event sources that
                // raise a ready event are awaited first.
                var readyToPrintEventSource = printable as IPrintEventSource;
                if (readyToPrintEventSource != null)
                {
                    if (readyToPrintEventSource.FiresOnReadyToPrintEvent)
                    {
                        WriteLog(printable, "start waiting for ReadyToPrintEvent");
                        await WaitForPrintReadyEvent(printable as IPrintEventSource);
                        WriteLog(printable, "finish waiting for ReadyToPrintEvent");
                    }
                    printable.PrepareForPrintingAfterPrintViewCreated();
                    return printView;
                }

                printable.PrepareForPrintingAfterPrintViewCreated();
            }

            return printView;
        }

        /// <summary>
        /// A two-row grid with an auto-height centred title above a star-sized row that hosts the
        /// printable as content. The outer ContentControl is fixed to the page extent and carries
        /// the margin.
        /// </summary>
        private FrameworkElement GetPrintViewControl(
            IPrintable printable,
            Rect pageBounds,
            Thickness margin)
        {
            var layoutGrid = new Grid();
            layoutGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            layoutGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1,GridUnitType.Star)});

            var titleBlock = new TextBlock()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                Text = printable.PrintTitle,
                FontSize = 20d
            };
            Grid.SetRow(titleBlock, 0);
            layoutGrid.Children.Add(titleBlock);

            var contentControl = new ContentControl()
            {
                Content = printable,
            };
            Grid.SetRow(contentControl, 1);
            layoutGrid.Children.Add(contentControl);

            var viewControl = new ContentControl()
            {
                Content = layoutGrid,
                Width = pageBounds.Width,
                Height = pageBounds.Height,
                Margin = margin
            };

            return viewControl;
        }

        private void Cleanup(
            IPrintable printable,
            FrameworkElement printView = null)
        {
            printable?.CleanupAfterPrinting();

            if (PrintWindow != null)
            {
                PrintWindow.Close();
                PrintWindow = null;
            }

            Cleanup();
        }
        /// <summary>
        /// During a batch the dialog is kept so later items and EndBatchPrint can still use it.
        /// </summary>
        internal void Cleanup()
        {
            if (!PrintController.Instance.IsBatchPrint)
            {
                PrintController.Instance.PrintDialog = null;
            }
        }

        /// <summary>
        /// The hidden host window made by GetPrintView; it is null once Cleanup has closed it.
        /// </summary>
        Window PrintWindow { get; set; }

        private void PrepareForPrinting(IPrintable printable)
        {
            printable?.PrepareForPrinting();
        }

        #endregion
    }
}
