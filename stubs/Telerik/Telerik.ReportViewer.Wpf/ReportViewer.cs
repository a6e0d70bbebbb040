// Stand-in for Telerik's WPF report viewer (Telerik.ReportViewer.Wpf), which can't be had here: a
// control that keeps the report source it is given and counts refreshes; nothing is rendered.
using System.Windows;
using System.Windows.Controls;
using Telerik.Reporting;

namespace Telerik.ReportViewer.Wpf
{
    public class ReportViewer : Control
    {
        public static readonly DependencyProperty ReportSourceProperty =
            DependencyProperty.Register("ReportSource", typeof(ReportSource), typeof(ReportViewer));

        public ReportSource ReportSource
        {
            get { return (ReportSource)GetValue(ReportSourceProperty); }
            set { SetValue(ReportSourceProperty, value); }
        }

        public int RefreshCount { get; private set; }

        public void RefreshReport()
        {
            RefreshCount++;
        }
    }
}
