using System.Windows;
using System.Windows.Data;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.Converters;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    /// <summary>
    /// Makes the curve series of a line chart's curve view model: its points, title, and how it
    /// looks (colours, line, marker, area, order) bound to the view model.
    /// </summary>
    public static class CurveSeriesBuilder
    {
        public static Series Build(CurveContainerSeries parentSeries, ICurveViewModel curveViewModel, Style style)
        {
            var series = new CurveSeries(parentSeries) { Style = style };
            UpdateViewModel(series, curveViewModel);
            return series;
        }

        /// <summary>
        /// Points the series at the view model: its tag, title, items and bindings.
        /// </summary>
        public static void UpdateViewModel(CurveSeries series, ICurveViewModel curveViewModel)
        {
            if (series == null || curveViewModel == null)
            {
                return;
            }

            series.Tag = curveViewModel;
            series.Title = curveViewModel.DisplayTitle;
            series.ItemsSource = curveViewModel.CurveItems;
            series.MarkerType = curveViewModel.MarkerType.Value.ParseEnum(OfmPointType.Circle).ToMarkerType();
            Bind(series, Series.BrushProperty, curveViewModel, "LineColor.Brush");
            Bind(series, CurveSeries.MarkerBrushProperty, curveViewModel, "MarkerColor.Brush");
            Bind(series, CurveSeries.MarkerBorderBrushProperty, curveViewModel, "MarkerBorderColor.Brush");
            Bind(series, CurveSeries.LineThicknessProperty, curveViewModel, "LineThickness.Value");
            Bind(series, CurveSeries.LineTypeProperty, curveViewModel, "LineType.Value", new OfmSeriesLineTypeConverter());
            Bind(series, CurveSeries.SeriesTypeProperty, curveViewModel, nameof(ICurveViewModel.SeriesType), new SeriesTypeConverter());
            Bind(series, CurveSeries.IsAreaChartProperty, curveViewModel, nameof(ICurveViewModel.IsAreaChart));
            Bind(series, CurveSeries.ZIndexProperty, curveViewModel, nameof(ICurveViewModel.ZIndex));
        }

        private static void Bind(CurveSeries series, DependencyProperty property, ICurveViewModel source, string path, IValueConverter converter = null)
        {
            BindingOperations.SetBinding(series, property, new Binding(path) { Source = source, Converter = converter });
        }
    }
}
