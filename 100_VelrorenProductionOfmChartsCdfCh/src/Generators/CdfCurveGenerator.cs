/*
 * Rebuilds a chart's series and legend whenever an attached boolean flag on the chart is set to
 * true. The change callback finds the chart's first numeric X axis and calls four steps in a fixed
 * order. GenerateCurve builds one parent OfmLineSeries per active Y axis, with one child OfmSeries
 * per curve. GenerateLegend then reads those series to build a legend tree grouped by Y axis.
 * UpdateAxisLabelSettingsForeground recolors axis labels, and finally the flag is reset to false.
 * SetRangeValues and GetLinearSize turn color-by and size-by values into 0–100 percentages that
 * the series scales read.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries;
using Velroren.Production.Ofm.Charts.CdfChart.Models;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.CdfChart.Utilities;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using LegendDivider = Velroren.Production.Ofm.DockLegend.Controls.LegendDivider;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.CdfChart.Generators
{
    /// <summary>
    /// Holds no instance state; every member is static, and the type derives from DependencyObject
    /// so it can own the attached CurvesChangedFlag property.
    /// </summary>
    public class CdfCurveGenerator : DependencyObject
    {
        // Using a DependencyProperty as the backing store for CurvesChanged. This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CurvesChangedFlagProperty = DependencyProperty.RegisterAttached("CurvesChangedFlag", typeof(bool), typeof(CdfCurveGenerator), new PropertyMetadata(false, CurvesChangedCallback));

        /// <summary>
        /// The change callback fires only when the stored value actually changes, so setting true
        /// again while it is already true does nothing; the callback resets it to false so the next
        /// true triggers a rebuild.
        /// </summary>
        public static void SetCurvesChangedFlag(DependencyObject element, Boolean value)
        {
            element.SetValue(CurvesChangedFlagProperty, value);
        }

        internal static void CurvesChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // False values are ignored, including the reset to false made at the end of this same
            // callback, which re-enters it.
            if (!(Boolean)e.NewValue)
            {
                return;
            }

            // If the flag is attached to anything other than a XamDataChart, chart is null, xAxis
            // becomes null and the method returns without doing anything.
            XamDataChart chart = d as XamDataChart;
            NumericXAxis xAxis = chart?.Axes.FirstOrDefault(axis => axis is NumericXAxis) as NumericXAxis;

            //fix security scan warnings
            if (xAxis == null)
            {
                return;
            }

            // Order matters: the legend and the label colors are both read from the Series
            // collection that GenerateCurve has just rebuilt.
            GenerateCurve(chart, xAxis);
            GenerateLegend(chart);

            UpdateAxisLabelSettingsForeground(chart);
            // Re-arms the trigger; this nested call arrives with false and returns at the first
            // check.
            SetCurvesChangedFlag(d, false);
        }

        /// <summary>
        /// Gives the key for grouping legend items; any other series type yields null, and that
        /// null group is skipped later because it has no YAxisViewModel.
        /// </summary>
        private static NumericYAxis GetYAxis(Series series)
        {
            if (series is OfmLineSeries ofmLineSeries)
            {
                return ofmLineSeries.YAxis;
            }

            return (series as OfmSeries)?.YAxis;
        }

        private static CurveContainerViewModel GetContainerViewModel(OfmLineSeries series)
        {
            // Returns a container only when the axis has exactly one; with zero or several
            // containers the result is null and the aggregate curve is left unlinked.
            var containers = (series?.YAxis?.Tag as YAxisViewModel)?.CurveContainers.OfType<CurveContainerViewModel>().ToList();

            return containers != null && containers.Count == 1 ? containers.First() : null;
        }

        /// <summary>
        /// Aggregate line series give one legend item, titled by RenderChartType.Title. Other line
        /// series give one CdfLegendItemInfo per child curve series. The items are then grouped by
        /// Y axis into one LegendTitle per active axis.
        /// </summary>
        internal static void GenerateLegend(XamDataChart xmDataChart)
        {
            CdfChartViewModel theViewModel = xmDataChart?.DataContext as CdfChartViewModel;

            //fix security scan warnings
            if (theViewModel == null)
            {
                return;
            }

            List<LegendItemInfo> itemInfos = new List<LegendItemInfo>();

            foreach (Series s in xmDataChart.Series)
            {
                if (s is OfmLineSeries lineSeries)
                {
                    // For an aggregate series the curve view model is pointed at the axis's single
                    // container, so it takes the container's variable and parent.
                    if (lineSeries.ChartType.IsAggregateSeries())
                    {
                        var divider = GetContainerViewModel(lineSeries);
                        var curveVm = lineSeries.Tag as CurveViewModel;
                        if (curveVm != null && divider != null)
                        {
                            curveVm.ContainerVariable = divider.ContainerVariable;
                            curveVm.Parent = divider;
                        }

                        var itemInfo = new LegendItemInfo(lineSeries, theViewModel.LegendViewModel.VariableTitleType) { LegendNameOverride = lineSeries.RenderChartType.Title };
                        itemInfos.Add(itemInfo);
                        continue;
                    }

                    foreach (OfmSeries curveSeries in lineSeries.CurveSeries)
                    {
                        var cdfLegendItemInfo = new CdfLegendItemInfo(curveSeries, theViewModel.LegendViewModel.VariableTitleType)
                        {
                            StatisticVisibility = lineSeries.ChartType != OfmChartType.Cdf
                        }; //Need to display statistics other than Cdf ChartType.
                        itemInfos.Add(cdfLegendItemInfo);
                    }
                }
            }
            // GroupBy keeps keys in first-seen order and items within a group in source order, so
            // the legend follows series order.
            IEnumerable<IGrouping<NumericYAxis, LegendItemInfo>> groupByYAxes = itemInfos.GroupBy(x => GetYAxis(x.ParentSeries)).Select(x => x);

            //Add a header to legend
            LegendSubTitle legendSubTitleTemp = new LegendSubTitle(Guid.NewGuid().ToString(), Guid.NewGuid().ToString());
            // Active axes are numbered from 1 in legend order, and the number is written back into
            // each axis view model's Index.
            int count = 0;
            // The tree is cleared before rebuilding, so stale entries from a previous generation
            // never remain.
            theViewModel.LegendViewModel.LegendTree.Clear();
            foreach (IGrouping<NumericYAxis, LegendItemInfo> grp in groupByYAxes)
            {
                YAxisViewModel axisViewModel = grp.Key?.Tag as YAxisViewModel;
                if (axisViewModel == null || !axisViewModel.IsActive)
                {
                    continue;
                }

                count++;
                axisViewModel.Index = count;
                LegendTitle legendTitle = new LegendTitle(axisViewModel.Title.Text, axisViewModel.Model.Id);
                LegendItemInfo lastInfo = null;
                VariableNameType nameType = theViewModel.LegendViewModel?.VariableTitleType ?? VariableNameType.DisplayName;
                foreach (LegendItemInfo info in grp)
                {
                    // Only a change of variable name starts a new subtitle, so consecutive items
                    // with the same name share one. For names A, A, B, two subtitles are made: A
                    // holding two items and B holding one.
                    if (IsNewVariable(lastInfo, info))
                    {
                        // At this point legendSubTitleTemp still refers to the subtitle being
                        // closed. Only subtitles closed by a name change, on axes that are not
                        // Cdf, receive the dimension entries.
                        if (lastInfo != null && axisViewModel.ChartType != OfmChartType.Cdf.ToString())
                        {
                            AddDimensionLegendItems(lastInfo, theViewModel.AssociatedAnalysis, legendSubTitleTemp, theViewModel.LegendViewModel.VariableTitleType);
                        }
                        legendSubTitleTemp = new LegendSubTitle(info.VariableName, $"{info.VariableName}|{axisViewModel.Model.Id}");
                        legendTitle.AddItem(legendSubTitleTemp);
                        lastInfo = info;
                    }
                    legendSubTitleTemp.AddItem(info);
                }

                // Axis-wide dimension entries are taken from the DimensionsViewModel of the last
                // item in the group.
                legendTitle.AddItem(lastInfo.DimensionsViewModel.ColorByVariableLegendItems(theViewModel.AssociatedAnalysis, "ColorByVariable", nameType));

                // Size-by entries are added only when both ends of the range differ from
                // Double.MaxValue and Double.MinValue.
                if (lastInfo.DimensionsViewModel.SizeByValueRange != null &&
                    lastInfo.DimensionsViewModel.SizeByValueRange.MinValue.IsNotEqual(Double.MaxValue) &&
                    lastInfo.DimensionsViewModel.SizeByValueRange.MaxValue.IsNotEqual(Double.MinValue))
                {
                    legendTitle.AddItem(lastInfo.DimensionsViewModel.SizeByVariableLegendItems(theViewModel.AssociatedAnalysis, "SizeByVariable", nameType));
                }

                legendTitle.AddItem(lastInfo.DimensionsViewModel.ColorByEntityLegendItems("ColorByEntity"));
                legendTitle.AddItem(lastInfo.DimensionsViewModel.ShapeByEntityLegendItems("ShapeByEntity"));

                theViewModel.LegendViewModel.LegendTree.AddItem(legendTitle);
            }
            // Listeners are notified once, after the whole tree has been built.
            theViewModel.LegendViewModel.TriggerLegendTreeEvent();
        }

        /// <summary>
        /// Compares names with object.Equals. A null lastInfo counts as a new variable unless the
        /// incoming name is also null.
        /// </summary>
        private static Boolean IsNewVariable(LegendItemInfo lastInfo, LegendItemInfo info)
        {
            return !Equals(lastInfo?.VariableName, info.VariableName);
        }

        /// <summary>
        /// Adds one divider if either variable-based dimension is enabled. It then adds the enabled
        /// entries in a fixed order: color by variable, size by variable, color by entity, shape by
        /// entity.
        /// </summary>
        private static void AddDimensionLegendItems(LegendItemInfo info, Analysis analysis, LegendSubTitle variableTitle, VariableNameType nameType)
        {
            if (info.DimensionsViewModel == null)
            {
                return;
            }
            if (info.DimensionsViewModel.IsSizeByVariableEnabled || info.DimensionsViewModel.IsColorByVariableEnabled)
            {
                variableTitle.AddItem(new LegendDivider(1));
            }
            if (info.DimensionsViewModel.IsColorByVariableEnabled)
            {
                var colorVariable = new ColorByVariableModel(info.DimensionsViewModel, analysis, nameType);
                variableTitle.AddItem(colorVariable);
            }

            if (info.DimensionsViewModel.IsSizeByVariableEnabled)
            {
                var sizeVariable = new SizeByVariableModel(info.DimensionsViewModel, analysis, nameType);
                variableTitle.AddItem(sizeVariable);
            }

            if (info.DimensionsViewModel.IsColorByEntityEnabled)
            {
                var colorByEntity = new ColorByEntityModel(info.DimensionsViewModel, analysis);
                variableTitle.AddItem(colorByEntity);
            }

            if (info.DimensionsViewModel.IsShapeByEntityEnabled)
            {
                var shapeByEntity = new ShapeByEntity(info.DimensionsViewModel, analysis);
                variableTitle.AddItem(shapeByEntity);
            }
        }

        internal static void GenerateCurve(XamDataChart xmDataChart, NumericXAxis xAxis)
        {
            // This is the fallback marker size used by shape-by-entity when the curve's marker
            // size is 1 or less.
            const int defaultSize = 5;

            // Old line series are disposed before the collection is cleared, because once they are
            // removed from it they can no longer be reached here.
            foreach (Series item in xmDataChart.Series)
            {
                (item as OfmLineSeries)?.Dispose();
            }
            xmDataChart.Series.Clear();

            // Clearing the local values lets the X axis range be worked out again from the new
            // data.
            xAxis.ClearValue(NumericAxisBase.MinimumValueProperty);
            xAxis.ClearValue(NumericAxisBase.MaximumValueProperty);

            // The axis list is copied with ToList before the loop, so the loop does not depend on
            // the live Axes collection.
            foreach (NumericYAxis yAxis in xmDataChart.Axes.OfType<NumericYAxis>().ToList())
            {
                // This parent series is created for every axis, but it is added to the chart only
                // if the axis view model is active.
                var lineSeries = new OfmLineSeries(xAxis, yAxis)
                {
                    XAxis = xAxis,
                    YAxis = yAxis,
                    XMemberPath = nameof(ScatterSeriesItem.XValue),
                    YMemberPath = nameof(ScatterSeriesItem.YValue),
                    ValueMemberPath = nameof(ScatterSeriesItem.Value)
                };

                var yAxisViewModel = yAxis.Tag as YAxisViewModel;
                if (yAxisViewModel == null || !yAxisViewModel.IsActive)
                {
                    continue;
                }

                // When the axis has exactly one container, the axis-level curve view model takes
                // that container's variable.
                var containers = yAxisViewModel.CurveContainers.OfType<CurveContainerViewModel>().ToList();
                if (containers.Count == 1)
                {
                    yAxisViewModel.CurveViewModel.ContainerVariable.Update(containers.First().ContainerVariable);
                }

                foreach (var container in containers)
                {
                    var dims = container.DimensionsViewModel;
                    // If any curve is an area chart, the curves are added in descending YValueMax
                    // order. For example, curves peaking at 9, 3 and 6 are added in the order 9,
                    // 6, 3.
                    IEnumerable<CurveViewModel> curves = !container.Curves.Any(c => c.IsAreaChart)
                        ? container.Curves
                        : container.Curves.OrderByDescending(c => YValueMax(c.CurveItems));

                    foreach (var curve in curves)
                    {
                        //Set extra column for point type as ofmPointType
                        if (curve.IsDefaultPointType)
                        {
                            // A default point type comes from the container variable's series
                            // point type, and None is replaced by EmptyCircle so markers stay
                            // visible.
                            var seriesPointType = curve.ContainerVariable.SeriesPointType.ToOfmPointType();
                            curve.PointType = seriesPointType == OfmPointType.None ? OfmPointType.EmptyCircle.ToString() : seriesPointType.ToString();
                        }

                        //Set default point size if not specified
                        if (curve.IsDefaultMarkerSize)
                        {
                            // A default marker size becomes 4 with markers shown;
                            // MarkerDefaultOverride records that this value was set here.
                            curve.MarkerDefaultOverride = true;
                            curve.LineMarkerSize = 4;
                            curve.ShowMarker = true;
                        }
                        // Must run before the series binds the items, so that ColorByRangeValue
                        // and RadiusRangeValue already hold percentages.
                        SetRangeValues(curve.CurveItems, dims);

                        // Each curve gets its own child series, bound to the curve's items through
                        // the same member paths as the parent.
                        var curveSeries = new OfmSeries(lineSeries)
                        {
                            XAxis = xAxis,
                            YAxis = yAxis,
                            ItemsSource = curve.CurveItems,
                            XMemberPath = nameof(ScatterSeriesItem.XValue),
                            YMemberPath = nameof(ScatterSeriesItem.YValue),
                            ValueMemberPath = nameof(ScatterSeriesItem.Value),
                            ItemSelectedMemberPath = nameof(ScatterSeriesItem.IsSelected), // for points manipulation
                            ShowLabel = container.ShowLabels,
                            SpaceLabels = container.SpaceLabels,
                            LabelType = container.LabelType,
                            LabelLocation = container.LabelLocation
                        };

                        // FindResource throws if the key is not found, and the as cast gives null
                        // if the resource is not a Style.
                        var style = xmDataChart.FindResource("OfmSeriesStyle") as Style;
                        curveSeries.Style = style;

                        // FillMemberPath and ShapeMemberPath are for setting the color and shape based on universal range.
                        curveSeries.FillMemberPath = null;
                        // Fill and shape paths are reset on both series first. The dimension
                        // blocks below then set them again, and later blocks win: color by entity
                        // overwrites a fill path set by color by range.
                        lineSeries.FillMemberPath = null;

                        curveSeries.ShapeMemberPath = null;
                        lineSeries.ShapeMemberPath = null;

                        // Cdf axes draw markers without a border; all other chart types get a
                        // black border.
                        curveSeries.MarkerBorderBrush = yAxisViewModel.ChartType == OfmChartType.Cdf.ToString() ? null : Brushes.Black;

                        // set size, if the entity's range is valid.
                        if (dims.HasValidSizeByRange)
                        {
                            // A NaN marker size lets the per-point radius path drive the size
                            // instead of a single fixed size.
                            curve.MarkerSize = double.NaN; // this syncs from range values! see in OfmSerie.cs!
                            curve.LockDefaultSize = true; // when lock default size, the marker size will not Sync from slider nor manual input 
                            if (curve.PointType == OfmPointType.None.ToString())
                            {
                                curve.PointType = OfmPointType.EmptyCircle.ToString();
                            }

                            curveSeries.ShowMarker = true;
                            curveSeries.RadiusMemberPath = nameof(ScatterSeriesItem.RadiusRangeValue);
                            lineSeries.RadiusMemberPath = nameof(ScatterSeriesItem.RadiusRangeValue);
                            curveSeries.FillScale = dims.ColorScale;
                            // RadiusRangeValue holds a 0–100 percentage from SetRangeValues, and
                            // this scale maps the data range onto dims.MinSize to dims.MaxSize.
                            curveSeries.RadiusScale = new SizeScale { IsLogarithmic = false, MaximumValue = dims.MaxSize, MinimumValue = dims.MinSize };
                            lineSeries.RadiusScale = new SizeScale { IsLogarithmic = false, MaximumValue = dims.MaxSize, MinimumValue = dims.MinSize };
                        }

                        // set color, if the entity's range is valid.
                        if (dims.HasValidColorByRange)
                        {
                            // Locking the default color marks the curve as colored by its range
                            // values.
                            curve.LockDefaultColor = true;
                            if (curve.PointType == OfmPointType.None.ToString())
                            {
                                curve.PointType = OfmPointType.EmptyCircle.ToString();
                            }

                            curveSeries.FillMemberPath = nameof(ScatterSeriesItem.ColorByRangeValue);
                            lineSeries.FillMemberPath = nameof(ScatterSeriesItem.ColorByRangeValue);
                            curveSeries.ShowMarker = true;
                            curve.IsColoredByRange = true;
                            curve.DefaultMarkerColor = new SolidColorBrush(dims.ColorByVariable.SeriesLineColor);
                            // The shared color scale takes the color-by variable's line color, so
                            // the same scale is assigned to both child and parent series.
                            dims.ColorScale.VariableColor = dims.ColorByVariable.SeriesLineColor.ToOfmColor();
                            curveSeries.FillScale = dims.ColorScale;
                            lineSeries.FillScale = dims.ColorScale;
                        }

                        // Only items with no brush get the curve's dimension color; brushes that
                        // are already set are kept.
                        if (dims.IsColorByEntityEnabled)
                        {
                            curve.LockDefaultColor = true;
                            curveSeries.ShowMarker = true;
                            curve.DefaultMarkerColor = curve.DimensionMarkerColor;
                            curve.DefaultColor = curve.DimensionColor;
                            foreach (ScatterSeriesItem item in curve.CurveItems)
                            {
                                //Setting the pointbrush
                                if (item.PointBrush == null)
                                {
                                    item.PointBrush = curve.DimensionColor;
                                }
                            }
                            curveSeries.FillMemberPath = nameof(ScatterSeriesItem.PointBrush);
                            lineSeries.FillMemberPath = nameof(ScatterSeriesItem.PointBrush);
                        }

                        if (dims.IsShapeByEntityEnabled)
                        {
                            curve.LockDefaultShape = true;
                            if (curve.PointType == OfmPointType.None.ToString())
                            {
                                curve.PointType = OfmPointType.EmptyCircle.ToString();
                            }

                            // Marker sizes of 1 or less are raised to defaultSize, so shapes stay
                            // visible.
                            if (curve.MarkerSize <= 1)
                            {
                                curve.MarkerSize = defaultSize;
                            }

                            // Parsing ignores case; if it fails, type is left at
                            // default(MarkerType).
                            Enum.TryParse<MarkerType>(curve.DimensionPointType, true, out MarkerType type);
                            curveSeries.ShowMarker = true;
                            curveSeries.MarkerType = type;
                            curveSeries.ShapeMemberPath = nameof(ScatterSeriesItem.PointShape);
                            lineSeries.ShapeMemberPath = nameof(ScatterSeriesItem.PointShape);
                        }

                        // Links the child series back to its curve view model.
                        curveSeries.Tag = curve;

                        lineSeries.CurveSeries.Add(curveSeries);

                    }
                }

                // The line series is added even when the axis has no containers, in which case it
                // has no child series.
                xmDataChart.Series.Add(lineSeries);
            }
        }

        /// <summary>
        /// Returns the larger of the highest non-NaN Y value and the mean, with the maximum
        /// starting at 0. For 2, 8, NaN and 5 the maximum is 8 and the mean is 5, so the result is
        /// 8. All-negative, all-NaN or empty input gives 0.
        /// </summary>
        private static Double YValueMax(IEnumerable<ScatterSeriesItem> items)
        {
            Double max = 0;
            Double sum = 0;
            Int32 cnt = 0;
            foreach (var item in items)
            {
                if (Double.IsNaN(item.YValue))
                {
                    continue;
                }

                if (item.YValue > max)
                {
                    max = item.YValue;
                }
                sum += item.YValue;
                cnt++;
            }
            return cnt > 0 ? Math.Max(max, sum / cnt) : max;
        }

        internal static void UpdateAxisLabelSettingsForeground(XamDataChart chart)
        {
            // Each child series whose Y axis is used by only one series in its parent gets axis
            // labels in the axis's custom color, or black if the axis uses its default color.
            foreach (OfmLineSeries lineSeries in chart.Series.OfType<OfmLineSeries>())
            {
                foreach (OfmSeries series in lineSeries.CurveSeries)
                {
                    if (series == null)
                    {
                        continue;
                    }
                    var yAxis = series.YAxis;
                    // Axes shared by several child series of the same line series are left with
                    // their current label color.
                    if (lineSeries.CurveSeries.Count(s => Equals(s.YAxis, yAxis)) != 1)
                    {
                        continue;
                    }
                    // This is a return, not a continue, so a null or frozen LabelSettings stops
                    // the processing of every remaining series and line series.
                    if (yAxis.LabelSettings == null || yAxis.LabelSettings.IsFrozen)
                    {
                        return;
                    }
                    var curveVm = yAxis.Tag as AxisViewModelBase;
                    Color color = Colors.Black;
                    if (curveVm != null && !curveVm.IsDefaultColor)
                    {
                        color = curveVm.CustomColor;
                    }
                    // The final brush comes from CdfChartHelper.GetLabelBrush, based on the axis
                    // and the chosen color.
                    var brush = CdfChartHelper.GetLabelBrush(yAxis, color);
                    yAxis.LabelSettings.Foreground = brush;
                }
            }
        }

        internal static void SetRangeValues(IEnumerable<ScatterSeriesItem> items, DimensionsViewModel dimensions)
        {
            // Returns without touching the items when neither range is valid; otherwise each valid
            // dimension writes a 0–100 percentage into every item.
            if (!dimensions.HasValidColorByRange && !dimensions.HasValidSizeByRange)
            {
                return;
            }
            foreach (var item in items)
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

        // return percentage position in the value range. 
        internal static double GetLinearSize(double min, double max, double value)
        {
            // NaN, infinity, anything at or below min gives 0, and anything at or above max gives
            // 100, so the division below is reached only when min < value < max, which means max >
            // min. For min 10, max 30 and value 25 the result is (25−10)×100/20 = 75.
            if (value <= min || double.IsNaN(value) || double.IsInfinity(value))
            {
                return 0;
            }

            if (value >= max)
            {
                return 100;
            }

            // A negative min shifts all three values up by |min|. For min −10, max 30 and value 10
            // this gives min 0, max 40, value 20, and the result is 50.
            if (min < 0)
            {
                max += Math.Abs(min);
                value += Math.Abs(min);
                min = 0;
            }
            return (value - min) * 100 / (max - min);
        }

        /// <summary>
        /// Interpolates linearly between smallSize and largeSize, clamping at both ends. For min 0,
        /// max 100, smallSize 2, largeSize 12 and value 25 the result is 2 + 10/100×25 = 4.5.
        /// </summary>
        internal static Double GetLinearSize(double min, double max, double smallSize, double largeSize, double value)
        {
            if (value <= min || double.IsNaN(value) || double.IsInfinity(value))
            {
                return smallSize;
            }

            if (value >= max)
            {
                return largeSize;
            }
            return smallSize + (largeSize - smallSize) / (max - min) * (value - min);
        }
    }
}
