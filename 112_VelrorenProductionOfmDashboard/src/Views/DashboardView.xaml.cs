// Written for this build: the first commit's dashboard shows this view but no part holds it. The
// plainest working form: the menu that adds views and the view port that docks them.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.PrintManager;

namespace Velroren.Production.Ofm.Dashboard.Views
{
    /// <summary>
    /// The view of a dashboard; printing it prints its whole view port.
    /// </summary>
    public partial class DashboardView : IPrintable, IDisposable
    {
        public DashboardView()
        {
            InitializeComponent();
        }

        /// <summary>Copies the picture of the named view to the clipboard.</summary>
        public void CopyAnalysis(string name)
        {
            var view = ViewPortControl.LocalDockControls.FirstOrDefault(x => x.HeaderTitle == name) as FrameworkElement;
            if (view == null || view.ActualWidth <= 0 || view.ActualHeight <= 0)
            {
                return;
            }

            var picture = new RenderTargetBitmap((int)Math.Ceiling(view.ActualWidth), (int)Math.Ceiling(view.ActualHeight), 96, 96, PixelFormats.Pbgra32);
            picture.Render(view);
            Clipboard.SetImage(picture);
        }

        public void Print()
        {
            DashboardPrinter.Instance.PrintReport(this);
        }

        public void PrepareForPrinting()
        {
        }

        public void PrepareForPrintingAfterPrintViewCreated()
        {
        }

        public void CleanupAfterPrinting()
        {
        }

        public string PrintTitle { get; set; } = "Dashboard";

        public void Dispose()
        {
            ViewPortControl.Dispose();
        }
    }
}
