#region Using Directives
using Infragistics.Controls;
using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Charts.CdfChart.Utilities;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.Model;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
#endregion Using Directives

namespace Velroren.Production.Ofm.Charts.CdfChart.Behaviors
{
    /// <summary>
    /// Overrides Abstract Class CursorToolTipBehaviorBase for Cdf tool tip implementation
    /// </summary>
    public class CursorToolTipBehavior : CursorToolTipBehaviorBase
    {
        #region Members

        /// <summary>
        /// TooltipInfo
        /// </summary>
        internal TooltipInfo tooltipInfo;

        /// <summary>
        /// Bool flag to track calculation of tool tip
        /// </summary>
        private bool isCalculatingTooTip;

        #endregion

        #region Methods

        /// <summary>
        /// Overrides Attach behavior to attach Mouse Events on chart
        /// </summary>
        /// <param name="chart">Xam data chart</param>
        protected override void OnAttachCore(SeriesViewer chart)
        {
            // Attaching Events With Graph
            chart.SeriesMouseLeave += new DataChartMouseEventHandler(Chart_MouseLeave);
            chart.SeriesMouseMove += new DataChartMouseEventHandler(Chart_MouseMove);
        }

        /// <summary>
        /// Overrides Detach behavior to detach Mouse Events on chart
        /// </summary>
        /// <param name="chart">Xam data chart</param>
        protected override void OnDetachCore(SeriesViewer chart)
        {
            // Detaching Events With Graph
            chart.SeriesMouseLeave -= new DataChartMouseEventHandler(Chart_MouseLeave);
            chart.SeriesMouseMove -= new DataChartMouseEventHandler(Chart_MouseMove);
        }

        /// <summary>
        /// Event Handler For Chart Mouse Move
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Chart Mouse Event Arguments</param>
        private void Chart_MouseMove(object sender, ChartMouseEventArgs e)
        {
            // Re-entrancy guard: a move that arrives while a previous one is still being processed
            // is dropped rather than queued, so only one tooltip pass runs at a time.
            if (this.isCalculatingTooTip)
            {
                return;
            }

            this.isCalculatingTooTip = true;

            // While a mouse button is held the tooltip is closed; every early return below must
            // clear the guard flag or all later moves would be ignored.
            if (this.IsMouseDown)
            {
                this.Popup.IsOpen = false;
                this.isCalculatingTooTip = false;
                return;
            }

            XamDataChart xamDataChart = sender as XamDataChart;
            if (xamDataChart == null)
            {
                this.isCalculatingTooTip = false;
                return;
            }

            Series series = CdfChartHelper.GetOfmSeries(xamDataChart).FirstOrDefault();
            if (series == null)
            {
                this.isCalculatingTooTip = false;
                return;
            }

            CdfChartViewModel cdfGraphViewModel = series.DataContext as CdfChartViewModel;
            if (cdfGraphViewModel == null)
            {
                this.isCalculatingTooTip = false;
                return;
            }

            // In data-label mode this handler builds no cursor tooltip; the popup is neither
            // repositioned nor refreshed.
            if (cdfGraphViewModel.SelectedToolTipOption != ToolTipOptions.DataLabel)
            {
                // Each property is written only when it differs, which avoids redundant property
                // change work on every mouse move.
                if (this.Popup.Placement != PlacementMode.AbsolutePoint)
                {
                    this.Popup.Placement = PlacementMode.AbsolutePoint;
                }

                // Hit testing is turned off so the popup under the cursor does not itself take the
                // mouse and trigger a series leave.
                if (this.Popup.IsHitTestVisible)
                {
                    this.Popup.IsHitTestVisible = false;
                }

                if (!object.Equals(this.Popup.PlacementTarget, xamDataChart))
                {
                    this.Popup.PlacementTarget = xamDataChart;
                }

                // The guard flag is reset after the tooltip is built, so any exception thrown
                // inside leaves it set and blocks later moves.
                this.AddCurveTooltip(e, xamDataChart, cdfGraphViewModel);
            }

            this.isCalculatingTooTip = false;
        }

        /// <summary>
        /// Event Handler For Chart Mouse Leave
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Chart Mouse Event Arguments</param>
        private void Chart_MouseLeave(object sender, ChartMouseEventArgs e)
        {
            // Clearing series info here ensures the next hover starts from an empty list instead
            // of showing stale rows.
            this.HideToolTip();
            this.ClearSeriesInfo(true);
            this.isCalculatingTooTip = false;
        }

        /// <summary>
        /// Create Tool Tip for series
        /// </summary>
        /// <param name="dict">Curve and dimension viewmodel dictionary</param>
        /// <param name="series">OfmSeries type</param>
        /// <param name="currentPoint">Current point</param>
        /// <param name="viewModel">chart viewmodel</param>
        /// <returns>Tool tiop text info</returns>
        private TooltipInfo BuildTooltipItem(Dictionary<CurveViewModel, DimensionsViewModel> dict, OfmSeries series, ScatterSeriesItem currentPoint, CdfChartViewModel viewModel)
        {
            ////Getting tooltip of series
            DimensionsViewModel dimVM = this.GetDimensions(dict, series);

            // Dimensions are looked up before the visibility check, but a hidden series still
            // yields null, which callers treat as no tooltip.
            if (series.Visibility != Visibility.Visible)
            {
                return null;
            }

            double xValue = currentPoint.XValue;
            this.tooltipInfo = new TooltipInfo(series) { CurveName = currentPoint.DisplayEntityName, XValue = xValue, YUnit = "(%)" };

            // Only the highlighted curve carries real values; others get NaN coordinates so they
            // carry no position.
            if (series.IsHighlighted)
            {
                this.tooltipInfo.XValue = currentPoint.XValue;
                this.tooltipInfo.YValue = currentPoint.YValue;

                // Dimensions are added only when the curve was found in the primary axis
                // dictionary; otherwise the row shows values alone.
                if (dimVM != default(DimensionsViewModel))
                {
                    this.AddDimensionsToTooltip(dimVM, this.tooltipInfo, currentPoint, viewModel.XAxis);
                }
            }
            else
            {
                this.tooltipInfo.XValue = double.NaN;
                this.tooltipInfo.YValue = double.NaN;
            }

            return this.tooltipInfo;
        }

        /// <summary>
        /// Get dimensions from ofm series.
        /// </summary>
        /// <param name="dict">VM dictionary</param>
        /// <param name="series">OfmSeries</param>
        /// <returns>Dimension viewmodel</returns>
        private DimensionsViewModel GetDimensions(Dictionary<CurveViewModel, DimensionsViewModel> dict, Series series)
        {
            DimensionsViewModel dimVM;
            // A curve missing from the dictionary leaves dimVM at its default, null, rather than
            // throwing.
            dict.TryGetValue(CdfChartHelper.GetViewModel(series), out dimVM);
            return dimVM;
        }

        /// <summary>
        /// Set tool tip Border visibility with visible or collapsed.
        /// </summary>
        /// <param name="xamDataChart">Xam Data Chart element</param>
        /// <param name="isVisible">True to make it visible</param>
        /// <param name="e">Chart Moyse event handler</param>
        /// <param name="viewModel">CDF chart view model</param>
        private void SetBorderVisibility(XamDataChart xamDataChart, bool isVisible, ChartMouseEventArgs e, CdfChartViewModel viewModel)
        {
            if (viewModel == null)
            {
                return;
            }

            // The border wrapping the first items control in the popup content is toggled; if no
            // items control exists, the series scan below still runs.
            ItemsControl itemControl = Ofm.Common.Utilities.WPFUtility.FindVisualChildren<ItemsControl>(this.Content).FirstOrDefault();
            if (itemControl != null)
            {
                Border border = Ofm.Common.Utilities.WPFUtility.FindVisualAncestor<Border>(itemControl);
                if (border == null)
                {
                    return;
                }

                border.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
                // When hiding, the method stops here, so no tooltip rows are rebuilt.
                if (!isVisible)
                {
                    return;
                }
            }

            Dictionary<CurveViewModel, DimensionsViewModel> dict = this.BuildDimensionViewModelDictionary(viewModel);

            // All series are first reset so none is excluded from the tooltip; ToList takes a
            // snapshot of the series collection for this pass.
            foreach (OfmLineSeries lineSeries in xamDataChart.Series.OfType<OfmLineSeries>().ToList())
            {
                foreach (OfmSeries series in lineSeries.CurveSeries)
                {
                    series.IgnoreInTooltip = false;
                }

                lineSeries.IgnoreInTooltip = false;
            }

            // Counts curves that contributed a row; zero means the hovered point matched nothing.
            int count = 0;
            foreach (OfmLineSeries lineSeries in xamDataChart.Series.OfType<OfmLineSeries>())
            {
                foreach (OfmSeries ser in lineSeries.CurveSeries)
                {
                    if (ser == null)
                    {
                        continue;
                    }

                    // The y axis view model is carried in the axis Tag; the as cast throws if
                    // YAxis is not a FrameworkElement, and a null Tag makes the chart type checks
                    // below fail.
                    YAxisViewModel yAxis = (ser.YAxis as FrameworkElement).Tag as YAxisViewModel;
                    // A bubble point under the mouse is matched only against scatter axes, and a
                    // stacked point only against range-bar axes.
                    BubblePoint fsel = e.Item as BubblePoint;
                    if (fsel != null)
                    {
                        if (yAxis?.ChartType == OfmChartType.ScatterChart.ToString())
                        {
                            // The data item is found by exact x and y matching, so the tooltip
                            // shows the model item rather than the chart's point object.
                            ScatterSeriesItem scatterSeriesItem = this.GetItemUnderPoint(yAxis, fsel.XValue, fsel.YValue);
                            if (scatterSeriesItem != null)
                            {
                                if (this.BuildTooltip(dict, ser, scatterSeriesItem, viewModel, false))
                                {
                                    count++;
                                }
                            }
                        }
                    }
                    else
                    {
                        StackedPoint barPoint = e.Item as StackedPoint;
                        if (barPoint != null)
                        {
                            if (yAxis?.ChartType == OfmChartType.RangeBar.ToString())
                            {
                                ScatterSeriesItem scatterSeriesItem = this.GetItemUnderPoint(yAxis, barPoint.XValue, barPoint.YValue);
                                if (scatterSeriesItem != null)
                                {
                                    // Range bars pass true so the title shows the x range instead
                                    // of a single x value.
                                    if (this.BuildTooltip(dict, ser, scatterSeriesItem, viewModel, true))
                                    {
                                        count++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // With no matching curve the old rows are cleared so the tooltip does not keep showing
            // a previous point.
            if (count == 0)
            {
                if (this.SeriesInfo.InfoList.Count > 0)
                {
                    this.SeriesInfo.InfoList.Clear();
                }
            }
        }

        /// <summary>
        /// Builds a curve and dimension dictionary used to verify dimension of given curve
        /// while adding reading tooltips.
        /// </summary>
        /// <param name="viewModel">CdfChartViewModel instance</param>
        /// <returns>Dimension view model for every curve</returns>
        private Dictionary<CurveViewModel, DimensionsViewModel> BuildDimensionViewModelDictionary(CdfChartViewModel viewModel)
        {
            Dictionary<CurveViewModel, DimensionsViewModel> dict = new Dictionary<CurveViewModel, DimensionsViewModel>();
            // Any missing or inactive primary axis yields an empty dictionary, which means no
            // dimensions are shown.
            if (viewModel == null)
            {
                return dict;
            }

            YAxisViewModel primaryAxis = viewModel.PrimaryYAxis;
            if (primaryAxis == null)
            {
                return dict;
            }

            if (!primaryAxis.IsActive)
            {
                return dict;
            }

            foreach (CurveContainerViewModel container in primaryAxis.CurveContainers.OfType<CurveContainerViewModel>())
            {
                foreach (CurveViewModel curveVM in container.Curves)
                {
                    // When a curve belongs to several containers, the first container's dimensions
                    // win.
                    if (dict.ContainsKey(curveVM) == false)
                    {
                        dict.Add(curveVM, container.DimensionsViewModel);
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Set tool tip tool title
        /// </summary>
        /// <param name="title">Tool tip title</param>
        /// <param name="xValueRange">Range Value</param>
        internal void SetCurveTooltipTitle(string title, RangeDouble xValueRange)
        {
            // Values are rounded to four decimals and trailing zeros are dropped; for example a
            // range of 1.5 to 2.123456 gives "Oil: [1.5, 2.1235]".
            string localSeriesInfoTitle = title + ": [" + xValueRange.MinValue.ToString("0.####") + ", " + xValueRange.MaxValue.ToString("0.####") + "]";
            // The title is assigned only when its text changes, which avoids change notifications
            // on each mouse move.
            if (this.SeriesInfo.Title != localSeriesInfoTitle)
            {
                this.SeriesInfo.Title = localSeriesInfoTitle;
            }
        }

        /// <summary>
        /// Set tool tip tool title
        /// </summary>
        /// <param name="title">Tool tip title</param>
        /// <param name="xValue">X value</param>
        internal void SetCurveTooltipTitle(string title, double xValue)
        {
            // For example, an x value of 0.25 with title "Oil" gives "Oil: 0.25".
            string localSeriesInfoTitle = title + ": " + xValue.ToString("0.####");
            if (this.SeriesInfo.Title != localSeriesInfoTitle)
            {
                this.SeriesInfo.Title = localSeriesInfoTitle;
            }
        }

        /// <summary>
        /// Add tool tip for CDF graph.
        /// </summary>
        /// <param name="e">Chart Mouse Event Arguments</param>
        /// <param name="xamDataChart">Xam Data Chart</param>
        /// <param name="cdfGraphViewModel">cdfGraphViewModel</param>
        internal void AddCurveTooltip(ChartMouseEventArgs e, XamDataChart xamDataChart, CdfChartViewModel cdfGraphViewModel)
        {
            // The popup is placed at the cursor in screen coordinates because its placement mode
            // is absolute point.
            this.SetCanvasPosition(xamDataChart.PointToScreen(e.GetPosition(xamDataChart)));

            //// Determine If There Are Any Series To Display
            bool isVisible = CdfChartHelper.GetOfmSeries(xamDataChart).Any(ofmSeries => ofmSeries is OfmSeries && ((OfmSeries)ofmSeries).HasData);
            bool toolTipOptionIsOff = !cdfGraphViewModel.IsVisibleToolTip;

            //// Hide ToolTip And Exit If Tooltip Shouldnt Be Visible Or ToolTipOption Is Off
            if (!isVisible || toolTipOptionIsOff)
            {
                this.HideToolTip();
                this.SetBorderVisibility(xamDataChart, false, e, cdfGraphViewModel);
                return;
            }

            //// ToolTip should be visible
            //// Start building tooltip
            this.ShowToolTip();
            // The tooltip is shown before the rows are built; it is hidden again below if no row
            // was added.
            this.SetBorderVisibility(xamDataChart, true, e, cdfGraphViewModel);

            //// If information tooltip should be displayed, but there is nothing to display, then
            //// hide the tool tip
            if (!this.SeriesInfo.InfoList.Any())
            {
                this.HideToolTip();
            }
        }

        /// <summary>
        /// Build New Tool Tip
        /// </summary>
        /// <param name="dict">Curve and dimension viewmodel dictionary</param>
        /// <param name="series">OfmSeries type</param>
        /// <param name="item">ScatterSeriesItem</param>
        /// <param name="viewModel">CdfChartViewModel</param>
        /// <param name="isXRangeValue">IsXRangeValue Enabled or not</param>
        /// <returns>return true if tool tip built successfully</returns>
        private bool BuildTooltip(Dictionary<CurveViewModel, DimensionsViewModel> dict, OfmSeries series, ScatterSeriesItem item, CdfChartViewModel viewModel, bool isXRangeValue)
        {
            // Only the highlighted series adds a row, so the tooltip lists just that curve's
            // values.
            if (series.IsHighlighted)
            {
                this.tooltipInfo = this.BuildTooltipItem(dict, series, item, viewModel);
                if (this.tooltipInfo == null)
                {
                    return false;
                }

                // A point without a defined x or y gets no row, even though the tooltip field was
                // already set.
                if (double.IsNaN(item.XValue))
                {
                    return false;
                }

                if (double.IsNaN(item.YValue))
                {
                    return false;
                }

                CurveViewModel cvm = (series.Tag as CurveViewModel);
                ICurveContainer curveConatainer = cvm?.Parent;

                // Without a parent container the title keeps its previous text, while the row is
                // still updated.
                if (curveConatainer != null)
                {
                    if (isXRangeValue == false)
                    {
                        this.SetCurveTooltipTitle(curveConatainer.ContainerVariable.FullDisplayName, item.XValue);
                    }
                    else
                    {
                        this.SetCurveTooltipTitle(curveConatainer.ContainerVariable.FullDisplayName, item.XValueRange);
                    }
                }

                this.SeriesInfo.UpdateSeriesItem(this.tooltipInfo, false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the item under point for scatter series
        /// </summary>
        /// <param name="yAxis">YAxisViewModel</param>
        /// <param name="xValue">X Value</param>
        /// <param name="yValue">Y Value</param>
        /// <returns>ScatterSeriesItem</returns>
        private ScatterSeriesItem GetItemUnderPoint(YAxisViewModel yAxis, double xValue, double yValue)
        {
            foreach (IOfmViewModel item in yAxis.CurveContainers)
            {
                CurveContainerViewModel container = item as CurveContainerViewModel;
                if (container != null)
                {
                    foreach (CurveViewModel curve in container.Curves)
                    {
                        // The first curve on the axis whose item matches both coordinates wins, so
                        // identical points on two curves always resolve to the earlier curve.
                        ScatterSeriesItem scatterSeries = curve.CurveItems.FirstOrDefault(x => MathUtility.IsEqual(x.XValue, xValue) && MathUtility.IsEqual(x.YValue, yValue));
                        if (scatterSeries != null)
                        {
                            return scatterSeries;
                        }
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
