/*
 * Shows a hover tooltip on a line chart in one of two modes, chosen by the chart's tooltip option.
 * In Multiple mode, chart-wide mouse moves collect the nearest point of every scatter series and
 * curve container. In Single mode, per-series mouse events report only the series under the
 * cursor. Both modes share one pipeline: a mouse handler configures the popup,
 * AddMultiCurveTooltip or AddSingleCurveTooltip positions and shows or hides it,
 * BuildMultiSeriesTooltip snapshots the current entries, and BuildMultiTooltipItem finds points
 * and passes each to a BuildMultiTooltip overload, which writes the X-axis title and updates the
 * entry list. Series highlighting runs on series enter, move and leave in either mode, is tracked
 * in highlightedSeries and hiddenHighlightSeries, and is also read and set by the tooltip search.
 */
using System.Windows.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

using SeriesViewer = Infragistics.Controls.Charts.SeriesViewer;
namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
    public class MultiCursorToolTipBehavior : CursorToolTipBehaviorBase
    {
        /// <summary>
        /// Curve series currently highlighted through HighlightSingleSeries. It is null after a
        /// leave or when no sub-series is under the pointer. The series-event search only reports
        /// grouped sub-series whose IsHighlighted is set.
        /// </summary>
        private ICurveSeries highlightedSeries;
        /// <summary>
        /// Last entry built by any Build method. It is reassigned for every point, including points
        /// later dropped for a NaN Y value, so it is not always an entry that reached the list.
        /// </summary>
        internal TooltipInfo TooltipInfo;
        /// <summary>
        /// Grouped curve highlighted by BuildMultiTooltipItem when the series event came from a
        /// series that is not a curve container. HighlightSeries clears it at the start of the next
        /// series event.
        /// </summary>
        private CurveSeries.CurveSeries hiddenHighlightSeries;
        /// <summary>
        /// Set while a Multiple-mode build runs, so a mouse move arriving during it returns at
        /// once. The Single-mode flag below does the same for series mouse moves.
        /// </summary>
        private bool IsCalculatingMultiTooTip { get; set; }
        private bool IsCalculatingSingleTooTip { get; set; }

        /// <summary>
        /// Multiple-mode entry point. The popup uses absolute placement, so the chart-relative
        /// mouse point is converted to screen coordinates before positioning.
        /// </summary>
        private void AddMultiCurveTooltip(MouseEventArgs e, XamDataChart xamDataChart)
        {
            // Returns without touching the popup when the DataContext is not a multi-chart view
            // model. That same object is then used as an ITooltip.
            var Viewmodel = xamDataChart.DataContext as IMultiChartViewModel;

            if (Viewmodel == null)
            {
                return;
            }

            var curveTooltip = xamDataChart.DataContext as ITooltip;
            // Size, fill and shape titles are blanked on every build; only the curve entries and
            // the X title are filled here.
            SeriesInfo.SizeTitle = string.Empty;
            SeriesInfo.FillTitle = string.Empty;
            SeriesInfo.ShapeTitle = string.Empty;
            if (curveTooltip.IsVisibleToolTip)
            {

                var pos = xamDataChart.PointToScreen(e.GetPosition(xamDataChart));
                SetCanvasPosition(pos);
                ShowToolTip();
            }
            else
            {
                HideToolTip();
            }

            // The build still runs when the tooltip is hidden; SetBorderVisibility then collapses
            // the list border and stops it.
            BuildMultiSeriesTooltip(xamDataChart, Viewmodel, curveTooltip.IsVisibleToolTip, e, null, null);
        }

        /// <summary>
        /// Single-mode counterpart. Placement is relative to the chart, so the chart-relative
        /// position is used as is, and the hovered series is passed on to limit the search.
        /// </summary>
        private void AddSingleCurveTooltip(ChartMouseEventArgs e, XamDataChart xamDataChart, Series series)
        {
            var Viewmodel = xamDataChart.DataContext as IMultiChartViewModel;

            if (Viewmodel == null)
            {
                return;
            }

            var curveTooltip = xamDataChart.DataContext as ITooltip;
            SeriesInfo.SizeTitle = string.Empty;
            SeriesInfo.FillTitle = string.Empty;
            SeriesInfo.ShapeTitle = string.Empty;
            if (curveTooltip.IsVisibleToolTip)
            {

                Point pos = e.GetPosition(xamDataChart);
                SetCanvasPosition(pos);
                ShowToolTip();
            }
            else
            {
                HideToolTip();
            }

            BuildMultiSeriesTooltip(xamDataChart, Viewmodel, curveTooltip.IsVisibleToolTip, null, e, series);
        }
        /// <summary>
        /// Returns true when the build must stop: either the list has no Border ancestor, or the
        /// border was just collapsed. Returns false when the border is shown, or when the content
        /// has no ItemsControl yet; in that case the scatter search later finds nothing.
        /// </summary>
        private bool SetBorderVisibility(bool isVisible)
        {
            var listbx = Content.FindVisualChildren<ItemsControl>().FirstOrDefault();

            if (listbx != null)
            {
                var border = listbx.FindVisualAncestor<Border>();
                if (border == null)
                {
                    return true;
                }
                border.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;

                if (!isVisible)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Entries present before the build are copied and handed down with each new entry.
        /// Whatever the build leaves in that copy is then removed from SeriesInfo.InfoList.
        /// </summary>
        private void BuildMultiSeriesTooltip(XamDataChart xamDataChart, IMultiChartViewModel viewModel, bool isVisible, MouseEventArgs e1, ChartMouseEventArgs e2, Series series)
        {
            if (SetBorderVisibility(isVisible))
                return;
            SeriesInfo.Title = string.Empty;
            // The copy is needed because the loop below removes items from SeriesInfo.InfoList,
            // which cannot be done while enumerating that same collection.
            var infoList = SeriesInfo.InfoList.ToList();
            BuildMultiTooltipItem(xamDataChart, viewModel, infoList, e1, e2, series);

            foreach (var item in infoList)
            {
                SeriesInfo.InfoList.Remove(item);
            }
        }
        /// <summary>
        /// Searches three groups in order: scatter series, the container found from a series event
        /// (e2), and for chart-wide moves (e1) every curve container. As the two callers show,
        /// exactly one of e1 and e2 is null. !singleMode is passed as allowMouseAbovePoint to every
        /// hit test.
        /// </summary>
        private void BuildMultiTooltipItem(XamDataChart xamDataChart, IMultiChartViewModel viewModel,
            List<TooltipInfo> infoList, MouseEventArgs e1, ChartMouseEventArgs e2, Series singleSeries)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            var curveTooltip = viewModel.Parent as ITooltip;

            var dict = BuildDimensionViewModelDictionary(viewModel.Parent);

            // The mode is read from the parent view model's option, while the handlers filtered on
            // the chart's option.
            var singleMode = curveTooltip.SelectedToolTipOption == ToolTipOptions.Single;
            var allSeries = xamDataChart.Series.OfType<ScatterBase>();
            foreach (var currentSeries in allSeries)
            {
                // When a single series is given, every other scatter series is skipped.
                if ((singleSeries != null) && (currentSeries != singleSeries))
                {
                    continue;
                }
                var curve = currentSeries.Tag as ICurveViewModel;

                if (curve == null)
                {
                    continue;
                }

                // In Single mode, the first scatter series that is not the event's series ends the
                // whole method, so the container passes below do not run either.
                if (singleMode && !Equals(e2.Series, currentSeries))
                {
                    return;
                }

                // The position is taken relative to each series, whichever event type supplied it.
                var seriesMousePosition = e1 != null ? e1.GetPosition(currentSeries) : e2.GetPosition(currentSeries);
                var item = GetClosestScatterSeriesItem(xamDataChart, seriesMousePosition, currentSeries);
                if (item != null)
                {
                    // The curve is cast to ICurveLegend; its container variable's condition is
                    // appended to the entry name.
                    var seriesCondition = (curve as ICurveLegend).ContainerVariable.Condition;
                    BuildMultiTooltip(viewModel, currentSeries, item, infoList, seriesCondition);
                }
            }

            if (e2 != null)
            {
                // One position, relative to the event's series, is reused for every container
                // tested below.
                var position = e2.GetPosition(e2.Series);

                CurveContainerSeries series = e2.Series as CurveContainerSeries;
                // The event came from a series that is not a container, so the first container
                // with a point at that position is searched for. When singleSeries is the event's
                // series it cannot equal any container, so this search only matches when
                // singleSeries is null.
                if (series == null)
                {
                    foreach (var tempSeries in e2.Series.SeriesViewer.Series.OfType<CurveContainerSeries>())
                    {
                        if ((singleSeries != null) && (singleSeries != tempSeries))
                        {
                            continue;
                        }

                        // Containers are tried in the viewer's series order; the first with any
                        // point under the pointer is chosen.
                        if (tempSeries.GetItemUnderMouse(position, !singleMode) != null)
                        {
                            series = tempSeries;

                            //
                            // CurveContainerSeries itself does not contain any data, we must look at the individual
                            // curve within the group to see if one is under the mouse
                            //
                            foreach (var groupedSeries in series.CurveSeries)
                            {
                                // Within that container, only the first grouped curve with a point
                                // under the pointer is highlighted, and the outer loop stops after
                                // this container.
                                if (groupedSeries.GetItemUnderMouse(position, !singleMode) != null)
                                {
                                    // The curve is highlighted here rather than by
                                    // HighlightSeries, and remembered so HighlightSeries clears it
                                    // on the next series event.
                                    hiddenHighlightSeries = groupedSeries;
                                    groupedSeries.IsHighlighted = true;
                                    break;
                                }
                            }

                            break;
                        }
                    }
                }

                if (series != null)
                {
                    // An aggregate container is reported as one curve, and only while the
                    // container itself is highlighted.
                    if (series.IsAggregateSeries)
                    {
                        if (series.IsHighlighted)
                        {
                            var curve = series.Tag as ICurveViewModel;
                            if (curve != null)
                            {
                                var seriesCondition = (curve as ICurveLegend).ContainerVariable.Condition;
                                var item = GetClosestCurveSeriesItem(position, series, !singleMode);
                                if (item != null)
                                {
                                    BuildMultiTooltip(viewModel, series, item, infoList, seriesCondition);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a grouped container, only the first highlighted sub-series that has
                        // a point adds an entry, and that entry carries its container's
                        // dimensions.
                        foreach (var groupedSeries in series.CurveSeries)
                        {
                            if (groupedSeries.IsHighlighted)
                            {
                                var curve = groupedSeries.Tag as ICurveViewModel;
                                if (curve != null)
                                {
                                    var item = GetClosestCurveSeriesItem(position, groupedSeries, !singleMode);
                                    if (item != null)
                                    {
                                        var seriesCondition = (curve as ICurveLegend).ContainerVariable.Condition;
                                        BuildMultiTooltip(dict, viewModel, groupedSeries, item, infoList, seriesCondition);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

            }

            if (e1 != null)
            {
                // Multiple mode checks every container regardless of highlight, so each curve with
                // a point near the pointer contributes an entry.
                foreach (var series in xamDataChart.Series.OfType<CurveContainerSeries>())
                {
                    // NOTE #1:
                    // If mouse does not exactly over the curve point, you cannot get the result.
                    // However, based on the current logic in checking highlighted curve, mouse position cannot catch what we exactly want.
                    // To fix this, the code that checks whether the point is there has been taken out.
                    // BuildTooltip method can handle amongst cases where the point does not exist (based on specified distance parameter).
                    // So, just get the seriesMousePosition and pass it to the BuildTooltip method.
                    // However, the performance may be affected.

                    var seriesMousePosition = e1.GetPosition(series);

                    if (series.IsAggregateSeries)
                    {
                        var curve = series.Tag as ICurveViewModel;
                        if (curve != null)
                        {
                            var seriesCondition = (curve as ICurveLegend).ContainerVariable.Condition;
                            var item = GetClosestCurveSeriesItem(seriesMousePosition, series, !singleMode);
                            if (item != null)
                            {
                                BuildMultiTooltip(dict, viewModel, series, item, infoList, seriesCondition);
                            }
                        }
                    }
                    else
                    {
                        foreach (var groupedSeries in series.CurveSeries)
                        {
                            var curve = groupedSeries.Tag as ICurveViewModel;
                            if (curve != null)
                            {
                                var item = GetClosestCurveSeriesItem(seriesMousePosition, groupedSeries, !singleMode);
                                if (item != null)
                                {
                                    // The curve's own item with the same X is used instead of the
                                    // series item. When no X matches this is null, and the
                                    // overload returns before adding anything.
                                    var itemWithCondition = curve.CurveItems.FirstOrDefault(x => x.XValue.IsEqual(item.XValue));
                                    var seriesCondition = (curve as ICurveLegend).ContainerVariable.Condition;

                                    BuildMultiTooltip(dict, viewModel, groupedSeries, itemWithCondition, infoList, seriesCondition);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Finds the nearest scatter point by X only. The pointer's X pixel is mapped to an axis
        /// value using the chart's window and viewport rectangles and axis inversion, then every
        /// item is scanned for the smallest absolute X difference. For items at 1, 4 and 7 and a
        /// pointer value of 5, the distances are 4, 1 and 2, so 4 wins; ties keep the earlier item
        /// because the test is strict. Returns null when the tooltip content has no list, the
        /// pointer is outside the series, or there is no non-null item.
        /// </summary>
        private ScatterSeriesItem GetClosestScatterSeriesItem(XamDataChart xamDataChart, Point seriesPosition, ScatterBase scatterSeries)
        {
            if (Content.FindVisualChildren<ItemsControl>().FirstOrDefault() == null)
            {
                return null;
            }

            if (IsOutOfBound(scatterSeries, seriesPosition))
            {
                return null;
            }

            var scalerParams = new ScalerParams(xamDataChart.WindowRect, xamDataChart.ViewportRect, scatterSeries.XAxis.IsInverted);
            var unScaledValueX = scatterSeries.XAxis.GetUnscaledValue(seriesPosition.X, scalerParams);

            var closestDistance = double.MaxValue;
            ScatterSeriesItem closestItem = null;

            foreach (ScatterSeriesItem item in scatterSeries.ItemsSource)
            {
                if (item != null)
                {
                    var currentDistance = Math.Abs(item.XValue - unScaledValueX);
                    if (currentDistance < closestDistance)
                    {
                        closestDistance = currentDistance;
                        closestItem = item;
                    }
                }
            }
            return closestItem;
        }

        /// <summary>
        /// Thin wrapper over the series' own hit test; every caller passes !singleMode as
        /// allowMouseAbovePoint.
        /// </summary>
        private ICurveSeriesItem GetClosestCurveSeriesItem(Point seriesPosition, CurveSeries.CurveSeries series, bool allowMouseAbovePoint)
        {
            var closestSeriesItem = series.GetItemUnderMouse(seriesPosition, allowMouseAbovePoint);
            return closestSeriesItem;
        }

        /// <summary>
        /// Same wrapper for a whole container, used for aggregate containers.
        /// </summary>
        private ICurveSeriesItem GetClosestCurveSeriesItem(Point seriesPosition, CurveContainerSeries series, bool allowMouseAbovePoint)
        {
            var closestSeriesItem = series.GetItemUnderMouse(seriesPosition, allowMouseAbovePoint);
            return closestSeriesItem;
        }

        /// <summary>
        /// Scatter-series path. It builds the entry, which also replaces the series' legend badge,
        /// then drops it when the series is hidden or Y is NaN, and finally sets the tooltip title
        /// from this point's X. Each accepted point rewrites the title, so in Multiple mode the
        /// title shows the X of the last point added.
        /// </summary>
        private void BuildMultiTooltip(IMultiChartViewModel viewModel, ScatterBase series, ICurveSeriesItem item, List<TooltipInfo> infoList, string condition)
        {
            TooltipInfo = BuildTooltipItem(series, item, condition);
            if (TooltipInfo == null)
            {
                return;
            }

            if (double.IsNaN(item.YValue))
            {
                return;
            }

            if (double.IsNaN(item.YValue))
            {
                return;
            }


            SetCurveTooltipTitle(viewModel.XAxis.Title.Text, item.XValue, viewModel.XAxis.AxisScale.IsNumericAxis);

            var curveTooltip = viewModel.Parent as ITooltip;
            SeriesInfo.UpdateSeriesItem(TooltipInfo, curveTooltip.SelectedToolTipOption == ToolTipOptions.Multiple, infoList);
        }

        /// <summary>
        /// Dimension-aware path, used for grouped curves and for aggregate containers in the
        /// chart-wide pass. It adds a null-item check to the others, since the chart-wide pass
        /// passes null when no curve item matches the found X.
        /// </summary>
        private void BuildMultiTooltip(Dictionary<ICurveViewModel, DimensionsViewModel> dict, IMultiChartViewModel viewModel, ICurveSeries series,
            ICurveSeriesItem item, List<TooltipInfo> infoList, string condition)
        {
            // sometime a highlightedSeries can't catch a point
            if (item == null)
                return;

            TooltipInfo = BuildCurveSeriesTooltipItem(dict, series, item, viewModel.Parent, condition);

            if (TooltipInfo == null)
            {
                return;
            }

            if (double.IsNaN(item.YValue))
            {
                return;
            }

            if (double.IsNaN(item.YValue))
            {
                return;
            }

            SetCurveTooltipTitle(viewModel.XAxis.Title.Text, item.XValue, viewModel.XAxis.AxisScale.IsNumericAxis);

            var curveTooltip = viewModel.Parent as ITooltip;
            SeriesInfo.UpdateSeriesItem(TooltipInfo, curveTooltip.SelectedToolTipOption == ToolTipOptions.Multiple, infoList);
        }

        /// <summary>
        /// Variant that builds the entry without dimension rows; otherwise the same drop rules and
        /// title update.
        /// </summary>
        private void BuildMultiTooltip(IMultiChartViewModel viewModel, ICurveSeries series, ICurveSeriesItem item, List<TooltipInfo> infoList, string condition)
        {
            TooltipInfo = BuildCurveSeriesTooltipItem(series, item, condition);

            if (TooltipInfo == null)
            {
                return;
            }

            if (double.IsNaN(item.YValue))
            {
                return;
            }

            if (double.IsNaN(item.YValue))
            {
                return;
            }


            SetCurveTooltipTitle(viewModel.XAxis.Title.Text, item.XValue, viewModel.XAxis.AxisScale.IsNumericAxis);

            var curveTooltip = viewModel.Parent as ITooltip;
            SeriesInfo.UpdateSeriesItem(TooltipInfo, curveTooltip.SelectedToolTipOption == ToolTipOptions.Multiple, infoList);
        }

        /// <summary>
        /// Returns null for a series whose Visibility is not Visible. The name is the series title,
        /// plus "; " and the condition when one is set; for example, title Rate and condition Zone
        /// 1 give "Rate; Zone 1". Dimension rows come from the container mapped to this series'
        /// view model, and the X-axis view model from the axis Tag. An item that is not an
        /// IDimensionsItem is passed on as null.
        /// </summary>
        private TooltipInfo BuildCurveSeriesTooltipItem(Dictionary<ICurveViewModel, DimensionsViewModel> dict, ICurveSeries series,
            ICurveSeriesItem item, GraphViewModelBase viewModel, string condition)
        {
            if (series.Visibility != Visibility.Visible)
            {
                return null;
            }

            var xValue = item.XValue;

            var xAxisVm = series.XAxis.Tag as XAxisViewModel;

            var dimensions = GetDimensions(dict, series as Series, viewModel);

            var finalTitle = string.IsNullOrEmpty(condition) ? series.Title.ToString() : series.Title + "; " + condition;
            TooltipInfo = new TooltipInfo(series as Series)
            {
                CurveName = finalTitle,
                XValue = xValue,
                YValue = item.YValue,
            };

            AddDimensionsToTooltip(dimensions, TooltipInfo, item as IDimensionsItem, xAxisVm);

            return TooltipInfo;
        }

        /// <summary>
        /// Same visibility check and naming rule, without dimensions.
        /// </summary>
        private TooltipInfo BuildCurveSeriesTooltipItem(ICurveSeries series, ICurveSeriesItem item, string condition)
        {
            if (series.Visibility != Visibility.Visible)
            {
                return null;
            }

            var finalTitle = string.IsNullOrEmpty(condition) ? series.Title.ToString() : series.Title + "; " + condition;
            TooltipInfo = new TooltipInfo(series as Series)
            {
                CurveName = finalTitle,
                XValue = item.XValue,
                YValue = item.YValue
            };

            return TooltipInfo;
        }

        /// <summary>
        /// True for a null series, or for a point outside the rectangle from (0,0) to the series'
        /// actual size, with the edges counted as inside. With width 400 and height 300, (410, 50)
        /// is out and (400, 300) is in. A series whose width and height are both zero never counts
        /// as out of bounds.
        /// </summary>
        private bool IsOutOfBound(Series series, Point seriesPosition)
        {
            var outOfboundDetected = false;
            if (series == null)
            {
                return true;
            }

            if (!series.ActualWidth.Equals(Convert.ToDouble(0)) ||
                !series.ActualHeight.Equals(Convert.ToDouble(0)))
            {
                outOfboundDetected = (seriesPosition.X > series.ActualWidth) ||
                                     (seriesPosition.X < 0) ||
                                     (seriesPosition.Y > series.ActualHeight) ||
                                     (seriesPosition.Y < 0);
            }
            return outOfboundDetected;
        }

        /// <summary>
        /// Visibility is judged on the parent series for a curve series, and on the series itself
        /// otherwise. Color and marker come from an ICurveViewModel tag, else from a Curve tag,
        /// defaulting to red and a circle. The name uses the view model's display title; without
        /// one it becomes "; " plus the condition, or null when there is no condition.
        /// </summary>
        private TooltipInfo BuildTooltipItem(Series series, ICurveSeriesItem item, string condition)
        {
            var curveSeries = series as CurveSeries.CurveSeries;

            if (curveSeries != null)
            {
                if (!curveSeries.ParentSeries.IsVisible)
                {
                    return null;
                }
            }
            else if (!series.IsVisible)
            {
                return null;
            }

            var curve = series.Tag as ICurveViewModel;
            SolidColorBrush brush;
            string pointType;
            if (curve != null)
            {
                brush = curve.LineColor.Brush;
                pointType = curve.MarkerType.Value;
            }
            else
            {
                brush = (series.Tag as Curve)?.SeriesColor;
                pointType = (series.Tag as Curve)?.PointType;
            }

            var finalTitle = string.IsNullOrEmpty(condition) ? curve?.DisplayTitle : curve?.DisplayTitle + "; " + condition;
            TooltipInfo = new TooltipInfo(series)
            {
                XValue = item.XValue,
                YValue = item.YValue,
                CurveName = finalTitle
            };

            // pointType must be a MarkerType member name; Enum.Parse throws for any other text.
            var markerType = pointType == null ? MarkerType.Circle : (MarkerType)Enum.Parse(typeof(MarkerType), pointType);
            // The series' legend badge is replaced on every build, even when the entry is later
            // dropped for a NaN Y.
            series.LegendItemBadgeTemplate = AddLegendBadge(brush ?? Brushes.Red, markerType);

            return TooltipInfo;
        }


        /// <summary>
        /// Numeric axes show X with up to four decimals: 12.345678 gives 12.3457, and 3 gives 3.
        /// Date axes first read X as an OLE Automation date. If that conversion or formatting
        /// throws, DateUtilities.OfmDateToDateTime is tried, and if that also fails, the raw number
        /// is shown.
        /// </summary>
        private void SetCurveTooltipTitle(string title, double xValue, bool isNumeric)
        {
            string titleValue = null;

            if (isNumeric)
            {
                titleValue = title + ": " + xValue.ToString("0.####");
            }
            else
            {
                try
                {
                    var date = DateTime.FromOADate(xValue);
                    titleValue = title + ": " + date.ToString(GetDateFormat(date));
                }
                catch (Exception)
                {
                    try
                    {
                        var date = DateUtilities.OfmDateToDateTime(xValue);
                        titleValue = title + ": " + date.ToString(GetDateFormat(date));
                    }
                    catch (Exception)
                    {
                        titleValue = title + ": " + xValue;
                    }
                }
            }

            if (SeriesInfo.Title != titleValue)
            {
                SeriesInfo.Title = titleValue;
            }
        }

        /// <summary>
        /// Picks the shortest format that still shows every non-zero time part, checking from the
        /// finest part down. 14:30:00.000 has zero milliseconds and seconds but minute 30, so it
        /// gets "MMM-dd-yyyy h:mm tt". Exact midnight shows only the date, and 00:00:15 keeps
        /// seconds even though hour and minute are zero.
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

        /// <summary>
        /// Series-level events drive highlighting and the Single tooltip, while chart-level events
        /// drive the Multiple tooltip. Both move handlers stay subscribed, and each returns early
        /// unless the chart's option matches its mode.
        /// </summary>
        protected override void OnAttachCore(SeriesViewer chart)
        {
            chart.SeriesMouseMove += SingleTooltipMouseMove;
            chart.SeriesMouseEnter += SingleTooltipMouseEnter;
            chart.SeriesMouseLeave += SingleTooltipMouseLeave;
            chart.MouseMove += MultiTooltipMouseMove;
            chart.MouseLeave += MultiTooltipMouseLeave;
        }

        /// <summary>
        /// Must remove exactly the handlers added in OnAttachCore.
        /// </summary>
        protected override void OnDetachCore(SeriesViewer chart)
        {
            chart.SeriesMouseMove -= SingleTooltipMouseMove;
            chart.SeriesMouseEnter -= SingleTooltipMouseEnter;
            chart.SeriesMouseLeave -= SingleTooltipMouseLeave;
            chart.MouseMove -= MultiTooltipMouseMove;
            chart.MouseLeave -= MultiTooltipMouseLeave;
        }

        /// <summary>
        /// Ignores re-entrant calls. While a mouse button is down, it closes the popup and stops.
        /// </summary>
        private void MultiTooltipMouseMove(object sender, MouseEventArgs e)
        {
            if (IsCalculatingMultiTooTip)
            {
                return;
            }

            if (IsMouseDown)
            {
                if (Popup.IsOpen)
                {
                    Popup.IsOpen = false;
                }
                return;
            }

            var xamDataChart = sender as XamDataChart;
            var option= xamDataChart.TooltipOption();

            if (option!= ToolTipOptions.Multiple)
            {
                return;
            }

            try
            {
                IsCalculatingMultiTooTip = true;
                // Absolute placement matches the screen coordinates computed in
                // AddMultiCurveTooltip. Each popup property is only written when it differs.
                if (Popup.Placement != PlacementMode.AbsolutePoint)
                {
                    Popup.Placement = PlacementMode.AbsolutePoint;
                }

                // Hit testing is turned off so the popup does not take mouse input over the chart.
                if (Popup.IsHitTestVisible)
                {
                    Popup.IsHitTestVisible = false;
                }

                if (!Equals(Popup.PlacementTarget, xamDataChart))
                {
                    Popup.PlacementTarget = xamDataChart;
                }

                ClearSeriesInfo(false);
                AddMultiCurveTooltip(e, xamDataChart);

            }
            finally
            {
                // Reset in finally, so an exception during a build does not block every later
                // move.
                IsCalculatingMultiTooTip = false;
            }
        }

        private void MultiTooltipMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the chart hides the tooltip only in Multiple mode; Single mode hides it on
            // series leave.
            var option = (sender as XamDataChart).TooltipOption();

            if (option != ToolTipOptions.Multiple)
            {
                return;
            }

            HideToolTip();
            ClearSeriesInfo(true);
        }

        private void SingleTooltipMouseMove(object sender, ChartMouseEventArgs e)
        {
            // Events raised from a VerticalVisual or HorizontalVisual are ignored by all three
            // series handlers.
            if ((e.OriginalSource is VerticalVisual) || (e.OriginalSource is HorizontalVisual))
                return;
            if (IsCalculatingSingleTooTip)
            {
                return;
            }

            if (IsMouseDown)
            {
                if (Popup.IsOpen)
                {
                    Popup.IsOpen = false;
                }
                return;
            }

            // Highlighting runs before the mode check, so the series under the pointer is
            // highlighted in either tooltip mode.
            HighlightSeries(e, true);

            var xamDataChart = sender as XamDataChart;

            var option = xamDataChart.TooltipOption();

            if (option != ToolTipOptions.Single)
            {
                return;
            }

            try
            {
                IsCalculatingSingleTooTip = true;
                // Relative placement matches the chart-relative position used by
                // AddSingleCurveTooltip.
                if (Popup.Placement != PlacementMode.Relative)
                {
                    Popup.Placement = PlacementMode.Relative;
                }

                if (Popup.IsHitTestVisible)
                {
                    Popup.IsHitTestVisible = false;
                }

                if (!Equals(Popup.PlacementTarget, xamDataChart))
                {
                    Popup.PlacementTarget = xamDataChart;
                }

                ClearSeriesInfo(false);
                AddSingleCurveTooltip(e, xamDataChart, e.Series);

            }
            finally
            {
                IsCalculatingSingleTooTip = false;
            }
        }

        private void SingleTooltipMouseEnter(object sender, ChartMouseEventArgs e)
        {
            if ((e.OriginalSource is VerticalVisual) || (e.OriginalSource is HorizontalVisual))
                return;
            HighlightSeries(e, true);
        }

        private void SingleTooltipMouseLeave(object sender, ChartMouseEventArgs e)
        {
            if ((e.OriginalSource is VerticalVisual) || (e.OriginalSource is HorizontalVisual))
                return;
            // The highlight is removed in either mode, but the tooltip is hidden only in Single
            // mode.
            HighlightSeries(e, false);

            var xamDataChart = sender as XamDataChart;

            var option = xamDataChart.TooltipOption();

            if (option != ToolTipOptions.Single)
            {
                return;
            }

            HideToolTip();
            ClearSeriesInfo(true);
        }

        /// <summary>
        /// First clears any highlight set during the tooltip search. A series that is not a
        /// container leaves the tracked highlight as is. An aggregate container is highlighted as a
        /// whole. Otherwise, the sub-series under the pointer, found in root canvas coordinates, is
        /// highlighted; when none is there, the current highlight is cleared.
        /// </summary>
        private void HighlightSeries(ChartMouseEventArgs e, bool hasEntered)
        {
            // Remove highlight from hidden series implementation
            if (hiddenHighlightSeries != null)
            {
                hiddenHighlightSeries.IsHighlighted = false;
                hiddenHighlightSeries = null;
            }

            var series = e.Series as CurveContainerSeries;
            if (series == null)
            {
                return;
            }

            if (series.IsAggregateSeries)
            {
                HighlightSingleSeries(series, hasEntered);
                return;
            }

            var subSeries = series.GetSeriesUnderMouse(e.GetPosition(series.RootCanvas), false) as CurveSeries.CurveSeries;
            if (subSeries != null)
            {
                HighlightSingleSeries(subSeries, hasEntered);
            }
            else
            {
                if (highlightedSeries != null)
                {
                    highlightedSeries.IsHighlighted = false;
                    highlightedSeries = null;
                }
            }
        }

        private void HighlightSingleSeries(ICurveSeries series, bool hasEntered)
        {
            // Does nothing when this series is already tracked and already in the requested state.
            if (highlightedSeries == series && hasEntered == series.IsHighlighted)
                return;

            // The previous highlight is cleared first, so at most one series tracked here stays
            // highlighted.
            if (highlightedSeries != null)
            {
                highlightedSeries.IsHighlighted = false;
            }

            series.IsHighlighted = hasEntered;
            // On leave the tracker is emptied even if it held another series, since that series
            // was just cleared too.
            highlightedSeries = hasEntered ? series : null;
        }

        /// <summary>
        /// Maps each curve to its container's dimensions view model, walking active Y axes and
        /// their containers in order. A curve found in several containers keeps the first one.
        /// Containers that are ICurveContainer but not CurveContainer add nothing. Returns an empty
        /// map when the parent does not implement IYAxes.
        /// </summary>
        private Dictionary<ICurveViewModel, DimensionsViewModel> BuildDimensionViewModelDictionary(GraphViewModelBase viewModel)
        {
            var result = new Dictionary<ICurveViewModel, DimensionsViewModel>();
            var v = viewModel as IYAxes;
            if (v == null)
            {
                return result;
            }

            foreach (var item in v.YAxes)
            {
                var yAxisViewModel = item as IYAxisViewModel;
                if (yAxisViewModel == null || !yAxisViewModel.IsActive)
                {
                    continue;
                }

                foreach (var cc in yAxisViewModel.CurveContainers.OfType<ICurveContainer>())
                {
                    foreach (var curve in cc.GetCurves())
                    {
                        if (result.ContainsKey(curve))
                        {
                            continue;
                        }

                        var curveContainer = cc as CurveContainer;
                        if (curveContainer != null)
                        {
                            result.Add(curve, curveContainer.DimensionsViewModel);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Null when the parent view model has no Y axes collection; otherwise the dictionary
        /// lookup below.
        /// </summary>
        private DimensionsViewModel GetDimensions(Dictionary<ICurveViewModel, DimensionsViewModel> dict, Series series, GraphViewModelBase viewModel)
        {
            return ((viewModel as IYAxes)?.YAxes != null) ? GetFirstYDimensionsViewModel(dict, series) : null;
        }

        private DimensionsViewModel GetFirstYDimensionsViewModel(Dictionary<ICurveViewModel, DimensionsViewModel> dict, Series series)
        {
            DimensionsViewModel vm;
            // Keyed by the series' view model; TryGetValue leaves vm null when the curve has no
            // mapped container.
            dict.TryGetValue(series.GetViewModel(), out vm);
            return vm;
        }
        
    }
}
