using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Reporting;
using Velroren.Production.Ofm.PrintManager.Extensions;
using Velroren.Production.Ofm.PrintManager.Utilities;
using Velroren.Production.Ofm.PrintManager.ViewModels;
using Velroren.Production.Ofm.PrintManager.Views;

namespace Velroren.Production.Ofm.PrintManager
{
    /// <summary>
    /// Process-wide singleton that drives single and batch printing. Batch output is collected in
    /// XpsFiles and sent as one job in ProcessXpsFiles, which runs from RunBatchPrint's finally
    /// block.
    /// </summary>
    public class PrintController
    {
        public static PrintController Instance => Lazy.Value;

        /// <summary>
        /// Shared with GridReportPrinter, which appends one XPS file path per successful batch
        /// task. Cleared at the start of each batch and emptied of files by ProcessXpsFiles.
        /// </summary>
        internal List<string> XpsFiles { get; } = new List<string>();

        private PrintController()
        {
            // Runs once, on first access to Instance, so files left behind by an earlier session
            // are removed before any new ones are written.
            XpsHelper.DeleteOrphanedXpsFiles();

            // Fix for No-Preview mode bug: since the Untethered library is shared between the OFM Modules plugin and the 
            // Data Export plugin, the default handler of the XamReportPreview's Print command gets overwritten when Data
            // Export is activated.  So I've added this handler to restore the re-directing of print executed commands to
            // Print Preview, so that the No-Preview mode hack works.
            ExecutedRoutedEventHandler commandHandler = PrintPreviewHelper.OnPreviewCommand;

            // A class handler applies to every XamReportPreview in the process, including ones
            // created later, so it only needs registering once here in the singleton constructor.
            EventManager.RegisterClassHandler(
                typeof (XamReportPreview),
                CommandManager.PreviewExecutedEvent,
                commandHandler);
        }

        private PrintManagerAnalysis Analysis { get; set; }
        internal PrintDialog PrintDialog { get; set; }
        public bool IsBatchPrint { get; set; }
        internal bool IsPrintTaskFinished { get; set; }
        private int PrintTasks { get; set; }
        internal int PagesPrinted { get; set; }
        internal string PrintJobName { get; private set; }
        public bool IsPrintingDashboard { get; set; }

        public bool PagePrintSuccess { get; internal set; }
        private int PrintWarningsCount { get; set; }
        private int PrintErrorsCount { get; set; }

        /// <summary>
        /// Prints every analysis node for every entity. The task count is entities × nodes, so 3
        /// entities and 4 nodes give 12 tasks.
        /// </summary>
        public void Print(List<Api.PlugIn.AnalysisNode> analysisNodes, PrintManagerAnalysis analysis)
        {
            Analysis = analysis;

            // Counters are reset per batch. ProcessXpsFiles adds deletion failures to the warnings
            // count, so this reset must happen before any batch work starts.
            PrintWarningsCount = 0;
            PrintErrorsCount = 0;

            var entitiesToPrint = Analysis.GetEntitiesToPrint();

            var printJobName = "OFM Batch Print";
            var printStatusSink = Analysis.View.printStatus.ViewModel;
            // Clearing the sink here means the log shows only this batch, including a "no
            // printable tasks" or cancel message from PrepareBatchPrint.
            printStatusSink.Clear();

            // entitiesToPrint is enumerated here and again for every node in RunBatchPrint, so it
            // must give the same sequence each time it is enumerated.
            int printableTasks = entitiesToPrint.Count() * analysisNodes.Count;
            if (!PrepareBatchPrint(printableTasks, printJobName, printStatusSink))
            {
                return;
            }

            // This is a blocking method that uses two nested event-loops: first to start the modal
            // BatchPrintDialog, and the second to run a modal LongProcessDialog.
            // That's why we don't need to worry about Analysis being in any of the main WPF layout
            // events, such as Device Resized, when it eventually tries to render a print page.
            //
            // IMPORTANT: Any future changes to Analysis that impact printing (such as changes in owner
            // computations, or font changes, etc) must also fire Analysis' LayoutUpdated events, to 
            // ensure pages are printed with correct rendering.  Otherwise, a user might see bugs that
            // only manifest during Print.
            RunBatchPrintByBlockingUI(analysisNodes, entitiesToPrint, printJobName, printStatusSink, printableTasks);
        }

        /// <summary>
        /// Returns true only when the batch may go ahead. On every false return, including an
        /// exception, the finally block runs DashboardPrinter cleanup.
        /// </summary>
        private bool PrepareBatchPrint(int printTasks, string printJobName, PrintStatusViewModel printStatusSink)
        {
            bool success = false;
            try
            {
                if (printTasks == 0)
                {
                    var error = $"{printJobName} contains no printable tasks";
                    printStatusSink.Append(error);
                    MessageBox.Show(
                        error,
                        "OFM Print Manager",
                        MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
                    return false;
                }

                if (!SetupForPrinting())
                {
                    printStatusSink.Append("{0} cancelled by user", printJobName);
                    return false;
                }

                // This is only an estimate. It counts one page per task, scaled by pages per sheet
                // and copies, which is why the prompt says "at least".
                var pagesToPrint = GetPagesToPrint(printTasks);
                // Only jobs estimated above 10 pages ask for confirmation, and the dialog defaults
                // to No so an accidental Enter cancels.
                if (pagesToPrint > 10)
                {
                    string caption = "OFM Print Manager";
                    string message = $"About to print at least {pagesToPrint:#,#} pages.\n\nContinue?";
                    MessageBoxResult result = MessageBox.Show(
                        message, caption, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No);
                    if (result == MessageBoxResult.No)
                    {
                        return false;
                    }
                }
                XpsFiles.Clear();    // can have read-only state from last print job
                success = true;
                return true;
            }
            finally
            {
                if (!success)
                {
                    DashboardPrinter.Instance.Cleanup();
                }
            }
        }

        /// <summary>
        /// Example: 7 tasks at 2 pages per sheet gives Math.Round(3.5) = 4 under banker's rounding.
        /// With 2 copies the result is 8. Decimal is used so the division is not integer division.
        /// </summary>
        private int GetPagesToPrint(int printTasks)
        {
            PrintTicket ticket = PrintDialog?.PrintTicket;

            var printCopies = ticket?.CopyCount ?? 1;          // Default is 1
            var printTasksPerPage = (decimal) (ticket?.PagesPerSheet ?? 1);    // Default is 1

            // With PagesPerSheet of 0 this would divide by zero. A missing dialog or ticket falls
            // back to 1 for both values.
            return (int) (Math.Round(printTasks / printTasksPerPage) * printCopies);
        }

        /// <summary>
        /// The dialog is shown only while PrintDialog is null. Once the user confirms, the same
        /// dialog and printer settings are reused until the batch end or Cleanup resets PrintDialog
        /// to null.
        /// </summary>
        internal bool SetupForPrinting()
        {
            if (PrintDialog == null)
            {
                // Deferred creation of the print dialog box.
                PrintDialog = new PrintDialog();
                if (PrintDialog.ShowDialog() != true)
                {
                    // Startup Cancel: we return 'false', and report that 0 print tasks were attempted.
                    return false;
                }
            }
            return true;
        }

        private void RunBatchPrintByBlockingUI(
            List<Api.PlugIn.AnalysisNode> analysisNodes, 
            IEnumerable<Api.Entity> entities, 
            string printJobName,
            PrintStatusViewModel printStatusSink, 
            int printTasks)
        {
            var dialog = new BatchPrintDialog(printStatusSink)
                             {
                                 ShowInTaskbar = false,
                                 WindowStartupLocation = WindowStartupLocation.CenterOwner
                             };
            // Setting the native main window as owner makes CenterOwner and modality work, because
            // that window is not a WPF Window that could be assigned to Owner directly.
            var wndHelper = new System.Windows.Interop.WindowInteropHelper(dialog) {Owner = Process.GetCurrentProcess().MainWindowHandle};

            // Initialize the BatchPrintDialog
            dialog.ViewModel.AnalysisNodes = analysisNodes;
            dialog.ViewModel.Entities = entities;
            dialog.ViewModel.PrintTasks = printTasks;
            dialog.ViewModel.PrintJobName = printJobName;
            dialog.ViewModel.PrintStatusSink = printStatusSink;

            // Mirrors the view model's cancel flag into IsBatchPrintCancelled. The batch loop and
            // WaitUntilPrintTaskIsFinished poll that flag, so a cancel takes effect between tasks
            // or during a wait.
            dialog.ViewModel.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "IsCancelled")
                    {
                        var vm = sender as BatchPrintViewModel;
                        if (vm != null)
                        {
                            IsBatchPrintCancelled = vm.IsCancelled;
                        }
                    }
                };

            // Blocks until the dialog closes. The batch itself is expected to run inside it
            // through RunBatchPrint.
            dialog.ShowDialog();
        }

        private bool IsBatchPrintCancelled { get; set; }

        /// <summary>
        /// Runs each task synchronously and pumps the dispatcher between steps. The finally block
        /// always processes the XPS files, resets PrintDialog and IsBatchPrint, and logs a summary
        /// that depends on result.
        /// </summary>
        internal void RunBatchPrint(
            List<Api.PlugIn.AnalysisNode> analysisNodes,
            IEnumerable<Api.Entity> entities,
            int printTasks,
            string printJobName,
            PrintStatusViewModel printStatusSink,
            BatchPrintViewModel batchPrintViewModel)
        {
            var batchTimer = new Stopwatch();
            batchTimer.Start();
            int succeeded = 0;
            int failed = 0;
            int totalPagesPrinted = 0;
            // Starts as Failed so that an unexpected exception, which leaves result unchanged,
            // produces the "Failed ... no result" summary in finally.
            var result = BatchPrintResult.Failed;
            Api.PlugIn.AnalysisNode currentAnalysisNode = null;
            IsBatchPrintCancelled = false;

            try
            {
                if (!GridReportPrinter.Instance.InitializeBatchPrint())
                {
                    result = BatchPrintResult.Cancelled;
                    return;
                }

                // Sets IsBatchPrint, which makes GridReportPrinter save each report to a file
                // instead of printing it straight away.
                StartBatchPrint(printTasks, printJobName);
                printStatusSink.Append("{0} started for {1} tasks", printJobName, printTasks);

                int printTask = 0;
                for (int i = 0; i < analysisNodes.Count; i++)
                {
                    currentAnalysisNode = analysisNodes[i];
                    // Closes the node before its first entity so every task for it starts from a
                    // freshly opened node.
                    Analysis.CloseAnalysisNode(currentAnalysisNode);
                    foreach (var entity in entities)
                    {
                        if (IsBatchPrintCancelled)
                        {
                            result = BatchPrintResult.Cancelled;
                            return;
                        }

                        IsPrintingDashboard = currentAnalysisNode.NodeGuid == "Analysis";

                        batchPrintViewModel.StatusMessage = string.Format("Generating {0} for {1}", currentAnalysisNode.NodeTypeLabel, entity.Name);
                        DashboardPrinter.Instance.WriteLog(null, "Batch print start {0} for {1}", currentAnalysisNode.NodeTypeLabel, entity.Name);

                        string exceptionMessage = "";
                        try
                        {
                            // Reset before each task. GridReportPrinter.PrintReport sets it to
                            // true in its finally block, and the wait below ends on that.
                            IsPrintTaskFinished = false;
                            Analysis.PrintAnalysisNode(currentAnalysisNode.Path, entity);
                            WaitUntilPrintTaskIsFinished();
                        }
                        catch (Exceptions.PrintManagerException e)
                        {
                            // Trap and report expected printing exceptions e.g. "View does
                            // not apply to well", but don't trap/mask unexpected ones.
                            exceptionMessage = e.Message;
                            PrintErrorsCount++;
                        }

                        // Counted even when a PrintManagerException was trapped. PagePrintSuccess
                        // is still false in that case, so the task is logged as failed.
                        printTask++;
                        batchPrintViewModel.PrintTask = printTask;

                        var success = PagePrintSuccess ? "Succeeded" : "*** Failed";
                        if (PagePrintSuccess) 
                        { 
                            succeeded++; 
                        }
                        else 
                        { 
                            failed++; 
                        }

                        var logMessage = $"Task {printTask} - {success} -- {currentAnalysisNode.NodeTypeLabel} for {entity.Name}";
                        if (string.IsNullOrEmpty(exceptionMessage))
                        {
                            // The page count is appended only when no exception occurred.
                            // PagesPrinted may still hold the previous task's value if this task
                            // never reached the save step.
                            logMessage += $" ({PagesPrinted} page{(PagesPrinted == 1 ? "" : "s")})";
                        }
                        printStatusSink.Append(logMessage);
                        if (!string.IsNullOrEmpty(exceptionMessage))
                        {
                            printStatusSink.Append(false, " - {0}", exceptionMessage);
                        }
                        else
                        {
                            totalPagesPrinted += PagesPrinted;
                        }

                        // Pumps pending dispatcher work so the progress and log updates render
                        // between tasks.
                        WpfRenderingHelper.DoEvents();
                        DashboardPrinter.Instance.WriteLog(null, "Batch print finish {0} for {1}", currentAnalysisNode.NodeTypeLabel, entity.Name);
                    }

                    // Only close the analysis node if we're out of the batch or if the next node is
                    // different from this node.  This avoid repeatedly closing and opening a node
                    // if it's the same as the next node in the list.  Related to trac #1019.
                    var isLastBatchNode = i == analysisNodes.Count - 1;
                    // With nodes [A, A, B], the first A is not closed here, but the loop still
                    // closes each node at its start.
                    var differentFromNextBatchNode = i < analysisNodes.Count - 1 && !currentAnalysisNode.IsSameAs(analysisNodes[i + 1]);
                    if (isLastBatchNode || differentFromNextBatchNode)
                    {
                        Analysis.CloseAnalysisNode(currentAnalysisNode);
                    }
                }

                // If this were a really live progress bar, we wouldn't need any of this ...
                var inLastPhase = "Sending output to printer";

                // Translate the time taken to read/create data from print file into something more friendly.
                if (IsVirtualPrinter)
                {
                    inLastPhase = "Writing output file";
                }

                batchPrintViewModel.StatusMessage = inLastPhase;
                result = BatchPrintResult.Succeeded;
                return;
            }
            catch (PrintingCanceledException)
            {
                IsBatchPrintCancelled = true;
                result = BatchPrintResult.Cancelled;
                return;
            }
            catch (Exception exception)
            {
                if (printStatusSink != null)
                {
                    printStatusSink.Append("{0}{0}{1}{0}{0}{2}{0}{0}", Environment.NewLine, exception.Message, exception.ToString());
                }
                else
                {
                    MessageBox.Show(exception.Message, "OFM Batch Print Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                return;
            }
            finally
            {
                batchTimer.Stop();

                // On cancel, files are deleted without being printed. After a failure, the files
                // already collected are still printed.
                var printFiles = !IsBatchPrintCancelled;
                ProcessXpsFiles(printFiles, printStatusSink);

                // Cleared after ProcessXpsFiles, which still needs the dialog's printer and
                // ticket.
                PrintDialog = null;
                IsBatchPrint = false;

                switch (result)
                {
                    case BatchPrintResult.Succeeded:
                        printStatusSink.Append("{0} ended,  {1} Succeeded,  {2} Failed  (time: {3}, pages: {4})",
                            printJobName, succeeded, failed, batchTimer.Elapsed.ToPrintDuration(), totalPagesPrinted);
                        break;
                    case BatchPrintResult.Cancelled:
                        // currentAnalysisNode is null if cancellation came from
                        // InitializeBatchPrint, before any node was set.
                        Analysis.CloseAnalysisNode(currentAnalysisNode);
                        printStatusSink.Append("{0} cancelled by user", printJobName);
                        break;
                    case BatchPrintResult.Failed:
                        Analysis.CloseAnalysisNode(currentAnalysisNode);
                        printStatusSink.Append("{0} Failed,  {1} succeeded,  {2} failed, {3} no result  (time: {4}, pages: {5})",
                            printJobName, succeeded, failed, printTasks - succeeded - failed, batchTimer.Elapsed.ToPrintDuration(), totalPagesPrinted);
                        break;
                }
                // Fire at the very end to give maximum time for output to the printer before the message box
                // appears - this could be a time of minutes with two phase output such as eg. DocuMate.
                if (PrintErrorsCount > 0 || PrintWarningsCount > 0)
                {
                    StringBuilder statusMessage = new StringBuilder();
                    statusMessage.Append($"Batch print completed with");
                    if (PrintErrorsCount > 0)
                    {
                        statusMessage.AppendFormat($" {PrintErrorsCount} errors");   
                    }
                    if (PrintWarningsCount > 0)
                    {
                        statusMessage.AppendFormat($"{(PrintErrorsCount > 0 ? " and" : "")} {PrintWarningsCount} warnings");
                    }
                    statusMessage = new StringBuilder($"{statusMessage.ToString()}.{Environment.NewLine}{Environment.NewLine}See output log for details.");

                    MessageBox.Show(statusMessage.ToString(), "OFM Print Manager", MessageBoxButton.OK, PrintErrorsCount > 0 ? MessageBoxImage.Error : MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Polls twice a second and pumps the dispatcher in between, so the print work queued on
        /// the UI thread can run and set IsPrintTaskFinished. The loop also stops on cancel.
        /// </summary>
        private void WaitUntilPrintTaskIsFinished()
        {
            while (!IsPrintTaskFinished)
            {
                DashboardPrinter.Instance.WriteLog(null, "WaitUntilPrintTaskIsFinished: waiting...");
                System.Threading.Thread.Sleep(250);
                WpfRenderingHelper.DoEvents();
                System.Threading.Thread.Sleep(250);
                if (IsBatchPrintCancelled)
                {
                    break;
                }
            }
            DashboardPrinter.Instance.WriteLog(null, "WaitUntilPrintTaskIsFinished: finished");
        }

        /// <summary>
        /// Files are deleted whether or not they were printed. Each deletion failure is logged and
        /// counted as a warning, which can trigger the closing message box.
        /// </summary>
        internal void ProcessXpsFiles(bool printFiles, PrintStatusViewModel printStatusSink = null)
        {
            // Only process at end of batch - see RM #4011.
            // And do not print if user has cancelled, but still delete the batch.
            // We don't want to get them half way through the batch, then come to
            // visit us in the morning, to find paper missing.
            if (printFiles && XpsFiles.Count > 0)
            {
                XpsHelper.PrintXpsFilesAsOneJob(PrintDialog, PrintJobName, XpsFiles);
            }
            var deletionExceptions = XpsHelper.DeleteXpsFiles(XpsFiles);
            foreach (var e in deletionExceptions)
            {
                printStatusSink?.Append("Warning: {0}", e);
            }

            PrintWarningsCount += deletionExceptions.Count;
        }

        internal void SetPrintJobName(string printJobName)
        {
            PrintJobName = $"OFM: {printJobName}";
        }

        private void StartBatchPrint(int printTasks, string printJobName)
        {
            PrintTasks = printTasks;
            PagesPrinted = 0;
            PrintJobName = printJobName;
            IsBatchPrint = true;
        }

        internal bool IsVirtualPrinter
        {
            get
            {
                return PrinterUtils.GetPrinterType(PrintDialog?.PrintQueue?.FullName) == PrinterType.Virtual;
            }
        }

        private static readonly Lazy<PrintController> Lazy = new Lazy<PrintController>(() => new PrintController());

        #region Nested type: BatchPrintResult

        private enum BatchPrintResult
        {
            Succeeded,
            Cancelled,
            Failed
        }

        #endregion
    }
}
