// Written for this build: the first commit's decline curve analysis shows this view (its charts
// and the host's dock manager are read by the view model and the result views) but no part holds
// it. Only the members that its callers use.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.PrintManager;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Views
{
    /// <summary>
    /// The view of a decline curve analysis: its charts and result tabs. Printing it prints the
    /// charts as shown.
    /// </summary>
    public partial class DcaView : IAnalysisView, IPrintable
    {
        public DcaView()
        {
            InitializeComponent();
        }

        /// <summary>The dock manager of the dashboard the view is shown in (set by the host).</summary>
        public IDockControlManager DockControlManager { get; set; }

        GraphViewModelBase IAnalysisView.ViewModel
        {
            get { return DataContext as DcaViewModel; }
            set { DataContext = value; }
        }

        public string PrintTitle { get; set; } = "Decline Curves";

        /// <summary>Setting it copies the picture of the view to the clipboard.</summary>
        public bool IsCopyAnalysisSelected
        {
            get { return false; }
            set
            {
                if (!value || ActualWidth <= 0 || ActualHeight <= 0)
                {
                    return;
                }

                var picture = new RenderTargetBitmap((int)Math.Ceiling(ActualWidth), (int)Math.Ceiling(ActualHeight), 96, 96, PixelFormats.Pbgra32);
                picture.Render(this);
                Clipboard.SetImage(picture);
            }
        }

        /// <summary>Prints the view of the given analysis view model (nothing without one).</summary>
        public static void PrintChart(DcaViewModel viewModel)
        {
            viewModel?.View?.Print();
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
    }
}
