using System;
using System.Collections.Generic;
using System.Printing;
using System.Windows;
using Infragistics.Windows.Reporting;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.PrintManager.Interfaces;
using Velroren.Production.Ofm.PrintManager.Utilities;

namespace Velroren.Production.Ofm.PrintManager
{
    /// <summary>
    /// Encapsulates <c>Infragistics.Windows.Reporting.Report.Print()</c>.
    /// </summary>
    public class GridReportPrinter
    {
        private Report _report;

        public static GridReportPrinter Instance => Lazy.Value;

        /// <summary>
        /// These point at PrintController's shared state, so the dialog and file list always match
        /// the current batch.
        /// </summary>
        private List<string> XpsFiles => PrintController.Instance.XpsFiles;
        private PrintQueue PrintQueue => PrintController.Instance.PrintDialog?.PrintQueue;
        private PrintTicket PrintTicket => PrintController.Instance.PrintDialog?.PrintTicket;

        private GridReportPrinter() { }

        private Report InitializeReport()
        {
            var report = new Report();
            PrinterSettingsHelper.ApplyPrinterSettings(PrintController.Instance.PrintDialog, report);
            // Mosaic pagination splits wide grids across several pages, printed left to right.
            report.ReportSettings.HorizontalPaginationMode = HorizontalPaginationMode.Mosaic;
            report.ReportSettings.PagePrintOrder = PagePrintOrder.Horizontal;
            report.ReportSettings.RepeatType = RepeatType.LevelOrDataIslandChange;
            report.ReportSettings.PrintJobDescription = PrintController.Instance.PrintJobName;
            return report;
        }

        /// <summary>
        /// Called once by <c>PrintController</c>'s <c>RunBatchPrint</c>.
        /// </summary>
        internal bool InitializeBatchPrint()
        {
            // For the moment we are unable to completely control where to print, ie. which printer and
            // which media type (horizontal, vertical).  Therefore, it's simpler to ask OFM to print
            // sequentially to a trial file.  Then, once all data/pages have been obtained, ask OFM to
            // print all the pages from the file, in one print job.
            return true;
        }

        internal void EndBatchPrint()
        {
            if (PrintController.Instance.IsBatchPrint)
            {
                // Print all files in one sequential print job to printer.
                XpsHelper.PrintXpsFilesAsOneJob(
                    PrintController.Instance.PrintDialog, 
                    PrintController.Instance.PrintJobName, 
                    XpsFiles);
                WpfRenderingHelper.DoEvents();
            }
        }

        public void PrintReport(IPrintableGrid printable)
        {
            // Cleared first so PrintFunction never prints a report left over from an earlier call.
            _report = null;

            // Starts as false. It only becomes true if the save or preview call below returns
            // without throwing.
            PrintController.Instance.PagePrintSuccess = false;
            if (!PrintController.Instance.SetupForPrinting())
            {
                Cleanup(printable);
                return;
            }

            try
            {
                // Built inside the try block, so if it throws, IsPrintTaskFinished is still set and
                // cleanup runs.
                var report = GetPrintableAsReport(printable, PrintTicket);
                if (PrintController.Instance.IsBatchPrint)
                {
                    // Successful print causes file to be added to print queue for single print job
                    // at end of batch.
                    var filename = XpsHelper.SaveReportToFile(report);
                    XpsFiles.Add(filename);
                    WpfRenderingHelper.DoEvents();
                    // PhysicalPageNumber is read after saving, when pagination has run. This value
                    // becomes the task's page count in the batch log.
                    PrintController.Instance.PagesPrinted = report?.PhysicalPageNumber ?? 0;
                }
                else
                {
                    _report = report;

                    PrintController.Instance.SetPrintJobName(printable.PrintTitle);
                    _report.ReportSettings.PrintJobDescription = PrintController.Instance.PrintJobName;

                    var printPreview = new PrintPreviewHelper();
                    // Printing goes through the preview helper, which calls back into
                    // PrintFunction to print _report.
                    printPreview.PrintWithPrintPreview(report, PrintFunction);
                }
                PrintController.Instance.PagePrintSuccess = true;
            }
            finally
            {
                // Always set, so a batch wait loop cannot spin forever after an exception thrown
                // from inside the try block.
                PrintController.Instance.IsPrintTaskFinished = true;
                Cleanup(printable);
            }
        }

        internal Report GetPrintableAsReport(IPrintableGrid printable, PrintTicket printTicket)
        {
            var report = InitializeReport();

            PrepareForPrinting(printable);
            var reportSection = new EmbeddedVisualReportSection(printable.DataGrid)
            {
                PageHeaderTemplate = printable.PageHeaderTemplate,
                PageHeader = printable.PrintTitle
            };

            report.PageFooterTemplate = printable.PageFooterTemplate;
            report.Sections.Add(reportSection);

            WpfRenderingHelper.DoEvents();
            return report;
        }

        internal void PrintFunction(object progressHost)
        {
            // Settings are applied again at print time, so changes made in the preview's print
            // dialog are used.
            PrinterSettingsHelper.ApplyPrinterSettings(PrintController.Instance.PrintDialog, _report);

            _report.Print(false, true, progressHost as FrameworkElement);
        }

        private void PrepareForPrinting(IPrintable printable)
        {
            printable?.PrepareForPrinting();
        }

        private void Cleanup(IPrintable printable)
        {
            printable?.CleanupAfterPrinting();
            Cleanup();
        }

        /// <summary>
        /// Outside a batch, the dialog is dropped after each print so the next print asks again.
        /// Inside a batch it is kept until RunBatchPrint finishes.
        /// </summary>
        internal void Cleanup()
        {
            if (!PrintController.Instance.IsBatchPrint)
            {
                PrintController.Instance.PrintDialog = null;
            }
        }

        private static readonly Lazy<GridReportPrinter> Lazy = new Lazy<GridReportPrinter>(() => new GridReportPrinter());    }
}
