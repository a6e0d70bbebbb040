// Written for this build: the first commit's type-well chart shows this view (its axes helpers look
// for it) but no part holds it. The plainest working form: the chart and the legend.
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.TypeWell.Behaviors;
using Velroren.Production.Ofm.Charts.TypeWell.Builders;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.TypeWell.View
{
    /// <summary>
    /// The chart of a type well. At each refresh of its view model the series builder draws the
    /// curves again; each series shows its curve's points while the curve is visible.
    /// </summary>
    public partial class TypePelriTec
    {
        private readonly CompletionSeriesBuilder seriesBuilder = new CompletionSeriesBuilder();
        private TypePelriTecModel viewModel;

        public TypePelriTec()
        {
            InitializeComponent();
            ChartCursorToolTipBehavior.SetCursorTooltip(xmDataChart, new CursorToolTipBehavior());
            DataContextChanged += (s, e) => ViewModel = DataContext as TypePelriTecModel;
        }

        public TypePelriTecModel ViewModel
        {
            get { return viewModel; }
            set
            {
                if (viewModel != null)
                {
                    viewModel.CurvesChanged -= OnCurvesChanged;
                }
                viewModel = value;
                if (DataContext != value)
                {
                    DataContext = value;
                }
                if (viewModel != null)
                {
                    viewModel.CurvesChanged += OnCurvesChanged;
                    OnCurvesChanged(this, null);
                }
            }
        }

        private void OnCurvesChanged(object sender, System.EventArgs e)
        {
            seriesBuilder.UpdateSeries(xmDataChart, viewModel);
            foreach (var series in xmDataChart.Series.OfType<ScatterLineSeries>())
            {
                var curve = series.GetViewModel();
                if (curve == null)
                {
                    continue;
                }
                series.ItemsSource = curve.CurveItems;
                series.Title = curve.Title;
                // The P value curves follow the chart's Show switches (bound by the builder).
                if (!(BindingOperations.GetBinding(series, VisibilityProperty)?.Source is TypePelriTecModel))
                {
                    series.SetBinding(VisibilityProperty, new Binding(nameof(TypeCurveViewModel.IsVisible)) { Source = curve, Converter = new BoolToVisibilityConverter() });
                }
            }
        }
    }
}
