/*
 * Shows a cursor tooltip for a chart of type curves, attached to a SeriesViewer through
 * OnAttachCore and OnDetachCore. Each mouse move finds the TypePelriTecModel through the first
 * series' DataContext and moves the inherited Popup to the cursor. It then rebuilds the shared
 * SeriesInfo entries in one of two modes. Multiple-curves mode snaps the cursor X to the nearest
 * unique date and reads every visible series there. The other mode reports the nearest data point
 * of each highlighted curve. Mouse leave hides the popup and clears the entries, and a flag makes
 * overlapping mouse moves skip their work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infragistics.Controls.Charts;
using Infragistics.Controls;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWell.Behaviors
{
    /// <summary>
    /// Popup, Content, SeriesInfo, IsMouseDown and the show, hide, position and clear helpers are
    /// inherited from CursorToolTipBehaviorBase and are only used here.
    /// </summary>
    public class CursorToolTipBehavior : CursorToolTipBehaviorBase
    {
        /// <summary>
        /// Holds the entry built most recently; each series processed replaces it, so after a pass
        /// it refers only to the last curve handled.
        /// </summary>
        internal TooltipInfo TooltipInfo;

        /// <summary>
        /// Set while a mouse move is being processed and cleared on every exit path of
        /// Chart_MouseMove, so a move that arrives while it is set is dropped.
        /// </summary>
        private bool isCalculatingTooTip;

        #region Overrides of CursorToolTipBehavior

        protected override void OnAttachCore(SeriesViewer chart)
        {
            chart.MouseLeave += Chart_MouseLeave;
            chart.MouseMove += Chart_MouseMove;
        }

        /// <summary>
        /// Removes exactly the two handlers added in OnAttachCore, so a detached chart no longer
        /// drives the popup.
        /// </summary>
        protected override void OnDetachCore(SeriesViewer chart)
        {
            chart.MouseLeave -= Chart_MouseLeave;
            chart.MouseMove -= Chart_MouseMove;
        }

        #endregion

        #region Event handlers

        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            if (isCalculatingTooTip)
            {
                return;
            }
            isCalculatingTooTip = true;

            // While a mouse button is held, as during a drag, the popup is closed and no entries
            // are computed.
            if (IsMouseDown)
            {
                Popup.IsOpen = false;
                isCalculatingTooTip = false;
                return;
            }

            var curveChart = sender as SeriesViewer;
            if (curveChart == null)
            {
                isCalculatingTooTip = false;
                return;
            }

            var firstSeries = curveChart.Series.FirstOrDefault();
            if (firstSeries == null)
            {
                isCalculatingTooTip = false;
                return;
            }

            // The view model comes from the first series' DataContext, not the chart's, so a chart
            // whose first series carries another DataContext shows nothing.
            var viewModel = firstSeries.DataContext as TypePelriTecModel;
            if (viewModel == null)
            {
                isCalculatingTooTip = false;
                return;
            }

            if (viewModel.SelectedToolTipOption != ToolTipOptions.Disabled)
            {
                // Each popup property is written only when it differs: absolute screen placement
                // to match SetCanvasPosition, no hit testing so the popup does not take mouse
                // input, and the chart as placement target.
                if (Popup.Placement != PlacementMode.AbsolutePoint)
                {
                    Popup.Placement = PlacementMode.AbsolutePoint;
                }

                if (Popup.IsHitTestVisible)
                {
                    Popup.IsHitTestVisible = false;
                }

                if (!Equals(Popup.PlacementTarget, curveChart))
                {
                    Popup.PlacementTarget = curveChart;
                }

                AddMultipleCurveTooltip(e, curveChart, viewModel);
            }

            isCalculatingTooTip = false;
        }

        private void Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            HideToolTip();
            ClearSeriesInfo(true);
            // Clears the flag too, so the next move after re-entry is never skipped.
            isCalculatingTooTip = false;
        }

        #endregion

        #region Methods

        #region SetBorderVisibility

        /// <summary>
        /// Despite its name, this also rebuilds the tooltip entries when isVisible is true. If no
        /// ItemsControl exists in Content, the border step is skipped and entries are still
        /// computed whatever isVisible is. If an ItemsControl exists but has no Border ancestor,
        /// the method returns without building anything.
        /// </summary>
        private void SetBorderVisibility(SeriesViewer xamDataChart, bool isVisible, MouseEventArgs e, TypePelriTecModel viewModel)
        {
            if (viewModel == null)
            {
                return;
            }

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

            var tooltipCount = 0;

            if (viewModel.IsVisibleToolTipMultipleCurves)
            {
                // Multiple-curves mode: one entry per visible series, all read at the same snapped
                // date.
                tooltipCount = MarkNearestCommonXSeries(xamDataChart, viewModel, xamDataChart.Series.OfType<ScatterLineSeries>().ToList(), e);
            }
            else
            {
                // Single-curve mode: only highlighted curves report, each at its own point nearest
                // the cursor in data coordinates.
                foreach (var series in xamDataChart.Series.OfType<ScatterLineSeries>())
                {
                    var xAxis = series.XAxis;
                    var yAxis = series.YAxis;
                    if (yAxis != null && xAxis != null)
                    {
                        // Window and viewport rectangles plus axis inversion let GetUnscaledValue
                        // turn the pixel position into axis values.
                        ScalerParams scalerParamsX = new ScalerParams(xamDataChart.WindowRect, xamDataChart.ViewportRect, xAxis.IsInverted);
                        ScalerParams scalerParamsY = new ScalerParams(xamDataChart.WindowRect, xamDataChart.ViewportRect, yAxis.IsInverted);

                        var curve = series.Tag as TypeCurveViewModel;
                        if (curve != null && curve.IsHighlighted)
                        {
                            var point = e.GetPosition(series);
                            var unscaledX = xAxis.GetUnscaledValue(point.X, scalerParamsX);
                            var unscaledY = yAxis.GetUnscaledValue(point.Y, scalerParamsY);
                            var closestScatterSeriesItem = GetClosestScatterSeriesItem(curve, unscaledX, unscaledY);
                            if ((closestScatterSeriesItem != null) && BuildTooltip(series, closestScatterSeriesItem, viewModel))
                            {
                                ++tooltipCount;
                            }
                        }
                    }
                }
            }

            // When no highlighted curve produced an entry, stale entries are cleared so
            // AddMultipleCurveTooltip sees an empty list and hides the popup.
            if (tooltipCount == 0 && !viewModel.IsVisibleToolTipMultipleCurves && SeriesInfo.InfoList.Count > 0)
            {
                SeriesInfo.InfoList.Clear();
            }
        }

        /// <summary>
        /// Uses the sum of absolute X and Y differences in data units, not pixels, so the axis with
        /// the larger range dominates. For a point (10, 200) and a cursor at (12, 190) the error is
        /// 2 + 10 = 12. Strict &lt; keeps the first item among ties. An empty CurveItems leaves
        /// minError at MaxValue and yields null.
        /// </summary>
        private ScatterSeriesItem GetClosestScatterSeriesItem(TypeCurveViewModel curve, double x, double y)
        {
            double minError = double.MaxValue;
            ScatterSeriesItem closestCurve = null;
            foreach (var item in curve.CurveItems)
            {
                var error = (Math.Abs(item.XValue - x) + Math.Abs(item.YValue - y));
                if (error < minError)
                {
                    minError = error;
                    closestCurve = item;
                }
            }
            if (MathUtility.IsEqual(minError, double.MaxValue))
            {
                return null;
            }

            return closestCurve;
        }

        /// <summary>
        /// Converts the cursor X with the first series' X axis and uses that value for every
        /// series. It sets the title from the nearest unique date. It then appends entries by curve
        /// type in a fixed order: WellCount, TypeCurve, Arps, Cumulative, Production. Series of any
        /// other type get no entry, and each series' Tag is cast to TypeCurveViewModel.
        /// </summary>
        private int MarkNearestCommonXSeries(SeriesViewer xamDataChart, TypePelriTecModel viewModel, IList<ScatterLineSeries> seriesCollection, MouseEventArgs e)
        {
            var count = 0;

            var dataSeriesCollection = seriesCollection as ICollection<ScatterLineSeries>;
            if (dataSeriesCollection == null)
            {
                return 0;
            }

            var dataSeries = dataSeriesCollection.FirstOrDefault();

            if (dataSeries == null)
            {
                return 0;
            }

            var xAxis = dataSeries.XAxis;
            ScalerParams scalerParamsX = new ScalerParams(xamDataChart.WindowRect, xamDataChart.ViewportRect, xAxis.IsInverted);
            var point = e.GetPosition(dataSeries);
            var unscaledX = xAxis.GetUnscaledValue(point.X, scalerParamsX);

            // Expects UniqueDates to hold at least one date, since the returned index is used
            // directly on this array.
            var uniqueDateArray = viewModel.UniqueDates.ToArray();
            var indexPlotDate = XValueToDateTimeIndex(viewModel, uniqueDateArray, unscaledX);
            SetCurveTooltipTitle(viewModel, viewModel.XAxisViewModel.Title.Text, uniqueDateArray[indexPlotDate], viewModel.XAxisViewModel.AxisScale.IsNumericAxis);

            count += AddMultipleToolTipItems(viewModel, seriesCollection.Where(x => ((TypeCurveViewModel)x.Tag).CurveType == TypeCurveType.WellCount), unscaledX);
            count += AddMultipleToolTipItems(viewModel, seriesCollection.Where(x => ((TypeCurveViewModel)x.Tag).CurveType == TypeCurveType.TypeCurve), unscaledX);
            count += AddMultipleToolTipItems(viewModel, seriesCollection.Where(x => ((TypeCurveViewModel)x.Tag).CurveType == TypeCurveType.Arps), unscaledX);
            count += AddMultipleToolTipItems(viewModel, seriesCollection.Where(x => ((TypeCurveViewModel)x.Tag).CurveType == TypeCurveType.Cumulative), unscaledX);
            count += AddMultipleToolTipItems(viewModel, seriesCollection.Where(x => ((TypeCurveViewModel)x.Tag).CurveType == TypeCurveType.Production), unscaledX);

            return count;
        }

        /// <summary>
        /// Turns an axis X into a DateTime by ElapsedTime: Monthly adds x months, converted to
        /// days, to StartDate, Daily adds x days, and Calendar reads x as an OLE Automation date.
        /// Any other option leaves DateTime.MaxValue. The array must be sorted ascending for the
        /// binary search.
        /// </summary>
        private int XValueToDateTimeIndex(TypePelriTecModel viewModel, DateTime[] uniqueDateArray, double xValue)
        {
            DateTime time = DateTime.MaxValue;
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Monthly)
            {
                time = viewModel.StartDate.AddDays(xValue.MonthsToDays());
            }
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Daily)
            {
                time = viewModel.StartDate.AddDays(xValue);
            }
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Calendar)
            {
                time = DateTime.FromOADate(xValue);
            }

            var index = Array.BinarySearch(uniqueDateArray, time);
            // An exact match keeps its index, and a miss gives the complement, the index of the
            // first larger element, which may equal Length.
            index = index < 0 ? ~index : index;

            // Only the neighbours index-1 to index+1, clamped to the array, are compared. With
            // dates at days 0, 31 and 59 and a time at day 19, the search gives 1, bounds 0 to 2,
            // errors 19, 12 and 40, so index 1 wins.
            var lowerBound = Math.Max(0, Math.Min(index - 1, uniqueDateArray.Length - 1));
            var higherBound = Math.Max(0, Math.Min(index + 1, uniqueDateArray.Length - 1));

            var bestIndex = lowerBound;
            var measuredTime = time.ToOADate();
            var error = Double.MaxValue;
            for (var i = lowerBound; i <= higherBound; i++)
            {
                var nextError = Math.Abs(uniqueDateArray[i].ToOADate() - measuredTime);
                if (nextError < error)
                {
                    error = nextError;
                    bestIndex = i;
                }
            }
            if (!MathUtility.IsEqual(error, Double.MaxValue))
            {
                return bestIndex;
            }

            return index;
        }

        /// <summary>
        /// Adds one entry per visible series with a visible Y axis and returns how many were added.
        /// A cursor X of exactly 0 or NaN returns 0 for the whole group at the first such series,
        /// while entries added earlier remain in SeriesInfo.
        /// </summary>
        private int AddMultipleToolTipItems(TypePelriTecModel viewModel, IEnumerable<ScatterLineSeries> seriesCollection, double currentX)
        {
            var count = 0;

            foreach (var series in seriesCollection)
            {
                if (series.Visibility != Visibility.Collapsed && series.YAxis.IsVisible)
                {
                    if (MathUtility.IsEqual(currentX, 0))
                    {
                        return 0;
                    }

                    if (Double.IsNaN(currentX))
                    {
                        return 0;
                    }

                    var curveViewModel = series.Tag as TypeCurveViewModel;
                    if (curveViewModel != null && !curveViewModel.IsEmpty && curveViewModel.IsVisible)
                    {
                        // The lookup uses this curve's own dates, so each curve reports its value
                        // at its own nearest date, while the entry's XValue stays the cursor X.
                        var tempDateArray = curveViewModel.CurveItems.Select(x => x.Date).ToArray();
                        var dateArray = curveViewModel.CurveItems.Select(x => x.XValue).ToArray();
                        var valueArray = curveViewModel.CurveItems.Select(x => x.YValue).ToArray();

                        var index = XValueToDateTimeIndex(viewModel, tempDateArray, currentX);
                        // An index past the curve's items or a NaN value removes this curve's
                        // earlier entry, matched by title, so no stale value lingers.
                        if (Math.Abs(index) >= dateArray.Length)
                        {
                            RemoveItem(series);
                            continue;
                        }

                        index = index < 0 ? ~index : index;

                        if (index > dateArray.Length - 1)
                        {
                            RemoveItem(series);
                            continue;
                        }

                        var yValue = valueArray[index];
                        if (Double.IsNaN(yValue))
                        {
                            RemoveItem(series);
                            continue;
                        }

                        // A series titled "Sample Count" gets no unit; every other series uses the
                        // analysis variable's display unit with multiplier.
                        string mainUnitsDisplayUnitsWithMultiplier = series.Title.ToString() == "Sample Count" ? null : viewModel.AnalysisVariable.DisplayUnitsWithMultiplierName;
                        TooltipInfo = new TooltipInfo(series)
                        {
                            CurveName = series.Title.ToString(),
                            XValue = currentX,
                            YValue = yValue,
                            YUnit = mainUnitsDisplayUnitsWithMultiplier
                        };

                        SeriesInfo.UpdateSeriesItem(TooltipInfo, true);
                        count++;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Matches by curve name equal to the series title and removes only the first match.
        /// </summary>
        private void RemoveItem(Series series)
        {
            var existingTooltip = SeriesInfo.InfoList.FirstOrDefault(x => x.CurveName == series.Title.ToString());
            if (existingTooltip != null)
            {
                SeriesInfo.InfoList.Remove(existingTooltip);
            }
        }

        /// <summary>
        /// Builds the heading as the axis title plus the position. Monthly shows elapsed days since
        /// StartDate converted to months, and Daily shows elapsed days, both with up to four
        /// decimals, so 45.5 days reads "45.5". Calendar shows the formatted date. The heading is
        /// written only when the text changes.
        /// </summary>
        internal void SetCurveTooltipTitle(TypePelriTecModel viewModel, string title, DateTime date, bool isNumeric)
        {
            string labelTitle = null;
            var elapsedDays = (date - viewModel.StartDate).TotalDays;
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Monthly)
            {
                labelTitle = title + ": " + elapsedDays.DaysToMonths().ToString("0.####");
            }
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Daily)
            {
                labelTitle = title + ": " + elapsedDays.ToString("0.####");
            }
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Calendar)
            {
                labelTitle = title + ": " + date.ToString(GetDateFormat(date));
            }

            if (SeriesInfo.Title != labelTitle)
            {
                SeriesInfo.Title = labelTitle;
            }
        }

        /// <summary>
        /// Unlike the overload above, Monthly and Daily both print the point's own ElapsedTime, and
        /// the date is read only for Calendar.
        /// </summary>
        internal void SetCurveTooltipTitle(ScatterSeriesItem item, TypePelriTecModel viewModel, string title, DateTime date, bool isNumeric)
        {
            string labelTitle = null;
            
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Monthly)
            {
                labelTitle = title + ": " + item.ElapsedTime.ToString("0.####");
            }
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Daily)
            {
                labelTitle = title + ": " + item.ElapsedTime.ToString("0.####");
            }
            if (viewModel.DataOptions.ElapsedTime == ElapsedOptions.Calendar)
            {
                labelTitle = title + ": " + date.ToString(GetDateFormat(date));
            }

            if (SeriesInfo.Title != labelTitle)
            {
                SeriesInfo.Title = labelTitle;
            }
        }

        /// <summary>
        /// Picks the shortest format that still shows every non-zero time part: a value at exactly
        /// 14:30:00 gets "h:mm tt", and midnight gets the date alone.
        /// </summary>
        private static string GetDateFormat(DateTime date)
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

        #endregion

        #region AddMultipleCurveTooltip

        /// <summary>
        /// Moves the popup to the cursor's screen point first. If no curve has data or both tooltip
        /// modes are off, it hides popup, crosshair and border. Otherwise it shows them and
        /// rebuilds the entries through SetBorderVisibility. The rebuild must run before the
        /// emptiness check below.
        /// </summary>
        internal void AddMultipleCurveTooltip(MouseEventArgs e, SeriesViewer xamDataChart, TypePelriTecModel typePelriTecModel)
        {
            SetCanvasPosition(xamDataChart.PointToScreen(e.GetPosition(xamDataChart)));

            var anyCurve = typePelriTecModel.Curves.Any(c => !c.IsEmpty);
            // True when both tooltip flags are off.
            var anyViewModel = !typePelriTecModel.IsVisibleToolTip && !typePelriTecModel.IsVisibleToolTipMultipleCurves;
            if (!anyCurve || anyViewModel)
            {
                HideToolTip();
                SetCrosshairVisibility(xamDataChart, false);
                SetBorderVisibility(xamDataChart, false, e, typePelriTecModel);
                return;
            }

            ShowToolTip();
            SetCrosshairVisibility(xamDataChart, typePelriTecModel.IsVisibleToolTipMultipleCurves);
            SetBorderVisibility(xamDataChart, true, e, typePelriTecModel);

            // The popup is shown before entries exist, so it is closed again when the rebuild
            // produced none.
            if (!SeriesInfo.InfoList.Any())
            {
                HideToolTip();
            }
        }

        /// <summary>
        /// Treats the first Line styled with the chart's CrosshairLineStyle as the vertical
        /// crosshair. It reads the view model from the chart's own DataContext. A SyncChannel other
        /// than "None" keeps the crosshair shown even when isVisible is false. UpdateLayout makes
        /// the change take effect at once.
        /// </summary>
        private static void SetCrosshairVisibility(SeriesViewer xamDataChart, bool isVisible)
        {
            var crossHairLine = xamDataChart.FindVisualChildren<System.Windows.Shapes.Line>().Where(p => p.Style == xamDataChart.CrosshairLineStyle);
            var curveViewModel = xamDataChart.DataContext as TypePelriTecModel;
            var syncChannel = false;
            if (curveViewModel != null)
            {
                syncChannel = !curveViewModel.SyncChannel.Equals("None");
            }

            var lineVerticalCrosshair = crossHairLine.FirstOrDefault();

            if (lineVerticalCrosshair == null)
            {
                return;
            }

            if (isVisible || syncChannel)
            {
                if (lineVerticalCrosshair.Visibility != Visibility.Visible)
                {
                    lineVerticalCrosshair.Visibility = Visibility.Visible;
                }

                lineVerticalCrosshair.UpdateLayout();
            }
            else
            {
                if (lineVerticalCrosshair.Visibility != Visibility.Collapsed)
                {
                    lineVerticalCrosshair.Visibility = Visibility.Collapsed;
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the single-curve entry for one item. It returns false for a missing, empty,
        /// hidden or unhighlighted curve, or for a NaN coordinate. Its only caller is the
        /// single-curve branch, so the flag passed on to UpdateSeriesItem is false there.
        /// </summary>
        private bool BuildTooltip(Series series, ScatterSeriesItem item, TypePelriTecModel viewModel)
        {
            var curveViewModel = series.Tag as TypeCurveViewModel;
            if (curveViewModel == null)
            {
                return false;
            }

            if (curveViewModel.IsEmpty)
            {
                return false;
            }

            if (!curveViewModel.IsVisible)
            {
                return false;
            }

            if (!curveViewModel.IsHighlighted)
            {
                return false;
            }

            if (Double.IsNaN(item.XValue))
            {
                return false;
            }

            if (Double.IsNaN(item.YValue))
            {
                return false;
            }

            string mainUnitsDisplayUnitsWithMultiplier = series.Title.ToString() == "Sample Count" ? null : viewModel.AnalysisVariable.DisplayUnitsWithMultiplierName;
            TooltipInfo = new TooltipInfo(series)
            {
                CurveName = series.Title.ToString(),
                XValue = item.XValue,
                YValue = item.YValue,
                YUnit = mainUnitsDisplayUnitsWithMultiplier
            };

            if (TooltipInfo == null)
            {
                return false;
            }

            int index;
            var uniqueDateArray = viewModel.UniqueDates.ToArray();
            // If the date lookup throws, as on an empty UniqueDates array, the curve counts as no
            // entry, though the TooltipInfo field has already been replaced.
            try
            {
                index = XValueToDateTimeIndex(viewModel, uniqueDateArray, item.XValue);
            }
            catch (Exception)
            {
                return false;
            }

            // The title follows the snapped item's X, not the raw cursor position.
            SetCurveTooltipTitle(item, viewModel, viewModel.XAxisViewModel.Title.Text, uniqueDateArray[index], viewModel.XAxisViewModel.AxisScale.IsNumericAxis);
            SeriesInfo.UpdateSeriesItem(TooltipInfo, viewModel.IsVisibleToolTipMultipleCurves);

            return true;
        }
        #endregion


    }
}
