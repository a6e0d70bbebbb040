/*
 * Draws each visible curve of a line series as vertical bars that rise from zero, using WPF
 * drawing visuals. Initialize must run first: it records each visible curve's points under its
 * series id and sets every point's start to 0 and end to its y value. Either Render overload then
 * turns those points into pixel-space StackedPoint records, stores them on the curve as StackData,
 * and draws a zero line, the bars and optional value labels into one VisualHost per curve. The
 * hosts are cached by id, so a single curve can be redrawn while the others keep their last
 * drawing. The hit-test methods later search StackData for the bar under the cursor.
 */
namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    using Infragistics.Controls.Charts;
    using Model;
    #region UsingDirectives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Velroren.Production.Ofm.Charts.Common.DataCache;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.Series;
    using Velroren.Production.Ofm.Charts.CustomSeries.Common;
    #endregion  
   /// <summary>
   /// Bar implementation of IChartType; the inherited seriesDataDictionary and visualDictionary are
   /// filled by Initialize and Render, while renderData and rectanglePen hold the results of the
   /// latest GetPixelData and GetRectanglePen calls.
   /// </summary>
   public class UnStackedBarChartType : ChartType, IChartType
    {
        #region Private fields
        /// <summary>
        /// Extra pixels added to a label's measured text width, so each label box is slightly wider
        /// than its text.
        /// </summary>
        const int labelHorizontalPadding = 5;
        /// <summary>
        /// Pixel-space points built by the last GetPixelData call. RenderRootCanvas sets it to null
        /// before drawing, and GetPixelData hands back whatever it last held when the curve has no
        /// viewer.
        /// </summary>
        internal List<StackedPoint> renderData;


        /// <summary>
        /// pen used to draw the rectangles
        /// </summary>
        private Pen rectanglePen;
        #endregion

        #region Public Methods

        /// <summary>
        /// Must run before either Render overload, since RenderOfmSeries and HasData read the
        /// dictionary built here. Curves without a view model, or whose LineViewModel is hidden,
        /// get no entry and are never drawn. Each entry holds exactly one ChartPointList, and a
        /// second curve with an Id already present makes Add throw.
        /// </summary>
        public void Initialize(OfmLineSeries ofmLineSeries)
        {
            seriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            visualDictionary = new Dictionary<string, List<VisualHost>>();
            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                CurveViewModel curveVM = series.GetViewModel();
                if ((curveVM == null) || (!((LineViewModel) curveVM).IsVisible)) continue;
                List<ChartPointList> dataList = new List<ChartPointList>();
                // Back-reference used by RenderOfmSeries, which passes chartPointList.Series to
                // GetPixelData, so pixel data is built from this same curve.
                series.ChartValues.Series = series;

                foreach (ICurveSeriesItem item in series.ChartValues)
                {
                    if (item == null) continue;
                    // Every bar spans from 0 to its own y value: YValue 7.5 gives StartValue 0 and
                    // EndValue 7.5, which GetPixelData turns into the bar's two vertical pixel
                    // edges. Null items are skipped.
                    item.StartValue = 0;
                    item.EndValue = item.YValue;
                }
                dataList.Add(series.ChartValues);
                seriesDataDictionary.Add(series.Id, dataList);
            }
        }

        /// <summary>
        /// Render the points as bars.
        /// </summary>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries)
        {
            // Full redraw: the host cache is rebuilt from scratch, so hosts from earlier renders
            // are dropped. Curves with no stored data still get an empty list here.
            visualDictionary = new Dictionary<string, List<VisualHost>>();
            List<VisualHost> returnValue = new List<VisualHost>();
            // One scaler, built from the viewer's window and the parent's viewport, is shared by
            // all curves for GetPixelData; RenderRootCanvas and AddBarVisuals build their own.
            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect,
                ofmLineSeries.GetViewport(), false);

            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                List<VisualHost> seriesVisuals;

                if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                {
                    seriesVisuals = new List<VisualHost>();
                    visualDictionary.Add(series.Id, seriesVisuals);
                }

                series.RenderChartType = ofmLineSeries.RenderChartType;
                RenderOfmSeries(ofmLineSeries, series, seriesVisuals, scalerParams);

                returnValue.AddRange(seriesVisuals);
            }

            return returnValue;
        }
        
        /// <summary>
        /// Render the points as bars.
        /// </summary>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            List<VisualHost> returnValue = new List<VisualHost>();
            // Returns nothing until a full Render has created the host cache.
            if (visualDictionary == null) return returnValue;
            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect,
                                                ofmLineSeries.GetViewport(), false);

            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                series.RenderChartType = ofmLineSeries.RenderChartType;
                List<VisualHost> seriesVisuals;
                // Only the curve whose Id matches ofmSeries is redrawn. Other curves reuse their
                // hosts from the last render, and a curve with no cached hosts is left out of the
                // result. With curves A, B and C cached and B passed in, the result holds A's old
                // hosts, B's new ones and C's old ones, in CurveSeries order.
                if (series.Id != ofmSeries.Id)
                {
                    if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                    {
                        continue;
                    }
                }
                else
                {
                    if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                    {
                        seriesVisuals = new List<VisualHost>();
                        visualDictionary.Add(series.Id, seriesVisuals);
                    }
                    else
                    {
                        // Cleared in place so the same list object stays in the cache and the old
                        // host is replaced rather than kept next to the new one.
                        seriesVisuals.Clear();
                    }

                    RenderOfmSeries(ofmLineSeries, series, seriesVisuals, scalerParams);
                }
                returnValue.AddRange(seriesVisuals);
            }

            return returnValue;
        }

        private void RenderOfmSeries(OfmLineSeries ofmLineSeries, OfmSeries series, List<VisualHost> seriesVisuals,
            ScalerParams scalerParams)
        {
            // Without Initialize there is nothing to draw, so the curve gets no hosts.
            if (seriesDataDictionary == null) return;

            List<ChartPointList> data;
            seriesDataDictionary.TryGetValue(series.Id, out data);

            if (data == null) return;
            if (data.Count < 1) return;

            // reverse the data list
            data.Reverse();
            // Reverse acts in place on the list stored in seriesDataDictionary; with the single
            // list per curve that Initialize stores, the order stays the same.
            foreach (ChartPointList chartPointList in data)
            {
                // draw line by line
                if (chartPointList.Count == 0) continue;
                // Viewer, canvas, viewport and axes are copied from the parent on each render, so
                // GetPixelData, RenderRootCanvas and the hit-test methods read current values from
                // the curve itself.
                series.SeriesViewer = ofmLineSeries.SeriesViewer;
                series.ParentCanvas = ofmLineSeries.RootCanvas;
                series.ParentViewport = ofmLineSeries.GetViewport();
                series.XAxis = ofmLineSeries.XAxis;
                series.YAxis = ofmLineSeries.YAxis;
                // StackData stays on the curve after drawing: AddBarVisuals stores each bar's
                // rectangle in it, and the hit-test and mouse lookup methods search it.
                series.StackData = GetPixelData((OfmSeries)chartPointList.Series, ofmLineSeries.XAxis, ofmLineSeries.YAxis,
                    scalerParams);
                // One host per non-empty point list, which with one list per curve means one host
                // per curve.
                var visual = RenderRootCanvas(series, this);
                if (visual != null) seriesVisuals.Add(visual);
            }
        }

        /// <summary>
        /// Add badge to legend
        /// </summary>
        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
            // The parent series shows no badge or name of its own; each curve shows its name and
            // adds its own badge, so the legend lists curves separately.
            ofmLineSeries.LegendItemBadgeTemplate = null;
            var viewModel = ofmLineSeries.GetViewModel();
            if (viewModel != null)
            {
                viewModel.ShowCurveName = false;
            }
            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                var curveViewModel = series.GetViewModel();
                if (curveViewModel != null)
                {
                    curveViewModel.ShowCurveName = true;
                }
                series.AddLegendBadge();
            }
        }
        #endregion

        #region Public Properties

        public string Title
        {
            get { return "Bar"; }
        }

        public bool IsAggregateSeries
        {
            get { return false; }
        }

        public bool IsFullOpacity
        {
            get { return false; }
        }

        public bool IsStackedSeries { get { return true; } }

        #endregion

        #region Private methods
        /// <summary>
        /// Renders the rows of data given the series (with viewport info and
        /// the data and related axes)
        /// </summary>
        /// 
        /// <param name="series">
        /// The OfmSeries containing the viewport information, and the underlying data.
        /// </param>
        /// 
        /// <param name="chartType">
        /// The IChartType interface to use for rendering it.
        /// </param>
        public VisualHost RenderRootCanvas(OfmSeries series, IChartType chartType)
        {
            // Built from the curve's ParentViewport, which RenderOfmSeries has just copied from
            // the parent.
            ScalerParams scalerParams = new ScalerParams(series.SeriesViewer.WindowRect,
            series.ParentViewport, false);           

            VisualHost host = new VisualHost();
            // Everything goes into one DrawingVisual; the using block closes the context. Drawing
            // order puts the zero line under the bars and the labels on top of them.
            using (DrawingContext dc = host.Visual.RenderOpen())
            {
                // Clearing the cached list does not affect drawing, because the curve's StackData
                // keeps its own reference to the points.
                renderData = null;
                series.RenderSeriesCount++;
                DrawZeroLine(series, scalerParams, dc);
                AddBarVisuals(series, dc);
                if (series.ShowLabel)
                {
                    AddRectangleLabels(series, dc);
                }
            }
            // Opacity applies to the whole host, so bars, labels and zero line fade together.
            host.Opacity = series.Opacity;
            return host;
        }

        private void DrawZeroLine(OfmSeries series, ScalerParams scalerParams, DrawingContext dc)
        {
            // The line appears only when the y range reaches below 0; for an axis minimum of -5 it
            // is drawn at the pixel of value 0, for a minimum of 0 or more it is skipped.
            if (series.YAxis.MinimumValue >= 0) return;
            double y = series.YAxis.GetScaledValue(0, scalerParams);
            var zeroLine = new Pen(Brushes.Black, 0.5);
            // Spans from x pixel 0 to the X axis's ActualWidth.
            dc.DrawLine(zeroLine, new Point(0, y), new Point(series.XAxis.ActualWidth, y));
        }

        private List<StackedPoint> GetPixelData(OfmSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams)
        {
            // With no viewer no scaling is possible, so the previous list, possibly null, is
            // returned unchanged.
            if (series.SeriesViewer == null) return renderData;
            renderData = new List<StackedPoint>();

            bool isLogScaleX = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            bool isLogScaleY = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // A fill scale colours each bar by its YBubbleFill value only when a fill member path
            // is set, the scale has at least one step and the curve is not highlighted; a
            // highlighted curve is drawn all in gray.
            bool useFillScale = !String.IsNullOrEmpty(series.FillMemberPath) && series.FillScale != null && series.FillScale.Steps > 0 && !series.IsHighlighted;
            // If the curve's brush is not a SolidColorBrush, fill is null and every point is
            // skipped below unless the fill scale supplies brushes.
            SolidColorBrush fill = series.IsHighlighted ? Brushes.Gray : series.Brush as SolidColorBrush;

            // Pens are cached per fill colour within this call, so GetRectanglePen runs once per
            // distinct colour instead of once per point.
            Dictionary<Color, Pen> penDic = new Dictionary<Color, Pen>();

            foreach (ICurveSeriesItem item in series.ChartValues)
            {
                // Plottability of x, start and end is judged by IsPlottableValue for each axis's
                // scale mode.
                if (!item.XValue.IsPlottableValue(isLogScaleX)) continue;
                // A StartValue of 0 skips the start check, since bars run up from 0. The EndValue
                // check always runs, so a point with no plottable y value is not drawn.
                if (item.StartValue != 0 && !item.StartValue.IsPlottableValue(isLogScaleY)) continue;
                if (!item.EndValue.IsPlottableValue(isLogScaleY)) continue;

                if (useFillScale)
                {
                    fill = series.FillScale.GetBrush(item.YBubbleFill);
                }

                // A point with no brush is left out of the pixel data entirely, so it is neither
                // drawn nor found by hit tests.
                if (fill == null) continue;

                Pen pen;
                if (!penDic.TryGetValue(fill.Color, out pen))
                {
                    pen = GetRectanglePen(series, fill);
                    penDic.Add(fill.Color, pen);
                }

                // StackedPoint keeps both pixel and data values: the pixels for drawing and hit
                // testing, XValue and YValue for labels and GetValueUnderMouse.
                double x = xAxis.GetScaledValue(item.XValue, scalerParams);

                double yStart = yAxis.GetScaledValue(item.StartValue, scalerParams);
                double yEnd = yAxis.GetScaledValue(item.EndValue, scalerParams);

                StackedPoint newPoint = new StackedPoint(x, yStart, yEnd, fill, pen, item.XValue, item.YValue,
                    item.DateGroupBy, item.Entity);
                renderData.Add(newPoint);
            }

            return renderData;
        }

        private void AddBarVisuals(OfmSeries series, DrawingContext dc)
        {
            // Fallback width in pixels, used when a single point's x range has zero width.
            double width = 10;
            // This scaler uses the viewer's ViewportRect, while GetPixelData used the parent's
            // viewport; bar widths are measured in this scaler's pixels.
            ScalerParams scalerParams = new ScalerParams(series.SeriesViewer.WindowRect,
                series.SeriesViewer.ViewportRect, false);
            // The first source item's x range anchors width measurement. ItemsSource elements must
            // be ScatterSeriesItem for the Cast, and an empty source means no bars are drawn at
            // all.
            var firstItem = series.ItemsSource.Cast<ScatterSeriesItem>().FirstOrDefault();
            if (firstItem == null) return;
            double firstPoint = series.XAxis.GetScaledValue(firstItem.XValueRange.MinValue, scalerParams);

            // Single bar: its width is the pixel span of the first item's x range, so a range
            // mapping from pixel 40 to pixel 90 gives 50.
            if (series.StackData.Count == 1)
            {
                if (firstItem.XValueRange.MaxValue != firstItem.XValueRange.MinValue)
                {
                    width = series.XAxis.GetScaledValue(firstItem.XValueRange.MaxValue, scalerParams) - firstPoint;
                }

                var rect = GetDateGroupByRect(series, series.StackData[0], scalerParams, width);
                series.StackData[0].Rect = rect;
            }
            else if (series.StackData.Count > 1)
            {
                // Starting below zero marks that the first bar has not been seen yet.
                double? previous = -1;

                foreach (StackedPoint stackedPoint in series.StackData)
                {
                    // First bar: width is the distance from the first item's range minimum to its
                    // x pixel. Later bars: width is the gap to the previous bar's x pixel. Both
                    // are at least 1, so with firstPoint 80 and x pixels 100, 130 and 170 the
                    // widths are 20, 30 and 40. A bar whose pixel is negative keeps previous below
                    // zero, so the next bar is also measured from firstPoint.
                    if (previous < 0)
                    {
                        previous = stackedPoint.XPixel;
                        width = Math.Max(1, stackedPoint.XPixel - firstPoint);
                    }
                    else
                    {
                        double temp = Math.Abs(stackedPoint.XPixel - (double)previous);
                        previous = stackedPoint.XPixel;
                        width = Math.Max(1, temp);
                    }

                    var rect = GetDateGroupByRect(series, stackedPoint, scalerParams, width);
                    stackedPoint.Rect = rect;
                }

            }


            // Each point is drawn with its own fill and cached pen; an empty StackData draws
            // nothing.
            foreach (StackedPoint point in series.StackData)
            {
                dc.DrawRectangle(point.Fill, point.Pen, point.Rect);                
            }
        }

        private Rect GetDateGroupByRect(OfmSeries series, StackedPoint point, ScalerParams scalerParams, double width)
        {
            // When the point carries a date grouping, the bar covers that calendar period instead
            // of the neighbour-based width, with XValue read as an OLE Automation date.
            var groupBy = point.DateGroupBy;
            switch (groupBy)
            {
                // A decade spans ten years from January 1 of the point's own year: year Y covers
                // January 1 of Y through December 31 of Y+9.
                case GroupByOptions.Decade:
                    {
                        DateTime groupDate = DateTime.FromOADate(point.XValue);
                        DateTime startDate = new DateTime(groupDate.Year, 1, 1);
                        DateTime endDate = new DateTime(groupDate.Year + 10, 1, 1) - new TimeSpan(1, 0, 0, 0);
                        return DateGroupByRect(series, point, scalerParams, startDate, endDate);
                    }
                case GroupByOptions.Year:
                    {
                        DateTime groupDate = DateTime.FromOADate(point.XValue);
                        DateTime startDate = new DateTime(groupDate.Year, 1, 1);
                        // The end is midnight at the start of December 31, so the bar stops where
                        // the last day begins.
                        DateTime endDate = new DateTime(groupDate.Year + 1, 1, 1) - new TimeSpan(1, 0, 0, 0);
                        return DateGroupByRect(series, point, scalerParams, startDate, endDate);
                    }
                // A quarter starts on its first month: month 5 gives floor(4 / 3) * 3 + 1 = 4, and
                // the end is the last day of month 6, again at midnight.
                case GroupByOptions.Quarter:
                    {
                        DateTime groupDate = DateTime.FromOADate(point.XValue);
                        DateTime startDate = new DateTime(groupDate.Year,
                            (int)(Math.Floor((double)(groupDate.Month - 1) / 3) * 3) + 1, 1);
                        int endMonth = startDate.Month + 2;
                        DateTime endDate = new DateTime(startDate.Year,
                            endMonth, DateTime.DaysInMonth(startDate.Year, endMonth));
                        return DateGroupByRect(series, point, scalerParams, startDate, endDate);
                    }
                // Day, hour, minute and second bars end exactly one unit after their truncated
                // start.
                case GroupByOptions.Day:
                    {
                        DateTime groupDate = DateTime.FromOADate(point.XValue);
                        DateTime startDate = groupDate.Date;
                        DateTime endDate = startDate + new TimeSpan(1, 0, 0, 0);
                        return DateGroupByRect(series, point, scalerParams, startDate, endDate);
                    }
                case GroupByOptions.Hour:
                    {
                        DateTime groupDate = DateTime.FromOADate(point.XValue);
                        DateTime startDate = new DateTime(
                            groupDate.Year, groupDate.Month, groupDate.Day, groupDate.Hour, 0, 0);
                        DateTime endDate = startDate + new TimeSpan(0, 1, 0, 0);
                        return DateGroupByRect(series, point, scalerParams, startDate, endDate);
                    }
                case GroupByOptions.Minute:
                    {
                        DateTime groupDate = DateTime.FromOADate(point.XValue);
                        DateTime startDate = new DateTime(
                            groupDate.Year, groupDate.Month, groupDate.Day, groupDate.Hour, groupDate.Minute, 0);
                        DateTime endDate = startDate + new TimeSpan(0, 0, 1, 0);
                        return DateGroupByRect(series, point, scalerParams, startDate, endDate);
                    }
                case GroupByOptions.Second:
                    {
                        DateTime groupDate = DateTime.FromOADate(point.XValue);
                        DateTime startDate = new DateTime(
                            groupDate.Year, groupDate.Month, groupDate.Day, groupDate.Hour, groupDate.Minute,
                            groupDate.Second);
                        DateTime endDate = startDate + new TimeSpan(0, 0, 0, 1);
                        return DateGroupByRect(series, point, scalerParams, startDate, endDate);
                    }
                // Any other grouping uses the width from AddBarVisuals, putting the bar's right
                // edge at the point's x pixel and its vertical edges at the start and end pixels.
                default:
                    return new Rect(new Point(point.XPixel - width, point.YEndPixel), new Point(point.XPixel, point.YStartPixel));
            }
        }

        private static Rect DateGroupByRect(OfmSeries series, StackedPoint point, ScalerParams scalerParams, DateTime startXDate,
            DateTime endXDate)
        {
            // make space between bars
            double startPoint = series.XAxis.GetScaledValue(startXDate.ToOADate(), scalerParams);
            double endPoint = series.XAxis.GetScaledValue(endXDate.ToOADate(), scalerParams);
            // Two pixels come off each side, so a period mapping to 100 pixels yields a 96-pixel
            // bar; Rect orders the two corner points itself, whichever y pixel is larger.
            return new Rect(new Point(startPoint + 2, point.YEndPixel), new Point(endPoint - 2, point.YStartPixel));
        }

        internal Pen GetRectanglePen(IOfmLineSeries ofmLineSeries, SolidColorBrush markerBrush)
        {
            int borderThickness = 2;
            // Uses the curve's marker border brush at thickness 2, or a 0.5-pixel gray pen when no
            // border brush is set.
            rectanglePen = ofmLineSeries.MarkerBorderBrush == null ? new Pen(Brushes.Gray, 0.5) : new Pen(ofmLineSeries.MarkerBorderBrush, borderThickness);
            // A frozen pen is read-only, so WPF can share it across every rectangle drawn with it
            // without change tracking.
            rectanglePen.Freeze();
            return rectanglePen;
        }

        private void AddRectangleLabels(OfmSeries series, DrawingContext dc)
        {
            // Labels are drawn only when a y member path is set.
            if (!String.IsNullOrEmpty(series.YMemberPath))
            {
                // Label widths are cached by text length: the first label of each length sets the
                // box width for all later labels of that length, and maxHeight is likewise taken
                // from the first label.
                double[] maxWidth = new double[50];
                double maxHeight = 0;
                OfmLineSeries parentSeries = series.ParentSeries;
                // The shared list is replaced on every call, so the overlap check below compares
                // only with labels placed during this call.
                parentSeries.LabelRects = new List<Rect>();

                foreach (StackedPoint d in series.StackData)
                {
                    SolidColorBrush fill = Brushes.Black;
                    Typeface typeface = new Typeface(
                        new FontFamily("Segoe UI"), FontStyles.Normal,
                        FontWeights.Normal, FontStretches.Normal);
                    // Up to three decimals with trailing zeros dropped: 12.3456 prints as 12.346
                    // and 4.0 as 4.
                    string val = d.YValue.ToString("0.###");
                    FormattedText text =
                        new FormattedText(val, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, 12,
                            fill);

                    if (MathUtility.IsEqual(maxHeight, 0))
                    {
                        maxHeight = text.Height;
                    }

                    if (MathUtility.IsEqual(maxWidth[val.Length], 0))
                    {
                        maxWidth[val.Length] = text.Width + labelHorizontalPadding;
                    }

                    // Centred on the bar: for a 30-pixel bar at left 100 and a 25-pixel label box,
                    // left is 100 + 15 - 12.5 = 102.5.
                    double leftRect = d.Rect.Left + d.Rect.Width / 2 - maxWidth[val.Length] / 2;
                    // Negative values put the label under the bar's bottom edge, others above its
                    // top; an inverted Y axis then moves the box down by one label height.
                    double topRect = d.YValue < 0 ? d.Rect.Bottom : d.Rect.Top - maxHeight;
                    topRect = series.YAxis.IsInverted ? topRect + maxHeight : topRect;
                    Rect labelRect = new Rect(leftRect, topRect, maxWidth[val.Length], maxHeight);
                    // With SpaceLabels on, a label whose box meets any box already placed is
                    // dropped, not moved; kept boxes are also recorded on the curve's
                    // LocalLabelRects.
                    if (series.SpaceLabels)
                    {
                        bool overlap = false;
                        foreach (Rect existingRect in parentSeries.LabelRects)
                        {
                            if (existingRect.IntersectsWith(labelRect))
                            {
                                overlap = true;
                                break;
                            }
                        }

                        if (overlap)
                        {
                            continue;
                        }

                        parentSeries.LabelRects.Add(labelRect);
                        series.LocalLabelRects.Add(labelRect);
                    }

                    TranslateTransform t = null;
                    RotateTransform r = null;
                    ScaleTransform s = null;
                    // With both axes inverted, the text is rotated 180 degrees about its box
                    // corner, which mirrors it along both axes.
                    if (series.YAxis.IsInverted && series.XAxis.IsInverted)
                    {
                        t = new TranslateTransform(leftRect, topRect);
                        r = new RotateTransform(180);
                        dc.PushTransform(t);
                        dc.PushTransform(r);
                        dc.DrawText(text,
                            new Point(0, 0));
                        dc.Pop();
                        dc.Pop();
                    }
                    else if (series.YAxis.IsInverted || series.XAxis.IsInverted)
                    {
                        // With one axis inverted, rotation plus scale leaves one mirror: for Y,
                        // 180 degrees with a horizontal flip equals a vertical flip; for X, -180
                        // degrees with a vertical flip equals a horizontal flip. Each push is
                        // matched by a Pop so later labels are unaffected.
                        if (series.YAxis.IsInverted)
                        {
                            t = new TranslateTransform(leftRect, topRect);
                            r = new RotateTransform(180);
                            s = new ScaleTransform(-1, 1);
                        }
                        if (series.XAxis.IsInverted)
                        {
                            t = new TranslateTransform(leftRect, topRect);
                            r = new RotateTransform(-180);
                            s = new ScaleTransform(1, -1);
                        }
                        dc.PushTransform(t);
                        dc.PushTransform(r);
                        dc.PushTransform(s);
                        dc.DrawText(text,
                           new Point(0, 0));
                        dc.Pop();
                        dc.Pop();
                        dc.Pop();
                    }
                    else
                    {
                        // With no axis inverted the text is drawn directly at the box's top-left
                        // corner.
                        dc.DrawText(text,
                            new Point(leftRect, topRect));
                    }
                }
            }
        }

        public bool HasData
        {
            // True only once Initialize has stored at least one visible curve.
            get { return (seriesDataDictionary != null) && seriesDataDictionary.Count > 0; }
        }
        #endregion

        #region Public methods

        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            // Large sentinel distance returned when no bar contains the point.
            double minDistance = 9.999999999e+09;

            OfmSeries ser = series as OfmSeries;
            if (ser == null) return minDistance;
            if ((ser.SeriesViewer == null) || (ser.YAxis == null))
            {
                return minDistance;
            }
            // Containment only: 0 inside any bar, otherwise the sentinel, with no measure of how
            // near the cursor is.
            foreach (StackedPoint t in ser.StackData)
            {
                if (t.Rect.Contains(position))
                {
                    return 0;
                }
            }

            return minDistance;
        }

        /// <summary>
        /// Given the cursor point, return the corresponding data.
        /// </summary>
        public object GetItemFromPoint(Series series, Point cursorPoint)
        {
            OfmSeries ofmSeries = series as OfmSeries;
            if (ofmSeries == null) return default(Point);
            // Returns the first bar in StackData order whose rectangle contains the cursor, or
            // null when none does.
            if (ofmSeries.StackData != null)
            {
                foreach (StackedPoint item in ofmSeries.StackData)
                {
                    if (item.Rect.Contains(cursorPoint))
                    {
                        return item;
                    }
                }
            }

            return null;
        }
        #endregion

        #region IDataInterpolator methods
        /// <summary>
        /// Returns the XY values in data units from the mouse position
        /// in pixel units.
        /// </summary>
        public Point GetValueUnderMouse(Series series, Point position)
        {

            var ofmSeries = series as OfmSeries;
            if (ofmSeries?.SeriesViewer == null)
                return default(Point);
            if (ofmSeries.StackData == null)
                return default(Point);


            foreach (StackedPoint item in ofmSeries.StackData)
            {
                // Only the horizontal position is tested, so a cursor above or below a bar still
                // finds it. Edges are inclusive, so on a shared edge the earlier bar in StackData
                // wins. The result is in data units, not pixels.
                if (position.X >= item.Rect.Left && position.X <= item.Rect.Right)
                {
                    return new Point(item.XValue, item.YValue);
                }
            }


            return default(Point);
        }

        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position)
        {
            var ofmSeries = series as OfmSeries;
            if (ofmSeries?.SeriesViewer == null)
                return null;
            if (ofmSeries.StackData == null)
                return null;


            // Same horizontal-only lookup as GetValueUnderMouse, returning the StackedPoint itself
            // as the item.
            foreach (StackedPoint item in ofmSeries.StackData)
            {
                if (position.X >= item.Rect.Left && position.X <= item.Rect.Right)
                {
                    return item;
                }
            }

            return null;
        }
        #endregion

    }
}
