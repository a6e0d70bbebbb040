namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    #region Usings

    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Charts.Common.Extensions;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.Series;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Series;
    using Velroren.Production.Ofm.Common.Utilities;
    using Infragistics.Controls.Charts;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    #endregion

    /// <summary>
    /// The percent chart type.
    /// </summary>
    public class PercentChartType : ChartType, IChartType
    {
        #region Internal Members

        /// <summary>
        /// The WPF canvas object render data.
        /// </summary>
        internal SeriesCollection renderData;

        #endregion

        private const int labelVerticalPadding = 3;

        private const int labelHorizontalPadding = 5;

        public bool IsStackedSeries
        {
            get
            {
                return true;
            }
        }

        public string Title
        {
            get
            {
                return "Percent";
            }
        }

        public bool IsAggregateSeries
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is full opacity.
        /// </summary>
        public bool IsFullOpacity
        {
            get
            {
                return true;
            }
        }

        private OfmLineSeries OfmLineSeries { get; set; }


        /// <summary>
        /// Initializes the series for this chart by connecting the X and Y axis to the viewport and calculating the scale for display
        /// </summary>
        /// <param name="ofmLineSeries">
        /// The series being drawn.
        /// </param>
        public void Initialize(OfmLineSeries ofmLineSeries)
        {
            this.OfmLineSeries = ofmLineSeries;
            //find max/min of stacked set
            double minMax = Double.MaxValue;
            double maxMax = Double.MinValue;

            //initialize the data dictionary
            this.seriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            //initialize the visual dictionary
            this.visualDictionary = new Dictionary<string, List<VisualHost>>();

            //A dictionary of cummulative totals form lowest to highest
            List<ICurveSeriesItem> previousChartValues = null;
            // Totals are built after FillInXValues has filled in every visible curve, so the
            // totals and the percentages come from the same point lists.
            var uniqueDates = GetUniqueXValues(ofmLineSeries);
            foreach (OfmSeries fillSeries in ofmLineSeries.CurveSeries)
            {
                CurveViewModel fillViewModel = fillSeries.GetViewModel();
                if (fillViewModel != null && fillViewModel.IsVisible)
                {
                    fillSeries.InterpolatedChartValues = FillInXValues(fillSeries, uniqueDates);
                }
            }
            var totalsByDate = GetTotalsByDate(ofmLineSeries);

            //get uniqueDates across all series
            foreach (OfmSeries tempSeries in ofmLineSeries.CurveSeries)
            {
                CurveViewModel curveViewModel = tempSeries.GetViewModel();
                if (curveViewModel != null && curveViewModel.IsVisible)
                {
                    if (tempSeries.InterpolatedChartValues == null ||
                        tempSeries.InterpolatedChartValues.Count == 0) continue;

                    var tempSeriesDataList = new List<ChartPointList>();
                    tempSeries.InterpolatedChartValues.Series = tempSeries;
                    double yEndMax = 0;

                    // A curve whose values are all NaN is skipped, so it is neither stacked nor
                    // added to seriesDataDictionary and draws nothing.
                    if (tempSeries.InterpolatedChartValues.All(x => double.IsNaN(x.YValue))) continue;
                    foreach (var cs in tempSeries.InterpolatedChartValues)
                    {
                        if (cs == null) continue;
                        var yEndValue = double.NaN;
                        Common.DatePoint datePoint;
                        // Points whose X value is missing from the totals keep their EndValue and
                        // StartValue untouched and add nothing to the stacked range.
                        totalsByDate.TryGetValue(cs.XValue, out datePoint);
                        if (datePoint != null)
                        {
                            double percentValue;
                            // A zero total at an X value gives every curve 0 percent there instead
                            // of dividing by zero; with two curves of 0 and 0 both stack at 0.
                            if (MathUtility.IsNotEqual(datePoint.Total, 0))
                            {
                                // Worked example: YValue 30 against a total of 120 at that X value
                                // gives 25, so the curve takes 25 points of the 0 to 100 axis at
                                // that X value.
                                percentValue = (cs.YValue * 100 / datePoint.Total);
                            }
                            else
                            {
                                percentValue = 0;
                            }
                            // Only the first visible curve with data starts from 0; every later
                            // curve starts where the previous curve ended at the same X value,
                            // which is kept in DatePoint.LastValue.
                            if (previousChartValues != null)
                            {
                                // With shares of 25 and 40 at one X value, the first curve runs 0
                                // to 25 and the second 25 to 65; the last curve reaches 100 when
                                // the total is not zero.
                                yEndValue = percentValue + datePoint.LastValue;
                                cs.EndValue = yEndValue;
                                cs.StartValue = datePoint.LastValue; 
                            }
                            else
                            {
                                yEndValue = percentValue;
                                cs.EndValue = percentValue;
                                cs.StartValue = 0; 
                            }

                            // LastValue is carried to the next curve in CurveSeries order, so the
                            // stacking order follows that collection and each X value stacks
                            // independently.
                            if (!double.IsNaN(yEndValue))
                            {
                                datePoint.LastValue = yEndValue;
                            }
                            // YEndMax adds the raw Y values of this curve, not the percentages.
                            yEndMax += cs.YValue;

                            if (yEndValue < minMax)
                            {
                                minMax = yEndValue;
                            }

                            if (yEndValue > maxMax)
                            {
                                maxMax = yEndValue;
                            }
                        }
                    }

                    tempSeries.InterpolatedChartValues.YEndMax = yEndMax;

                    tempSeriesDataList.Add(tempSeries.InterpolatedChartValues);

                    //stash this list of plot-able points for future use (CurveSeries render) 
                    previousChartValues = tempSeries.InterpolatedChartValues;
                    // Add throws if two curves share an Id, since the dictionary is rebuilt at the
                    // top of each call.
                    seriesDataDictionary.Add(tempSeries.Id, tempSeriesDataList);
                }
            }

            var yAxisArea1 = ofmLineSeries.YAxis.Tag as YAxisViewModel;
            // Make sure yAxis is set before assigning values
            if (yAxisArea1 != null)
            {
                // The axis is always fixed to 0 to 100 whatever the data; minMax and maxMax are
                // worked out above but not used for the scale.
                yAxisArea1.AxisScale.CalculatedMinValue = 0;
                yAxisArea1.AxisScale.CalculatedMaxValue = 100;
                var yAxes = new List<YAxisViewModel> { yAxisArea1 };
                YAxisViewModel.FindCommonScaleGridlines(yAxes);
            }
        }

        /// <summary>
        /// Sums the Y values of every visible curve at each X value; the same X value from several
        /// curves shares one DatePoint.
        /// </summary>
        private Dictionary<double, Common.DatePoint> GetTotalsByDate(OfmLineSeries ofmLineSeries)
        {
            var totalsByDate = new Dictionary<double, Common.DatePoint>();

            foreach (OfmSeries tempSeries in ofmLineSeries.CurveSeries)
            {
                CurveViewModel curveViewModel = tempSeries.GetViewModel();
                if (curveViewModel != null && curveViewModel.IsVisible)
                {
                    if (tempSeries.InterpolatedChartValues == null || tempSeries.InterpolatedChartValues.Count == 0)
                        continue;

                    foreach (var cs in tempSeries.InterpolatedChartValues)
                    {
                        if (cs == null) continue;
                        Common.DatePoint datePoint;
                        if (!totalsByDate.TryGetValue(cs.XValue, out datePoint))
                        {
                            datePoint = new Common.DatePoint();
                            totalsByDate.Add(cs.XValue, datePoint);
                        }

                        // NaN and infinite values count as 0 in the total, so one bad point does
                        // not turn the whole X value into NaN.
                        var yValue = double.IsNaN(cs.YValue) || double.IsInfinity(cs.YValue) ? 0d : cs.YValue;

                        datePoint.Total += yValue;
                    }
                }
            }

            return totalsByDate;
        }

        /// <summary>
        /// Renders the root canvas.
        /// </summary>
        /// <param name="series">
        /// The series.
        /// </param>
        /// <param name="chartType">
        /// The chart type.
        /// </param>
        /// <param name="IsOneSeries">
        /// Is only one series selected
        /// </param>
        /// <returns>
        /// A VisualHost instance.
        /// </returns>
        public VisualHost RenderRootCanvas(OfmSeries series, IChartType chartType, bool IsOneSeries)
        {
            var toReturn = new VisualHost();
            using (DrawingContext dc = toReturn.Visual.RenderOpen())
            {
                this.renderData = null;
                CurveViewModel curveViewModel = series.GetViewModel();
                // Hidden curves give null, and callers must skip null instead of adding it to the
                // visual list.
                if (curveViewModel == null || curveViewModel.IsVisible == false)
                {
                    return null;
                }

                // The render count is only raised for visible curves that get this far.
                series.RenderSeriesCount++;

                SeriesCollection curveRenderData = series.SeriesCollection;

                // if selected and allowed, render selected line.
                double lineThickness = series.IsSelected && series.IsInteractionActivated
                                           ? series.LineThickness + 1
                                           : series.LineThickness;

                var lineStyle = new LineStyle
                    {
                        LineColor = series.Brush as SolidColorBrush,
                        LineWidth = lineThickness,
                    };
                if (series.LineType != null)
                {
                    lineStyle.LineType = series.LineType;
                }

                // A brush that is not a SolidColorBrush makes the cast above produce null, and the
                // line then falls back to red.
                if (lineStyle.LineColor == null)
                {
                    lineStyle.LineColor = new SolidColorBrush(Colors.Red);
                }

                if (curveRenderData != null)
                {
                    // Markers or points are drawn when either point or bubble data exists, even if
                    // no line segment has enough points.
                    if (curveRenderData.PointCollections.Count > 0 || curveRenderData.BubbleCollection.Count > 0)
                    {
                        AddLineVisuals(series, curveRenderData.PointCollections, lineStyle, dc);
                        if (series.ShowMarker && series.MarkerType != MarkerType.None)
                            AddMarkerVisuals(series, curveRenderData.BubbleCollection, curveRenderData.PointCollections, dc);
                        else
                            AddPoints(series, curveRenderData.BubbleCollection, curveRenderData.PointCollections, dc);

                        if (series.ShowLabel)
                        {
                            AddMarkerLabels(series, curveRenderData.BubbleCollection, dc, IsOneSeries);
                        }
                    }
                }
            }

            toReturn.Opacity = series.Opacity;

            return toReturn;
        }

        /// <summary>
        /// Renders the chart on the sereis supplied in the constructor
        /// </summary>
        /// <param name="ofmLineSeries"></param>
        /// <returns>
        /// The rendered line series as a list of VisualHost drawing objects.
        /// </returns>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries)
        {
            // A full render drops every cached visual, so the single-series overload below then
            // only reuses what this call built.
            visualDictionary = new Dictionary<string, List<VisualHost>>();

            var seriesVisuals = new List<VisualHost>();
            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);

            // Reverse chartSeries because the first chart will be rendered over by each subsequent chart.
            foreach (OfmSeries series in ofmLineSeries.CurveSeries.Reverse())
            {
                List<VisualHost> curveVisuals;
                if (!visualDictionary.TryGetValue(series.Id, out curveVisuals))
                {
                    curveVisuals = new List<VisualHost>();
                    visualDictionary.Add(series.Id, curveVisuals);
                }
                series.RenderChartType = ofmLineSeries.RenderChartType;
                RenderOfmSeries(ofmLineSeries, series, curveVisuals, scalerParams, false);
                seriesVisuals.AddRange(curveVisuals);
            }
            return seriesVisuals;
        }

        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            var seriesVisuals = new List<VisualHost>();
            // Before a full render has run there is nothing cached to mix with, and an empty list
            // is returned.
            if (visualDictionary == null) return seriesVisuals;
            var scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);
            // Reverse chartSeries because the first chart will be rendered over by each subsequent chart.
            foreach (OfmSeries series in ofmLineSeries.CurveSeries.Reverse())
            {
                series.RenderChartType = ofmLineSeries.RenderChartType;
                List<VisualHost> curveVisuals;
                // Skip if we aren't remove the existing visual for the series
                if (series.Id != ofmSeries.Id)
                {
                    if (!visualDictionary.TryGetValue(series.Id, out curveVisuals))
                        continue;
                }
                else
                {
                    if (!visualDictionary.TryGetValue(series.Id, out curveVisuals))
                    {
                        curveVisuals = new List<VisualHost>();
                        visualDictionary.Add(series.Id, curveVisuals);
                    }
                    else curveVisuals.Clear();

                    // Passing true keeps the curve's own LocalLabelRects and checks labels against
                    // those only, instead of the shared list.
                    RenderOfmSeries(ofmLineSeries, series, curveVisuals, scalerParams, true);
                }
                seriesVisuals.AddRange(curveVisuals);
            }
            return seriesVisuals;
        }

        private void RenderOfmSeries(OfmLineSeries ofmLineSeries, OfmSeries series, List<VisualHost> seriesVisuals, ScalerParams scalerParams, bool IsOneSeries)
        {
            if (seriesDataDictionary == null) return;
            List<ChartPointList> chartPointLists;
            seriesDataDictionary.TryGetValue(series.Id, out chartPointLists);
            if (chartPointLists == null) return;
            if (chartPointLists.Count == 0) return;
            // Each list with points sets up the series' viewer, canvas, viewport and axes again
            // before its pixel data is built.
            foreach (ChartPointList chartPointList in chartPointLists.Where(cpl => cpl.Count != 0))
            {
                series.SeriesViewer = ofmLineSeries.SeriesViewer;
                series.ParentCanvas = ofmLineSeries.RootCanvas;
                series.ParentViewport = ofmLineSeries.GetViewport();
                series.XAxis = ofmLineSeries.XAxis;
                series.YAxis = ofmLineSeries.YAxis;

                series.SeriesCollection = GetPixelData(
                    (OfmSeries)chartPointList.Series,
                    ofmLineSeries.XAxis, 
                    ofmLineSeries.YAxis,
                    scalerParams);

                VisualHost retVh = this.RenderRootCanvas(series, this, IsOneSeries);
                if (retVh != null)
                {
                    seriesVisuals.Add(retVh);
                }
            }
        }

        /// <summary>
        /// Gets the pixel data to render for this series
        /// </summary>
        /// <param name="series">
        /// The Ofm Series to get the data from.
        /// </param>
        /// <param name="xAxis">
        /// The x axis to render in relation to.
        /// </param>
        /// <param name="yAxis">
        /// The y axis to render in relation to.
        /// </param>
        /// <param name="scalerParams">
        /// The scaler parameters.
        /// </param>
        /// <returns>
        /// The points that will be used to render the specified series.
        /// </returns>
        private SeriesCollection GetPixelData(OfmSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams)
        {
            // Without a viewer the pixel data from the last call is returned as is, and this is
            // null right after RenderRootCanvas clears it.
            if (series.SeriesViewer == null)
            {
                return this.renderData;
            }
            this.renderData = new SeriesCollection();
            bool xIsLogScale = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            bool yIsLogScale = yAxis.ScaleMode == NumericScaleMode.Logarithmic;
            PointCollection currentCollection = new PointCollection();
            foreach (ICurveSeriesItem point in series.InterpolatedChartValues)
            {
                // A point whose X cannot be plotted ends the current line segment and adds no
                // bubble, so bubble indexes and data indexes no longer line up from there on.
                if (!point.XValue.IsPlottableValue(xIsLogScale))
                {
                    //it failed to render lets save off the point collection and start a new one
                    currentCollection = SavePointCollectionAndCreateNewPointCollection(currentCollection, this.renderData);
                    continue;
                }
                double xPixel = xAxis.GetScaledValue(point.XValue, scalerParams);

                // The bubble Y is taken from the curve's own Y axis, while the line point below
                // uses the yAxis argument.
                if (point.EndValue.IsPlottableValue(yIsLogScale))
                {
                    //there is a data point here and we should draw it
                    double yPixel = series.YAxis.GetScaledValue(point.EndValue, scalerParams);
                    this.renderData.BubbleCollection.Add(
                        new BubblePoint(
                            xPixel,
                            yPixel,
                            point.RadiusValue,
                            point.YBubbleFill,
                            point.XValue,
                            point.YValue,
                            point.Entity,
                            point.PointBrush,
                            point.PointShape));//assign value
                }
                
                //if the YValue is null lets render nothing and start a new PointCollection line
                if (!point.EndValue.IsPlottableValue(yIsLogScale))
                {
                    currentCollection = SavePointCollectionAndCreateNewPointCollection(currentCollection, this.renderData);
                    //there will not be bubbleCollection
                    this.renderData.BubbleCollection.Add(
                        new BubblePoint(
                            xPixel,
                            Double.NaN,
                            point.RadiusValue,
                            point.YBubbleFill,
                            point.XValue,
                            point.YValue,
                            point.Entity,
                            point.PointBrush,
                            point.PointShape));//assign value
                }
                else
                {
                    double yPixel = yAxis.GetScaledValue(point.EndValue, scalerParams);
                    // Step curves add a corner point at the new X with the previous Y, so the line
                    // goes across first and then up or down; two points 10,50 then 20,30 become
                    // 10,50, 20,50, 20,30.
                    if (series.SeriesType == OfmSeriesType.StepLine)
                    {
                        //check to see if this is the first point in the collection
                        if (currentCollection.Count == 0)
                        {
                            //first item so just add
                            currentCollection.Add(new Point(xPixel, yPixel));
                        }
                        else
                        {
                            //get the last y value
                            //and add it then add the new point
                            double yPixelOfLastPoint = currentCollection[currentCollection.Count - 1].Y;
                            currentCollection.Add(new Point(xPixel, yPixelOfLastPoint));
                            currentCollection.Add(new Point(xPixel, yPixel));
                        }
                    }
                    else
                    {
                        currentCollection.Add(new Point(xPixel, yPixel));
                    }
                }
            }

            //at the end of the series if there is data in the 
            //currentCollection we need to add it because there will not have been a "null" data
            //point to cause it to get added
            if (currentCollection.HasEnoughPointsToDrawAPolyline())
            {
                this.renderData.PointCollections.Add(currentCollection);
            }

            this.renderData.PointCollections = this.CondenseHorizontalPoints(this.renderData.PointCollections);

            // MidPoints come from the finished bubble list and are what the hit tests below use to
            // find the column under the mouse.
            series.MidPoints = GetMidPointValues(series.UniformRadiusSize, this.renderData.BubbleCollection).ToArray();

            return this.renderData;
        }

        /// <summary>
        /// Adds the legend item template.
        /// Supplies default to change by extended ChartTypes are needed.
        /// </summary>
        /// <param name="ofmLineSeries">
        /// The line chart.
        /// </param>
        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
            // Clearing the shared badge template makes each curve add its own badge below.
            ofmLineSeries.LegendItemBadgeTemplate = null;
            foreach (OfmSeries tempSeries in ofmLineSeries.CurveSeries)
            {
                CurveViewModel curveViewModel = tempSeries.GetViewModel();
                if (curveViewModel != null)
                {
                    curveViewModel.ShowCurveName = true;
                }
                tempSeries.AddLegendBadge();
            }
        }

        /// <summary>
        /// Retieves the item associated with the series at the point.
        /// </summary>
        /// <param name="series">
        /// The series to check for items
        /// </param>
        /// <param name="cursorPoint">
        /// The cursor point.
        /// </param>
        /// <returns>
        /// The item at the point, or null.
        /// </returns>
        public object GetItemFromPoint(Series series, Point cursorPoint)
        {
            var ofmSeriesStacked = series as OfmSeries;
            if (ofmSeriesStacked == null)
            {
                return null;
            }

            // On an inverted Y axis the cursor Y is mirrored against the pixel of the axis
            // maximum, so the band test below can use the same comparisons.
            if (ofmSeriesStacked.YAxis.IsInverted)
            {
                var temp = new ScalerParams(ofmSeriesStacked.SeriesViewer.WindowRect, ofmSeriesStacked.ParentViewport, ofmSeriesStacked.YAxis.IsInverted);
                //We must get the max value baced on the ScalerParams in order to Invert the PixelY value
                double yValue = ofmSeriesStacked.YAxis.GetScaledValue(ofmSeriesStacked.YAxis.MaximumValue, temp);
                cursorPoint = new Point(cursorPoint.X, yValue - cursorPoint.Y);
                //We need to reassign cursorPoint in this case
            }
            // in case the chart is not ready for user interactoins, bail out
            if (ofmSeriesStacked.ParentSeries?.CurveSeries == null)
            {
                return null;
            }

            // Find the cursorX in the points
            int xIndex = -1;
            // Column i-1 covers cursor X values above MidPoints[i-1] and up to MidPoints[i]; X on
            // or before the first midpoint or after the last matches nothing.
            for (int i = 1; i < ofmSeriesStacked.MidPoints.Length; i++)
            {
                if (cursorPoint.X > ofmSeriesStacked.MidPoints[i - 1] && cursorPoint.X <= ofmSeriesStacked.MidPoints[i])
                {
                    xIndex = (i - 1);
                    break;
                }
            }

            // if didn't find one, cursor is at the edges so lets bail
            if (xIndex < 0)
            {
                return null;
            }

            ScalerParams tempScalerParams = new ScalerParams(ofmSeriesStacked.SeriesViewer.WindowRect, ofmSeriesStacked.ParentViewport, ofmSeriesStacked.YAxis.IsInverted);

            //Depending on if it is inverted or not the Y value will start at the oposite
            double yTop = ofmSeriesStacked.YAxis.IsInverted ? ofmSeriesStacked.YAxis.MaximumValue : ofmSeriesStacked.YAxis.MinimumValue;
            //we need to get the ofmLineSeries the bottom is just an Pixel value.
            double yBottom = ofmSeriesStacked.YAxis.GetScaledValue(yTop, tempScalerParams);

            int yIndex = -1;
            double yPrevious = yBottom;

            // Find the y value of each series at that cursor's x poition, then see if the cursorY is below that line.
            for (int i = 0; i < ofmSeriesStacked.ParentSeries.CurveSeries.Count; i++)
            {
                // The visibility check reads the curve at index i, so hidden curves are skipped.
                OfmSeries tempSeries = ofmSeriesStacked.ParentSeries.CurveSeries[i];
                CurveViewModel curveViewModel = tempSeries.GetViewModel();
                if (curveViewModel == null || curveViewModel.IsVisible == false)
                {
                    continue;
                }

                if (tempSeries.SeriesCollection == null || xIndex >= tempSeries.SeriesCollection.BubbleCollection.Count)
                    continue;

                double y = tempSeries.SeriesCollection.BubbleCollection[xIndex].YPixel;

                // A hit needs the cursor between the previous curve's top and this curve's top,
                // and only the hovered series can match; other curves just move the lower bound
                // up.
                if (cursorPoint.Y < yPrevious && cursorPoint.Y >= y && Object.Equals(tempSeries, series))
                {
                    yIndex = i;
                    break;
                }
                yPrevious = y;
            }

            // if didn't find one, cursor is at the edges so lets bail
            if (yIndex < 0)
            {
                return null;
            }

            // The result is the bubble of the hovered curve in the matched column, which can carry
            // a NaN pixel Y.
            return ofmSeriesStacked.ParentSeries.CurveSeries[yIndex].SeriesCollection.BubbleCollection[xIndex];
        }

        public Point GetValueUnderMouse(Series series, Point position)
        {
            var os = series is OfmSeries ? (OfmSeries)series : null;
            if (os == null)
            {
                return default(Point);
            }
            var possiblePoints = new List<ICurveSeriesItem>();
            if (os.SeriesViewer == null)
            {
                return new Point();
            }
            var tempScalerParamsX = new ScalerParams(os.SeriesViewer.WindowRect, os.ParentViewport, os.XAxis.IsInverted);

            var tempScalerParamsY = new ScalerParams(os.SeriesViewer.WindowRect, os.ParentViewport, os.YAxis.IsInverted);

            if (os.SeriesCollection == null)
            {
                return new Point();
            }

            //here is the shortcut if there is only one datapoint 
            //--don't bother calculating - just return that datapoint
            if (os.SeriesCollection.BubbleCollection.Count == 1)
            {
                possiblePoints.Add(os.SeriesCollection.BubbleCollection[0]);
            }

            if (os.SeriesCollection.BubbleCollection.Count > 1 && os.MidPoints.Length != 0)
            {
                int count = os.SeriesCollection.BubbleCollection.Count;
                // MidPoints[i + 1] is read for every bubble, so MidPoints needs at least one more
                // entry than the bubble list.
                for (int i = 0; i < count; i++)
                {
                    double curr = os.MidPoints[i];
                    double next = os.MidPoints[i + 1];
                    // The two-way test matches a span whichever way its midpoints are ordered.
                    if ((position.X >= curr && position.X <= next) || (position.X >= next && position.X <= curr))
                    {
                        if (!double.IsNaN(os.SeriesCollection.BubbleCollection[i].YValue))
                            possiblePoints.Add(os.SeriesCollection.BubbleCollection[i]);
                    }
                }
            }

            // With no candidate the mouse position itself is turned back into data values.
            if (possiblePoints.Count == 0)
            {
                double dataX = os.XAxis.GetUnscaledValue(position.X, tempScalerParamsX);
                double dataY = os.YAxis.GetUnscaledValue(position.Y, tempScalerParamsY);

                return new Point(dataX, dataY);
            }

            // This placeholder is only returned if every candidate distance is NaN.
            ICurveSeriesItem closestPoint = new BubblePoint(0, 0, double.NaN, double.NaN, double.NaN, double.NaN, (Entity)null, (SolidColorBrush)null, MarkerType.Unset);

            double closestDistance = Double.MaxValue;
            // The pixel Y of each candidate is measured against the cursor's pixel Y.
            double clickedPossibleY = position.Y;

            foreach (ICurveSeriesItem point in possiblePoints)
            {
                double distance = Math.Abs(point.YPixel - clickedPossibleY);
                if (distance < closestDistance)
                {
                    closestPoint = point;
                    closestDistance = distance;
                }
            }

            // return the selected point
            return new Point(closestPoint.XValue, closestPoint.YValue);
        }

        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            OfmSeries os = series as OfmSeries;
            if (os == null)
            {
                // 999999 means not over this series; 0 means over it.
                return 999999;
            }

            // Find the cursorX in the points
            int xIndex = -1;
            for (int i = 1; i < os.MidPoints.Length; i++)
            {
                if (position.X > os.MidPoints[i - 1] && position.X <= os.MidPoints[i])
                {
                    xIndex = (i - 1);
                    break;
                }
            }

            // if didn't find one, cursor is at the edges so lets bail
            if (xIndex < 0)
            {
                return 999999;
            }

            ScalerParams tempScalerParams = new ScalerParams(
                        os.SeriesViewer.WindowRect,
                        os.ParentViewport, os.YAxis.IsInverted);
            //we need to get the ofmLineSeries the bottom is just an Pixel value.
            var tempMin = os.YAxis.GetScaledValue(os.YAxis.MinimumValue, tempScalerParams);

            int yIndex = -1;
            double yPrevious = tempMin;

            // Find the y value of each series at that cursor's x poition, then see if the cursorY is below that line.
            var seriesCount = os.ParentSeries.CurveSeries.Count;
            for (int i = 0; i < seriesCount; i++)
            {
                //go through a check to see if the chart is visiable
                OfmSeries tempSeries = os.ParentSeries.CurveSeries[i];
                CurveViewModel curveViewModel = tempSeries.GetViewModel();
                if (curveViewModel == null || curveViewModel.IsVisible == false)
                {
                    continue;//go to the next point
                }
                if (tempSeries.SeriesCollection == null || xIndex >= tempSeries.SeriesCollection.BubbleCollection.Count)
                    continue;

                double y = tempSeries.SeriesCollection.BubbleCollection[xIndex].YPixel;

                if (position.Y < yPrevious && position.Y >= y && Object.Equals(tempSeries, series))
                {
                    yIndex = i;
                    break;
                }
                yPrevious = y;
            }

            // if didn't find one, cursor is at the edges so lets bail
            if (yIndex < 0)
            {
                return 999999;
            }

            // return the closest point
            return os.ParentSeries.CurveSeries[yIndex].Id == os.Id ? 0 : 999999;
        }

        /// <summary>
        /// Gets a value indicating whether has data.
        /// </summary>
        public bool HasData { get { return this.seriesDataDictionary != null && this.seriesDataDictionary.Count > 0; } }

        /// <summary>
        /// The add marker labels.
        /// </summary>
        /// <param name="series">
        /// The series.
        /// </param>
        /// <param name="bubbleList">
        /// The bubble list.
        /// </param>
        /// <param name="dc">
        /// The dc.
        /// </param>
        protected void AddMarkerLabels(OfmSeries series, List<ICurveSeriesItem> bubbleList, DrawingContext dc, bool IsOneSeries)
        {
            var bubbleRadius = !string.IsNullOrEmpty(series.RadiusMemberPath);
            var fill = !string.IsNullOrEmpty(series.FillMemberPath) && series.FillScale != null && series.FillScale.Steps > 0;
            var yMemberExists = !string.IsNullOrEmpty(series.YMemberPath);
            var uniformBubbleRadius = !double.IsNaN(series.UniformRadiusSize);

            //here lets reset this so each of local labels on a particular series don't clog each other
            if (!IsOneSeries)
            {
                series.LocalLabelRects = new List<Rect>();
            }
            if (yMemberExists)
            {
                // Without a radius member the scale factor stays 1 and the label is offset by
                // defaultRadius.
                double radiusRange = 1;
                if (bubbleRadius)
                {
                    radiusRange = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
                }

                // (StackOverflow) Writing a Variable Length Array with a Constant Size Limit
                // https://stackoverflow.com/questions/2391179/writing-a-variable-length-array-with-a-constant-size-limit
                var width = new double[50];

                foreach (ICurveSeriesItem bubblePoint in bubbleList)
                {
                    var bubbleSizeC = defaultRadius;
                    if (bubbleRadius)
                    {
                        // RadiusValue is read as a percent of the radius scale range; 50 on a
                        // scale from 2 to 10 gives 50 * 8 / 100 + 2 = 6.
                        bubbleSizeC = (bubblePoint.RadiusValue * radiusRange / 100) + series.RadiusScale.MinimumValue;
                    }
                    if (uniformBubbleRadius)
                    {
                        // A uniform radius overrides the per-point radius; with a fill scale it is
                        // never smaller than defaultRadius.
                        bubbleSizeC = fill ? Math.Max(defaultRadius, series.UniformRadiusSize) : series.UniformRadiusSize;
                    }
                    // Choose Brush color for the label text.
                    SolidColorBrush labelColor = series.MarkerBrush.Color.PerceivedBrightness() ? Brushes.Black : Brushes.White;

                    // Computational cost for establishing the typeface is too expensive.
                    Typeface labelTypeface = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                    // The label shows the raw Y value, not the stacked percentage the point is
                    // drawn at.
                    string labelValue = bubblePoint.YValue.ToString("0.###");
                    var labelFormattedText = new FormattedText(labelValue, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, labelTypeface, 12, labelColor);

                    // Account for label padding for centered label.
                    double labelWidth = labelFormattedText.Width + labelHorizontalPadding;
                    double labelHeight = labelFormattedText.Height;
                    // The first label of each length sets the width used to center every later
                    // label of that length, while the rect still uses each label's own width.
                    if (MathUtility.IsEqual(width[labelValue.Length], 0.0))
                    {
                        width[labelValue.Length] = labelWidth;

                        // Cache value to retrieve, saving ~1ms over 70,000 data-points.
                    }
                    // X location is centered around bubble node, so label half-way from front of label to middle of label x value.
                    double labelX = bubblePoint.XPixel - width[labelValue.Length] / 2;

                    // Y location is halfway between the bottom of the bubble node and the top of the label.
                    double labelY = series.YAxis.IsInverted ? bubblePoint.YPixel + labelHeight + (bubbleSizeC) + labelVerticalPadding : bubblePoint.YPixel + (bubbleSizeC) + labelVerticalPadding;
                    var labelRect = new Rect(labelX, labelY, labelWidth, labelHeight);

                    //if true label labels will not overlap  -- in this case we are taking into account series that do not
                    // render at the same time
                    if (IsOneSeries)
                    {
                        //we don't need to take into account series data range so just basically confirm
                        //here the labels dont overlap with there own labels
                        if (series.SpaceLabels && !series.LocalLabelRects.Contains(labelRect))
                        {
                            continue;
                        }
                    }
                    //and here we want to not overlap a different serie's labels so we check OfmLineSeries.LabelRects
                    else if (series.SpaceLabels)
                    {
                        // A label that overlaps any label already placed on the parent chart is
                        // skipped; the first label to claim a spot keeps it.
                        if (this.OfmLineSeries.LabelRects.Any(r => r.IntersectsWith(labelRect))) continue;

                        //add the label Rectangle to the collection for label spacing
                        this.OfmLineSeries.LabelRects.Add(labelRect);

                        //lets also save off the rect to the series.LocalLabelRects
                        series.LocalLabelRects.Add(labelRect);
                    }

                    // The text is flipped back so it reads upright on an inverted axis; the three
                    // pushes must be matched by three pops before the next label.
                    if (series.YAxis.IsInverted)
                    {
                        var transform = new TranslateTransform(labelX, labelY);
                        var rotate = new RotateTransform(180);
                        var revert = new ScaleTransform(-1, 1);
                        dc.PushTransform(transform);
                        dc.PushTransform(rotate);
                        dc.PushTransform(revert);
                        dc.DrawText(labelFormattedText, new Point(0, 0));
                        dc.Pop();
                        dc.Pop();
                        dc.Pop();
                    }
                    else
                    {
                        dc.DrawText(labelFormattedText, new Point(labelX, labelY));
                    }
                }
            }
        }
    }
}
