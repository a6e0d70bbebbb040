/*
 * Helpers for the line chart: finding the view models and curve series behind chart series,
 * choosing a Y axis label colour, sharing the default zoom and axis label width among charts, and
 * changing a colour's alpha. Curve series live inside CurveContainerSeries, so several helpers
 * walk each container's CurveSeries collection rather than the chart's Series directly. Sync
 * partners are the dock controls of the enclosing MultiViewPortControl that implement ISyncView
 * and share a channel other than "None".
 */
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.LineChart.Views;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.LineChart.Utilities
{
  public static class LineChartHelper
  {
    /// <summary>
    /// Gets the <see cref="ICurveViewModel"/> associated with the specified <see cref="Series"/>.
    /// </summary>
    /// <param name="series">The series.</param>
    /// <returns><see cref="ICurveViewModel"/></returns>
    public static ICurveViewModel GetViewModel(this Series series)
    {
			// A container resolves to the curve series under the mouse. If no curve series is
			// found, the series' own Tag is used as the view model.
			var curveSeries = series as CurveSeries;
			if (curveSeries == null)
			{
				var curveContainerSeries = series as CurveContainerSeries;
				curveSeries = curveContainerSeries?.GetSeriesUnderMouse(Mouse.GetPosition(curveContainerSeries), false) as CurveSeries;
			}
			return curveSeries == null ? series?.Tag as ICurveViewModel : curveSeries.Tag as ICurveViewModel;
		}

    /// <summary>
    /// Gets the brush used to render an axis label.
    /// </summary>
    /// <param name="axis">The axis.</param>
    /// <param name="defaultColor">The default color.</param>
		/// <returns>Brush.</returns>
    public static Brush GetLabelBrush(StraightNumericAxisBase axis, Color defaultColor)
    {
      // Only a NumericYAxis attached to a chart gets a series colour; any other axis gets the
      // default colour.
      if ((axis as NumericYAxis)?.SeriesViewer == null) return new SolidColorBrush(defaultColor);

      var ownedSeries = new List<CurveSeries>();
      var yAxisViewModel = (axis as NumericYAxis).Tag as AxisViewModelBase;

      // Gathers every curve series, across all containers, that is plotted on this axis.
      foreach (CurveContainerSeries curveContainerSeries in axis.SeriesViewer.Series.OfType<CurveContainerSeries>())
      {
        if (curveContainerSeries.CurveSeries != null)
        {
          foreach (CurveSeries curveSeries in curveContainerSeries.CurveSeries)
          {
            if (curveSeries.YAxis == axis)
            {
              ownedSeries.Add(curveSeries);
            }
          }
        }
      }

      // Only the first scatter series is checked. If it uses this axis, its brush wins over curve
      // colours and the custom colour, and a solid colour is copied into the view model's
      // DefaultColor.
      var scatterSeries = (axis as NumericYAxis).SeriesViewer.Series.OfType<ScatterSeries>().FirstOrDefault();
      if (scatterSeries != null && axis == scatterSeries.YAxis)
      {
        var solidColorBrush = scatterSeries.Brush as SolidColorBrush;
        if ((solidColorBrush != null) && (yAxisViewModel != null && yAxisViewModel.DefaultColor != solidColorBrush.Color))
        {
          yAxisViewModel.DefaultColor = solidColorBrush.Color;
        }

        return scatterSeries.Brush;
      }

      if (!ownedSeries.Any()) return new SolidColorBrush(defaultColor);

      var firstSeriesBrush = ownedSeries.First().Brush as SolidColorBrush;
      // A non-solid first brush falls back to the default colour before the custom colour is even
      // considered.
      if (firstSeriesBrush == null) return new SolidColorBrush(defaultColor);

      var firstSeriesColor = firstSeriesBrush.Color;

      // A colour chosen by the user overrides the series colours, once an owned series with a
      // solid first brush exists.
      if (yAxisViewModel != null && !yAxisViewModel.IsDefaultColor)
      {
        return new SolidColorBrush(yAxisViewModel.CustomColor);
      }

      // OfType skips non-solid brushes, so they neither match nor break equality. Example: red,
      // red and a gradient count as all equal, which gives red.
      var allSeriesColorAreEqual = ownedSeries
        .Select(s => s.Brush)
        .OfType<SolidColorBrush>()
        .All(solidColorBrush => solidColorBrush.Color == firstSeriesColor);

      if (yAxisViewModel != null)
      {
        // DefaultColor records the colour the axis shows when no custom colour is set, and it is
        // written only when the value changes.
        var yAxisColor = allSeriesColorAreEqual ? firstSeriesBrush.Color : defaultColor;
        if (yAxisViewModel.DefaultColor != yAxisColor)
        {
          yAxisViewModel.DefaultColor = allSeriesColorAreEqual ? firstSeriesBrush.Color : defaultColor;
        }
      }
      if (!allSeriesColorAreEqual)
      {
        return new SolidColorBrush(defaultColor);
      }
      return firstSeriesBrush;
    }

    /// <summary>
    /// Gets the ofm series.
    /// </summary>
    /// <param name="xamDataChart">The xam data chart.</param>
		/// <returns>List&lt;Series&gt;.</returns>
    public static List<Series> GetOfmSeries(this XamDataChart xamDataChart)
    {
      // Flattens each CurveContainerSeries into its CurveSeries and leaves out series of every
      // other kind.
      var series = new List<Series>();
      foreach (Series xamChartSeries in xamDataChart.Series)
      {
        if (xamChartSeries is CurveContainerSeries)
        {
          var curveContainerSeries = xamChartSeries as CurveContainerSeries;
          foreach (CurveSeries ofmSeries in curveContainerSeries.CurveSeries)
          {
            series.Add(ofmSeries);
          }
        }
      }
      return series;
    }

    /// <summary>
    /// Synchronizes the line charts default zoom.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="syncChannel">The sync channel.</param>
    public static void SynchronizeDefaultZoom(this FrameworkElement element, string syncChannel)
    {
      // Without an enclosing MultiViewPortControl nothing is synced, not even the element itself.
      var viewport = element.FindVisualAncestor<MultiViewPortControl>();
      if (viewport == null)
      {
        return;
      }

      foreach (IDockControl item in viewport.LocalDockControls)
      {
        var syncItem = item as ISyncView;

        // The element itself always resets its default zoom, whatever its channel.
        if (Equals(syncItem, element))
        {
          syncItem?.SyncDefaultZoom();
          continue;
        }

        // Other views join only on the same channel; a null channel and "None" opt out.
        if (syncItem?.SyncChannel != null && syncItem.SyncChannel != "None" && syncItem.SyncChannel == syncChannel)
        {
          syncItem.SyncDefaultZoom();
        }
      }
    }

    /// <summary>
    /// Gets the Line chart axis extent.
    /// </summary>
    /// <param name="axis">The axis.</param>
    /// <param name="labelSettings">The label settings.</param>
    /// <param name="titleSettings">The title settings.</param>
    public static double GetLineChartAxisExtent(StraightNumericAxisBase axis, AxisLabelSettings labelSettings, TitleSettings titleSettings)
    {
      // Without an AxisViewModelBase tag the extent is 0. Otherwise the axis's own extent,
      // computed from its view model's label and title, is the starting value.
      var viewModel = axis.Tag as AxisViewModelBase;

      if (viewModel == null)
      {
        return 0;
      }

      var extend = ChartHelper.GetAxisExtent(axis, viewModel.Label, viewModel.Title);
      var viewport = axis.FindVisualAncestor<MultiViewPortControl>();

      if (viewport == null)
      {
        return extend;
      }

      var lineChartView = axis.FindVisualAncestor<LineChartView>();

      if (lineChartView == null)
      {
        return extend;
      }

      if (lineChartView.GraphViewModel == null)
      {
        return extend;
      }

      // Walks every Y axis in the charts on the same sync channel, except the axis bound to this
      // view model, keeping the largest extent and collecting each axis's label settings. Example:
      // own 40 and partners 55 and 30 give 55.
      var settings = new List<AxisLabelSettings>();
      foreach (IDockControl item in viewport.LocalDockControls)
      {
        var syncItem = item as ISyncView;

        if (syncItem?.SyncChannel == null)
        {
          continue;
        }

        if (syncItem.SyncChannel == "None")
        {
          continue;
        }

        if (syncItem.SyncChannel != lineChartView.GraphViewModel.SyncChannel)
        {
          continue;
        }

        if (syncItem.SyncChart == null)
        {
          continue;
        }

        foreach (NumericYAxis syncAxis in syncItem.SyncChart.Axes.OfType<NumericYAxis>().ToList())
        {
          var syncViewModel = syncAxis.Tag as IYAxisViewModel;

          if (syncViewModel == null)
          {
            continue;
          }

          if (ReferenceEquals(syncViewModel, viewModel))
          {
            continue;
          }

          var syncExtend = ChartHelper.GetAxisExtent(syncAxis, syncViewModel.Label, syncViewModel.Title);
          extend = Math.Max(extend, syncExtend);
          settings.Add(syncAxis.LabelSettings);
        }
      }

      // The partner axes receive the shared extent here, and this axis receives it through the
      // return value, since its own label settings are not in the list.
      foreach (AxisLabelSettings setting in settings)
      {
        if (setting != null)
        {
          setting.Extent = extend;
        }
      }

      return extend;
    }

    /// <summary>
    /// Converts the specified color to the corresponding transparency.
    /// </summary>
    /// <param name="color">The color.</param>
    /// <param name="opacity">The opacity.</param>
    public static Color ToOpacity(this Color color, double opacity)
    {
      // Opacity is a fraction of full alpha and is truncated, so 0.5 gives 127 and 1 gives 255;
      // the RGB channels are kept.
      return Color.FromArgb((byte)((double)byte.MaxValue * opacity), color.R, color.G, color.B);
    }
  }
}
