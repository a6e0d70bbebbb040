/*
 * Keeps a line chart's Y-axis labels in step with its curves and scales curve item values onto a 0
 * to 100 range. Setting the attached flag to true on a XamDataChart that has a NumericXAxis
 * recolours the axis labels at once. It then queues the label extent calculation on the
 * dispatcher, so it runs once the chart has been laid out, and resets the flag to false. Because
 * the callback only fires on a value change, that reset is what lets a later true trigger the
 * update again. SetRangeValues uses GetLinearSize to turn colour-by and size-by values into
 * percentages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.LineChart.Utilities;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.LineChart.Generators
{
    public class CurveGenerator : DependencyObject
    {
        #region Attached properties

        /// <summary>
        /// Default is false; the callback runs only when the stored value changes, so setting true
        /// twice in a row without a reset triggers only one update.
        /// </summary>
        public static readonly DependencyProperty CurvesChangedFlagProperty = DependencyProperty.RegisterAttached(
            "CurvesChangedFlag",
            typeof(bool),
            typeof(CurveGenerator),
            new PropertyMetadata(false, CurvesChangedCallback));

        public static void SetCurvesChangedFlag(DependencyObject element, bool value)
        {
            element.SetValue(CurvesChangedFlagProperty, value);
        }

        public static bool GetCurvesChangedFlag(DependencyObject element)
        {
            return (bool) element.GetValue(CurvesChangedFlagProperty);
        }
        #endregion

        #region Attached properties helpers

        internal static void CurvesChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The reset to false below comes back through this callback and must exit here,
            // otherwise it would start another update.
            if (!(bool) e.NewValue)
            {
                return;
            }

            // Charts without a numeric X axis are skipped, and their flag is left set to true.
            if (d is XamDataChart xmDataChart && xmDataChart.Axes.FirstOrDefault(axis => axis is NumericXAxis) is NumericXAxis)
            {
                UpdateAxisLabelSettingsForeground((XamDataChart) d);

                // Will do the Extent computation after async to get the rendered size
                xmDataChart.Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)
                    (() =>
                    {
                        UpdateAxisLabelSettingsExtent(xmDataChart);
                    }));

                // Re-arms the flag so the next true assignment is seen as a change.
                SetCurvesChangedFlag(d, false);
            }
        }
        #endregion Attached properties helpers

        #region Private and internal static methods

        /// <summary>
        /// Returns the larger of the highest non-NaN Y value and the mean of the non-NaN Y values,
        /// with the maximum starting at 0. For 2, 4 and NaN, the max is 4 and the mean is 3, so it
        /// returns 4. For all-negative or all-NaN input it returns 0.
        /// </summary>
        private static double YValueMax(IEnumerable<ScatterSeriesItem> items)
        {
            double max = 0;
            double sum = 0;
            int count = 0;
            foreach (ScatterSeriesItem item in items)
            {
                if (!double.IsNaN(item.YValue))
                {
                    if (item.YValue > max)
                    {
                        max = item.YValue;
                    }
                    sum += item.YValue;
                    count++;
                }
            }
            if (count <= 0)
            {
                return max;
            }
            return Math.Max(max, sum / count);
        }

        /// <summary>
        /// Colours the labels of each Y axis that exactly one curve in its container uses. Axes
        /// shared by several curves keep their current label brush. A null or frozen LabelSettings
        /// returns from the whole method, so series after it are left untouched.
        /// </summary>
        internal static void UpdateAxisLabelSettingsForeground(XamDataChart chart)
        {
            foreach (CurveContainerSeries series in chart.Series.OfType<CurveContainerSeries>())
            {
                foreach (CustomSeries.CurveSeries.CurveSeries cs in series.CurveSeries)
                {
                    if (cs == null)
                    {
                        continue;
                    }

                    NumericYAxis axis = cs.YAxis;

                    // We can process this YAxis if it's assigned to one CurveSeries only...
                    if (series.CurveSeries.Count(s => Equals(s.YAxis, axis)) == 1)
                    {
                        if (axis.LabelSettings == null)
                        {
                            return;
                        }

                        // A frozen Freezable cannot be modified, and setting Foreground on it
                        // would throw.
                        if (axis.LabelSettings.IsFrozen)
                        {
                            return;
                        }

                        // Get the new color
                        AxisViewModelBase viewModel = axis.Tag as AxisViewModelBase;
                        // Black is used when the axis has no view model or its view model uses the
                        // default colour.
                        Color color = Colors.Black;
                        if (viewModel != null && !viewModel.IsDefaultColor)
                        {
                            color = viewModel.CustomColor;
                        }

                        Brush newForegroundColor = LineChartHelper.GetLabelBrush(axis, color);
                        axis.LabelSettings.Foreground = newForegroundColor;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after layout through the dispatcher call above. It first refreshes the numeric flag
        /// on every Y axis backed by an IYAxisViewModel. It then recalculates the label extent of
        /// every straight numeric axis whose label settings exist and are not frozen.
        /// </summary>
        public static void UpdateAxisLabelSettingsExtent(XamDataChart chart)
        {
            foreach (Axis axis in chart.Axes)
            {
                if (axis is NumericYAxis numericYAxis && numericYAxis.Tag is IYAxisViewModel axisViewModel)
                {
                    CurveSeriesExtensions.SetIsNumericFlagOnYAxis(axisViewModel);
                }

                StraightNumericAxisBase numericAxis = axis as StraightNumericAxisBase;
                if (numericAxis?.LabelSettings == null)
                {
                    continue;
                }

                if (numericAxis.LabelSettings.IsFrozen)
                {
                    continue;
                }

                axis.LabelSettings.Extent = LineChartHelper.GetLineChartAxisExtent(numericAxis, axis.LabelSettings, axis.TitleSettings);
            }
        }

        /// <summary>
        /// Writes percentage values onto each item for whichever of colour-by-range and
        /// size-by-range is valid, and does nothing when neither is.
        /// </summary>
        internal static void SetRangeValues(IEnumerable<ScatterSeriesItem> items, DimensionsViewModel dimensions)
        {
            // We only apply it when the user chooses an attribute for By Range
            if (!dimensions.HasValidColorByRange && !dimensions.HasValidSizeByRange)
            {
                return;
            }

            foreach (ScatterSeriesItem item in items)
            {
                if (dimensions.HasValidColorByRange)
                {
                    item.ColorByRangeValue = GetLinearSize(dimensions.ColorByValueRange.MinValue, dimensions.ColorByValueRange.MaxValue, item.ColorByValue);
                }

                if (dimensions.HasValidSizeByRange)
                {
                    item.RadiusRangeValue = GetLinearSize(dimensions.SizeByValueRange.MinValue, dimensions.SizeByValueRange.MaxValue, item.RadiusValue);
                }
            }
        }

        /// <summary>
        /// Maps value onto 0 to 100 between min and max. Values at or below min, NaN and infinities
        /// give 0, and values at or above max give 100. For example, min 0, max 50 and value 25
        /// gives 50. When min equals max, every value hits one of the two early returns, so the
        /// division never sees a zero range.
        /// </summary>
        internal static double GetLinearSize(double min, double max, double value)
        {
            if (value <= min || double.IsNaN(value) || double.IsInfinity(value))
            {
                return 0;
            }

            if (value >= max)
            {
                return 100;
            }

            // Shifts all three values by -min when min is negative. For example, min -10, max 10
            // and value 0 become 0, 20 and 10, which gives 50.
            if (min < 0d)
            {
                max += Math.Abs(min);
                value += Math.Abs(min);
                min = 0d;
            }

            return (value - min) * 100 / (max - min);
        }
        #endregion Private static methods
    }
}
