/*
 * Turns the objects in ItemsSource into x/y points through XMemberPath and YMemberPath, fits a
 * regression through them and draws the fitted curve on the series canvas with an optional
 * read-only text label. Changes to ItemsSource or either member path run ItemsSourceChanged, which
 * rebuilds chartValues and the data extents that GetRange hands to the registered axes. Most
 * display property callbacks, and viewport or window changes, lead to RenderSeriesOverride. That
 * method calls GetRenderData, which sorts and filters the points, fits Regression, samples the fit
 * and scales it to pixels; it then draws the segments and places the label. The shared state is
 * chartValues, seriesCollection, labelBox and the renderInProgress flag, and Dispose detaches the
 * value-changed hooks that the constructor adds.
 */
namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Infragistics.Controls.Charts;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.Series;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Utilities;
    using SeriesCollection = Velroren.Production.Ofm.Charts.Common.Series.SeriesCollection;

    /// <summary>
    /// Creates a series that draws a curve fit through a pair of curves for the given regression method.
    /// </summary>
    public class CurveFitSeries : Series, IDisposable
    {
        /// <summary>
        /// Identifies the XAxis dependency property.
        /// </summary>
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(XAxisPropertyName,
            typeof(NumericXAxis), typeof(CurveFitSeries), new PropertyMetadata(null,
            (sender, e) =>
            {
                var series = (CurveFitSeries)sender;
                // The name passed here matches the XAxisPropertyName case in
                // PropertyUpdatedOverride, which moves the series registration from the old axis
                // to the new one.
                series.RaisePropertyChanged(XAxisPropertyName, e.OldValue, e.NewValue);
                // Re-renders at once so the curve is redrawn against the newly assigned x-axis.
                series.RenderSeriesOverride(false);
            }));

        /// <summary>
        /// Identifies the YAxis dependency property.
        /// </summary>
        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(YAxisPropertyName,
            typeof(NumericYAxis), typeof(CurveFitSeries), new PropertyMetadata(null,
            (sender, e) =>
            {
                ((CurveFitSeries)sender).RaisePropertyChanged(YAxisPropertyName, e.OldValue, e.NewValue);
            }));

        /// <summary>
        /// XMemberPath Dependency Property
        /// </summary>
        public static readonly DependencyProperty XMemberPathProperty = DependencyProperty.Register(XMemberPathName, typeof(string),
            typeof(CurveFitSeries), new PropertyMetadata(null,
            (sender, e) =>
            {
                ((CurveFitSeries)sender).RaisePropertyChanged(XMemberPathName, e.OldValue, e.NewValue);
            }));

        /// <summary>
        /// YMemberPath Dependency Property
        /// </summary>
        public static readonly DependencyProperty YMemberPathProperty = DependencyProperty.Register(YMemberPathName, typeof(string),
            typeof(CurveFitSeries), new PropertyMetadata(null,
            (sender, e) =>
            {
                ((CurveFitSeries)sender).RaisePropertyChanged(YMemberPathName, e.OldValue, e.NewValue);
            }));

        /// <summary>
        /// LabelSettings Dependency Property
        /// </summary>
        public static readonly DependencyProperty LabelSettingsProperty = DependencyProperty.Register(LabelSettingsPropertyName, typeof(AxisLabelSettings),
            typeof(CurveFitSeries), new PropertyMetadata(new AxisLabelSettings() { FontSize = 12.0,Foreground = System.Windows.Media.Brushes.Black }, (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// ShowLabels Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowLabelsProperty = DependencyProperty.Register(ShowLabelsPropertyName, typeof(bool),
            typeof(CurveFitSeries), new PropertyMetadata(true, (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// CurveThickness Dependency Property
        /// </summary>
        public static readonly DependencyProperty CurveThicknessProperty = DependencyProperty.Register("CurveThickness",
            typeof(double), typeof(CurveFitSeries), new PropertyMetadata(2.0, (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// RegressionType Dependency Property
        /// </summary>
        public static readonly DependencyProperty RegressionTypeProperty = DependencyProperty.Register("RegressionType",
            typeof(string), typeof(CurveFitSeries),
            new PropertyMetadata(RegressionMethod.Linear.ToString(), (sender, e) =>
            {
                // Default metadata does not run this callback, which is why the constructor sets a
                // LinearFit to match the default "Linear" string.
                var series = (CurveFitSeries)sender;
                // Any string that RegressionFromString does not recognise yields null, and
                // GetRenderData then draws no curve and RenderSeriesOverride shows no label.
                series.Regression = series.RegressionFromString(series.RegressionType);
                series.RenderSeriesOverride(false);
            }));

        /// <summary>
        /// CurveName Dependency Property
        /// </summary>
        public static readonly DependencyProperty CurveNameProperty = DependencyProperty.Register("CurveName",
            typeof(string), typeof(CurveFitSeries),
            new PropertyMetadata("Regression Line", (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// ShowName Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowNameProperty = DependencyProperty.Register(ShowNamePropertyName,
            typeof(bool), typeof(CurveFitSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// ShowEquation Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowEquationProperty = DependencyProperty.Register(ShowEquationPropertyName,
            typeof(bool),
            typeof(CurveFitSeries), new PropertyMetadata(true, (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// ShowR2 Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowR2Property = DependencyProperty.Register(ShowR2PropertyName,
            typeof(bool),
            typeof(CurveFitSeries), new PropertyMetadata(true, (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// Identifies the <see cref="MovingAverageLength"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MovingAverageLengthProperty = DependencyProperty.Register("MovingAverageLength",
            typeof(int), typeof(CurveFitSeries),
            new PropertyMetadata(3, (sender, e) =>
            {
                var series = (CurveFitSeries)sender;
                // The new length is pushed only into an existing MovingAverageFit; for any other
                // regression the value waits until RegressionFromString builds a MovingAverageFit
                // and reads MovingAverageLength.
                var movingAverageFit = series.Regression as MovingAverageFit;
                if (movingAverageFit != null)
                {
                    // Updates the live fit object in place instead of replacing Regression, so the
                    // other fit settings are kept.
                    movingAverageFit.Length = series.MovingAverageLength;
                    series.RenderSeriesOverride(false);
                }
            }));

        /// <summary>
        /// Identifies the <see cref="PolynomialDegree"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PolynomialDegreeProperty = DependencyProperty.Register("PolynomialDegree",
            typeof(int), typeof(CurveFitSeries),
            new PropertyMetadata(2, (sender, e) =>
            {
                var series = (CurveFitSeries)sender;
                // As with the moving-average length, the degree reaches only a current
                // PolynomialFit; otherwise RegressionFromString reads PolynomialDegree when it
                // creates one.
                var polynomialFit = series.Regression as PolynomialFit;
                if (polynomialFit != null)
                {
                    // For example, changing PolynomialDegree from 2 to 3 while a PolynomialFit is
                    // active refits a cubic on the render that follows.
                    polynomialFit.Degree = series.PolynomialDegree;
                    series.RenderSeriesOverride(false);
                }
            }));

        /// <summary>
        /// Identifies the <see cref="IsHighlighted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register("IsHighlighted",
            typeof(bool), typeof(CurveFitSeries),
            new PropertyMetadata(false, (sender, e) =>
            {
                ((CurveFitSeries)sender).RenderSeriesOverride(false);
            }));

        /// <summary>
        /// These names are used both to register the dependency properties and as the case labels
        /// in PropertyUpdatedOverride, so a registration name and its switch case must stay
        /// identical.
        /// </summary>
        private const string YAxisPropertyName = "YAxis";
        private const string XAxisPropertyName = "XAxis";
        private const string XMemberPathName = "XMemberPath";
        private const string YMemberPathName = "YMemberPath";
        private const string ShowLabelsPropertyName = "ShowLabels";
        private const string ShowNamePropertyName = "ShowName";
        private const string ShowEquationPropertyName = "ShowEquation";
        private const string ShowR2PropertyName = "ShowR2";
        private const string LabelSettingsPropertyName = "LabelSettings";

        /// <summary>
        /// Holds the drawable segments from the most recent render; HasData reads it, and it stays
        /// null until the first render gets past its early checks.
        /// </summary>
        internal SeriesCollection seriesCollection;
        /// <summary>
        /// Holds the label currently on RootCanvas so the next render can remove it and unhook its
        /// KeyUp handler before adding a new one.
        /// </summary>
        private TextBox labelBox;

        /// <summary>
        /// Set for the whole body of RenderSeriesOverride so that a render triggered again from
        /// inside it returns at once.
        /// </summary>
        private bool renderInProgress;

        public CurveFitSeries()
        {
            // Points the default style lookup at this type.
            DefaultStyleKey = typeof(CurveFitSeries);
            // Hooks the three data-defining properties to one handler through TypeDescriptor, so
            // any of them changing rebuilds chartValues and the ranges; Dispose removes these same
            // three hooks.
            TypeDescriptor.GetProperties(this)["ItemsSource"].AddValueChanged(this, ItemsSourceChanged);
            TypeDescriptor.GetProperties(this)[XMemberPathName].AddValueChanged(this, ItemsSourceChanged);
            TypeDescriptor.GetProperties(this)[YMemberPathName].AddValueChanged(this, ItemsSourceChanged);

            // Matches the default RegressionType value of "Linear", because the RegressionType
            // callback does not run for a default value.
            Regression = new LinearFit();
        }

        /// <summary>
        /// Gets the range for the x-axis.
        /// </summary>
        public AxisRange XAxisRange { get; private set; }

        /// <summary>
        /// Gets the range for the y-axis.
        /// </summary>
        public AxisRange YAxisRange { get; private set; }

        /// <summary>
        /// Gets or sets the regression type.
        /// </summary>
        public CurveFitType Regression { get; set; }

        /// <summary>
        /// Incremented on each pass through RenderSeriesOverride, including passes that then stop
        /// at the missing viewport, canvas, axis or data check.
        /// </summary>
        internal int RenderSeriesCount { get; set; }

        /// <summary>
        /// Incremented on every call to ItemsSourceChanged, including calls that end with NaN
        /// ranges.
        /// </summary>
        internal int ItemsSourceChangedCount { get; set; }

        /// <summary>
        /// Rebuilds chartValues from ItemsSource and works out the x and y data extents. GetRange
        /// later narrows or widens these extents with explicit axis limits.
        /// </summary>
        private void ItemsSourceChanged(object sender, EventArgs eventArgs)
        {
            ItemsSourceChangedCount++;
            var dataList = ItemsSource as IEnumerable<object>;
            // Without an enumerable source or either member path there is nothing to read, so both
            // ranges become NaN and chartValues keeps what it held before.
            if (dataList == null || string.IsNullOrEmpty(XMemberPath) || string.IsNullOrEmpty(YMemberPath))
            {
                XAxisRange = new AxisRange(double.NaN, double.NaN);
                YAxisRange = new AxisRange(double.NaN, double.NaN);
                return;
            }

            // The extreme seeds mark "no valid value seen yet"; the checks after the loop test
            // whether a seed was never replaced.
            double minimumX = double.MaxValue;
            double maximumX = double.MinValue;
            double minimumY = double.MaxValue;
            double maximumY = double.MinValue;

            chartValues = new ChartPointList();

            foreach (var item in dataList)
            {
                var chartItem = new PointInfo
                {
                    XValue = GetPropertyValue(item, XMemberPath),
                    YValue = GetPropertyValue(item, YMemberPath)
                };

                // NaN values are skipped for the extents but the item is still stored. For
                // example, X values 3, NaN and 7 give an x range of 3 to 7 and three stored
                // points.
                if (!double.IsNaN(chartItem.XValue))
                {
                    minimumX = Math.Min(minimumX, chartItem.XValue);
                    maximumX = Math.Max(maximumX, chartItem.XValue);
                }

                if (!double.IsNaN(chartItem.YValue))
                {
                    minimumY = Math.Min(minimumY, chartItem.YValue);
                    maximumY = Math.Max(maximumY, chartItem.YValue);
                }

                chartValues.Add(chartItem);
            }

            // If no item has a usable X, the x range falls back to the twelve months from 1
            // December of the previous year to 1 December of the current year, expressed as OLE
            // Automation date numbers.
            if (minimumX == double.MaxValue || maximumX == double.MinValue)
            {
                int year = DateTime.Now.Year;
                XAxisRange = new AxisRange(new DateTime(year - 1, 12, 1).ToOADate(), new DateTime(year, 12, 1).ToOADate());

            }
            else
            {
                XAxisRange = new AxisRange(minimumX, maximumX);
            }

            // If no item has a usable Y, the y range falls back to 0 to 100.
            if (minimumY == double.MaxValue || maximumY == double.MinValue)
            {
                YAxisRange = new AxisRange(0, 100);
            }
            else
            {
                YAxisRange = new AxisRange(minimumY, maximumY);
            }

            // This branch runs only when every stored Y is exactly zero, because a NaN Y also
            // counts as different from zero. All of those Y values are then set to NaN so that no
            // points are plotted. On an empty list the loop does nothing.
            if (!chartValues.Any(p => p.YValue != 0))
            {
                foreach (ICurveSeriesItem v in chartValues)
                {
                    v.YValue = double.NaN;
                }
            }
        }

        /// <summary>
        /// Gets or sets the NumericXAxis for the series.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the NumericYAxis for the series.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the XMemberPath for a Series to use to find the values on the X-Axis.
        /// </summary>
        public string XMemberPath
        {
            get { return (string)GetValue(XMemberPathProperty); }
            set { SetValue(XMemberPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the YMemberPath for a Series to use to find the values on the Y-Axis.
        /// </summary>
        public string YMemberPath
        {
            get { return (string)GetValue(YMemberPathProperty); }
            set { SetValue(YMemberPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets text formatting for the equation label.
        /// </summary>
        public AxisLabelSettings LabelSettings
        {
            get { return (AxisLabelSettings)GetValue(LabelSettingsProperty); }
            set { SetValue(LabelSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether to show labels for series
        /// </summary>
        public bool ShowLabels
        {
            get { return (bool)GetValue(ShowLabelsProperty); }
            set { SetValue(ShowLabelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the thickness of the fitted curve item
        /// </summary>
        public double CurveThickness
        {
            get { return (double)GetValue(CurveThicknessProperty); }
            set { SetValue(CurveThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the regression type
        /// </summary>
        public string RegressionType
        {
            get { return (string)GetValue(RegressionTypeProperty); }
            set { SetValue(RegressionTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the curve name to be used in the equation label
        /// </summary>
        public string CurveName
        {
            get { return (string)GetValue(CurveNameProperty); }
            set { SetValue(CurveNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether to show Name
        /// </summary>
        public bool ShowName
        {
            get { return (bool)GetValue(ShowNameProperty); }
            set { SetValue(ShowNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether to show the curve equation
        /// </summary>
        public bool ShowEquation
        {
            get { return (bool)GetValue(ShowEquationProperty); }
            set { SetValue(ShowEquationProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether to show R2
        /// </summary>
        public bool ShowR2
        {
            get { return (bool)GetValue(ShowR2Property); }
            set { SetValue(ShowR2Property, value); }
        }

        /// <summary>
        /// Gets or sets the length to create moving average.
        /// </summary>
        public int MovingAverageLength
        {
            get { return (int)GetValue(MovingAverageLengthProperty); }
            set { SetValue(MovingAverageLengthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the polynomial degree.
        /// </summary>
        public int PolynomialDegree
        {
            get { return (int)GetValue(PolynomialDegreeProperty); }
            set { SetValue(PolynomialDegreeProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the series is drawn highlighted
        /// </summary>
        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetValue(IsHighlightedProperty, value); }
        }

        /// <summary>
        /// Holds the drawing visual that RenderSeriesOverride created last; each render builds a
        /// new one after removing every VisualHost from RootCanvas.
        /// </summary>
        private VisualHost VisualHost { get; set; }

        /// <summary>
        /// Holds the parsed points that are shared by GetRenderData and GetItem. ItemsSourceChanged
        /// replaces it with a new list and does not clear it in place.
        /// </summary>
        internal ChartPointList chartValues = new ChartPointList();


        protected override void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
        {
            base.ViewportRectChangedOverride(oldViewportRect, newViewportRect);
            // Re-renders so that the scaled curve and label follow the new viewport size.
            RenderSeries(false);
        }

        protected override void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
        {
            base.WindowRectChangedOverride(oldWindowRect, newWindowRect);
            // Re-renders when the window rectangle changes, so that the curve is rescaled to the
            // new zoom or pan.
            RenderSeries(false);
        }

        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            switch (propertyName)
            {
                // Re-renders and asks both axes to recompute their ranges, which draw on this
                // series through GetRange.
                case "ItemsSource":
                    RenderSeries(false);
                    if (XAxis != null)
                    {
                        XAxis.UpdateRange();
                    }

                    if (YAxis != null)
                    {
                        YAxis.UpdateRange();
                    }

                    break;
                case XAxisPropertyName:
                    // The series is deregistered from the old axis first, so that the old axis no
                    // longer asks this series for its range.
                    var xaxis = oldValue as Axis;
                    if (xaxis != null)
                    {
                        xaxis.DeregisterSeries(this);
                    }

                    xaxis = newValue as Axis;
                    if (xaxis != null)
                    {
                        xaxis.RegisterSeries(this);
                    }

                    // Renders here when UpdateRange returns false, and also when the axis was just
                    // cleared, because RenderSeriesOverride draws nothing without an axis.
                    if ((XAxis != null && !XAxis.UpdateRange()) || (newValue == null && oldValue != null))
                    {
                        RenderSeries(false);
                    }

                    break;
                case YAxisPropertyName:
                    var yaxis = oldValue as Axis;
                    if (yaxis != null)
                    {
                        yaxis.DeregisterSeries(this);
                    }

                    yaxis = newValue as Axis;
                    if (yaxis != null)
                    {
                        yaxis.RegisterSeries(this);
                    }

                    // Follows the same render rule as the x-axis case.
                    if ((YAxis != null && !YAxis.UpdateRange()) || (newValue == null && oldValue != null))
                    {
                        RenderSeries(false);
                    }

                    break;
            }
        }

        /// <summary>
        /// For each of this series' own axes, starts from the data extents and lets an explicit
        /// axis MinimumValue or MaximumValue replace that end. For example, data x from 10 to 50
        /// with an axis MinimumValue of 0 gives a range of 0 to 50. Other axes go to the base
        /// class.
        /// </summary>
        protected override AxisRange GetRange(Axis axis)
        {
            // Equality is checked against the current XAxis and YAxis, so an axis that has been
            // deregistered falls through to the base class.
            if (object.Equals(axis, XAxis))
            {
                AxisRange xaxisRange = new AxisRange(XAxisRange.Minimum, XAxisRange.Maximum);
                if (!double.IsNaN(XAxis.MinimumValue))
                {
                    xaxisRange = new AxisRange(XAxis.MinimumValue, xaxisRange.Maximum);
                }

                if (!double.IsNaN(XAxis.MaximumValue))
                {
                    xaxisRange = new AxisRange(xaxisRange.Minimum, XAxis.MaximumValue);
                }

                return xaxisRange;
            }

            if (object.Equals(axis, YAxis))
            {
                AxisRange yaxisRange = new AxisRange(YAxisRange.Minimum, YAxisRange.Maximum);
                if (!double.IsNaN(YAxis.MinimumValue))
                {
                    yaxisRange = new AxisRange(YAxis.MinimumValue, yaxisRange.Maximum);
                }

                if (!double.IsNaN(YAxis.MaximumValue))
                {
                    yaxisRange = new AxisRange(yaxisRange.Minimum, YAxis.MaximumValue);
                }

                return yaxisRange;
            }

            return base.GetRange(axis);
        }

        protected override void RenderSeriesOverride(bool animate)
        {
            // Returns at once if a render is already running, so a nested call cannot rebuild the
            // visuals halfway through.
            if (renderInProgress)
            {
                return;
            }

            renderInProgress = true;
            RenderSeriesCount++;
            base.RenderSeriesOverride(animate);

            // All five prerequisites are needed before drawing. On this path the previous visuals
            // and label are left where they are.
            if (Viewport.IsEmpty || RootCanvas == null || XAxis == null || YAxis == null || ItemsSource == null)
            {
                renderInProgress = false;
                return;
            }

            // ToList takes a copy first, so that removing children does not change the collection
            // while it is being enumerated.
            foreach (VisualHost visual in RootCanvas.Children.OfType<VisualHost>().ToList())
            {
                RootCanvas.Children.Remove(visual);
            }

            // Points are always scaled with inversion off, and inverted axes are handled instead
            // by mirroring the whole canvas about its centre with a scale of -1 on that axis.
            if (YAxis.IsInverted || XAxis.IsInverted)
            {
                RootCanvas.RenderTransformOrigin = new Point(0.5, 0.5);
                var scaleTransform = new ScaleTransform();
                if (YAxis.IsInverted)
                {
                    scaleTransform.ScaleY = -1;
                }

                if (XAxis.IsInverted)
                {
                    scaleTransform.ScaleX = -1;
                }

                RootCanvas.RenderTransform = scaleTransform;
            }
            else
            {
                // Clears any mirror left over from an earlier render in which an axis was
                // inverted.
                RootCanvas.RenderTransform = null;
            }

            // renders all the lines
            VisualHost = new VisualHost();
            using (DrawingContext dc = VisualHost.Visual.RenderOpen())
            {
                List<Point> actualPointCollection;
                // The returned collections feed the line drawing, while actualPointCollection
                // collects every scaled fit point across all segments and is used to place the
                // label.
                seriesCollection = GetRenderData(out actualPointCollection);
                if (seriesCollection.PointCollections.Count > 0)
                {
                    // The transparent wide click stroke is drawn before the visible line, so it
                    // lies underneath the line.
                    AddLineClickRange(seriesCollection.PointCollections, dc);
                    AddLineVisuals(seriesCollection.PointCollections, dc);
                    // The visual is added only when at least one segment could be drawn.
                    RootCanvas.Children.Add(VisualHost);
                }

                // A label needs labels enabled, a regression and at least one fit point; otherwise
                // any existing label is taken off the canvas.
                if (ShowLabels && Regression != null && actualPointCollection.Count > 0)
                {
                    AddSeriesLabels(Regression.GetEquation(CurveName, ShowName, ShowEquation, ShowR2), actualPointCollection);
                }
                else if (labelBox != null)
                {
                    RootCanvas.Children.Remove(labelBox);
                }
            }

            // The flag is cleared only here and on the early return above.
            renderInProgress = false;
        }

        /// <summary>
        /// Places the label near the right end of the fitted curve. It looks at the fit points that
        /// fall inside a window as wide as the text plus 5 pixels, ending at the last point's X.
        /// For example, a last X of 500 and a text width of 120 give a window from 375 to 500.
        /// </summary>
        private void AddSeriesLabels(string label, List<Point> pointList)
        {
            if (pointList.Count == 0)
            {
                return;
            }

            var formattedText = GetFormattedText(label);
            formattedText.SetForegroundBrush(LabelSettings.Foreground);

            // An X of -1000 marks that no point inside the window has been seen yet; the first
            // point inside the window then replaces it.
            var firstPoint = new Point { X = -1000, Y = 0 };
            var lastPoint = pointList.Last();

            double maximumX = lastPoint.X;
            double minimumX = maximumX - formattedText.Width - 5;

            double minimumY = double.MaxValue;
            double maximumY = double.MinValue;

            foreach (var point in pointList)
            {
                if (point.X < minimumX || point.X > maximumX)
                {
                    continue;
                }

                if (firstPoint.X == -1000)
                {
                    firstPoint = point;
                }

                if (point.Y > maximumY)
                {
                    maximumY = Math.Max(point.Y, maximumY);
                }

                if (point.Y < minimumY)
                {
                    minimumY = Math.Min(point.Y, minimumY);
                }
            }

            // If no fit point falls inside the window, the method returns and the previous label
            // stays on the canvas.
            if (minimumY == double.MaxValue || maximumY == double.MinValue)
            {
                return;
            }

            double desiredY;

            // Screen Y grows downward. If the curve ends at or below where the window starts, the
            // label goes 3 pixels above the highest point in the window; otherwise its top sits at
            // the lowest point.
            if (lastPoint.Y >= firstPoint.Y)
            {
                desiredY = minimumY - formattedText.Height - 3;
            }
            else
            {
                desiredY = maximumY;
            }

            // The old label is removed and its handler is unhooked, so that only one label and one
            // subscription exist at a time.
            if (labelBox != null)
            {
                RootCanvas.Children.Remove(labelBox);
                labelBox.KeyUp -= TextBoxOnKeyUp;
            }

            // A read-only TextBox is used so that the user can select the text and copy it, with
            // LabelSettings supplying the font and colour.
            labelBox = new TextBox()
            {
                IsReadOnly = true,
                IsHitTestVisible = true,
                Background = Brushes.Transparent,
                BorderBrush = Brushes.Transparent,
                BorderThickness = new Thickness(0),
                FontSize = LabelSettings.FontSize,
                FontFamily = LabelSettings.FontFamily,
                FontWeight = LabelSettings.FontWeight,
                FontStretch = LabelSettings.FontStretch,
                FontStyle = LabelSettings.FontStyle,
                Text = formattedText.Text,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                Foreground = LabelSettings.Foreground,
            };

            // Forces a transparent background both normally and through a trigger when IsReadOnly
            // is true.
            var style = new Style
            {
                TargetType = typeof(TextBox)
            };
            style.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Transparent));
            var trigger = new Trigger
            {
                Property = TextBox.IsReadOnlyProperty,
                Value = true
            };
            trigger.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Transparent));
            style.Triggers.Add(trigger);
            labelBox.Style = style;

            var scalerParams = new ScalerParams(SeriesViewer.WindowRect, Viewport, false);

            // Clamps the label vertically between the scaled axis maximum plus one text height and
            // the scaled axis minimum minus one text height.
            double maximumHeight = YAxis.GetScaledValue(YAxis.ActualMaximumValue, scalerParams) + formattedText.Height;
            double yPosition = Math.Min(YAxis.GetScaledValue(YAxis.ActualMinimumValue, scalerParams) - formattedText.Height, Math.Max(maximumHeight, desiredY));

            double minimumWidth = XAxis.GetScaledValue(XAxis.ActualMinimumValue, scalerParams);

            // Keeps the label's right edge inside the scaled x maximum and its left edge at or
            // right of the scaled x minimum; the second clamp wins if both cannot hold.
            double xposition = Math.Min(XAxis.GetScaledValue(XAxis.ActualMaximumValue, scalerParams) - formattedText.Width, minimumX);
            xposition = Math.Max(minimumWidth, xposition);

            labelBox.KeyUp += TextBoxOnKeyUp;

            Canvas.SetLeft(labelBox, xposition);
            Canvas.SetTop(labelBox, yPosition);

            RootCanvas.Children.Add(labelBox);
        }

        private void TextBoxOnKeyUp(object sender, KeyEventArgs e)
        {
            var textBox = (TextBox)sender;
            // Handles Ctrl+C only when Control is the sole modifier held, and copies the current
            // selection of the label.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C)
            {
                textBox.Copy();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the FormattedText that AddSeriesLabels uses to measure the label's width and
        /// height and to read back its text.
        /// </summary>
        private FormattedText GetFormattedText(string text)
        {
            // This writes Segoe UI into the LabelSettings object itself. The metadata default for
            // LabelSettings is a single shared instance, so on that default the change is seen by
            // every series that has not set its own settings.
            if (LabelSettings.FontFamily == null)
            {
                LabelSettings.FontFamily = new System.Windows.Media.FontFamily("Segoe UI");
            }

            if (LabelSettings.FontFamily == null)
            {
                LabelSettings.FontFamily = new System.Windows.Media.FontFamily("Arial");
            }

            Typeface typeFace = new Typeface(LabelSettings.FontFamily, LabelSettings.FontStyle, LabelSettings.FontWeight, LabelSettings.FontStretch);

            return new FormattedText(text, System.Globalization.CultureInfo.CurrentUICulture, System.Windows.FlowDirection.LeftToRight,
                typeFace, LabelSettings.FontSize, System.Windows.Media.Brushes.Black);
        }

        /// <summary>
        /// Gets the data item underneath the specified point in world coordinates.
        /// </summary>
        /// <param name="worldPoint">The coordinates in world space.</param>
        /// <returns>The data item that overlaps space coordinates. If the point
        /// in world space doesn't overlap any data item the method returns null.</returns>
        public override object GetItem(Point worldPoint)
        {
            // Converts world coordinates, which are relative to the viewer window, into viewport
            // pixels. For example, with a window left of 0 and width of 1 and a viewport 800 wide,
            // a world X of 0.25 becomes 200.
            Point position = new Point((worldPoint.X - SeriesViewer.ActualWindowRect.Left) * Viewport.Width / SeriesViewer.ActualWindowRect.Width,
                                       (worldPoint.Y - SeriesViewer.ActualWindowRect.Top) * Viewport.Height / SeriesViewer.ActualWindowRect.Height);
            if (ItemsSource == null)
            {
                return null;
            }

            ScalerParams xScalerParams = new ScalerParams(SeriesViewer.WindowRect, Viewport, false);

            // Hit testing runs against the raw data points, not the fitted curve, and returns the
            // first stored PointInfo whose 25-pixel square centred on its scaled position contains
            // the point.
            foreach (var chartItem in chartValues)
            {
                double xValue = chartItem.XValue;
                double yValue = chartItem.YValue;
                if (!double.IsNaN(xValue) && !double.IsNaN(yValue))
                {
                    double xScaledValue = XAxis.GetScaledValue(xValue, xScalerParams);
                    double yScaledValue = YAxis.GetScaledValue(yValue, xScalerParams);

                    const double pointWidth = 25;

                    double xStart = xScaledValue - (pointWidth / 2), yStart = yScaledValue - (pointWidth / 2);

                    Rect r = new Rect(xStart, yStart, pointWidth, pointWidth);
                    if (r.Contains(position))
                    {
                        return chartItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sorts the points by X and keeps those that pass IsPlottableValue for each axis's log or
        /// linear scale. It fits Regression to them in data units, samples the fit across the axis
        /// limits and scales each sample to pixels. XAxis and YAxis must be non-null.
        /// </summary>
        internal SeriesCollection GetRenderData(out List<Point> pointList)
        {
            pointList = new List<Point>();
            if (SeriesViewer == null)
            {
                return new SeriesCollection();
            }

            // Both scalers ignore inversion, which RenderSeriesOverride handles instead by
            // mirroring the canvas.
            var xscalerParams = new ScalerParams(SeriesViewer.WindowRect, Viewport, false);
            var yscalerParams = new ScalerParams(SeriesViewer.WindowRect, Viewport, false);

            var result = new SeriesCollection();
            var pcollection = new PointCollection();

            // Sort by x-axis values first. 
            IOrderedEnumerable<ICurveSeriesItem> valueList = chartValues.OrderBy(p => p.XValue);
            var pointCollection = new List<Point>();

            var xIslog = this.XAxis.ScaleMode == NumericScaleMode.Logarithmic;
            var yIslog = this.YAxis.ScaleMode == NumericScaleMode.Logarithmic;

            foreach (ICurveSeriesItem item in valueList)
            {
                if (item.XValue.IsPlottableValue(xIslog) && item.YValue.IsPlottableValue(yIslog))
                {
                    pointCollection.Add(new Point(item.XValue, item.YValue));
                }
            }

            // With no plottable data the result stays empty and pointList stays empty, so no curve
            // and no label are produced.
            if (!pointCollection.Any())
            {
                return result;
            }

            if (Regression != null)
            {
                Regression.CalculateFitLine(pointCollection);

                // The fit is sampled between the axes' explicit Minimum and Maximum values, with
                // 1000 passed as the last argument.
                foreach (Point pt in Regression.GetFitLine(XAxis.MinimumValue, XAxis.MaximumValue, YAxis.MinimumValue, YAxis.MaximumValue, 1000))
                {
                    // A NaN sample breaks the curve: the current segment is closed and a new one
                    // is started, so that no line is drawn across the gap.
                    if (double.IsNaN(pt.Y))
                    {
                        pcollection = SavePointCollectionAndCreateNewPointCollection(pcollection, result);
                        continue;
                    }

                    double scaledX = XAxis.GetScaledValue(pt.X, xscalerParams);
                    double scaledY = YAxis.GetScaledValue(pt.Y, yscalerParams);

                    var actualPoint = new Point(scaledX, scaledY);
                    pcollection.Add(actualPoint);
                    // Every scaled sample also goes into pointList, whichever segment it belongs
                    // to, for use in placing the label.
                    pointList.Add(actualPoint);
                }
            }

            // The last open segment is kept only if HasEnoughPointsToDrawAPolyline accepts it.
            if (pcollection.HasEnoughPointsToDrawAPolyline())
            {
                result.PointCollections.Add(pcollection);
            }

            return result;
        }

        /// <summary>
        /// Stores a non-empty segment when it has enough points and hands back a fresh collection.
        /// An empty segment is returned unchanged, so NaN samples in a row add no empty segments.
        /// </summary>
        private PointCollection SavePointCollectionAndCreateNewPointCollection(PointCollection pointCollection, SeriesCollection renderData)
        {
            if (pointCollection.Any())
            {
                if (pointCollection.HasEnoughPointsToDrawAPolyline())
                {
                    renderData.PointCollections.Add(pointCollection);
                }

                pointCollection = new PointCollection();
            }

            return pointCollection;
        }

        /// <summary>
        /// Reads a numeric value from a data item. DateTime values become OLE Automation date
        /// numbers, double values are returned as they are, and every other type, as well as a null
        /// or empty path, gives NaN.
        /// </summary>
        public double GetPropertyValue(object item, string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return double.NaN;
            }

            object value;
            var propertyBag = item as PropertyBag;
            if (propertyBag != null)
            {
                // PropertyBag items are looked up by key with the brackets stripped, so a path of
                // "[Oil]" reads the key "Oil"; other items are read through reflection using the
                // path as a property name.
                string property = RemoveBrackets(propertyName);
                value = propertyBag.Property[property];
            }
            else
            {
                value = item.GetType().GetProperty(propertyName).GetValue(item, null);
            }

            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }

            if (value is double)
            {
                return (double)value;
            }

            return double.NaN;
        }

        /// <summary>
        /// Returns the text between the first "[" and the first "]". For example, "Rate[Oil]" gives
        /// "Oil", "Oil]" gives "Oil", "[Oil" gives "Oil" and a string with no brackets is returned
        /// unchanged.
        /// </summary>
        internal string RemoveBrackets(string input)
        {
            int indexLeftBracket = input.IndexOf("[", StringComparison.Ordinal);
            int indexRightBracket = input.IndexOf("]", StringComparison.Ordinal);
            if (indexLeftBracket < 0 && indexRightBracket < 0)
            {
                return input;
            }

            if (indexLeftBracket < 0)
            {
                return input.Substring(0, indexRightBracket);
            }

            if (indexRightBracket < 0)
            {
                return input.Substring(indexLeftBracket + 1, Math.Max(0, input.Length - indexLeftBracket) - 1);
            }

            return input.Substring(indexLeftBracket + 1, Math.Max(0, indexRightBracket - indexLeftBracket) - 1);
        }

        /// <summary>
        /// Draw the Lines in between Data Points
        /// </summary>
        /// <param name="pointCollections">A collection that represents when Points not to be included</param>
        /// <param name="dc">Drawing Context</param>
        private void AddLineVisuals(List<PointCollection> pointCollections, System.Windows.Media.DrawingContext dc)
        {
            // The pen is built once and reused for every segment in the collection.
            Pen pen = GetLinePen();

            foreach (PointCollection pcollection in pointCollections)
            {
                if (pcollection.Count > 1)
                {
                    // The first point starts the figure and the remaining points are passed to
                    // PolyLineTo as a single stroked, unsmoothed run.
                    Point p1 = pcollection[0];
                    pcollection.RemoveAt(0);

                    StreamGeometry sg = new StreamGeometry();
                    using (StreamGeometryContext ctx = sg.Open())
                    {
                        ctx.BeginFigure(p1, false, false);
                        ctx.PolyLineTo(pcollection, true, false);
                    }

                    // Freezing the finished geometry makes it read-only before it is handed to the
                    // drawing context.
                    sg.Freeze();
                    dc.DrawGeometry(null, pen, sg);
                }
            }
        }

        /// <summary>
        /// Draw the Lines in between Data Points
        /// </summary>
        /// <param name="pointCollections">A collection that represents when Points not to be included</param>
        /// <param name="dc">Drawing Context</param>
        private void AddLineClickRange(List<PointCollection> pointCollections, System.Windows.Media.DrawingContext dc)
        {
            // Uses the transparent wide pen, so that the drawn visual has a 10-pixel hit band
            // along the curve.
            Pen pen = GetClickPen();

            foreach (PointCollection pcollection in pointCollections)
            {
                if (pcollection.Count > 1)
                {
                    Point p1 = pcollection[0];
                    pcollection.RemoveAt(0);

                    StreamGeometry sg = new StreamGeometry();
                    using (StreamGeometryContext ctx = sg.Open())
                    {
                        ctx.BeginFigure(p1, false, false);
                        ctx.PolyLineTo(pcollection, true, false);
                    }

                    sg.Freeze();
                    dc.DrawGeometry(null, pen, sg);
                }
            }
        }

        /// <summary>
        /// A transparent brush is not null, so the stroke is still hit-testable even though it
        /// cannot be seen.
        /// </summary>
        internal Pen GetClickPen()
        {
            Pen pen = new Pen
            {
                Brush = System.Windows.Media.Brushes.Transparent,
                Thickness = 10.0,
                StartLineCap = PenLineCap.Round,
                EndLineCap = PenLineCap.Round
            };
            pen.Freeze();
            return pen;
        }

        /// <summary>
        /// Highlighting adds 2 to the thickness; for example, the default thickness of 2 becomes 4.
        /// </summary>
        internal Pen GetLinePen()
        {
            Pen pen = new Pen
            {
                Brush = this.Brush,
                Thickness = IsHighlighted ? CurveThickness + 2.0 : CurveThickness,
                StartLineCap = PenLineCap.Round,
                EndLineCap = PenLineCap.Round
            };

            if ((DashArray != null) && (DashArray.Count != 0))
            {
                pen.DashStyle = new DashStyle(DashArray, 0.0);
                // A dash array whose first entry is exactly 1.0 gets round dash caps and any other
                // gets flat caps.
                pen.DashCap = (DashArray[0] == 1.0) ? PenLineCap.Round : PenLineCap.Flat;
            }

            pen.Freeze();

            return pen;
        }

        /// <summary>
        /// Parse a string into a regression fit
        /// </summary>
        /// <param name="value">value to parse</param>
        /// <returns>CurveFitType object</returns>
        public CurveFitType RegressionFromString(string value)
        {
            // Strings are compared with case-sensitive equality against the enum names, so
            // "linear" does not match and the method returns null.
            if (value == RegressionMethod.Linear.ToString())
            {
                return new LinearFit();
            }

            if (value == RegressionMethod.Exponential.ToString())
            {
                return new ExponentialFit();
            }

            if (value == RegressionMethod.Logarithmic.ToString())
            {
                return new LogarithmicFit();
            }

            if (value == RegressionMethod.MovingAverage.ToString())
            {
                // The moving-average and polynomial fits take their settings from the current
                // dependency property values when they are created.
                return new MovingAverageFit { Length = this.MovingAverageLength };
            }

            if (value == RegressionMethod.Polynomial.ToString())
            {
                return new PolynomialFit { Degree = this.PolynomialDegree };
            }

            if (value == RegressionMethod.PowerLaw.ToString())
            {
                return new PowerLawFit();
            }

            return null;
        }

        /// <summary>
        /// Cleanup references
        /// </summary>
        public void Dispose()
        {
            // Clearing the axes runs their change callbacks, which lead to PropertyUpdatedOverride
            // deregistering the series from each axis.
            XAxis = null;
            YAxis = null;
            // Removes the three value-changed hooks that the constructor added.
            TypeDescriptor.GetProperties(this)["ItemsSource"].RemoveValueChanged(this, ItemsSourceChanged);
            TypeDescriptor.GetProperties(this)[XMemberPathName].RemoveValueChanged(this, ItemsSourceChanged);
            TypeDescriptor.GetProperties(this)[YMemberPathName].RemoveValueChanged(this, ItemsSourceChanged);

            if (labelBox != null)
            {
                labelBox.KeyUp -= TextBoxOnKeyUp;
            }
        }

        public bool HasData()
        {
            // Returns true only after a render has produced at least one drawable segment.
            return seriesCollection == null ? false : seriesCollection.PointCollections.Count > 0;
        }

        /// <summary>
        /// Converts a pixel position back into data values. Unlike rendering, this passes each
        /// axis's IsInverted flag to its scaler.
        /// </summary>
        public Point GetValueUnderMouse(Point position)
        {
            ScalerParams xScalerParams = new ScalerParams(SeriesViewer.WindowRect, Viewport, XAxis.IsInverted);
            ScalerParams yScalerParams = new ScalerParams(SeriesViewer.WindowRect, Viewport, YAxis.IsInverted);

            double unscaledX = XAxis.GetUnscaledValue(position.X, xScalerParams);
            double unscaledY = YAxis.GetUnscaledValue(position.Y, yScalerParams);
            return new Point(unscaledX, unscaledY);
        }
    }
}
