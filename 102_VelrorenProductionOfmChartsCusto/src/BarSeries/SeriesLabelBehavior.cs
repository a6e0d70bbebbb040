using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interactivity;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    /// <summary>
    /// provides a mechanism for attaching functionality to the Infragistics.Controls.Charts.HorizontaAnchoredcategorySeries and it's drived categories.
    /// This instance enables additional rendering on top of what the actual series itself does.  It's intended purpose is to allow the end user to 
    /// enable the labels to be rendered on top of the highly performant Infragistics charting controls to give the same resulting behavior of vertical
    /// chart types for horizontalAnchoredCategorySeries and their deriving classes.
    /// </summary>
    public class SeriesLabelBehavior : Behavior<Infragistics.Controls.Charts.Series>
    {
        #region Constructors
        /// <summary>
        /// Inherts the base class implementations.
        /// </summary>
        public SeriesLabelBehavior() : base()
        {
        }

        #endregion
        #region Overriden Methods
        /// <summary>
        /// Inherits the base class implementation.  Adds additional event bindings per interaction implemenatations.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Each RenderRequested from the series redraws the labels, so the overlay stays in
            // step with zooming, scrolling and data changes without any separate trigger.
            AssociatedObject.RenderRequested += AssociatedObjectOnRenderRequested;
        }

        /// <summary>
        /// This method is called in response to the associated series request for a render proces, namely that being the series is about to render itself.
        /// the only functionality provided here is to allow this behavior change to occur prior to the render operation happening.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event aruguments associated with this event.</param>
        private void AssociatedObjectOnRenderRequested(object sender, RenderRequestedEventArgs e)
        {
            RenderLabels(this);
        }

        /// <summary>
        /// Handles the detachment process of the behavior from an associated object.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unhooking here drops the series' reference to this behavior, so a detached behavior
            // no longer redraws or stays alive through the series.
            AssociatedObject.RenderRequested -= AssociatedObjectOnRenderRequested;
        }
        #endregion
        #region Dependency Properties
        /// <summary>
        /// Identifies the XAxis property, used to register the dependency property on this object.
        /// </summary>
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(nameof(XAxis), typeof(CategoryAxisBase), typeof(SeriesLabelBehavior), new PropertyMetadata(null));
        /// <summary>
        /// Identifies the YAxis property, used to register the dependency property on this object.
        /// </summary>
        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(nameof(YAxis), typeof(Axis), typeof(SeriesLabelBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the ShowLabelsProperty, used to register the dependency property on this object.
        /// Callback is registered to allow the labels to be updated to show or hid the labels if designated to do so.
        /// </summary>
        public static readonly DependencyProperty ShowLabelsProperty = DependencyProperty.Register(nameof(ShowLabels), typeof(bool), typeof(SeriesLabelBehavior), new PropertyMetadata(false, (s, e) => RenderLabels(s as SeriesLabelBehavior)));
        /// <summary>
        /// Identifies the SpaceLabelsProperty, used to register the dependency property on this object.
        /// Callback is registered to allow the labels to be updated to apply spacing if designated to do so.
        /// </summary>
        public static readonly DependencyProperty SpaceLabelsProperty = DependencyProperty.Register(nameof(SpaceLabels), typeof(bool), typeof(SeriesLabelBehavior), new PropertyMetadata(true, (s, e) => RenderLabels(s as SeriesLabelBehavior)));
        /// <summary>
        /// Identifies fhe FontFamilyProperty, used to register the dependency property on this object.
        /// Callback is registered to allow the labels to be updated to reflect any font changes.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.Register(nameof(FontFamily), typeof(FontFamily), typeof(SeriesLabelBehavior), new PropertyMetadata(new FontFamily("Segoe UI"), (s, e) => RenderLabels(s as SeriesLabelBehavior)));
        /// <summary>
        /// Identifies the FontBrushProperty, used to register the dependency property on this object.
        /// Callback is registered to allow the labels to be updated to reflect any brush/color changes.
        /// </summary>
        public static readonly DependencyProperty FontBrushProperty = DependencyProperty.Register(nameof(FontBrush), typeof(SolidColorBrush), typeof(SeriesLabelBehavior), new PropertyMetadata(Brushes.Black, (s, e) => RenderLabels(s as SeriesLabelBehavior)));
        /// <summary>
        /// Identifies the FontSizeProperty, used to register the dependency property on this object.
        /// Callback is registered to allow the labels to be updated to reflect any font size changes.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register(nameof(FontSize), typeof(double), typeof(SeriesLabelBehavior), new PropertyMetadata(12.0, (s, e) => RenderLabels(s as SeriesLabelBehavior)));
        /// <summary>
        /// Identifies the FontStyleProperty, used to register the dependency property on this object.
        /// Callback is registered to allow the labels to be updated to reflect any font style changes (i.e. italics).
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty = DependencyProperty.Register(nameof(FontStyle), typeof(FontStyle), typeof(SeriesLabelBehavior), new PropertyMetadata(FontStyles.Normal, (s, e) => RenderLabels(s as SeriesLabelBehavior)));
        /// <summary>
        /// Identifies the FontWeightProperty, used to register the dependency property on this object.
        /// Callback is registered to allow the labels to be updated to reflect any bold changes.
        /// </summary>
        public static readonly DependencyProperty FontWeightProperty = DependencyProperty.Register(nameof(FontWeight), typeof(FontWeight), typeof(SeriesLabelBehavior), new PropertyMetadata(FontWeights.Normal, (s, e) => RenderLabels(s as SeriesLabelBehavior)));
        #endregion
        #region Private props
        /// <summary>
        /// Constant value representing the full vertical padding needed to be added to the label content for all objects.
        /// </summary>
        private const Int32 LabelVerticalPadding = 4;
        /// <summary>
        /// Constant value representing the full horizontal padding needed to be added to the label content for all objects.
        /// </summary>
        private const Int32 LabelHorizontalPadding = 5;
        #endregion
        #region Public properties
        /// <summary>
        /// Gets or sets the XAxis.  This is used in the process of adding labels in the appropriate positions.
        /// </summary>
        public CategoryAxisBase XAxis
        {
            // The getter casts to CategoryAxisBase, matching the registered property type.
            get { return (CategoryAxisBase)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the YAxis.  This is used in the process of adding labels in the appropriate positions.
        /// </summary>
        public Axis YAxis
        {
            get { return (Axis)GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ShowLabels flag.  This informs the object if the labels need to be rendered.
        /// </summary>
        public bool ShowLabels
        {
            get { return (bool)GetValue(ShowLabelsProperty); }
            set { SetValue(ShowLabelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SpaceLabels value.  Determines if the labels should be spaced evenly if there are multiple labels.
        /// </summary>
        public bool SpaceLabels
        {
            get { return (bool)GetValue(SpaceLabelsProperty); }
            set { SetValue(SpaceLabelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FontFamily.
        /// </summary>
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FontBrush.
        /// </summary>
        public SolidColorBrush FontBrush
        {
            get { return (SolidColorBrush)GetValue(FontBrushProperty); }
            set { SetValue(FontBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FontSize.
        /// </summary>
        public Double FontSize
        {
            get { return (Double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FontStyle.
        /// </summary>
        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FontWeight.
        /// </summary>
        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Handles the actual rendering of the labels.  First removes any of the label objects if currently existing.
        /// If label rendering is required, the rendering is fired off here.
        /// </summary>
        private static void RenderLabels(SeriesLabelBehavior behavior)
        {
            // Only HorizontalAnchoredCategorySeries exposes RootCanvas; for any other series, or a
            // null behavior from a property callback before attachment, nothing is drawn.
            Canvas canvas = (behavior?.AssociatedObject as HorizontalAnchoredCategorySeries)?.RootCanvas;
            if (canvas == null)
            {
                return;
            }

            // remove all labels since there is a change in the labels or the labels don't show
            foreach (LabelVisual label in canvas.Children.OfType<LabelVisual>().ToList())
            {
                if (canvas.Children.Contains(label))
                {
                    canvas.Children.Remove(label);
                }
            }

            // Old labels are always cleared first, so turning ShowLabels off, or any font change,
            // never leaves a stale overlay behind.
            if (behavior.ShowLabels)
            {
                // A single LabelVisual holds every label of the series, so the clearing loop above
                // only has one child to find per redraw.
                canvas.Children.Add(behavior.DrawLabels(behavior));
            }
        }

        /// <summary>
        /// Manages the creation and rendering operations for the LabelVisual object.
        /// </summary>
        /// <param name="behavior">The object invoking this method with the behavior encapsulating the configuration for the LabelVisual itself.</param>
        /// <returns>A completed LabelVisual with the drawing context containing all of the labels, if any.</returns>
        private LabelVisual DrawLabels(SeriesLabelBehavior behavior)
        {
            var label = new LabelVisual();
            // The drawing context must be disposed before the visual shows anything; the using
            // block closes it once all labels are written.
            using (DrawingContext dc = label.Visual.RenderOpen())
            {
                AddLabels(behavior, dc);
            }

            // The high ZIndex keeps the labels above the bars drawn on the same canvas.
            Panel.SetZIndex(label, 200);

            return label;
        }

        /// <summary>
        /// Performs the actual rendering work and placement of the labels.  
        /// </summary>
        /// <param name="behavior">The current behavior.</param>
        /// <param name="dc">The current drawing context.</param>
        private void AddLabels(SeriesLabelBehavior behavior, DrawingContext dc)
        {
            if(behavior == null)
            {
                return;
            }

            Typeface actualTypeface = new Typeface(FontFamily,
                                         FontStyle,
                                         FontWeight,
                                         FontStretches.Normal);

            var series = behavior.AssociatedObject as HorizontalAnchoredCategorySeries;
            if (series == null)
            {
                return;
            }

            // XAxis and YAxis come from bindings on the series; until the bindings resolve, or
            // while the series has no items, nothing is drawn.
            if (XAxis == null || YAxis == null || behavior.AssociatedObject.ItemsSource == null)
            {
                return;
            }

            ScalerParams xScalerParams = new ScalerParams(series.SeriesViewer.WindowRect, series.SeriesViewer.ViewportRect, XAxis.IsInverted);
            ScalerParams yScalerParams = new ScalerParams(series.SeriesViewer.WindowRect, series.SeriesViewer.ViewportRect, YAxis.IsInverted);
            // The index is the category slot on the X axis; it only advances for non-null items,
            // so items must line up with category positions.
            var index = 0;
            // running list of points that are placed to determine whether labels should be created
            List<Rect> occupiedRectangles = new List<Rect>();
            // Only PropertyBag items are labelled; other item types are filtered out and do not
            // take up a category slot.
            foreach (var item in behavior.AssociatedObject.ItemsSource.OfType<PropertyBag>().ToList())
            {
                // Need to skip checking here since this object represents a totally empty series
                if (item == null)
                {
                    // don't increment the location since this will not be rendered. Just skip.
                    continue;
                }

                double start = series.XAxis.GetScaledValue(index, xScalerParams);
                double end = series.XAxis.GetScaledValue(index + 1, xScalerParams);
                // Labels are centred on the category slot, e.g. a slot scaled from 100 to 140
                // gives a midpoint of 120.
                double midPoint = (start + end) / 2.0;

                // The fifth entry of the property bag supplies both the label position and the
                // label text; a bag with fewer than five entries throws.
                double yValue = series.YAxis.GetScaledValue((Double)item.Property.ElementAt(4), yScalerParams);
                // "#.###" prints at most three decimals and no leading zero, so 0.5 shows as ".5"
                // and 0 shows as an empty string.
                FormattedText renderText = new FormattedText(((Double)item.Property.ElementAt(4)).ToString("#.###"), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, actualTypeface, FontSize, FontBrush);

                // The padding widens the overlap box around each label, keeping neighbouring
                // labels a few pixels apart.
                double renderWidth = renderText.Width + LabelHorizontalPadding;
                double renderHeight = renderText.Height;

                double renderPointX = midPoint - (renderWidth / 2);
                double renderVerticalBuffer = renderHeight + LabelVerticalPadding;
                double renderHalf = renderWidth / 2;
                // The label sits above the bar top by its own height plus padding, e.g. a
                // 16-pixel-high text at y=200 is placed at y=180.
                double renderPointY = yValue - renderVerticalBuffer;

                // increment our counter
                index++;

                // build a rectangle off of our (what should be) top left corner and our size (accounting for padding).
                Rect labelRect = new Rect(renderPointX, renderPointY, renderWidth, renderHeight);
                // check if we're performing spacing
                if (behavior.SpaceLabels)
                {
                    // check if any of the existing rectangles intersect our new location
                    if (occupiedRectangles.Any(r => r.IntersectsWith(labelRect)))
                    {
                        // we have no further room, don't draw the label
                        continue;
                    }

                    // store our location
                    occupiedRectangles.Add(labelRect);
                }

                // check if we're charting upside down for the y axis.  WPF does not provide any method of transformation for writing our text
                // so we need to manually position and transform a scaling factor to account for that.
                // we're going to pretty speciically handle the case of upside down bar charts given the y axis is called out explicity later in the debugging.  However,
                // it seems likely that this implementation could easily handle both cases.
                TranslateTransform currentTransform = null;
                if (series.YAxis.IsInverted && series.XAxis.IsInverted)
                {
                    // With both axes inverted, the origin is moved by a full label width and twice
                    // the vertical buffer from the upright position.
                    currentTransform = new TranslateTransform(renderPointX + (2 * renderHalf), renderPointY + (2 * renderVerticalBuffer));
                    dc.PushTransform(currentTransform);
                    dc.DrawText(renderText, new Point(0, 0));
                    dc.Pop();
                }
                else if (series.YAxis.IsInverted || series.XAxis.IsInverted)
                {
                    // Only one axis can be inverted in this branch, so exactly one of the two
                    // assignments below runs and the transform is never null.
                    if (series.YAxis.IsInverted)
                    {
                        currentTransform = new TranslateTransform(renderPointX, renderPointY + renderVerticalBuffer);
                    }

                    if (series.XAxis.IsInverted)
                    {
                        currentTransform = new TranslateTransform(renderPointX + renderHalf, renderPointY);
                    }

                    dc.PushTransform(currentTransform);
                    dc.DrawText(renderText, new Point(0, 0));
                    dc.Pop();
                }
                else
                {
                    // With no axes inverted the text is drawn at the computed top-left corner with
                    // no transform.
                    dc.DrawText(renderText, new Point(renderPointX, renderPointY));
                }
            }
        }

        #endregion
    }
}
