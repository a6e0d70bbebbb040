/*
 * Builds the chart area for one multi-chart definition and rebuilds it from scratch on each
 * RefreshChart call, which MultiChartViewModel makes right after creating its charts. The previous
 * area is released, series are added through the area's add handler, and each series is styled
 * from its definition. The Y axis limits can optionally be widened beyond the data range.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Chart;
using System.Linq;

namespace Velroren.Production.Engineering.UI.MultiChart
{
	public class SingleChartViewModel : ViewModel, IChartDefinitionViewModel
	{
		private readonly IMultiChartDefinition _definition;

		public ChartAreaDefinition ChartAreaDefinition { get; set; }

		private bool isVisible = true;

		public SingleChartViewModel(IMultiChartDefinition definition)
		{
			_definition = definition;
		}

		public override string Title => _definition.ChartTitle;

		public string  ChartAutomationId => _definition.ChartAutomationId;

		public bool IsVisible
		{
			get { return isVisible; }
			set
			{
				if (value == isVisible)
					return;
				isVisible = value;
				OnPropertyChanged(nameof(IsVisible));
			}
		}

		public void RefreshChart()
		{
			// The area from the previous call is released first, so repeated refreshes do not keep
			// old areas registered.
			UnregisterContent(ChartAreaDefinition);
			ChartAreaDefinition = RegisterContent(new MultiChartAreaDefinition(_definition));
			// The add handler is disposed when the using block ends, after all series have been
			// added.
			using (var seriesAdder = ChartAreaDefinition.AddSeriesHandler)
			{
				foreach (var chartSeries in _definition.Series)
				{
					var x = new NumericParameterData(chartSeries.XTitle, chartSeries.XMeasurement);
					var y = new NumericParameterData(chartSeries.YTitle, chartSeries.YMeasurement);

					x.AddRange(chartSeries.X);
					y.AddRange(chartSeries.Y);
					var seriesDefinition = seriesAdder.AddSeries(chartSeries.LegendDisplayName, x, y, chartSeries.StyleType);
					RegisterContent(seriesDefinition);
					SetSeriesStyle(seriesDefinition, chartSeries);
				}
			}

			CalculateMinMaxYAxis();
			ChartAreaDefinition.Legend.IsChecked = _definition.ShowLegend;
			ChartAreaDefinition.Title = _definition.ChartTitle;
			OnPropertyChanged(nameof(ChartAreaDefinition));
		}

		private void CalculateMinMaxYAxis()
		{
			// With both percentages unset, the Y axis stays on automatic limits.
			if (!_definition.PercentToIncreaseMaxYValue.HasValue && !_definition.PercentToReduceMinYValue.HasValue)
				return;
			bool minYFound = false, maxYFound = false;
			double minY = double.MaxValue, maxY = double.MinValue;
			foreach (var chartSeries in _definition.Series)
			{
				var minChartYValue = chartSeries.Y.Min();
				var maxChartYValue = chartSeries.Y.Max();

				if (DataHelper.AlmostLessThan(minChartYValue, minY))
				{
					minY = minChartYValue;
					minYFound = true;
				}
				if (DataHelper.AlmostGreaterThan(maxChartYValue, maxY))
				{
					maxY = maxChartYValue;
					maxYFound = true;
				}
			}
			// With no series, neither flag is set, so the axis is left alone.
			if (!minYFound && !maxYFound)
				return;

			// The percentages are fractions of the data span. Y from 2 to 10 gives a span of 8, so
			// 0.1 to increase sets Max to 10.8 and 0.25 to reduce sets Min to 0.
			var minMaxOffset = maxY - minY;

			if (_definition.PercentToIncreaseMaxYValue.HasValue)
			{
				ChartAreaDefinition.SecondaryAxis.Max = maxY + minMaxOffset * _definition.PercentToIncreaseMaxYValue.Value;
				ChartAreaDefinition.SecondaryAxis.IsAutomaticMax = false;
			}

			if (_definition.PercentToReduceMinYValue.HasValue)
			{
				ChartAreaDefinition.SecondaryAxis.Min = minY - minMaxOffset * _definition.PercentToReduceMinYValue.Value;
				ChartAreaDefinition.SecondaryAxis.IsAutomaticMin = false;
			}
		}

		private void SetSeriesStyle(SeriesDefinition series, IMultiChartSeries chartSeries)
		{
			series.PointStyle = chartSeries.PointStyle;
			series.StyleType = chartSeries.StyleType;
			series.PointsVisible = chartSeries.PointsVisible;
			series.PointColor = chartSeries.PointColor;
			series.LineColor = chartSeries.LineColor;
			series.PointSize = chartSeries.PointSize;
			// This is always false, whatever the series definition says.
			series.UseLineColorForPointColor = false;
			series.HideInLegend = chartSeries.HideInLegend;
			series.DisplayName = chartSeries.LegendDisplayName;
		}
	}
}
