/*
 * Print preview window that refits its report preview to one page across whenever the window size
 * changes, so the page zoom follows the window's width.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Markup;
using Infragistics.Windows.Reporting;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
    /// <summary>
    /// PrintPreviewDialog.xaml 的交互逻辑
    /// </summary>
    public partial class PrintPreviewDialog
    {
        public PrintPreviewDialog()
        {
            InitializeComponent();
            SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ReportPreview.DocumentViewer.FitToMaxPagesAcross(1);
        }
    }
}
