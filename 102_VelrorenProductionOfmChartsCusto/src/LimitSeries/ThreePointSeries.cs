/*
 * Draws three draggable markers (start, mid and end) and an invisible grab line through the
 * ItemsSource scatter items on an Infragistics chart, so the user can edit the three points with
 * the mouse. Any change to a point, a marker style, an axis, the viewport or the window rebuilds
 * all visuals through RenderSeriesOverride, which maps data values to pixels with the axes'
 * GetScaledValue. Dragging a marker replaces that one point with the unscaled pointer position.
 * Dragging the line rescales the Y values of all three points. Both paths share the mouse-state
 * fields and end in ClearMouse. Handlers on the visuals start a drag, and handlers on the
 * SeriesViewer, attached on Loaded, carry it on and finish it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Infragistics;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LimitSeries
{
    /// <summary>
    /// Every render clears RootCanvas, then adds three marker visuals and one line visual. The
    /// point properties default to (NaN, NaN), so nothing is drawn until StartPoint and EndPoint
    /// hold plottable values.
    /// </summary>
    public class ThreePointSeries : Series, IDisposable
    {
        public ThreePointSeries()
        {
            // Setup that needs SeriesViewer is done on Loaded rather than here, and OnLoaded
            // checks for a null viewer first.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // With no viewer, neither the border pen nor the viewer mouse handlers are set up. The
            // pen is then built only when MarkerBorderBrush changes.
            if (SeriesViewer == null)
                return;

            BuildMarkerBorderPen();

            // These viewer-level handlers let a drag continue and end when the pointer moves off
            // the small marker or narrow line visual that started it.
            SeriesViewer.MouseMove += SeriesViewerOnMouseMove;
            SeriesViewer.MouseUp += SeriesViewerOnMouseUp;
            SeriesViewer.MouseLeave += SeriesViewerOnMouseLeave;
        }

        /// <summary>
        /// Bubbling event raised after each drag step that changes a point. It is also raised when
        /// a marker drag is cancelled by the pointer leaving the viewer.
        /// </summary>
        public event RoutedEventHandler PointsChanged
        {
            add { AddHandler(PointsChangedEvent, value); }
            remove { RemoveHandler(PointsChangedEvent, value); }
        }

        /// <summary>
        /// Raised by the update that ends a drag, either on mouse up or on a move seen with the
        /// left button already released. That update returns without raising it if the pointer has
        /// not moved a whole pixel or lies outside the axis range.
        /// </summary>
        public event RoutedEventHandler PointsCompleted
        {
            add { AddHandler(PointsCompletedEvent, value); }
            remove { RemoveHandler(PointsCompletedEvent, value); }
        }

        public static readonly RoutedEvent PointsChangedEvent = EventManager.RegisterRoutedEvent(
            "PointsChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ThreePointSeries));

        public static readonly RoutedEvent PointsCompletedEvent = EventManager.RegisterRoutedEvent(
            "PointsCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ThreePointSeries));

        #region StartPoint

        public Point StartPoint
        {
            get { return (Point)GetValue(StartPointProperty); }
            set { SetValue(StartPointProperty, value); }
        }

        /// <summary>
        /// Two-way by default, so a binding receives dragged values. Every change re-renders the
        /// whole series.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register(
            "StartPoint", typeof(Point), typeof(ThreePointSeries), new FrameworkPropertyMetadata(new Point(Double.NaN, Double.NaN),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (sender, e) => ((ThreePointSeries)sender).RenderSeriesOverride(false)));

        #endregion StartPoint

        #region MidPoint

        public Point MidPoint
        {
            get { return (Point)GetValue(MidPointProperty); }
            set { SetValue(MidPointProperty, value); }
        }

        /// <summary>
        /// Unlike StartPoint and EndPoint, an unplottable MidPoint does not stop rendering. Its
        /// marker visual is still added but draws nothing.
        /// </summary>
        public static readonly DependencyProperty MidPointProperty = DependencyProperty.Register(
            "MidPoint", typeof(Point), typeof(ThreePointSeries), new FrameworkPropertyMetadata(new Point(Double.NaN, Double.NaN),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (sender, e) => ((ThreePointSeries)sender).RenderSeriesOverride(false)));

        #endregion MidPoint

        #region EndPoint

        public Point EndPoint
        {
            get { return (Point)GetValue(EndPointProperty); }
            set { SetValue(EndPointProperty, value); }
        }

        public static readonly DependencyProperty EndPointProperty = DependencyProperty.Register(
            "EndPoint", typeof(Point), typeof(ThreePointSeries), new FrameworkPropertyMetadata(new Point(Double.NaN, Double.NaN),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (sender, e) => ((ThreePointSeries)sender).RenderSeriesOverride(false)));

        #endregion EndPoint

        #region IsMoving

        public bool IsMoving
        {
            get { return (bool)GetValue(IsMovingProperty); }
            set { SetValue(IsMovingProperty, value); }
        }

        /// <summary>
        /// Each line-drag step sets it to true and each marker-drag step sets it to false. Its
        /// change callback is empty, so setting it causes no render here.
        /// </summary>
        public static readonly DependencyProperty IsMovingProperty = DependencyProperty.Register(
            "IsMoving", typeof(bool), typeof(ThreePointSeries), new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (sender, e) => { }));

        #endregion IsMoving

        #region XAxis

        public NumericXAxis XAxis
        {
            get { return GetValue(XAxisProperty) as NumericXAxis; }
            set { SetValue(XAxisProperty, value); }
        }

        /// <summary>
        /// Changes go through RaisePropertyChanged so that PropertyUpdatedOverride can move the
        /// series registration from the old axis to the new one.
        /// </summary>
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(
            "XAxis", typeof(NumericXAxis), typeof(ThreePointSeries),
            new PropertyMetadata(null, (sender, e) => ((ThreePointSeries)sender).RaisePropertyChanged("XAxis", e.OldValue, e.NewValue)));

        #endregion XAxis

        #region YAxis

        public NumericYAxis YAxis
        {
            get { return GetValue(YAxisProperty) as NumericYAxis; }
            set { SetValue(YAxisProperty, value); }
        }

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(
            "YAxis", typeof(NumericYAxis), typeof(ThreePointSeries),
            new PropertyMetadata(null, (sender, e) => ((ThreePointSeries)sender).RaisePropertyChanged("YAxis", e.OldValue, e.NewValue)));

        #endregion YAxis

        #region MarkerSize

        public double MarkerSize
        {
            get { return (double)GetValue(MarkerSizeProperty); }
            set { SetValue(MarkerSizeProperty, value); }
        }

        /// <summary>
        /// Passed to MarkerHelper as the size of every marker, with a default of 5.
        /// </summary>
        public static readonly DependencyProperty MarkerSizeProperty = DependencyProperty.Register(
            "MarkerSize", typeof(double), typeof(ThreePointSeries),
            new PropertyMetadata(5d, (sender, e) => ((ThreePointSeries)sender).RenderSeriesOverride(false)));

        #endregion MarkerSize

        #region MarkerBrush

        public SolidColorBrush MarkerBrush
        {
            get { return GetValue(MarkerBrushProperty) as SolidColorBrush; }
            set { SetValue(MarkerBrushProperty, value); }
        }

        /// <summary>
        /// Fill brush for all three markers, red by default. A change re-renders the markers.
        /// </summary>
        public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register(
            "MarkerBrush", typeof(Brush), typeof(ThreePointSeries),
            new PropertyMetadata(Brushes.Red, (sender, e) => ((ThreePointSeries)sender).RenderSeriesOverride(false)));

        #endregion MarkerBrush

        #region MarkerBorderBrush

        public SolidColorBrush MarkerBorderBrush
        {
            get { return GetValue(MarkerBorderBrushProperty) as SolidColorBrush; }
            set { SetValue(MarkerBorderBrushProperty, value); }
        }

        /// <summary>
        /// The border pen is cached and frozen, so a brush change must rebuild it before
        /// re-rendering. Otherwise the markers would keep the old border.
        /// </summary>
        public static readonly DependencyProperty MarkerBorderBrushProperty = DependencyProperty.Register(
            "MarkerBorderBrush", typeof(Brush), typeof(ThreePointSeries),
            new PropertyMetadata(Brushes.Black, (sender, e) =>
            {
                var sr = (ThreePointSeries)sender;
                sr.BuildMarkerBorderPen();
                sr.RenderSeriesOverride(false);
            }));

        #endregion MarkerBorderBrush

        #region MarkerType

        public MarkerType MarkerType
        {
            get { return (MarkerType)GetValue(MarkerTypeProperty); }
            set { SetValue(MarkerTypeProperty, value); }
        }

        /// <summary>
        /// MarkerType.None is drawn as a circle in AddMarkerVisuals, so the markers stay visible
        /// and can still be dragged.
        /// </summary>
        public static readonly DependencyProperty MarkerTypeProperty = DependencyProperty.Register(
            "MarkerType", typeof(MarkerType), typeof(ThreePointSeries),
            new PropertyMetadata(MarkerType.Circle, (sender, e) => ((ThreePointSeries)sender).RenderSeriesOverride(false)));


        #endregion MarkerType

        /// <summary>
        /// Pixel positions depend on the viewport and window rects, so any change to either one
        /// redraws every visual.
        /// </summary>
        protected override void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
        {
            base.ViewportRectChangedOverride(oldViewportRect, newViewportRect);
            RenderSeriesOverride(false);
        }

        protected override void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
        {
            base.WindowRectChangedOverride(oldWindowRect, newWindowRect);
            RenderSeriesOverride(false);
        }

        /// <summary>
        /// Receives the notifications raised by the base class and by the axis property callbacks
        /// above.
        /// </summary>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            switch (propertyName)
            {
                // New items change the drawn line, and each axis is asked to update its range.
                case "ItemsSource":
                    RenderSeriesOverride(false);
                    XAxis?.UpdateRange();
                    YAxis?.UpdateRange();
                    break;
                case "XAxis":
                    (oldValue as Axis)?.DeregisterSeries(this);
                    (newValue as Axis)?.RegisterSeries(this);

                    // Because && binds tighter than ||, UpdateRange is always called when the axis
                    // is non-null. A render is forced here only when UpdateRange returns false, or
                    // when an axis was removed (new value null, old value set).
                    if (XAxis != null && !XAxis.UpdateRange() || newValue == null && oldValue != null)
                    {
                        RenderSeriesOverride(false);
                    }
                    break;
                case "YAxis":
                    (oldValue as Axis)?.DeregisterSeries(this);
                    (newValue as Axis)?.RegisterSeries(this);

                    // Same rule as the X axis case, applied to the Y axis.
                    if (YAxis != null && !YAxis.UpdateRange() || newValue == null && oldValue != null)
                    {
                        RenderSeriesOverride(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Blocks re-entrant renders. It is reset on every exit path, including the early return
        /// before the try block.
        /// </summary>
        private bool renderInProgress;

        /// <summary>
        /// Rebuilds all visuals from scratch. Drawing is skipped when the viewport is empty, the
        /// canvas or an axis is missing, or any axis limit is NaN.
        /// </summary>
        protected override void RenderSeriesOverride(bool animate)
        {
            if (renderInProgress)
            {
                return;
            }

            renderInProgress = true;

            base.RenderSeriesOverride(animate);

            if (Viewport.IsEmpty || RootCanvas == null || XAxis == null || YAxis == null ||
                Double.IsNaN(XAxis.MaximumValue) ||
                Double.IsNaN(XAxis.MinimumValue) ||
                Double.IsNaN(YAxis.MaximumValue) ||
                Double.IsNaN(YAxis.MinimumValue))
            {
                renderInProgress = false;
                return;
            }

            try
            {
                // The canvas flip is brought in line with the axes' current inversion before the
                // new visuals are added.
                SetRootCanvasTransform();

                // Handlers are detached from the old marker visuals before Clear, so discarded
                // markers stop calling back into the series.
                foreach (var threePointVisual in RootCanvas.Children.OfType<ThreePointVisual>())
                {
                    var p = (UIElement)threePointVisual;
                    p.MouseDown -= PointOnMouseDown;
                    p.MouseMove -= PointOnMouseMove;
                    p.PreviewMouseUp -= PointOnPreviewMouseUp;
                }

                RootCanvas.Children.Clear();

                // Only the start and end points must be plottable here. The canvas is already
                // cleared by this point, so an unplottable start or end leaves it empty.
                if (SeriesViewer == null || !StartPoint.IsPlottable() || !EndPoint.IsPlottable())
                {
                    renderInProgress = false;
                    return;
                }

                var xScalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, XAxis.IsInverted);
                var yScalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted);

                // Indices 0, 1 and 2 are stored on each visual and later choose which property a
                // marker drag writes.
                AddMarkerVisual(StartPoint, xScalerParams, yScalerParams, 0);
                AddMarkerVisual(MidPoint, xScalerParams, yScalerParams, 1);
                AddMarkerVisual(EndPoint, xScalerParams, yScalerParams, 2);

                // The line is added after the markers, but its lower z-index (8 against 200) keeps
                // it beneath them, so a press on a marker reaches the marker.
                AddLineVisual(this);
            }
            finally
            {
                renderInProgress = false;
            }
        }
        
        /// <summary>
        /// The line pen is transparent but 8 px wide, so this visual is an invisible grab area
        /// along the data curve. Pressing it starts a line drag.
        /// </summary>
        protected void AddLineVisual(ThreePointSeries series)
        {
            var visual = new LineVisual
            {
                Cursor = Cursors.Hand
            };

            Panel.SetZIndex(visual, 8);

            using (var dc = visual.Visual.RenderOpen())
            {
                var pen = GetLinePen(series);
                DrawChartLine(dc, pen);
            }

            visual.MouseDown += LineOnMouseDown;
            visual.MouseMove += LineOnMouseMove;
            visual.PreviewMouseUp += LineOnPreviewMouseUp;

            RootCanvas.Children.Add(visual);
        }

        /// <summary>
        /// Joins consecutive kept items with straight segments, so fewer than two kept items draw
        /// nothing. Only ScatterSeriesItem entries count, and nothing is drawn when ItemsSource is
        /// null.
        /// </summary>
        protected void DrawChartLine(DrawingContext dc, Pen pen)
        {
            if (ItemsSource == null)
            {
                return;
            }

            var xScalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, XAxis.IsInverted);
            var yScalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted);
            var points = new PointCollection();
            foreach (var chartItem in ItemsSource.OfType<ScatterSeriesItem>())
            {
                // An item is dropped if its X or Y is NaN, or if its scaled pixel X or Y is
                // negative. The remaining points are joined directly. For items A, B (NaN) and C,
                // one segment runs from A to C.
                if (!Double.IsNaN(chartItem.XValue) && !Double.IsNaN(chartItem.YValue))
                {
                    var xValue = XAxis.GetScaledValue(chartItem.XValue, xScalerParams);
                    if (xValue < 0)
                    {
                        continue;
                    }
                    var yValue = YAxis.GetScaledValue(chartItem.YValue, yScalerParams);
                    if (yValue < 0)
                    {
                        continue;
                    }
                    points.Add(new Point(xValue, yValue));
                }
            }

            for (int i = 1; i < points.Count; i++)
            {
                Point point = points[i - 1];
                Point endPoint = points[i];
                dc.DrawLine(pen, point, endPoint);
            }
        }

        /// <summary>
        /// Built on first use, then frozen and cached in linePen, so every render reuses the same
        /// pen.
        /// </summary>
        protected internal Pen GetLinePen(Infragistics.Controls.Charts.Series series)
        {
            if (linePen == null)
            {
                linePen = new Pen()
                {
                    Brush = Brushes.Transparent,
                    Thickness = 8,
                    StartLineCap = PenLineCap.Round,
                    EndLineCap = PenLineCap.Round,
                    DashStyle = null
                };
                linePen.Freeze();
            }

            return linePen;
        }

        /// <summary>
        /// Each marker gets its own visual holding its index, a hand cursor, z-index 200 and the
        /// mouse handlers that start a marker drag.
        /// </summary>
        private void AddMarkerVisual(Point point, ScalerParams xScalerParams, ScalerParams yScalerParams, int index)
        {
            var visual = new ThreePointVisual(index)
            {
                Cursor = Cursors.Hand
            };

            Panel.SetZIndex(visual, 200);

            using (var dc = visual.Visual.RenderOpen())
            {
                AddMarkerVisuals(point, xScalerParams, yScalerParams, dc);
            }

            visual.MouseDown += PointOnMouseDown;
            visual.MouseMove += PointOnMouseMove;
            visual.PreviewMouseUp += PointOnPreviewMouseUp;

            RootCanvas.Children.Add(visual);
        }

        /// <summary>
        /// Converts the data point to pixels with the axes' scaler params. MarkerHelper then draws
        /// it with the cached border pen, MarkerSize and MarkerBrush.
        /// </summary>
        protected void AddMarkerVisuals(Point point, ScalerParams xScalerParams, ScalerParams yScalerParams, DrawingContext dc)
        {
            // For a non-plottable point the drawing context stays empty, so the visual exists but
            // shows nothing.
            if (!point.IsPlottable())
            {
                return;
            }

            var scaledValueX = XAxis.GetScaledValue(point.X, xScalerParams);
            var yValue = point.Y;
            var scaledValueY = YAxis.GetScaledValue(yValue, yScalerParams);

            MarkerHelper.AddMarkerVisual(MarkerType == MarkerType.None ? MarkerType.Circle : MarkerType, scaledValueX, scaledValueY, dc, markerBorderPen, MarkerSize, MarkerBrush);
        }

        /// <summary>
        /// Flips the canvas about its centre (origin 0.5, 0.5) with a scale of -1 on each inverted
        /// axis. When neither axis is inverted, any flip is removed.
        /// </summary>
        private void SetRootCanvasTransform()
        {
            if (YAxis.IsInverted || XAxis.IsInverted)
            {
                RootCanvas.RenderTransformOrigin = new Point(0.5, 0.5);
                var transform = new ScaleTransform();

                if (YAxis.IsInverted)
                {
                    transform.ScaleY = -1;
                }

                if (XAxis.IsInverted)
                {
                    transform.ScaleX = -1;
                }

                RootCanvas.RenderTransform = transform;
            }
            else
            {
                RootCanvas.RenderTransform = null;
            }
        }
        
        private Pen markerBorderPen;

        /// <summary>
        /// Called on load and whenever MarkerBorderBrush changes. The pen is 1 px wide and frozen.
        /// </summary>
        private void BuildMarkerBorderPen()
        {
            markerBorderPen = new Pen(MarkerBorderBrush, 1);
            markerBorderPen.Freeze();
        }

        /// <summary>
        /// Drag state. mouseDownPoint is set during a marker drag and mouseDownLine during a line
        /// drag. Each press handler refuses to start while the other is set, so at most one drag
        /// runs. ClearMouse resets both.
        /// </summary>
        private Point? mouseDownPoint;
        private Point? mouseDownLine;
        /// <summary>
        /// Index of the dragged marker: 0 start, 1 mid, 2 end. ClearMouse sets it to -1, which
        /// stops point updates. It is 0 until ClearMouse first runs.
        /// </summary>
        private int mouseDownPointIndex;
        /// <summary>
        /// Snapshot of all three points taken at a marker press. It is restored if the pointer
        /// leaves the viewer during the drag.
        /// </summary>
        private Point originalStartPoint;
        private Point originalMidPoint;
        private Point originalEndPoint;
        private Pen linePen;

        /// <summary>
        /// The behavior we'd like to have here is for when the line is dragged, not the points.
        /// This means that we need to track the different values of the mousedown->movedown->mouseup
        /// separately from the individual points.
        /// For individual points, this was simpler, since you could reset the locations of the individual
        /// points, but we don't want to change the values of any points but the y-offset on the line.
        /// 
        /// In order to move them all, we need to keep track of the index of each point in the line, then 
        /// make an adjustment on that individual point.
        /// </summary>
        private void LineOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A marker drag already in progress takes precedence over the line.
            if (mouseDownPoint.HasValue)
            {
                return;
            }
            
            // Pixel position relative to the series. Each drag step compares against it and then
            // overwrites it.
            mouseDownLine = e.GetPosition(this);

            // Zoom is switched off for the duration of a line drag. The previous setting is saved
            // in lastCanZoom, and ClearMouse puts it back.
            var view = SeriesViewer.DataContext as IZoomable;
            if (view != null)
            {
                lastCanZoom = view.ViewCanZoom;
                view.ViewCanZoom = false;
            }
        }
        private bool lastCanZoom;

        /// <summary>
        /// Moves made while the button is down step the drag and raise PointsChanged. A move seen
        /// with the button already released is treated as the end of the drag.
        /// </summary>
        private void LineOnMouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDownPoint.HasValue)
            {
                return;
            }

            if (!mouseDownLine.HasValue)
            {
                return;
            }

            if (e.LeftButton != MouseButtonState.Pressed)
            {
                UpdateAllMousePoints(e, PointsCompletedEvent);
                ClearMouse();

                return;
            }

            UpdateAllMousePoints(e, PointsChangedEvent);

            e.Handled = true;
        }

        /// <summary>
        /// Ends a line drag on release. A final update raises PointsCompleted, then the state is
        /// cleared and zoom is restored.
        /// </summary>
        private void LineOnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (mouseDownPoint.HasValue)
            {
                return;
            }

            if (!mouseDownLine.HasValue)
            {
                return;
            }

            UpdateAllMousePoints(e, PointsCompletedEvent);

            ClearMouse();

            e.Handled = true;
        }

        /// <summary>
        /// Scales the Y of every point by the ratio between the data value at the last reference
        /// position and the value under the pointer now. Since pct + 100 equals newY * 100 /
        /// originalY, each Y becomes Y * originalY / newY. For example, with originalY 50 and newY
        /// 100, pct is 100, and a Y of 40 becomes 40 * 100 / 200 = 20. X values are never changed.
        /// </summary>
        private void UpdateAllMousePoints(MouseEventArgs e, RoutedEvent routedEvent)
        {
            var yScalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted);
            var currentHeight = (int)e.GetPosition(this).Y;

            if (!mouseDownLine.HasValue)
            {
                return;
            }

            // Pixel positions are truncated to int, so vertical moves under one whole pixel are
            // ignored. mouseDownLine is not advanced in that case, so small moves add up until
            // they reach a pixel.
            if (currentHeight == (int)mouseDownLine.Value.Y)
            {
                return;
            }

            var originalYValue = YAxis.GetUnscaledValue(mouseDownLine.Value.Y, yScalerParams);
            var newYValue = YAxis.GetUnscaledValue(e.GetPosition(this).Y, yScalerParams);

            // Both values must lie strictly inside the Y axis actual range. At or beyond a limit
            // the step is skipped and nothing is raised.
            if (originalYValue <= YAxis.ActualMinimumValue ||
                originalYValue >= YAxis.ActualMaximumValue ||
                newYValue <= YAxis.ActualMinimumValue ||
                newYValue >= YAxis.ActualMaximumValue)
            {
                return;
            }

            if (Double.IsNaN(originalYValue) ||
                Double.IsNaN(newYValue))
            {
                return;
            }

            var pct = (newYValue * 100 / originalYValue) - 100;

            if (!Double.IsNaN(StartPoint.Y))
            {
                StartPoint = new Point(StartPoint.X, StartPoint.Y * 100 / (pct + 100));
            }

            if (!Double.IsNaN(MidPoint.Y))
            {
                MidPoint = new Point(MidPoint.X, MidPoint.Y * 100 / (pct + 100));
            }

            if (!Double.IsNaN(EndPoint.Y))
            {
                EndPoint = new Point(EndPoint.X, EndPoint.Y * 100 / (pct + 100));
            }

            // The reference moves to the current pointer position, so the next step scales
            // relative to here, not to the first press.
            mouseDownLine = e.GetPosition(this);

            // IsMoving is set before the event is raised, so handlers already see it as true.
            IsMoving = true;
            RaiseEvent(new RoutedEventArgs(routedEvent, this));
        }
        
        /// <summary>
        /// Records the press and takes a snapshot of all three points so that leaving the viewer
        /// can undo the drag. The index comes from the ThreePointVisual that sent the event.
        /// Setting Handled stops the press from bubbling further.
        /// </summary>
        private void PointOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (mouseDownLine.HasValue)
            {
                return;
            }

            mouseDownPoint = e.GetPosition(this);
            if (sender is ThreePointVisual visual)
            {
                mouseDownPointIndex = visual.Index;
                originalStartPoint = StartPoint;
                originalMidPoint = MidPoint;
                originalEndPoint = EndPoint;
            }
            
            e.Handled = true;
        }

        /// <summary>
        /// Moves made with the button down step the marker drag and raise PointsChanged. A move
        /// seen after release finishes the drag with PointsCompleted.
        /// </summary>
        private void PointOnMouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDownLine.HasValue)
            {
                return;
            }

            if (!mouseDownPoint.HasValue)
            {
                return;
            }

            if (e.LeftButton != MouseButtonState.Pressed)
            {
                UpdateNewMousePoint(e, PointsCompletedEvent);
                ClearMouse();

                return;
            }

            UpdateNewMousePoint(e, PointsChangedEvent);

            e.Handled = true;
        }

        /// <summary>
        /// Ends a marker drag on release. A final update raises PointsCompleted, then the state is
        /// cleared.
        /// </summary>
        private void PointOnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (mouseDownLine.HasValue)
            {
                return;
            }

            if (!mouseDownPoint.HasValue)
            {
                return;
            }

            UpdateNewMousePoint(e, PointsCompletedEvent);

            ClearMouse();

            e.Handled = true;
        }

        /// <summary>
        /// Replaces the dragged point, both X and Y, with the data value under the pointer.
        /// </summary>
        private void UpdateNewMousePoint(MouseEventArgs e, RoutedEvent routedEvent)
        {
            // A value of -1 means no marker is being dragged (ClearMouse sets it).
            if (mouseDownPointIndex < 0) return;

            var xScalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, XAxis.IsInverted);
            var yScalerParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted);

            var currentPoint = (int)e.GetPosition(this).X;
            var currentHeight = (int)e.GetPosition(this).Y;

            if (!mouseDownPoint.HasValue)
            {
                return;
            }

            // Skipped only when both truncated pixel coordinates equal the press position.
            // mouseDownPoint is never advanced, so the comparison is always with the original
            // press.
            if (currentPoint == (int)mouseDownPoint.Value.X)
            {
                if (currentHeight == (int)mouseDownPoint.Value.Y)
                {
                    return;
                }
            }

            var xValue = XAxis.GetUnscaledValue(e.GetPosition(this).X, xScalerParams);
            var yValue = YAxis.GetUnscaledValue(e.GetPosition(this).Y, yScalerParams);

            // Positions at or beyond any axis limit are ignored, so the point keeps its last
            // accepted value and cannot be placed on or past the plot edge.
            if (yValue <= YAxis.ActualMinimumValue ||
                yValue >= YAxis.ActualMaximumValue ||
                xValue <= XAxis.ActualMinimumValue ||
                xValue >= XAxis.ActualMaximumValue)
            {
                return;
            }

            if (Double.IsNaN(xValue) ||
                Double.IsNaN(yValue))
            {
                return;
            }

            // IsMoving is cleared for marker drags, unlike line drags, which set it.
            IsMoving = false;
            var newPoint = new Point(xValue, yValue);
            // Setting the property re-renders through its change callback before the event fires.
            // An index outside 0 to 2 changes nothing and raises nothing.
            switch (mouseDownPointIndex)
            {
                case 0:
                    StartPoint = newPoint;
                    RaiseEvent(new RoutedEventArgs(routedEvent, this)); // must be after setting new start/end

                    break;
                case 1:
                    MidPoint = newPoint;
                    RaiseEvent(new RoutedEventArgs(routedEvent, this)); // must be after setting new start/end

                    break;
                case 2:
                    EndPoint = newPoint;
                    RaiseEvent(new RoutedEventArgs(routedEvent, this)); // must be after setting new start/end

                    break;
            }
        }
        
        /// <summary>
        /// Leaving the viewer cancels a marker drag: the snapshot taken at the press is restored
        /// and PointsChanged (not PointsCompleted) is raised. A line drag is simply ended, and the
        /// values already applied are kept.
        /// </summary>
        private void SeriesViewerOnMouseLeave(object sender, MouseEventArgs e)
        {
            if (mouseDownPoint.HasValue)
            {
                if (mouseDownPointIndex >= 0)
                {
                    StartPoint = originalStartPoint;
                    MidPoint = originalMidPoint;
                    EndPoint = originalEndPoint;

                    RaiseEvent(new RoutedEventArgs(PointsChangedEvent, this));
                }

                ClearMouse();

                e.Handled = true;
            }

            if (mouseDownLine.HasValue)
            {
                ClearMouse();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Catches releases that happen away from the visuals. Each active drag gets a final update
        /// with PointsCompleted and is then cleared.
        /// </summary>
        private void SeriesViewerOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (mouseDownPoint.HasValue)
            {
                UpdateNewMousePoint(e, PointsCompletedEvent);

                ClearMouse();

                e.Handled = true;
            }

            if (mouseDownLine.HasValue)
            {
                UpdateAllMousePoints(e, PointsCompletedEvent);
                ClearMouse();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mirrors the visual-level move handlers so a drag follows the pointer anywhere over the
        /// viewer. Both drag kinds are checked in turn, but only one can be active.
        /// </summary>
        private void SeriesViewerOnMouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDownPoint.HasValue)
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    UpdateNewMousePoint(e, PointsCompletedEvent);
                    ClearMouse();

                    return;
                }

                UpdateNewMousePoint(e, PointsChangedEvent);

                e.Handled = true;
            }

            if (mouseDownLine.HasValue)
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    UpdateAllMousePoints(e, PointsCompletedEvent);
                    ClearMouse();

                    return;
                }

                UpdateAllMousePoints(e, PointsChangedEvent);
                e.Handled = true;
            }
        }

        private void ClearMouse()
        {
            // However a line drag ends, chart zoom goes back to its setting from the press.
            if (mouseDownLine.HasValue && SeriesViewer?.DataContext is IZoomable view)
            {
                view.ViewCanZoom = lastCanZoom;
            }

            // With all three fields reset, further moves and releases are ignored until the next
            // press.
            mouseDownPoint = null;
            mouseDownLine = null;
            mouseDownPointIndex = -1;
        }

        public void Dispose()
        {
        }
    }


}
