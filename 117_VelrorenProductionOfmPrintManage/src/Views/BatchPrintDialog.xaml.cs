/*
 * Window that starts the batch print once its content has rendered and cancels it by setting
 * IsCancelled on its view model. The _isRunning flag separates the two ways it can close: if the
 * user closes it during a run, the run is cancelled, but the view model's own close action clears
 * the flag first, so a finished run closes without being cancelled. The status panel is given the
 * view model passed in by the caller.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Velroren.Production.Ofm.PrintManager.Utilities;
using Velroren.Production.Ofm.PrintManager.ViewModels;

namespace Velroren.Production.Ofm.PrintManager.Views
{
    public partial class BatchPrintDialog : Window
    {
        private bool _isRunning;

        public BatchPrintDialog(PrintStatusViewModel printStatusViewModel)
        {
            InitializeComponent();
            this.DataContext = new BatchPrintViewModel();

            printStatus.ViewModel = printStatusViewModel;

            // The view model is new here, so the action is assigned unless the view model's
            // constructor has already set one.
            if (ViewModel.CloseWindowAction == null)
            {
                ViewModel.CloseWindowAction = () =>
                {
                    _isRunning = false;
                    Close();
                };
            }
        }

        public BatchPrintViewModel ViewModel => this.DataContext as BatchPrintViewModel;

        private void CancelBatchPrint()
        {
            ViewModel.IsCancelled = true;
            WpfRenderingHelper.DoEvents();
        }

        private void OnContentRendered(object sender, EventArgs e)
        {
            _isRunning = true;
            ViewModel.RunBatchPrint();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            CancelBatchPrint();
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            if (_isRunning)
            {
                CancelBatchPrint();
            }
        }

        private void OnExpanderExpanded(object sender, RoutedEventArgs e)
        {
            UpdateExpanderHeader(sender as Expander);
        }

        private void OnExpanderCollapsed(object sender, RoutedEventArgs e)
        {
            UpdateExpanderHeader(sender as Expander);
        }

        private static void UpdateExpanderHeader(Expander expander)
        {
            if (expander != null)
            {
                // Gives "Hide Detailed Progress" while expanded and "Show Detailed Progress" while
                // collapsed.
                expander.Header = $@"{(expander.IsExpanded ? "Hide" : "Show")} Detailed Progress";
            }
        }
    }
}
