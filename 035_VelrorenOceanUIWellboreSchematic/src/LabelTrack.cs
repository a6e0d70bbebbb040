/*
 * Hosts a title and a collection of wellbore labels beside a wellbore and lays them out inside its
 * viewport. Measure sizes the title and each label and reports their stacked height. Arrange
 * places the title above the viewport, runs the automatic label layout when it is enabled, and
 * arranges each label at the Location that layout produced. Property changes are raised as routed
 * events on the wellbore's property-changed event unless the wellbore is updating. The title is
 * always visual child 0, and the labels follow it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;


namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class LabelTrack : FrameworkElement
    {
        private Wellbore wellbore;
        private bool isAutoLayout = true;
        private LabelTrackTitle title;
        private UIElementCollection labels;
        private LabelTrackPosition position;
        /// <summary>
        /// This is the area labels are laid out in; setting it redraws the border.
        /// </summary>
        private Rect viewPort;
        /// <summary>
        /// Gap between stacked labels, added after each label's shadow.
        /// </summary>
        private double verticalPadding = 1;
        private TextAlignment textHorizontalAlignment;
        private TextAlignment textVerticalAlignment;
        /// <summary>
        /// Registered in the static constructor; changes to either property are routed to
        /// OnPropertyChanged.
        /// </summary>
        private static readonly DependencyProperty LabelMarginSizeProperty;
        private static readonly DependencyProperty LabelShadowOffsetProperty;
        private Pen borderPen;

        /// <summary>
        /// Registers LabelMarginSize (default 2, affects measure) and LabelShadowOffset (default 3
        /// by 3, affects render), and adds a coercion to Visibility that blocks showing the track
        /// in the 3D trajectory view.
        /// </summary>
        static LabelTrack()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelTrack), new FrameworkPropertyMetadata(typeof(LabelTrack)));
            FrameworkPropertyMetadata metadata1 = new FrameworkPropertyMetadata(new PropertyChangedCallback(OnPropertyChanged));
            metadata1.AffectsMeasure = true;
            metadata1.DefaultValue = 2d;
            LabelMarginSizeProperty = DependencyProperty.Register("LabelMarginSize", typeof(double), typeof(LabelTrack), metadata1, null);
            FrameworkPropertyMetadata metadata2 = new FrameworkPropertyMetadata(new PropertyChangedCallback(OnPropertyChanged));
            metadata2.AffectsRender = true;
            metadata2.DefaultValue = new Size(3, 3);
            LabelShadowOffsetProperty = DependencyProperty.Register("LabelShadowOffset", typeof(Size), typeof(LabelTrack), metadata2);

            VisibilityProperty.AddOwner(typeof(LabelTrack), new FrameworkPropertyMetadata((PropertyChangedCallback)null,
                new CoerceValueCallback(CoerceVisibility)));
        }

        public LabelTrack()
        {
            this.title = new LabelTrackTitle();
            this.title.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
            this.title.Visible = true;
            // The title is both a visual and a logical child; GetVisualChild expects it at index
            // 0.
            this.AddVisualChild(this.title);
            base.AddLogicalChild(this.title);

            this.verticalPadding = 1;
            // Labels are parented to this track both visually and logically.
            this.labels = new UIElementCollection(this, this);
            this.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Left;
            this.textHorizontalAlignment = TextAlignment.Left;
            this.textVerticalAlignment = TextAlignment.Center;
        }

        public LabelTrackTitle Title
        {
            get { return this.title; }
            set
            {
                // Detaches the old title from both trees before attaching the new one; a null
                // value leaves the track with no title child.
                if (this.title != null)
                {
                    this.RemoveLogicalChild(this.title);
                    this.RemoveVisualChild(this.title);
                }
                this.title = value;
                if (this.title == null)
                {
                    return;
                }
                this.AddLogicalChild(this.title);
                this.AddVisualChild(this.title);
            }
        }

        public bool ShouldSerializeTitle()
        {
            // The title is serialized only when it has text.
            return !string.IsNullOrEmpty(this.title.Text);
        }

        [Category("Appearance")]
        [Bindable(true)]
        public Pen BorderPen
        {
            get
            {
                return this.borderPen;
            }
            set
            {
                this.borderPen = value;
                // A new border pen triggers a fresh measure.
                this.InvalidateMeasure();
            }
        }

        public Wellbore Wellbore
        {
            get { return this.wellbore; }
            internal set { this.wellbore = value; }
        }

        [DefaultValue(LabelTrackPosition.RightOfWellbore)]
        public LabelTrackPosition Position 
        { 
            get
            { 
                return position;
            }
            set
            {
                // Equal values are ignored; otherwise the owning wellbore is asked to re-measure
                // before the change is raised.
                if (position == value)
                {
                    return;
                }
                position = value;
                if (this.wellbore != null)
                {
                    this.wellbore.InvalidateMeasure();
                }
                OnPropertyChanged("Position");
            }
        }


        [DefaultValue(1d)]
        public double VerticalPadding
        {
            get
            {
                return verticalPadding;
            }
            set
            {
                // Padding also changes label spacing in measure and layout, so the owning wellbore
                // re-measures.
                if (verticalPadding == value)
                {
                    return;
                }
                verticalPadding = value;
                if (this.wellbore != null)
                {
                    this.wellbore.InvalidateMeasure();
                }
                this.OnPropertyChanged("VerticalPadding");
            }

        }

        [DefaultValue(TextAlignment.Left)]
        internal TextAlignment TextHorizontalAlignment
        {
            get
            {
                return textHorizontalAlignment;
            }
            set
            {
                if (textHorizontalAlignment == value)
                {
                    return;
                }
                textHorizontalAlignment = value;
                // Alignment changes re-measure only this track.
                InvalidateMeasure();
                OnPropertyChanged("TextHorizontalAlignment");
            }
        }

        [DefaultValue(TextAlignment.Center)]
        internal TextAlignment TextVerticalAlignment
        {
            get
            {
                return textVerticalAlignment;
            }
            set
            {
                if (textVerticalAlignment == value)
                {
                    return;
                }
                textVerticalAlignment = value;
                InvalidateMeasure();
                OnPropertyChanged("TextVerticalAlignment");
            }
        }

        [DefaultValue(true)]
        public bool IsAutoLayout
        {
            get
            {
                return isAutoLayout;
            }
            set
            {
                if (isAutoLayout == value)
                {
                    return;
                }
                isAutoLayout = value;
                // Enabling auto layout lays the labels out at once; disabling it leaves their
                // current positions.
                if (isAutoLayout)
                {
                    LabelLayoutManager.OptimizeLayout(this);
                }
                OnPropertyChanged("IsAutoLayout");
            }
        }

        public double LabelMarginSize
        {
            get
            {
                return (double)GetValue(LabelMarginSizeProperty);
            }
            set
            {
                // A negative margin is stored as UnsetValue, which clears the local value so the
                // property falls back to its default of 2 or a styled value.
                SetValue(LabelMarginSizeProperty, (value < 0) ? DependencyProperty.UnsetValue : (object)value);
            }
        }

        public Size LabelShadowOffset
        {
            get
            {
                return (Size)GetValue(LabelShadowOffsetProperty);
            }
            set
            {
                SetValue(LabelShadowOffsetProperty, value);
            }
        }


        internal bool HasLabels
        {
            get
            {
                // A hidden or collapsed track counts as having no labels, which makes measure
                // return a zero size.
                return ((Children.Count > 0) && (Visibility == Visibility.Visible));
            }
        }

        public UIElementCollection Children
        {
            get { return this.labels; }
        }

        internal Rect ViewPort
        {
            get { return this.viewPort; }
            set
            {
                this.viewPort = value;
                // Redraws so the border follows the new viewport.
                this.InvalidateVisual();
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            // Index 0 is the title, so label indexes are shifted down by one.
            if(index == 0)
            {
                return this.Title;
            }
            index--;
            return labels[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return labels.Count + 1;
            }
        }

        /// <summary>
        /// Logical children are enumerated from the visual children, so they are the title followed
        /// by the labels.
        /// </summary>
        protected override System.Collections.IEnumerator LogicalChildren
        {
            get
            {
                return LogicalChildrenHelper.GetEnumerator(this);
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size desiredSize = new Size();
            // With no labels or a track that is not visible, measure returns a zero size and
            // leaves the title and labels unmeasured.
            if (!HasLabels)
            {
                return desiredSize;
            }
            double yShift = 0;
            this.Title.InvalidateMeasure();
            this.Title.Measure(availableSize);
            desiredSize.Width = Math.Max(desiredSize.Width, this.Title.DesiredSize.Width);

            foreach (WellboreLabel label in labels)
            {
                // Labels get the track's explicit Width when one is set, otherwise the available
                // width, and never less than zero.
                double labelDesiredWidth = availableSize.Width;
                if (!double.IsNaN(this.Width))
                {
                    labelDesiredWidth = this.Width;
                }
                if (labelDesiredWidth < 0)
                {
                    labelDesiredWidth = 0;
                }
                // Links the label to this track before it is measured.
                label.LabelTrack = this;
                label.InvalidateMeasure();
                label.Measure(new Size(labelDesiredWidth, availableSize.Height));
                // Heights are stacked with padding only between labels: two labels 20 high with
                // shadow 3 and padding 1 give 20 + 3 + 1 + 20 + 3 = 47. The title's height is not
                // added.
                desiredSize.Height += label.DesiredSize.Height + yShift + label.ShadowOffset.Height;
                desiredSize.Width = Math.Max(desiredSize.Width, label.DesiredSize.Width);
                yShift = this.VerticalPadding;
            }
            return desiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            this.Title.Visible = true;
            // Places the title half the track padding left of the viewport, matching the border
            // inflation in OnRender, and 1.5 font sizes above the viewport top.
            this.Title.Arrange(new Rect(new Point(this.ViewPort.Left - this.wellbore.LabelTrackPadding / 2, this.ViewPort.Top - 1.5 * this.Title.FontSize), this.Title.DesiredSize));

            // Layout runs before the labels are arranged, so each label is arranged at its freshly
            // computed Location.
            if (isAutoLayout)
            {
                LabelLayoutManager.OptimizeLayout(this);
            }


            foreach (WellboreLabel label in labels)
            {
                label.InvalidateVisual();

                Size size = label.DesiredSize;
                // Outside trajectory views, labels without an explicit Width stretch to the
                // viewport width.
                if (!this.wellbore.IsTrajectoryView)
                {
                    if (double.IsNaN(label.Width))
                    {
                        size.Width = this.ViewPort.Width;
                    }
                }

                // Labels anchored at both top and bottom without an explicit Height take their
                // anchored height.
                if (label.IsAnchoredAtTopAndBottom && double.IsNaN(label.Height))
                {
                    size.Height = label.AnchoredHeight;
                }

                label.Arrange(new Rect(label.Location, size));
            }
            return finalSize;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // No border is drawn without a pen or in a trajectory view.
            if (this.borderPen == null || this.wellbore.IsTrajectoryView)
            {
                return;
            }
            Rect borderRect = this.ViewPort;
            // Widens the border by half the track padding on each side.
            borderRect.Inflate(this.wellbore.LabelTrackPadding / 2, 0);

            double borderThicknessOffset = (this.borderPen.Thickness / 2);
            // Guidelines at each edge, shifted by half the pen thickness, snap the border lines to
            // device pixels; the guideline set is popped after drawing.
            drawingContext.PushGuidelineSet(new GuidelineSet(new double[] { borderRect.Left - borderThicknessOffset, borderRect.Right - borderThicknessOffset },
                                                         new double[] { borderRect.Top - borderThicknessOffset, borderRect.Bottom - borderThicknessOffset }));

            drawingContext.DrawGeometry(null, this.borderPen, new RectangleGeometry(borderRect));
            drawingContext.Pop();
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Notifications are suppressed while the wellbore is updating; with no wellbore they
            // are still raised.
            if (this.Wellbore != null)
            {
                if (this.Wellbore.IsUpdating)
                {
                    return;
                }
            }
            // Raised as a routed event using the wellbore's PropertyChangedEvent, with this track
            // as the source.
            base.RaiseEvent(new PropertyChangedEventArgs(propertyName, Wellbore.PropertyChangedEvent, this));
        }

        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Forwards dependency property changes under the property's registered name.
            LabelTrack labelTrack = (LabelTrack)d;
            labelTrack.OnPropertyChanged(e.Property.Name);
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            // HorizontalAlignment Left is the constructor default and is not written; Tag is never
            // serialized.
            if (dp == HorizontalAlignmentProperty)
            {
                if (HorizontalAlignment == System.Windows.HorizontalAlignment.Left)
                {
                    return false;
                }
            }

            if (dp == FrameworkElement.TagProperty) return false;

            return base.ShouldSerializeProperty(dp);
        }

        /// <summary>
        /// Returning UnsetValue rejects the change. While the wellbore shows the 3D trajectory
        /// view, a request to make the track Visible therefore keeps the current value; any other
        /// value or view passes through.
        /// </summary>
        private static object CoerceVisibility(DependencyObject dependencyObject, object baseValue)
        {
            LabelTrack labelTrack = dependencyObject as LabelTrack;

            if (labelTrack == null ||
                labelTrack.wellbore == null ||
                (!labelTrack.wellbore.View.Equals(WellboreView.Trajectory3D) ||
                !baseValue.Equals(Visibility.Visible)))
            {
                return baseValue;
            }

            return DependencyProperty.UnsetValue;

        }
    }
}
