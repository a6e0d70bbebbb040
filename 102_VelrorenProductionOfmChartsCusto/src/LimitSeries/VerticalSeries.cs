/*
 * Draws a draggable vertical limit line on an Infragistics chart at the X value held in Limit,
 * spanning the Y axis's actual range. Each render clears the root canvas and builds a new
 * VerticalVisual host, which draws a wide transparent line under the visible one and, during a
 * drag, a label box showing the value as a date or a number. A mouse press on the host records the
 * press point. While that point is set, mouse moves on the series viewer turn the pointer X back
 * into an axis value and assign it to Limit, raising LimitChanged whenever the value differs from
 * the last one reported. Releasing the button clears the press point and raises LimitCompleted
 * only if the pointer travelled more than one pixel in X. The press point is the shared drag
 * state: while it is set, Limit's own change callback skips rendering because the move handler
 * renders right after assigning the value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.Series;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Utilities;
using Color = System.Windows.Media.Color;
using FontFamily = System.Windows.Media.FontFamily;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LimitSeries
{
    public class VerticalSeries : Series, IDisposable
    {
        #region Fields

        /// <summary>
        /// Normal pen, rebuilt by BuildPens from LineBrush, LineThickness and the line type; it is
        /// frozen, so any style change needs a new pen.
        /// </summary>
        private Pen linePen;
        /// <summary>
        /// Solid pen used instead of linePen while a drag is in progress.
        /// </summary>
        private Pen highlightPen;
        /// <summary>
        /// Transparent 5-unit pen drawn under the visible line so the host has a wider band that
        /// still takes hit tests; it is built once and kept.
        /// </summary>
        private Pen invisibleLimitPen;
        /// <summary>
        /// Press position relative to this series; non-null means a drag is in progress, and
        /// ResetLimitLines is what clears it.
        /// </summary>
        private Point? mouseDownPointVertical;
        /// <summary>
        /// Limit value at the press or at the last LimitChanged, compared against Limit so the
        /// event is not raised twice for the same value.
        /// </summary>
        private double lastLimit;
        /// <summary>
        /// Re-entrancy guard for RenderSeriesOverride, since the base render and property changes
        /// made during a render can call back into it.
        /// </summary>
        private bool renderInProgress;
        /// <summary>
        /// Backing field for VerticalVisualHost; go through the property so mouse handlers move
        /// with the host.
        /// </summary>
        private VerticalVisual verticalHostBackingField;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Bubbles during a drag each time Limit moves away from lastLimit, and when the pointer
        /// leaves the viewer mid-drag with an unreported value.
        /// </summary>
        public static readonly RoutedEvent LimitChangedEvent = EventManager.RegisterRoutedEvent("LimitChanged",
            RoutingStrategy.Bubble,
            typeof (RoutedEventHandler),
            typeof (VerticalSeries));

        /// <summary>
        /// Bubbles when the button is released after the pointer moved more than one pixel in X
        /// from the press point.
        /// </summary>
        public static readonly RoutedEvent LimitCompletedEvent = EventManager.RegisterRoutedEvent("LimitCompleted",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(VerticalSeries));

        /// <summary>
        /// The default of NaN means no line is drawn until a value is set.
        /// </summary>
        public static readonly DependencyProperty LimitProperty =
            DependencyProperty.Register("Limit", typeof(double), typeof(VerticalSeries), new PropertyMetadata(double.NaN, (sender, e) =>
            {
                VerticalSeries slider = (VerticalSeries)sender;
                // During a drag the mouse-move handler renders itself right after setting Limit,
                // so rendering here would draw twice.
                if (slider.mouseDownPointVertical != null)
                {
                    return;
                }

                slider.RenderSeriesOverride(false);
            }));

        /// <summary>
        /// Forwarded to RaisePropertyChanged so PropertyUpdatedOverride can move the series'
        /// registration between the old and new axis.
        /// </summary>
        public static readonly DependencyProperty XAxisProperty =
            DependencyProperty.Register("XAxis", typeof(NumericXAxis), typeof(VerticalSeries), new PropertyMetadata(null, (sender, e) =>
            {
                var slider = (VerticalSeries)sender;
                slider.RaisePropertyChanged(nameof(XAxis), e.OldValue, e.NewValue);
            }));

        public static readonly DependencyProperty YAxisProperty =
            DependencyProperty.Register("YAxis", typeof(NumericYAxis), typeof(VerticalSeries), new PropertyMetadata(null, (sender, e) =>
            {
                var slider = (VerticalSeries)sender;
                slider.RaisePropertyChanged(nameof(YAxis), e.OldValue, e.NewValue);
            }));

        public static readonly DependencyProperty LineThicknessProperty =
            DependencyProperty.Register("LineThickness", typeof(double), typeof(VerticalSeries), new PropertyMetadata(2.0, (sender, e) =>
            {
                VerticalSeries slider = (VerticalSeries)sender;
                // Pens are frozen, so a new thickness or brush only takes effect by rebuilding
                // them.
                slider.BuildPens();

                slider.RenderSeriesOverride(false);
            }));

        public static readonly DependencyProperty LineBrushProperty =
            DependencyProperty.Register("LineBrush", typeof(Brush), typeof(VerticalSeries), new PropertyMetadata(Brushes.Red, (sender, e) =>
            {
                VerticalSeries slider = (VerticalSeries)sender;
                slider.BuildPens();

                slider.RenderSeriesOverride(false);
            }));

        public static readonly DependencyProperty LineTypeProperty =
            DependencyProperty.Register("LineType", typeof(OfmSeriesLineType), typeof(VerticalSeries), new PropertyMetadata(OfmLineStyleEnum.Solid, (sender, e) =>
            {
                VerticalSeries series = (VerticalSeries)sender;
                // A value that is not an OfmSeriesLineType leaves DashArray null; DashArray must
                // be set before BuildPens because BuildLinePen reads it.
                var ofmPenStyle = e.NewValue as OfmSeriesLineType;
                series.DashArray = ofmPenStyle?.PenPattern;
                series.BuildPens();

                series.RenderSeriesOverride(false);
            }));

        /// <summary>
        /// The work is done in the coerce callback: a true value triggers a render and is returned
        /// unchanged, while the change callback does nothing.
        /// </summary>
        public static readonly DependencyProperty RefreshCurveProperty =
                DependencyProperty.Register("RefreshCurve", typeof(bool), typeof(VerticalSeries), new PropertyMetadata(false, (sender, e) =>
                {
                    // Do nothing
                }, (s, e) =>
                {
                    if ((bool)e)
                    {
                        VerticalSeries series = (VerticalSeries)s;
                        series.RenderSeriesOverride(false);
                    }

                    return e;
                }));

        #endregion

        public VerticalSeries()
        {
            // Pens are built here so a render that runs before any style property changes already
            // has pens to draw with.
            BuildPens();
            // Viewer mouse handlers are attached on Loaded rather than here, because SeriesViewer
            // is checked for null at that point.
            Loaded += OnLoaded;
        }

        public event RoutedEventHandler LimitChanged
        {
            add
            {
                AddHandler(LimitChangedEvent, value);
            }

            remove
            {
                RemoveHandler(LimitChangedEvent, value);
            }
        }

        public event RoutedEventHandler LimitCompleted
        {
            add
            {
                AddHandler(LimitCompletedEvent, value);
            }

            remove
            {
                RemoveHandler(LimitCompletedEvent, value);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // With no viewer at load time, drag moves and releases outside the line itself are not
            // tracked.
            if (SeriesViewer == null)
            {
                return;
            }

            // Listening on the viewer lets a drag follow the pointer after it leaves the thin
            // line.
            SeriesViewer.MouseMove += SeriesViewerOnMouseMove;
            SeriesViewer.MouseUp += SeriesViewerOnMouseUp;
            SeriesViewer.MouseLeave += SeriesViewerOnMouseLeave;
        }

        #region Dependency Property Getters and Setters

        public double Limit
        {
            get
            {
                return (double)GetValue(LimitProperty);
            }

            set
            {
                SetValue(LimitProperty, value);
            }
        }

        public NumericXAxis XAxis
        {
            get
            {
                return GetValue(XAxisProperty) as NumericXAxis;
            }

            set
            {
                SetValue(XAxisProperty, value);
            }
        }

        public NumericYAxis YAxis
        {
            get
            {
                return GetValue(YAxisProperty) as NumericYAxis;
            }

            set
            {
                SetValue(YAxisProperty, value);
            }
        }

        public double LineThickness
        {
            get
            {
                return (double)GetValue(LineThicknessProperty);
            }

            set
            {
                SetValue(LineThicknessProperty, value);
            }
        }

        public SolidColorBrush LineBrush
        {
            get
            {
                return GetValue(LineBrushProperty) as SolidColorBrush;
            }

            set
            {
                SetValue(LineBrushProperty, value);
            }
        }

        public OfmSeriesLineType LineType
        {
            get
            {
                return (OfmSeriesLineType)GetValue(LineTypeProperty);
            }

            set
            {
                SetValue(LineTypeProperty, value);
            }
        }

        public bool RefreshCurve
        {
            get
            {
                return (bool)GetValue(RefreshCurveProperty);
            }

            set
            {
                SetValue(RefreshCurveProperty, value);
            }
        }

        #endregion

        #region Overrides

        protected override void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
        {
            base.ViewportRectChangedOverride(oldViewportRect, newViewportRect);
            // The line's pixel position depends on the viewport, so it is redrawn whenever the
            // viewport changes.
            RenderSeriesOverride(false);
        }

        protected override void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
        {
            base.WindowRectChangedOverride(oldWindowRect, newWindowRect);
            // A zoom or pan changes the window rect, which moves Limit to a different pixel, so
            // redraw.
            RenderSeriesOverride(false);
        }

        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            switch (propertyName)
            {
                case "ItemsSource":
                    {
                        // New data can change the axis ranges, so the ranges are refreshed after
                        // the redraw.
                        RenderSeriesOverride(false);
                        XAxis?.UpdateRange();
                        YAxis?.UpdateRange();
                    }

                    break;
                case "XAxis":
                    {
                        (oldValue as Axis)?.DeregisterSeries(this);
                        (newValue as Axis)?.RegisterSeries(this);

                        // Redraws here when UpdateRange reports false, or when the axis was
                        // removed, which leaves nothing to scale against.
                        if ((XAxis != null && !XAxis.UpdateRange()) || (newValue == null && oldValue != null))
                        {
                            RenderSeriesOverride(false);
                        }
                    }

                    break;
                case "YAxis":
                    {
                        (oldValue as Axis)?.DeregisterSeries(this);
                        (newValue as Axis)?.RegisterSeries(this);

                        // Same rule as the X axis: redraw when UpdateRange returns false or the
                        // axis has just been cleared.
                        if ((YAxis != null && !YAxis.UpdateRange()) || (newValue == null && oldValue != null))
                        {
                            RenderSeriesOverride(false);
                        }
                    }

                    break;
            }
        }

        protected override void RenderSeriesOverride(bool animate)
        {
            // A nested call made while a render is running is dropped rather than queued.
            if (renderInProgress == true)
            {
                return;
            }

            renderInProgress = true;
            base.RenderSeriesOverride(animate);

            // Without a viewport, canvas, both axes and finite axis bounds there is nothing to
            // scale against, so the previous drawing is left as it is.
            if (Viewport.IsEmpty || RootCanvas == null || XAxis == null || YAxis == null
                || double.IsNaN(XAxis.MaximumValue) || double.IsNaN(XAxis.MinimumValue)
                || double.IsNaN(YAxis.MaximumValue) || double.IsNaN(YAxis.MinimumValue))
            {
                renderInProgress = false;
                return;
            }

            try
            {
                // Set before clearing so the mirror transform always matches the current axis
                // inversion.
                SetRootCanvasTransform();

                // Clearing keeps exactly one host on the canvas, since a new one is created on
                // every render.
                RootCanvas.Children.Clear();

                // A Limit of zero, any negative value or NaN hides the line, e.g. Limit = 0 clears
                // the canvas and draws nothing.
                if (SeriesViewer == null || Limit <= 0 || double.IsNaN(Limit))
                {
                    renderInProgress = false;
                    return;
                }

                // A line type of None also leaves the canvas empty; the finally block resets the
                // guard on this path.
                if (LineType == OfmLineStyleEnum.None)
                {
                    return;
                }

                // Assigning through the property unhooks the mouse handlers from the previous host
                // before hooking the new one.
                VerticalVisualHost = new VerticalVisual()
                {
                    Cursor = Cursors.Hand
                };

                // A high z-index keeps the line above other content on the canvas so it can be
                // pressed.
                Panel.SetZIndex(VerticalVisualHost, 50);

                using (DrawingContext dc = VerticalVisualHost.Visual.RenderOpen())
                {
                    var xParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, XAxis.IsInverted);
                    var yParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted);

                    // The line runs from the pixel of the Y axis's actual minimum to that of its
                    // maximum, so it always spans the full plot height.
                    double x = XAxis.GetScaledValue(Limit, xParams);
                    double y1 = YAxis.GetScaledValue(YAxis.ActualMinimumValue, yParams);
                    double y2 = YAxis.GetScaledValue(YAxis.ActualMaximumValue, yParams);

                    if (double.IsNaN(x) || double.IsNaN(y1) || double.IsNaN(y2))
                    {
                        renderInProgress = false;
                        return;
                    }

                    // The wide transparent stroke goes first so the visible stroke is painted on
                    // top of it.
                    dc.DrawLine(invisibleLimitPen, new Point(x, y1), new Point(x, y2));

                    // The highlight pen has no dash pattern, so a dashed line shows solid while it
                    // is being dragged.
                    var pen = mouseDownPointVertical == null ? linePen : highlightPen;
                    dc.DrawLine(pen, new Point(x, y1), new Point(x, y2));

                    // The label shows a date unless the axis tag's variable view model explicitly
                    // reports a non-date type; a missing tag or view model counts as a date. For
                    // numbers, e.g. Limit 12.3456 shows "Forecast End: 12.35".
                    if (mouseDownPointVertical != null && !double.IsNaN(Limit))
                    {
                        // for displaying the limit next to the line
                        var formattedText = new FormattedText(
                            (XAxis.Tag as XAxisViewModel)?.VariableViewModel?.IsVariableTypeDate != false
                                ? "Forecast End: " + DateTime.FromOADate(Limit).ToShortDateString()
                                : "Forecast End: " + Limit.ToString("0.##"),
                                CultureInfo.CurrentUICulture,
                                FlowDirection.LeftToRight,
                                new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                                12,
                                Brushes.Black);

                        // The box sits left of the line at the press height: its left edge is at x
                        // minus text width minus 7 and its right edge at x minus 3, so the text
                        // drawn at x minus width minus 5 has 2 units of margin on each side.
                        dc.DrawRectangle(Brushes.White, pen, new Rect(x - formattedText.Width - 7, mouseDownPointVertical.Value.Y - 3, formattedText.Width + 4, formattedText.Height + 2));
                        dc.DrawText(formattedText, new Point(x - formattedText.Width - 5, mouseDownPointVertical.Value.Y - 3));
                    }
                }

                RootCanvas.Children.Add(VerticalVisualHost);
            }
            finally
            {
                // Runs on every return inside the try, so the guard cannot stay set after an early
                // exit or an exception.
                renderInProgress = false;
            }
        }

        /// <summary>
        /// Mirrors the root canvas about its centre on each inverted axis, and removes the
        /// transform when neither axis is inverted.
        /// </summary>
        private void SetRootCanvasTransform()
        {
            if (YAxis.IsInverted || XAxis.IsInverted)
            {
                RootCanvas.RenderTransformOrigin = new Point(0.5, 0.5);

                var scaleTransform = new ScaleTransform();
                if (YAxis.IsInverted)
                {
                    scaleTransform.ScaleY = -1.0;
                }

                if (XAxis.IsInverted)
                {
                    scaleTransform.ScaleX = -1.0;
                }

                RootCanvas.RenderTransform = scaleTransform;
            }
            else
            {
                RootCanvas.RenderTransform = null;
            }
        }

        /// <summary>
        /// Ends a drag when the pointer leaves the viewer: the line returns to the normal pen and
        /// no LimitCompleted is raised, but an unreported Limit change is still announced.
        /// </summary>
        private void SeriesViewerOnMouseLeave(object sender, MouseEventArgs e)
        {
            if (mouseDownPointVertical == null)
            {
                return;
            }

            ResetLimitLines();
            e.Handled = true;

            if (MathUtility.IsNotEqual(lastLimit, Limit))
            {
                lastLimit = Limit;
                RaiseEvent(new RoutedEventArgs(LimitChangedEvent, this));
            }
        }

        private void SeriesViewerOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The press point is copied first because ResetLimitLines clears it.
            var mouseDown = mouseDownPointVertical == null
                ? (Point?)null
                : new Point(mouseDownPointVertical.Value.X, mouseDownPointVertical.Value.Y);

            ResetLimitLines();
            if (mouseDown == null)
            {
                return;
            }

            e.Handled = true;

            var mouseUp = e.GetPosition(this);
            // X travel of at most one pixel counts as a click, e.g. a press at 100 and a release
            // at 101 raises nothing, while a release at 102 raises LimitCompleted.
            if (Math.Abs(mouseDown.Value.X - mouseUp.X) <= 1)
            {
                return;
            }

            RaiseEvent(new RoutedEventArgs(LimitCompletedEvent, this));
        }

        private void SeriesViewerOnMouseMove(object sender, MouseEventArgs e)
        {
            // A release that no up handler saw is detected here, and the same end-of-drag steps as
            // on mouse up are run.
            if (Mouse.LeftButton == MouseButtonState.Released)
            {
                // Ensure line is hidden and the last recorded position on mouse down is cleared.
                var mouseDown = mouseDownPointVertical == null
                    ? (Point?)null
                    : new Point(mouseDownPointVertical.Value.X, mouseDownPointVertical.Value.Y);

                ResetLimitLines();
                if (mouseDown == null)
                {
                    return;
                }

                e.Handled = true;
                Point mouseUp = e.GetPosition(this);
                if (Math.Abs(mouseDown.Value.X - mouseUp.X) <= 1)
                {
                    // The hidden line is being "clicked" so just return so that it doesn't reappear.
                    return;
                }

                RaiseEvent(new RoutedEventArgs(LimitCompletedEvent, this));
            }

            // After the block above has reset the drag, the press point is null, so nothing below
            // runs for a released button.
            if (mouseDownPointVertical != null)
            {
                ScalerParams xParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, XAxis.IsInverted);
                // Positions are truncated to whole pixels, so sub-pixel jitter over the press
                // pixel does not move the limit.
                var xPos = (int)e.GetPosition(this).X;
                var yPos = (int)e.GetPosition(this).Y;
                if (xPos == (int)mouseDownPointVertical.Value.X && yPos == (int)mouseDownPointVertical.Value.Y)
                {
                    // Do not adjust the limit if the line is being selected but not moved.
                    return;
                }

                // Inverse of GetScaledValue: converts the pointer's pixel X into an axis value
                // using the same window and viewport as the render.
                var limitX = XAxis.GetUnscaledValue(e.GetPosition(this).X, xParams);
                if (double.IsNaN(limitX))
                {
                    return;
                }

                // Limit's change callback skips rendering during a drag, so the render is
                // requested explicitly right after.
                Limit = limitX;
                RenderSeriesOverride(false);
                // LimitChanged fires only when the new value differs from the last one reported,
                // so repeated moves to the same value raise it once.
                if (MathUtility.IsNotEqual(lastLimit, Limit))
                {
                    lastLimit = Limit;
                    RaiseEvent(new RoutedEventArgs(LimitChangedEvent, this));
                }
            }
        }

        /// <summary>
        /// Ends a drag, if one is in progress, and redraws so the normal pen returns and the label
        /// disappears.
        /// </summary>
        private void ResetLimitLines()
        {
            if (mouseDownPointVertical == null)
            {
                return;
            }

            mouseDownPointVertical = null;

            RenderSeriesOverride(false);
        }

        /// <summary>
        /// The setter unhooks the old host's handlers before hooking the new one, so hosts replaced
        /// on each render keep no handlers.
        /// </summary>
        private VerticalVisual VerticalVisualHost
        {
            get => verticalHostBackingField;
            set
            {
                if (verticalHostBackingField != null)
                {
                    verticalHostBackingField.MouseDown -= VerticalHostOnMouseDown;
                    verticalHostBackingField.MouseUp -= VerticalHostOnMouseUp;
                }

                verticalHostBackingField = value;
                if (verticalHostBackingField != null)
                {
                    verticalHostBackingField.MouseDown += VerticalHostOnMouseDown;
                    // The MouseUp event must be handled by the host or else the mouse up event
                    // will occur outside of the control and it will get lost.  Actually, what happens
                    // is that the mouse up will eventually make it to the SeriesView and bubble up
                    // the tree before the Vertical control can handle it.
                    verticalHostBackingField.MouseUp += VerticalHostOnMouseUp;
                }
            }
        }

        /// <summary>
        /// Mirrors the viewer's mouse-up handler; marking the event handled here stops the release
        /// from reaching the viewer as a second release.
        /// </summary>
        private void VerticalHostOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            var mouseDown = mouseDownPointVertical == null
                ? (Point?)null
                : new Point(mouseDownPointVertical.Value.X, mouseDownPointVertical.Value.Y);

            ResetLimitLines();
            if (mouseDown == null)
            {
                return;
            }

            e.Handled = true;

            var mouseUp = e.GetPosition(this);
            if (Math.Abs(mouseDown.Value.X - mouseUp.X) <= 1)
            {
                return;
            }

            RaiseEvent(new RoutedEventArgs(LimitCompletedEvent, this));
        }

        private void VerticalHostOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The value at the press becomes the baseline for the LimitChanged comparisons during
            // the drag.
            lastLimit = Limit;
            mouseDownPointVertical = e.GetPosition(this);
            // Redrawing now shows the highlight pen and the value label before the pointer has
            // moved.
            RenderSeriesOverride(false);
            // Handling the press keeps it from reaching the chart beneath the line.
            e.Handled = true;
        }

        /// <summary>
        /// Picks the dash style in order: Solid means no dashes; otherwise a non-empty DashArray is
        /// used, with round caps when its first entry is 1; otherwise the line type's own pattern
        /// and cap.
        /// </summary>
        private void BuildLinePen()
        {
            linePen = new Pen
            {
                Brush = LineBrush,
                Thickness = LineThickness,
                StartLineCap = PenLineCap.Round,
                EndLineCap = PenLineCap.Round
            };

            if (LineType == OfmLineStyleEnum.Solid)
            {
                linePen.DashStyle = null;
            }
            else if (DashArray != null && DashArray.Count > 0)
            {
                linePen.DashStyle = new DashStyle(DashArray, 0);
                linePen.DashCap = MathUtility.IsEqual(DashArray[0], 1.0) ? PenLineCap.Round : PenLineCap.Flat;
            }
            else if (LineType != OfmLineStyleEnum.Solid)
            {
                linePen.DashStyle = new DashStyle(LineType.PenPattern, 0);
                linePen.DashCap = LineType.PenLineCap;
            }

            linePen.Freeze();
        }

        /// <summary>
        /// Always solid with default caps, unlike linePen, so the line reads as selected while
        /// dragging.
        /// </summary>
        private void BuildHighlightPen()
        {
            highlightPen = new Pen
            {
                Brush = LineBrush,
                Thickness = LineThickness
            };
            highlightPen.Freeze();
        }

        /// <summary>
        /// All three pens are rebuilt together so that none of them keeps an old brush or
        /// thickness.
        /// </summary>
        protected void BuildPens()
        {
            BuildLinePen();
            BuildHighlightPen();
            BuildInvisiblePen();
        }

        private void BuildInvisiblePen()
        {
            // The invisible pen depends on no property, so it is created once and reused by every
            // later BuildPens call.
            if (invisibleLimitPen != null)
            {
                return;
            }

            invisibleLimitPen = new Pen
            {
                Brush = Brushes.Transparent,
                Thickness = 5.0
            };
            invisibleLimitPen.Freeze();
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
