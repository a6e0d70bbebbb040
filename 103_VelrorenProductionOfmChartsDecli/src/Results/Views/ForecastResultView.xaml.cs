/*
 * Opens the row chooser window in summary mode from this view's menu. The chooser shares the data
 * context of the enclosing DcaView.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views
{
    /// <summary>
    /// Interaction logic for ForecastResultView.xaml
    /// </summary>
    public partial class ForecastResultView : UserControl
    {
        public ForecastResultView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Menu click handler that only delegates to RunRowSelector.
        /// </summary>
        private void ScheduleMenuOnClick(object sender, RoutedEventArgs e)
        {
            RunRowSelector();
        }

        public void RunRowSelector()
        {
            var view = WPFUtility.FindVisualAncestor<DcaView>(this);
            // Passing false makes the chooser read the summary visibility flags rather than the
            // schedule ones. Assigning DataContext here raises the chooser's data-context-changed
            // handler, which populates it.
            var chooser = new RowChooser(false) {DataContext = view.DataContext};
            // Sets the owner by the native handle of the process main window, which CenterOwner
            // then centres against.
            var wih = new System.Windows.Interop.WindowInteropHelper(chooser) {Owner = Process.GetCurrentProcess().MainWindowHandle};
            chooser.Topmost = true;
            chooser.ShowInTaskbar = false;
            chooser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Show rather than ShowDialog, so the chooser is modeless and this call returns at
            // once.
            chooser.Show();
        }
    }
}
