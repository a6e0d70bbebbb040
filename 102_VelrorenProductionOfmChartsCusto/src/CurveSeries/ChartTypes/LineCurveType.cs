/*
 * Implements the line curve type, working in stages. Initialize collects each visible curve's
 * values into SeriesDataDictionary and fits the default axis ranges to the plottable ones.
 * BuildSeriesCollection then turns a curve's values into pixel data through GetPixelData,
 * producing polylines, hit items and a per-column pixel lookup. RenderVisuals draws lines, markers
 * or points and value labels from that data. Hit testing either decodes the container bitmap's
 * ItemIndexes (GetItem) or searches a curve's pixel lookup and item pixel positions (the other
 * mouse methods). Each stage reads state the one before it stored on this object or on the series,
 * so Initialize must run before BuildSeriesCollection, and that must run before rendering or hit
 * testing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    /// <summary>
    /// Line flavour of CurveType. It keeps state between calls: the container from the latest
    /// Initialize, SeriesDataDictionary keyed by curve Id, and MinXPixel/MaxXPixel, which are set
    /// during pixel conversion.
    /// </summary>
    public class LineCurveType : CurveType, ICurveType
    {

        #region Private Constants

        /// <summary>
        /// Gap in pixels between the top of a marker and the bottom of its value label.
        /// AddMarkerLabels adds it to the label's lift.
        /// </summary>
        private const int LabelVerticalPadding = 3;
        /// <summary>
        /// Extra width in pixels added to each measured label, so the rectangles used for centring
        /// and overlap tests are a little wider than the text.
        /// </summary>
        private const int LabelHorizontalPadding = 5;

        #endregion Private Constants

        #region Public Methods

        /// <summary>
        /// Container passed to the latest Initialize call. AddMarkerLabels uses it to reach the
        /// viewer's containers and to record label rectangles, so SpaceLabels relies on Initialize
        /// having run.
        /// </summary>
        private CurveContainerSeries CurveContainerSeries { get; set; }
        /// <summary>
        /// Fixed capability flags: a line curve is not stacked, not drawn at full opacity and not
        /// aggregated.
        /// </summary>
        public bool IsStackedSeries => false;

        public bool IsFullOpacity => false;

        public string Title => "Line";

        public bool IsAggregateSeries => false;

        /// <summary>
        /// True when SeriesDataDictionary holds at least one curve entry. Initialize adds one entry
        /// per visible curve that has values.
        /// </summary>
        public bool HasData { get { return SeriesDataDictionary != null && SeriesDataDictionary.Count > 0; } }

        /// <summary>
        /// Stores the container and sets ChartDataChanged, then rebuilds SeriesDataDictionary from
        /// the visible curves. While the left mouse button is up, it also sets default axis ranges
        /// from the min and max of the accepted values. A missing axis view model ends the call
        /// before the dictionary is replaced, so the previous dictionary stays.
        /// </summary>
        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            ChartDataChanged = true;
            CurveContainerSeries = ofmLineSeries;
            // Bounds start at the opposite extremes so the first accepted value replaces both min
            // and max. If no value is accepted they stay there, and the check after the loop ends
            // the method.
            double xPixelMin = double.MaxValue;
            double xPixelMax = double.MinValue;
            double yPixelMin = double.MaxValue;
            double yPixelMax = double.MinValue;
            // The axis view models are stored on the axes' Tag. A null container makes xAxis null
            // and ends the call here.
            XAxisViewModel xAxis = ((NumericXAxis)ofmLineSeries?.XAxis)?.Tag as XAxisViewModel;

            if (xAxis == null)
            {
                return;
            }

            IYAxisViewModel yAxis = ((FrameworkElement) ofmLineSeries.YAxis)?.Tag as IYAxisViewModel;

            if (yAxis == null)
            {
                return;
            }

            // On a logarithmic Y axis, values at or below zero are kept out of the bounds, since
            // they have no position on a log scale.
            bool isLyogarithmicScale = yAxis.AxisScale.ScaleType == "Logarithmic";
            SeriesDataDictionary = new Dictionary<string, List<ChartPointList>>();

            // Curves with no values, no view model or a hidden curve get no dictionary entry, so
            // BuildSeriesCollection later finds nothing stored for them.
            foreach (var item in ofmLineSeries.CurveSeries)
            {
                if (item.ChartValues.Count == 0)
                {
                    continue;
                }

                var vm = item.GetViewModel();

                if (vm == null || !vm.IsCurveVisible)
                {
                    continue;
                }

                var chartDataList = new List<ChartPointList>();
                // Points the value list back at its curve. BuildSeriesCollection later passes
                // list.Series, cast to CurveSeries, to GetPixelData.
                item.ChartValues.Series = item;

                foreach (ICurveSeriesItem curveSeriesItem in item.ChartValues)
                {
                    if (curveSeriesItem == null)
                    {
                        continue;
                    }

                    // Start and end values are reset to the Y value for every non-null item before
                    // NaN or nonpositive log values are skipped. GetPixelData plots EndValue, so
                    // each item is plotted at its own Y.
                    curveSeriesItem.StartValue = curveSeriesItem.YValue;
                    curveSeriesItem.EndValue = curveSeriesItem.YValue;

                    if (double.IsNaN(curveSeriesItem.YValue))
                    {
                        continue;
                    }

                    if (isLyogarithmicScale && curveSeriesItem.YValue <= 0)
                    {
                        continue;
                    }

                    // The bounds track data values (XValue and YValue), and these become the
                    // default axis ranges below.
                    if (curveSeriesItem.XValue > xPixelMax)
                    {
                        xPixelMax = curveSeriesItem.XValue;
                    }

                    if (curveSeriesItem.XValue < xPixelMin)
                    {
                        xPixelMin = curveSeriesItem.XValue;
                    }

                    if (curveSeriesItem.YValue > yPixelMax)
                    {
                        yPixelMax = curveSeriesItem.YValue;
                    }

                    if (curveSeriesItem.YValue < yPixelMin)
                    {
                        yPixelMin = curveSeriesItem.YValue;
                    }
                }

                // The whole ChartValues list is stored, skipped items included; the filtering
                // above only affects the bounds. A second curve with the same Id would make
                // Dictionary.Add throw.
                chartDataList.Add(item.ChartValues);
                SeriesDataDictionary.Add(item.Id, chartDataList);
            }

            // Both bounds still at their seed values means no item was accepted (for example,
            // every value was NaN), so the axis ranges are left as they are.
            if (MathUtility.IsEqual(xPixelMin, double.MaxValue) || MathUtility.IsEqual(xPixelMax, double.MinValue))
            {
                return;
            }

            // Do not attach to series change, when mouse is down -> zoom may change plot area!!!
            if (Mouse.LeftButton == MouseButtonState.Released)
            {
                // The Y range is always set from the data here. The X range is skipped when
                // IsMultiChart is set.
                SetDefaultYAxisScale(yAxis, new RangeDouble(yPixelMin, yPixelMax));

                var viewer = ofmLineSeries.SeriesViewer as XamDataChart;

                if (viewer != null)
                {
                    if (!ofmLineSeries.IsMultiChart)
                    {
                        SetDefaultXAxisScale(xAxis, new RangeDouble(xPixelMin, xPixelMax));
                    }

                    // After the scales change, the view models of all numeric Y axes on the viewer
                    // go to FindCommonScaleGridlines, with LockZeroMin passed through. An axis
                    // whose Tag is not an IYAxisViewModel becomes a null entry in that list.
                    viewer.Axes
                        .OfType<NumericYAxis>()
                        .Select(x => x.Tag as IYAxisViewModel)
                        .ToList()
                        .ToList()
                        .FindCommonScaleGridlines(ofmLineSeries.LockZeroMin);
                }
            }
        }

        /// <summary>
        /// Initialize sets this to true; this class never resets it.
        /// </summary>
        public bool ChartDataChanged { get; set; }

        /// <summary>
        /// Clears the container's own legend badge template, then has each child curve show its
        /// name and add its own badge, so the curves supply the badges instead of the container.
        /// </summary>
        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            ofmLineSeries.LegendItemBadgeTemplate = null;

            if (ofmLineSeries.CurveSeries == null)
            {
                return;
            }

            foreach (var item in ofmLineSeries.CurveSeries)
            {
                var viewModel = item.GetViewModel();

                if (viewModel != null)
                {
                    viewModel.ShowCurveName = true;
                }

                item.AddLegendBadge();
            }
        }

        /// <summary>
        /// Bitmap hit test. It maps the mouse pixel to a row-major index into ItemIndexes, lets
        /// TryGetIndex probe neighbouring pixels, and decodes the entry into a curve and one of its
        /// items. It returns null when the bitmap is missing, when its index array size differs
        /// from width times height, or when nothing is found.
        /// </summary>
        public Tuple<CurveSeries, ICurveSeriesItem> GetItem(CurveContainerSeries series, Point mousePoint)
        {
            var bitmap = series.Bitmap;

            if (bitmap == null || bitmap.ItemIndexes == null || series.SeriesViewer == null || series.ChartValues == null)
            {
                return null;
            }

            if (bitmap.ItemIndexes.Length != bitmap.ImageWidth * bitmap.ImageHeight)
            {
                return null;
            }

            // The casts truncate toward zero, so a mouse X of 12.7 reads pixel column 12.
            int mouseArrayIndex = TryGetIndex(bitmap, (int)mousePoint.X, (int)mousePoint.Y);

            // TryGetIndex returns 0 when no probed pixel holds an item, so an index of 0 is
            // treated as a miss here.
            if (mouseArrayIndex <= 0 || mouseArrayIndex > bitmap.ItemIndexes.Length - 1)
            {
                return null;
            }

            int encoded = bitmap.ItemIndexes[mouseArrayIndex];

            if (encoded != 0)
            {
                // The upper 16 bits hold the series index and the lower 16 the item index, each
                // read as a signed short. For example, encoded 0x00030005 decodes to seriesIndex 3
                // and itemIndex 5.
                var itemIndex = (short)(encoded & 0xFFFF);
                var seriesIndex = (short)((encoded >> 16) & 0xFFFF);
                var curveSeries = series.CurveSeries[seriesIndex];

                // An item index outside the curve's current values gives null.
                if (itemIndex >= 0 && itemIndex < curveSeries.ChartValues.Count)
                {
                    return new Tuple<CurveSeries, ICurveSeriesItem>(curveSeries, curveSeries.ChartValues[itemIndex]);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the item under the cursor. A container series goes to the bitmap path in GetItem
        /// and reports the owning curve through curveSeries. A single curve searches its
        /// PixelLookup column at the cursor X and returns the first item whose Rect contains the
        /// cursor. Any other series type yields null with curveSeries null.
        /// </summary>
        public object GetItemFromPoint(Series series, Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries)
        {
            curveSeries = series as CurveSeries;

            if (curveSeries == null)
            {
                var containerSeries = series as CurveContainerSeries;

                if (containerSeries != null)
                {
                    var tuple = GetItem(containerSeries, cursorPoint);
                    var curveSeriesItem = tuple?.Item2;

                    if (curveSeriesItem != null)
                    {
                        curveSeries = tuple.Item1;

                        return curveSeriesItem;
                    }
                }

                return null;
            }

            // Mirrors the cursor on each inverted axis about that axis's scaled maximum, so it is
            // compared in the same coordinates as item rectangles. For example, with a scaled Y
            // max of 400, a cursor Y of 100 becomes 300.
            if (((NumericYAxis)curveSeries.YAxis).IsInverted || ((NumericXAxis)curveSeries.XAxis).IsInverted)
            {
                var scalerParamsY = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport, ((NumericYAxis)curveSeries.YAxis).IsInverted);
                var scalerParamsX = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport, ((NumericXAxis)curveSeries.XAxis).IsInverted);

                // Prevent from flipping twice
                var scaledYMax = curveSeries.YAxis.GetScaledValue(curveSeries.YAxis.MaximumValue, scalerParamsY);
                var scaledXMax = curveSeries.XAxis.GetScaledValue(curveSeries.XAxis.MaximumValue, scalerParamsX);

                if (((NumericYAxis)curveSeries.YAxis).IsInverted && ((NumericXAxis)curveSeries.XAxis).IsInverted)
                {
                    cursorPoint = new Point(scaledXMax - cursorPoint.X, scaledYMax - cursorPoint.Y);
                }
                else if (((NumericYAxis)curveSeries.YAxis).IsInverted)
                {
                    cursorPoint = new Point(cursorPoint.X, scaledYMax - cursorPoint.Y);
                }
                else
                {
                    cursorPoint = new Point(scaledXMax - cursorPoint.X, cursorPoint.Y);
                }
            }

            if (curveSeries.PixelLookup != null)
            {
                // PixelLookup is indexed by the truncated cursor X. Each entry lists
                // BubbleCollection indexes that GetPixelLookup placed in that column.
                foreach (var itemIndex in curveSeries.PixelLookup[(int)cursorPoint.X])
                {
                    var item = curveSeries.SeriesCollection.BubbleCollection[itemIndex];

                    if (item.Rect.Contains(cursorPoint))
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a data-space point for the cursor. With no items, it converts the cursor pixel
        /// back through both axes. Otherwise it returns the X and Y values of the item whose pixel
        /// Y is nearest the cursor, ignoring X distance. A null curve, a missing viewer or a
        /// missing SeriesCollection gives (0,0).
        /// </summary>
        public Point GetValueUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var curveSeries = series as CurveSeries;

            if (curveSeries == null)
            {
                return new Point();
            }

            if (series.SeriesViewer == null)
            {
                return new Point();
            }

            var scalerParamsX = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport, curveSeries.XAxis.IsInverted);
            var scalerParamsY = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport, curveSeries.YAxis.IsInverted);

            if (curveSeries.YAxis.IsInverted)
            {
                // Prevent from flipping twice
                var scaledYMax = curveSeries.YAxis.GetScaledValue(curveSeries.YAxis.MaximumValue, scalerParamsY);
                position = new Point(position.X, scaledYMax - position.Y);
            }

            if (curveSeries.SeriesCollection == null)
            {
                return new Point();
            }

            if (curveSeries.SeriesCollection.BubbleCollection.Count == 0)
            {
                double xAfterScale = curveSeries.XAxis.GetUnscaledValue(position.X, scalerParamsX);
                double yAfterScale = curveSeries.YAxis.GetUnscaledValue(position.Y, scalerParamsY);

                return new Point(xAfterScale, yAfterScale);
            }

            // Seeded with a NaN item, so if every YPixel is NaN (a NaN distance never beats
            // MaxValue), the result is (NaN, NaN).
            ICurveSeriesItem closestItem = new ScatterSeriesItem { XValue = double.NaN, YValue = double.NaN };
            double closestDistance = double.MaxValue;
            double yCoord = position.Y;

            foreach (var item in curveSeries.SeriesCollection.BubbleCollection)
            {
                double distance = Math.Abs(item.YPixel - yCoord);

                if (distance < closestDistance)
                {
                    closestItem = item;
                    closestDistance = distance;
                }
            }

            return new Point(closestItem.XValue, closestItem.YValue);
        }

        /// <summary>
        /// Returns the candidate nearest the cursor in Y. Candidates are the items listed in the
        /// cursor's pixel column; a curve with exactly one item uses that item as its only
        /// candidate, whatever the cursor X.
        /// </summary>
        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var curveSeries = series as CurveSeries;

            if (curveSeries == null)
            {
                return null;
            }

            var closestSeries = new List<ICurveSeriesItem>();

            if (series.SeriesViewer == null)
            {
                return null;
            }

            var scalerParamsY = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport, curveSeries.YAxis.IsInverted);

            if (curveSeries.YAxis.IsInverted)
            {
                // Prevent from flipping twice
                var scaledYMax = curveSeries.YAxis.GetScaledValue(curveSeries.YAxis.MaximumValue, scalerParamsY);
                position = new Point(position.X, scaledYMax - position.Y);
            }

            if (curveSeries.SeriesCollection == null)
            {
                return null;
            }

            // The single item skips the NaN filter below. If its YPixel is NaN, its distance never
            // beats MaxValue and null is returned.
            if (curveSeries.SeriesCollection.BubbleCollection.Count == 1)
            {
                // If we only have one item, return it.
                closestSeries.Add(curveSeries.SeriesCollection.BubbleCollection[0]);
            }

            if (curveSeries.SeriesCollection.BubbleCollection.Count > 1 && curveSeries.PixelLookup != null)
            {
                // Only items listed for the cursor's pixel column are considered, so an item one
                // column away is not found here.
                foreach (var idx in curveSeries.PixelLookup[(int)position.X])
                {
                    var item = curveSeries.SeriesCollection.BubbleCollection[idx];

                    // Filter out points with YValue NaN to not display them in tooltip.
                    if (!double.IsNaN(item.YValue))
                    {
                        closestSeries.Add(item);
                    }
                }
            }

            if (closestSeries.Count == 0)
            {
                return null;
            }

            ICurveSeriesItem closestItem = null;
            double closestDistance = double.MaxValue;
            double yCoord = position.Y;

            // Example: a cursor Y of 120 with candidates at YPixel 100 and 130 picks the one at
            // 130 (distance 10 against 20). On a tie, the earlier candidate stays.
            foreach (var item in closestSeries)
            {
                double distance = Math.Abs(item.YPixel - yCoord);

                if (distance < closestDistance)
                {
                    closestItem = item;
                    closestDistance = distance;
                }
            }

            return closestItem;
        }

        /// <summary>
        /// Returns the smallest Manhattan distance in pixels from the cursor to any item of the
        /// curve. It returns the 9999999999 seed instead when the series is not a curve or has no
        /// viewer, Y axis, SeriesCollection or items.
        /// </summary>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            double minDistance = 9999999999;

            var curveSeries = series as CurveSeries;

            if (curveSeries == null)
            {
                return minDistance;
            }

            if (curveSeries.SeriesViewer == null || curveSeries.YAxis == null)
            {
                return minDistance;
            }

            if (curveSeries.YAxis.IsInverted)
            {
                var scalerParamsY = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport, curveSeries.YAxis.IsInverted);

                double yMax = curveSeries.YAxis.GetScaledValue(curveSeries.YAxis.MaximumValue, scalerParamsY);
                position = new Point(position.X, yMax - position.Y);
            }

            if (curveSeries.SeriesCollection == null)
            {
                return minDistance;
            }

            if (curveSeries.SeriesCollection.BubbleCollection.Count == 0)
            {
                return minDistance;
            }

            // For area charts, an item counts only when the cursor Y is at least its YPixel. With
            // pixel Y growing downward, this means the cursor is at or below the point.
            if (curveSeries.IsAreaChart)
            {
                // Min distance only applicable to points below area
                foreach (var item in curveSeries.SeriesCollection.BubbleCollection)
                {
                    if (position.Y < item.YPixel)
                    {
                        continue;
                    }

                    // Example: an item at (50, 80) and a cursor at (53, 76) give 3 + 4 = 7.
                    double distance = Math.Abs(item.XPixel - position.X) + Math.Abs(item.YPixel - position.Y);

                    if (distance < minDistance)
                    {
                        minDistance = distance;
                    }
                }
            }
            else
            {
                foreach (var item in curveSeries.SeriesCollection.BubbleCollection)
                {
                    double distance = Math.Abs(item.XPixel - position.X) + Math.Abs(item.YPixel - position.Y);

                    if (distance < minDistance)
                    {
                        minDistance = distance;
                    }
                }
            }

            return minDistance;
        }

        /// <summary>
        /// Converts one curve's stored values to pixel data. If nothing is stored under the curve's
        /// Id, InitializeItemsSource is called and the lookup is retried once. A still-missing or
        /// empty entry returns without touching the curve.
        /// </summary>
        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged)
        {
            if (SeriesDataDictionary == null)
            {
                return;
            }

            SeriesDataDictionary.TryGetValue(series.Id, out List<ChartPointList> chartData);

            if (chartData == null)
            {
                series.InitializeItemsSource();
                SeriesDataDictionary.TryGetValue(series.Id, out chartData);
            }

            if (chartData == null)
            {
                return;
            }

            if (chartData.Count == 0)
            {
                return;
            }

            // These must be set before GetPixelData, which returns the old RenderData unchanged
            // when SeriesViewer is null. The hit-test methods also build ScalerParams from the
            // viewer and ParentViewport.
            series.SeriesViewer = ofmLineSeries.SeriesViewer;
            series.ParentCanvas = ofmLineSeries.RootCanvas;
            series.ParentViewport = ofmLineSeries.GetViewport();

            // Each nonempty list replaces SeriesCollection, so with several lists the last
            // nonempty one wins. Initialize stores one list per curve.
            foreach (ChartPointList list in chartData)
            {
                if (list.Count == 0)
                {
                    // No items in this series to plot so we can skip this one.
                    continue;
                }

                series.SeriesCollection = GetPixelData((CurveSeries)list.Series, ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams);
            }
        }

        /// <summary>
        /// Draws one curve from its SeriesCollection; hidden curves draw nothing. When there is
        /// data, the line is always drawn. Markers are drawn when ShowMarker with a marker type or
        /// a size, color or shape mapping is on and isLarge is false; with those options on and
        /// isLarge true, no markers are drawn. With them off, AddPoints draws the points instead.
        /// Labels follow when ShowLabel is set.
        /// </summary>
        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge)
        {
            var viewModel = series.GetViewModel();

            if (viewModel == null || !viewModel.IsCurveVisible)
            {
                return;
            }

            // Counts render passes on the curve. Every call for a visible curve increments it,
            // even when there is no data.
            series.RenderSeriesCount++;
            SeriesCollection data = series.SeriesCollection;
            // A selected curve with interaction active draws 2 pixels thicker; for example, 1.5
            // becomes 3.5.
            double currentLineThickness = (series.IsCurrentSelected && series.IsInteractionActivated) ? series.LineThickness + 2 : series.LineThickness;
            var lineStyle = new LineStyle();

            lineStyle.LineColor = GetLineBrush(series, highlightChanged);
            lineStyle.LineWidth = currentLineThickness;

            if (series.LineType != null)
            {
                lineStyle.LineType = series.LineType;
            }

            // Falls back to red when GetLineBrush gives no brush.
            if (lineStyle.LineColor == null)
            {
                lineStyle.LineColor = new SolidColorBrush(Colors.Red);
            }

            if (data != null)
            {
                if (data.PointCollections.Count > 0 || data.BubbleCollection.Count > 0)
                {
                    // Line always has to be rendered
                    AddLineVisuals(series, data.PointCollections, lineStyle, dc);

                    if ((series.ShowMarker && series.MarkerType != MarkerType.None) || series.IsSizeBy || series.IsColorBy || series.IsShapeBy)
                    {
                        if (!isLarge)
                        {
                            AddMarkerVisuals(series, data.BubbleCollection, dc, highlightChanged);
                        }
                    }
                    else
                    {
                        AddPoints(series, data.BubbleCollection, data.PointCollections, dc, highlightChanged);
                    }

                    if (series.ShowLabel)
                    {
                        AddMarkerLabels(series, data.BubbleCollection, dc);
                    }
                }
            }
        }

        /// <summary>
        /// Bitmap marker drawing for the curve at curveIndex in the container. Hidden curves,
        /// curves without items, and curves with no marker type and no size, color or shape mapping
        /// are skipped. Otherwise CurveBitmap.DrawShapes draws the items, receiving curveIndex and
        /// whether shape mapping is on.
        /// </summary>
        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType)
        {
            CurveSeries curveSeries = ofmLineSeries.CurveSeries[curveIndex];

            var viewModel = curveSeries.GetViewModel();

            if (viewModel == null || !viewModel.IsCurveVisible)
            {
                return;
            }

            SeriesCollection data = curveSeries.SeriesCollection;

            if (data == null || data.BubbleCollection.Count <= 0)
            {
                return;
            }

            if (curveSeries.MarkerType == MarkerType.None && !curveSeries.IsSizeBy && !curveSeries.IsColorBy && !curveSeries.IsShapeBy)
            {
                return;
            }

            CurveBitmap.DrawShapes(bitmap, curveSeries, curveIndex, data.BubbleCollection, curveSeries.IsShapeBy);
        }

        #endregion Public Methods

        /// <summary>
        /// Builds the curve's RenderData from its values. Each item with a plottable, nonnegative X
        /// pixel gets XPixel, YPixel and a hit Rect and goes into BubbleCollection. Unbroken runs
        /// become polylines in PointCollections, split wherever an X or end value cannot be
        /// plotted. It also updates MinXPixel/MaxXPixel and the curve's PixelLookup. Without a
        /// viewer it returns the previous RenderData untouched.
        /// </summary>
        private SeriesCollection GetPixelData(CurveSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams)
        {
            if (series.SeriesViewer == null)
            {
                return series.ChartValues.RenderData;
            }

            // IsBuilt starts true and is cleared if any scaled coordinate comes out infinite.
            series.ChartValues.IsBuilt = true;
            series.ChartValues.RenderData = new SeriesCollection();
            bool xAxisLogarithmicScale = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            bool yAxisLogarithmicScale = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // Define as max and min int values so that we can know if there were points to create the stacked area range later on.
            MinXPixel = int.MaxValue;
            MaxXPixel = int.MinValue;
            // Points of the current unbroken run. At a gap,
            // SavePointCollectionAndCreateNewPointCollection hands it to RenderData and returns a
            // fresh collection.
            PointCollection activeCollection = new PointCollection();

            foreach (ICurveSeriesItem item in series.ChartValues)
            {
                // An unplottable X ends the current run. The item gets no pixel data in this pass
                // and is not added to BubbleCollection.
                if (!item.XValue.IsPlottableValue(xAxisLogarithmicScale))
                {
                    activeCollection = SavePointCollectionAndCreateNewPointCollection(activeCollection, series.ChartValues.RenderData);

                    continue;
                }

                double valueInPixel1 = xAxis.GetScaledValue(item.XValue, scalerParams);

                // Negative X pixels are skipped without ending the run, so the polyline connects
                // the points on either side. These items are also left out of BubbleCollection.
                if (valueInPixel1 < 0)
                {
                    continue;
                }

                if (double.IsInfinity(valueInPixel1))
                {
                    series.ChartValues.IsBuilt = false;
                }

                item.XPixel = valueInPixel1;

                // The comparison uses the unrounded pixel but stores its truncated int, so 12.9 is
                // kept as 12.
                if (MinXPixel > valueInPixel1)
                {
                    MinXPixel = (int)valueInPixel1;
                }

                if (MaxXPixel < valueInPixel1)
                {
                    MaxXPixel = (int)valueInPixel1;
                }

                // A plottable end value gets its pixel Y from the curve's own Y axis. Otherwise
                // the run ends and the item is still added, with YPixel NaN, so it keeps a place
                // in BubbleCollection. Nearest-Y searches never pick it, because its distance is
                // NaN.
                if (item.EndValue.IsPlottableValue(yAxisLogarithmicScale))
                {
                    double valueInPixel2 = series.YAxis.GetScaledValue(item.EndValue, scalerParams);

                    if (double.IsInfinity(valueInPixel2))
                    {
                        series.ChartValues.IsBuilt = false;
                    }

                    item.YPixel = valueInPixel2;
                    item.Rect = BuildItemRect(item.XPixel, item.YPixel);
                    series.ChartValues.RenderData.BubbleCollection.Add(item);
                }
                else
                {
                    activeCollection = SavePointCollectionAndCreateNewPointCollection(activeCollection, series.ChartValues.RenderData);
                    item.YPixel = double.NaN;
                    item.Rect = BuildItemRect(item.XPixel, item.YPixel);
                    series.ChartValues.RenderData.BubbleCollection.Add(item);

                    continue;
                }

                var value = item.EndValue;
                // The polyline point is scaled on the yAxis argument, which BuildSeriesCollection
                // passes as the container's Y axis. YPixel above uses series.YAxis.
                var yPixel = yAxis.GetScaledValue(value, scalerParams);

                // Example: after a point at (10, 50), an item at X 20 with pixel Y 30 adds (20,
                // 50) and then (20, 30), giving a horizontal segment followed by a vertical one.
                if (series.SeriesType == OfmSeriesType.StepLine)
                {
                    // We need to add two points when the line type is stepped so that the lines render properly

                    if (activeCollection.Count == 0)
                    {
                        activeCollection.Add(new Point(valueInPixel1, yPixel));
                    }
                    else
                    {
                        double yPixelLastPoint = activeCollection[activeCollection.Count - 1].Y;

                        activeCollection.Add(new Point(valueInPixel1, yPixelLastPoint));
                        activeCollection.Add(new Point(valueInPixel1, yPixel));
                    }
                }
                else
                {
                    activeCollection.Add(new Point(valueInPixel1, yPixel));
                }
            }

            // Closes the last run. Runs ended earlier at gaps were already stored by
            // SavePointCollectionAndCreateNewPointCollection.
            if (activeCollection.HasEnoughPointsToDrawAPolyline())
            {
                series.ChartValues.RenderData.PointCollections.Add(activeCollection);
            }

            // CondenseHorizontalPoints replaces the polylines. The pixel lookup is then rebuilt
            // from BubbleCollection, so hit testing matches this pass.
            series.ChartValues.RenderData.PointCollections = CondenseHorizontalPoints(series.ChartValues.RenderData.PointCollections);
            series.PixelLookup = GetPixelLookup(series.ChartValues.RenderData.BubbleCollection);

            return series.ChartValues.RenderData;
        }

        /// <summary>
        /// Draws each item's Y value centred above its marker, lifted by the text height, the
        /// vertical padding and the marker radius. Items with a NaN pixel get no label. With
        /// SpaceLabels, a label that intersects any rectangle recorded by any curve container on
        /// the viewer is dropped. Otherwise its rectangle is recorded on the container from
        /// Initialize.
        /// </summary>
        protected void AddMarkerLabels(CurveSeries series, List<ICurveSeriesItem> bubbleList, DrawingContext dc)
        {
            bool itemHasSize = series.IsSizeBy;
            bool isColorBy = series.IsColorBy && series.FillScale != null && series.FillScale.Steps > 0;
            double uniformRadiusSize = series.UniformRadiusSize;
            bool hasUniformSize = !double.IsNaN(uniformRadiusSize);
            double size = 1d;

            if (itemHasSize)
            {
                // size is the radius scale's span, and RadiusValue is used as a percentage of it.
                // Example: a scale of 4 to 20 with RadiusValue 50 gives 50 * 16 / 100 + 4 = 12,
                // capped at the maximum 20.
                size = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
            }

            // Label widths are cached by text length, so all labels with the same number of
            // characters are centred using the first such width. There are 50 slots, one per
            // length.
            double[] labelWidthList = new double[50];
            var typeface = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

            foreach (var bubbleItem in bubbleList)
            {
                Rect labelRect;
                if (!double.IsNaN(bubbleItem.XPixel) && !double.IsNaN(bubbleItem.YPixel))
                {
                    var radius = hasUniformSize
                        ? isColorBy ? Math.Max(DefaultRadius, uniformRadiusSize) : uniformRadiusSize // When size and color by are both active, we want a filled circle, which has a minimum size, so use that when smaller than the selected marker size to optically scale with other markers
                        : itemHasSize
                            ? Math.Min(series.RadiusScale.MaximumValue, bubbleItem.RadiusValue * size / 100 + series.RadiusScale.MinimumValue)
                            : DefaultRadius;
                    // Up to three decimals in the current culture; for example, 12.34567 becomes
                    // "12.346" and 5 becomes "5".
                    string textValue = bubbleItem.YValue.ToString("0.###");
                    FormattedText formattedText = new FormattedText(textValue, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, 12, Brushes.Black);
                    double textWidth = formattedText.Width + LabelHorizontalPadding;
                    double textHeight = formattedText.Height;

                    // Cache the horizontal text width in the labelWidthList for the number of digits.
                    if (MathUtility.IsEqual(labelWidthList[textValue.Length], 0))
                    {
                        labelWidthList[textValue.Length] = textWidth;
                    }

                    // Centring uses the cached width for this text length, while the rectangle
                    // below uses this label's own width.
                    double scaledXPoint = bubbleItem.XPixel - labelWidthList[textValue.Length] / 2;
                    // Example: a text height of 16, padding of 3 and radius of 5 put the label top
                    // 24 pixels above the item's YPixel.
                    double scaledYPoint = textHeight + LabelVerticalPadding + radius;
                    double textOffset = textWidth / 2;
                    double startBubbleScaledValueMinusOffset = bubbleItem.YPixel - scaledYPoint;

                    labelRect = new Rect(scaledXPoint, startBubbleScaledValueMinusOffset, textWidth, textHeight);

                    // Overlap is tested against the labels of every container on the viewer,
                    // including ones recorded earlier in this pass. The first hit stops the search
                    // and skips the label.
                    if (series.SpaceLabels)
                    {
                        bool labelOverlapped = false;

                        foreach (CurveContainerSeries container in CurveContainerSeries.SeriesViewer.Series.OfType<CurveContainerSeries>())
                        {
                            labelOverlapped = container.LabelRects.Any(r => r.Rect.IntersectsWith(labelRect));

                            if (labelOverlapped)
                            {
                                break;
                            }
                        }

                        if (labelOverlapped)
                        {
                            continue;
                        }

                        CurveContainerSeries.LabelRects.Add(new SeriesRect(labelRect, series.Id));
                    }

                    TranslateTransform tt = null;
                    RotateTransform rt = null;
                    ScaleTransform st = null;

                    // The pushed transforms mirror the text along each inverted axis. Y inverted
                    // gives a vertical mirror, X inverted a horizontal one, and both give a
                    // 180-degree turn. Each is applied about an origin moved so the text still
                    // lands over the item. The pops must match the pushes (two here, three below),
                    // or later drawing on dc would inherit the transforms.
                    if (series.YAxis.IsInverted && series.XAxis.IsInverted)
                    {
                        tt = new TranslateTransform(scaledXPoint + 2 * textOffset, startBubbleScaledValueMinusOffset + 2 * scaledYPoint);
                        rt = new RotateTransform(180);

                        dc.PushTransform(tt);
                        dc.PushTransform(rt);
                        dc.DrawText(formattedText, new Point());
                        dc.Pop();
                        dc.Pop();
                    }
                    else if (series.YAxis.IsInverted || series.XAxis.IsInverted)
                    {
                        if (series.YAxis.IsInverted)
                        {
                            tt = new TranslateTransform(scaledXPoint, startBubbleScaledValueMinusOffset + 2 * scaledYPoint);
                            rt = new RotateTransform(180);
                            st = new ScaleTransform(-1, 1);
                        }

                        if (series.XAxis.IsInverted)
                        {
                            tt = new TranslateTransform(scaledXPoint + 2 * textOffset, startBubbleScaledValueMinusOffset);
                            rt = new RotateTransform(-180);
                            st = new ScaleTransform(1, -1);
                        }

                        dc.PushTransform(tt);
                        dc.PushTransform(rt);
                        dc.PushTransform(st);
                        dc.DrawText(formattedText, new Point());
                        dc.Pop();
                        dc.Pop();
                        dc.Pop();
                    }
                    else
                    {
                        dc.DrawText(formattedText, new Point(scaledXPoint, startBubbleScaledValueMinusOffset));
                    }
                }
            }
        }

        /// <summary>
        /// Finds a pixel with a positive entry at or next to (pixelX, pixelY). It checks the exact
        /// pixel first, then up, down, left and right, then the upper-left, lower-right,
        /// upper-right and lower-left diagonals. It returns the first index found, or 0 when none
        /// of the nine holds an item.
        /// </summary>
        private int TryGetIndex(BitmapData bitmap, int pixelX, int pixelY)
        {
            // Row-major flat index; for example, width 200 and pixel (15, 3) give 3 * 200 + 15 =
            // 615. Only this flat index is checked against the array bounds.
            int mouseArrayIndex = (bitmap.ImageWidth * pixelY) + pixelX;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            const int pixelOffset = 1;

            mouseArrayIndex = (bitmap.ImageWidth * (pixelY - pixelOffset)) + pixelX;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            mouseArrayIndex = (bitmap.ImageWidth * (pixelY + pixelOffset)) + pixelX;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            mouseArrayIndex = (bitmap.ImageWidth * pixelY) + pixelX - pixelOffset;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            mouseArrayIndex = (bitmap.ImageWidth * pixelY) + pixelX + pixelOffset;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            mouseArrayIndex = (bitmap.ImageWidth * (pixelY - pixelOffset)) + pixelX - pixelOffset;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            mouseArrayIndex = (bitmap.ImageWidth * (pixelY + pixelOffset)) + pixelX + pixelOffset;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            mouseArrayIndex = (bitmap.ImageWidth * (pixelY - pixelOffset)) + pixelX + pixelOffset;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            mouseArrayIndex = (bitmap.ImageWidth * (pixelY + pixelOffset)) + pixelX - pixelOffset;

            if (mouseArrayIndex > 0 && mouseArrayIndex < bitmap.ItemIndexes.Length && bitmap.ItemIndexes[mouseArrayIndex] > 0)
            {
                return mouseArrayIndex;
            }

            // 0 marks a miss, and GetItem rejects index 0.
            return 0;
        }
    }
}
