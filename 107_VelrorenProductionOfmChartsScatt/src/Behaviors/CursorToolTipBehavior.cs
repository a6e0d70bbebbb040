/*
 * Builds the hover tooltip for points on a scatter chart. OnAttachCore subscribes to the chart's
 * series mouse-move and mouse-leave events, and OnDetachCore must remove the same two handlers. On
 * each move, the handler anchors the popup to the hovered series and passes the event to
 * AddCurveTooltip. AddCurveTooltip reads the BubblePlotViewModel from the chart's DataContext and
 * uses IsVisibleToolTip to show or hide the tooltip. SetBorderVisibility then builds a TooltipInfo
 * from the item, the axis units and the Y curve's dimensions, writes a title from the X value as a
 * date or a number, and passes the result to SeriesInfo.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Controls;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Behaviors
{
    /// <summary>
    /// The behavior leveraged to customize the tooltip for the chart.
    /// </summary>
    public class CursorToolTipBehavior : CursorToolTipBehaviorBase
    {
        /// <summary>
        /// Holds the result of the most recent BuildTooltipItem call. It is null after hovering a
        /// hidden series, and it keeps its old value when SetBorderVisibility returns before
        /// rebuilding.
        /// </summary>
        public TooltipInfo tooltipInfo;

        protected override void OnAttachCore(SeriesViewer chart)
        {
            chart.SeriesMouseMove += Chart_SeriesMouseMove;
            chart.SeriesMouseLeave += Chart_SeriesMouseLeave;
        }

        protected override void OnDetachCore(SeriesViewer chart)
        {
            chart.SeriesMouseMove -= Chart_SeriesMouseMove;
            chart.SeriesMouseLeave -= Chart_SeriesMouseLeave;
        }

        #region Event Handlers

        private void Chart_SeriesMouseMove(object sender, ChartMouseEventArgs e)
        {
            // While the base class's IsMouseDown flag is set, the popup is closed and no tooltip
            // content is built for this move.
            if (IsMouseDown)
            {
                Popup.IsOpen = false;
                return;
            }

            // Only a XamDataChart sender is handled, because AddCurveTooltip reads the view model
            // from its DataContext. Any other SeriesViewer leaves the popup as it is.
            var xamDataChart = sender as XamDataChart;
            if (xamDataChart == null)
            {
                return;
            }

            var series = e.Series;
            if (series == null || e.Item == null)
            {
                return;
            }

            // The popup is re-anchored to the hovered series before the old content is cleared, so
            // each point's tooltip follows its own series.
            Popup.Placement = PlacementMode.Relative;
            Popup.PlacementTarget = series;
            // Passes false here, while the leave handler passes true after hiding the tooltip.
            ClearSeriesInfo(false);

            AddCurveTooltip(e, xamDataChart);
        }

        private void Chart_SeriesMouseLeave(object sender, ChartMouseEventArgs e)
        {
            HideToolTip();
            ClearSeriesInfo(true);
        }
        #endregion

        #region    Private method
        internal void AddCurveTooltip(ChartMouseEventArgs e, XamDataChart xamDataChart)
        {
            // Items that are not scatter items are ignored, even though the popup has already been
            // re-anchored.
            var item = e.Item as Common.ViewModels.ScatterSeriesItem;
            if (item == null)
            {
                return;
            }

            var viewModel = xamDataChart.DataContext as BubblePlotViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Size, fill and shape titles are blanked on every hover, so values from a previous
            // point never show.
            SeriesInfo.SizeTitle = string.Empty;
            SeriesInfo.FillTitle = string.Empty;
            SeriesInfo.ShapeTitle = string.Empty;

            if (viewModel.IsVisibleToolTip)
            {
                // The position is taken relative to the whole chart, not to the series the popup
                // is anchored to.
                SetCanvasPosition(e.GetPosition(xamDataChart));
                ShowToolTip();
                SetBorderVisibility(viewModel, e.Series, item, true);
            }
            else
            {
                HideToolTip();
                SetBorderVisibility(viewModel, e.Series, item, false);
            }
        }

        private void SetBorderVisibility(BubblePlotViewModel viewModel, Series series, ScatterSeriesItem item, bool isVisible)
        {
            // The first ItemsControl in Content is located, and its nearest Border ancestor is
            // shown or collapsed. If no ItemsControl exists, that step is skipped and the tooltip
            // data is built whatever isVisible is.
            var itemsControl = Content.FindVisualChildren<ItemsControl>().FirstOrDefault();
            if (itemsControl != null)
            {
                var border = itemsControl.FindVisualAncestor<Border>();
                if (border == null)
                {
                    return;
                }

                border.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
                if (!isVisible)
                {
                    return;
                }
            }

            SeriesInfo.Title = string.Empty;

            // Returns null for a hidden series. The title then stays empty, and SeriesInfo is not
            // updated.
            tooltipInfo = BuildTooltipItem(viewModel, series, item);
            if (tooltipInfo == null)
            {
                return;
            }

            // Comparing with == true makes a missing VariableViewModel count as a non-date axis.
            SetCurveTooltipTitle(viewModel.XAxisViewModel.Title.Text, item.XValue, viewModel.XAxisViewModel.VariableViewModel?.IsVariableTypeDate == true);
            SeriesInfo.UpdateSeriesItem(tooltipInfo, false);
        }

        internal void SetCurveTooltipTitle(string title, double xValue, bool isDateType)
        {
            if (isDateType)
            {
                try
                {
                    // FromOADate throws for values outside the OLE Automation date range. The next
                    // step then tries the OFM date encoding, and if that also throws, the raw
                    // number is shown.
                    var date = DateTime.FromOADate(xValue);
                    SeriesInfo.Title = $"{title}: {date.ToString(GetDateFormat(date))}";
                }
                catch (Exception)
                {
                    try
                    {
                        var date = DateUtilities.OfmDateToDateTime(xValue);
                        SeriesInfo.Title = $"{title}: {date.ToString(GetDateFormat(date))}";
                    }
                    catch (Exception)
                    {
                        SeriesInfo.Title = $"{title}: {xValue}";
                    }
                }
            }
            else
            {
                // Up to four decimals, with trailing zeros dropped: 3.14159265 gives "3.1416" and
                // 2.0 gives "2".
                SeriesInfo.Title = $"{title}: {xValue.ToString("0.####")}";
            }
        }


        /// <summary>
        /// Picks the format from the finest non-zero time part. For example, 14:30:00 has a
        /// non-zero minute, so it shows "2:30 PM"; 14:00:00 shows "2 PM"; midnight shows the date
        /// only.
        /// </summary>
        private string GetDateFormat(DateTime date)
        {
            if (date.Millisecond != 0)
            {
                return "MMM-dd-yyyy h:mm:ss.fff tt";
            }

            if (date.Second != 0)
            {
                return "MMM-dd-yyyy h:mm:ss tt";
            }

            if (date.Minute != 0)
            {
                return "MMM-dd-yyyy h:mm tt";
            }

            if (date.Hour != 0)
            {
                return "MMM-dd-yyyy h tt";
            }

            return "MMM-dd-yyyy";
        }

        private TooltipInfo BuildTooltipItem(BubblePlotViewModel viewModel, Series series, ScatterSeriesItem item)
        {
            if (!series.IsVisible)
            {
                return null;
            }

            // The unit getters return empty strings when the axis variable is missing, so the
            // tooltip always gets a string unit.
            var tooltipData = new TooltipInfo(series)
            {
                CurveName = item.DisplayEntityName,
                XValue = item.XValue,
                XUnit = GetXUnit(viewModel),
                YValue = item.YValue,
                YUnit = GetYUnit(viewModel),
            };

            var dimensions = GetDimensions(viewModel);
            if (dimensions != null)
            {
                // Dimensions come from the Y axis curve. The last argument is passed as null.
                AddDimensionsToTooltip(dimensions, tooltipData, item, null);
            }

            return tooltipData;
        }

        private DimensionsViewModel GetDimensions(BubblePlotViewModel viewModel)
        {
            if (viewModel.YAxisViewModel == null || viewModel.YAxisViewModel.Curve == null)
            {
                return null;
            }

            return viewModel.YAxisViewModel.Curve.DimensionsViewModel;
        }

        // The unit of the X-axis
        private string GetXUnit(BubblePlotViewModel viewModel)
        {
            if (viewModel?.XAxisViewModel?.VariableViewModel == null)
            {
                return string.Empty;
            }

            return viewModel.XAxisViewModel.VariableViewModel.DisplayUnitsWithMultiplierName;
        }

        // The unit of the Y-axis
        private string GetYUnit(BubblePlotViewModel viewModel)
        {
            // The Y unit comes from the Y axis's curve variable, not from the axis itself.
            if (viewModel?.YAxisViewModel == null || viewModel.YAxisViewModel.Curve == null || viewModel.YAxisViewModel.Curve.VariableViewModel == null)
            {
                return string.Empty;
            }

            return viewModel.YAxisViewModel.Curve.VariableViewModel.DisplayUnitsWithMultiplierName;
        }

        #endregion
    }
}
