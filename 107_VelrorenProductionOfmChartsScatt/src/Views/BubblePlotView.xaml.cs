// Written for this build: the first commit's scatter chart container shows this view (its plot)
// but no part holds it. The plainest working form: the chart and the legend.
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.ScatterChart.Behaviors;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Views
{
    /// <summary>
    /// The plot of a scatter chart: its chart (whose series the generator builds from the view
    /// model's CurveList), with a tooltip and the Y axis's line drawn over it, and its legend. The
    /// axes take their titles and value ranges from the view model at each new point list.
    /// </summary>
    public partial class BubblePlotView
    {
        private readonly CursorToolTipBehavior toolTip = new CursorToolTipBehavior();
        private BubblePlotViewModel viewModel;

        public BubblePlotView()
        {
            InitializeComponent();
            toolTip.OnAttach(xmDataChart);
            Loaded += (s, e) => new YAxisOverlay(xmDataChart);
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
            viewModel = DataContext as BubblePlotViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += ViewModelOnPropertyChanged;
                UpdateAxes();
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BubblePlotViewModel.CurveList))
            {
                UpdateAxes();
            }
        }

        private void UpdateAxes()
        {
            var xAxis = xmDataChart.Axes.OfType<NumericXAxis>().First();
            var yAxis = xmDataChart.Axes.OfType<NumericYAxis>().First();
            xAxis.Title = viewModel.XAxisViewModel.Title.Text;
            yAxis.Title = viewModel.YAxisViewModel.Title.Text;
            var session = viewModel.Session;
            if (session?.XValueRange != null && session.YValueRange != null)
            {
                xAxis.MinimumValue = session.XValueRange.MinValue;
                xAxis.MaximumValue = session.XValueRange.MaxValue;
                yAxis.MinimumValue = session.YValueRange.MinValue;
                yAxis.MaximumValue = session.YValueRange.MaxValue;
            }
        }
    }
}
