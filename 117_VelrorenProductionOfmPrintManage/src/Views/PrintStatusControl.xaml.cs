/*
 * Status panel that keeps its log scrolled to the bottom while the user stays there. The ViewModel
 * setter replaces the DataContext, which lets a dialog share its status view model.
 */
using System.Windows.Controls;

using Velroren.Production.Ofm.PrintManager.ViewModels;


namespace Velroren.Production.Ofm.PrintManager.Views
{
    public partial class PrintStatusControl : UserControl
    {
        public PrintStatusControl()
        {
            InitializeComponent();
            this.DataContext = new PrintStatusViewModel();
        }

        private bool AutoScroll = true;

        internal PrintStatusViewModel ViewModel
        {
            get { return this.DataContext as PrintStatusViewModel; }
            set { this.DataContext = value; }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            if (scrollViewer == null)
            {
                return;
            }

            // When the extent is unchanged, the user scrolled; auto-scroll is turned on only if
            // the view is at the very bottom.
            if (e.ExtentHeightChange == 0)
            {   // Content unchanged : user scroll event
                if (scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
                {
                    AutoScroll = true;
                }
                else
                {
                    AutoScroll = false;
                }
            }

            // New content arrived and auto-scroll is on, so the view jumps to the end.
            if (AutoScroll && e.ExtentHeightChange != 0)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.ExtentHeight);
            }
        }
    }
}
