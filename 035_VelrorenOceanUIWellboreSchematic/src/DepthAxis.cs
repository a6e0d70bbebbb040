using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.ComponentModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents an element that specifies the kind of information that the wellbore schematic contains.
    /// </summary>
    /// <remarks>
    /// To create the control, use the SchematicPanel class.<br/>
    /// To add instances of this class to your application, use a schematic data directive.<br/>
    /// This element does not inherit any additional properties on top of those defined by the base class.
    /// </remarks>
    public class DepthAxis : FrameworkElement
    {
        /// <summary>
        /// Identifies the DepthLabelBrushTvd dependency property.
        /// </summary>
        public static readonly DependencyProperty DepthLabelBrushTvdProperty;
        /// <summary>
        /// Identifies the DepthLabelBrushMD dependency property.
        /// </summary>
        public static readonly DependencyProperty DepthLabelBrushMDProperty;
        /// <summary>
        /// Identifies the DepthLinePen dependency property.
        /// </summary>
        public static readonly DependencyProperty DepthLinePenProperty;
        /// <summary>
        /// Identifies the IsTvdVisible dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTvdVisibleProperty;
        /// <summary>
        /// Identifies the FontFamily dependency property.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty;
        /// <summary>
        /// Identifies the FontSize dependency property.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty;
        /// <summary>
        /// Identifies the FontStretch dependency property.
        /// </summary>
        public static readonly DependencyProperty FontStretchProperty;
        /// <summary>
        /// Identifies the FontStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty;
        /// <summary>
        /// Identifies the FontWeight dependency property.
        /// </summary>
        public static readonly DependencyProperty FontWeightProperty;
        /// <summary>
        /// Identifies the DoNotShowMaxDepth dependency property.
        /// </summary>
        public static readonly DependencyProperty DoNotShowMaxDepthProperty;

        /// <summary>
        /// Must be set before the element renders, because OnRender and RenderDepthLine read it
        /// without a null check.
        /// </summary>
        internal Wellbore Wellbore { get; set; }
        /// <summary>
        /// Depths at which lines may be drawn. OnRender looks entries up by values rounded to two
        /// decimals and walks forward until it reaches the view bottom, so the list must hold
        /// values rounded that way and in ascending order.
        /// </summary>
        internal List<double> DepthLineDepths { get; set; }

        /// <summary>
        /// TVD text
        /// </summary>
        public string TitleTvd
        {
            get { return titleTvd; }
            set
            {
                // The titles are plain fields, not dependency properties, so a change has to
                // request the redraw itself and raises no PropertyChanged routed event.
                titleTvd = value;
                this.InvalidateVisual();
            }
        }

        private string titleMD = WellboreResourceManager.GetInstance().GetString("MD");

        /// <summary>
        /// MD text
        /// </summary>
        public string TitleMD
        {
            get { return titleMD; }
            set
            {
                titleMD = value;
                this.InvalidateVisual();
            }
        }

        private string titleTvd = WellboreResourceManager.GetInstance().GetString("TVD");

        /// <summary>
        /// Gets or sets a System.Windows.Media.FontFamily representing the desired font. This is a dependency property.
        /// </summary>
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }
        /// <summary>
        /// Gets or sets a System.Double indicating the size of the desired font. This is a dependency property.
        /// </summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
        /// <summary>
        /// Gets or sets a System.Windows.FontStretch indicating the desired stretch of the font. This is a dependency property.
        /// </summary>
        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }
        /// <summary>
        /// Gets or sets a System.Windows.FontStyle indicating the desired style of the font. This is a dependency property.
        /// </summary>
        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }
        /// <summary>
        /// Gets or sets a System.Windows.FontWeight indicating the desired weight of the font. This is a dependency property.
        /// </summary>
        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }
        /// <summary>
        /// Gets or sets a System.Windows.Media.Pen representing the depth line. This is a dependency property.
        /// </summary>

        public Pen DepthLinePen { get { return (Pen)GetValue(DepthLinePenProperty); } set { SetValue(DepthLinePenProperty, value); } }
        /// <summary>
        /// Gets or sets a System.Windows.Media.Brush representing the depth measured from kelly bushing. This is a dependency property.
        /// </summary>
        public Brush DepthLabelBrushMD { get { return (Brush)GetValue(DepthLabelBrushMDProperty); } set { SetValue(DepthLabelBrushMDProperty, value); } }

        /// <summary>
        /// Gets or sets a System.Windows.Media.Brush representing the depth measured as true vertical depth. This is a dependency property.
        /// </summary>
        public Brush DepthLabelBrushTvd { get { return (Brush)GetValue(DepthLabelBrushTvdProperty); } set { SetValue(DepthLabelBrushTvdProperty, value); } }

        /// <summary>
        /// Gets or sets a System.Boolean indicating whether True Vertical Depth (TVD) of depth line are included. This is a dependency property.
        /// </summary>
        public bool IsTvdVisible { get { return (bool)GetValue(IsTvdVisibleProperty); } set { SetValue(IsTvdVisibleProperty, value); } }
        /// <summary>
        /// Suppresses the line whose shown depth equals the largest listed depth.
        /// </summary>
        public bool DoNotShowMaxDepth { get { return (bool)GetValue(DoNotShowMaxDepthProperty); } set { SetValue(DoNotShowMaxDepthProperty, value); } }

        /// <summary>
        /// Each registration gets a new metadata instance, because WPF does not allow one metadata
        /// object to be associated with more than one property.
        /// </summary>
        static DepthAxis()
        {
            FrameworkPropertyMetadata defaultMetadata;

            // Lets the theme style keyed by DepthAxis apply to this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DepthAxis), new FrameworkPropertyMetadata(typeof(DepthAxis)));

            defaultMetadata = new FrameworkPropertyMetadata()
            {
                AffectsRender = true
            };

            // Sharing TextElement's font properties lets font values set on an ancestor reach this
            // element. AffectsRender makes a change redraw the labels.
            FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(typeof(DepthAxis), defaultMetadata);

            defaultMetadata = new FrameworkPropertyMetadata()
            {
                AffectsRender = true
            };
            FontSizeProperty = TextElement.FontSizeProperty.AddOwner(typeof(DepthAxis), defaultMetadata);

            defaultMetadata = new FrameworkPropertyMetadata()
            {
                AffectsRender = true
            };
            FontStretchProperty = TextElement.FontStretchProperty.AddOwner(typeof(DepthAxis), defaultMetadata);

            defaultMetadata = new FrameworkPropertyMetadata()
            {
                AffectsRender = true
            };
            FontStyleProperty = TextElement.FontStyleProperty.AddOwner(typeof(DepthAxis), defaultMetadata);

            defaultMetadata = new FrameworkPropertyMetadata()
            {
                AffectsRender = true
            };
            FontWeightProperty = TextElement.FontWeightProperty.AddOwner(typeof(DepthAxis), defaultMetadata);

            // DepthLinePen
            defaultMetadata = new FrameworkPropertyMetadata()
            {
                AffectsRender = true,
                Inherits = true,
                DefaultValue = new Pen(Brushes.Blue, BaseWellboreItem.BorderThickness) { DashStyle = new DashStyle(new[] { 4.0, 2.0 }, 0) }
            };
            // Inherits lets the pen be set once on an ancestor and reach every axis below it. In
            // the default pen, dashes are 4 and gaps 2 pen thicknesses long.
            DepthLinePenProperty = DependencyProperty.RegisterAttached("DepthLinePen", typeof(Pen), typeof(DepthAxis), defaultMetadata);

            // DepthLabelBrushMD
            defaultMetadata = new FrameworkPropertyMetadata
            {
                AffectsRender = true,
                DefaultValue = Brushes.Black,
                Inherits = true
            };
            DepthLabelBrushMDProperty = DependencyProperty.RegisterAttached("DepthLabelBrushMD", typeof(Brush), typeof(DepthAxis), defaultMetadata);

            // DepthLabelBrushTvd
            defaultMetadata = new FrameworkPropertyMetadata
            {
                AffectsRender = true,
                DefaultValue = Brushes.Gray,
                Inherits = true
            };
            DepthLabelBrushTvdProperty = DependencyProperty.RegisterAttached("DepthLabelBrushTvd", typeof(Brush), typeof(DepthAxis), defaultMetadata);

            // IsTvdVisible
            defaultMetadata = new FrameworkPropertyMetadata
            {
                AffectsParentMeasure = true,
                Inherits = true,
                DefaultValue = false
            };
            // A change makes the parent re-measure instead of only redrawing this element.
            IsTvdVisibleProperty = DependencyProperty.RegisterAttached("IsTvdVisible", typeof(bool), typeof(FrameworkElement), defaultMetadata);

            defaultMetadata = new FrameworkPropertyMetadata
            {
                AffectsRender = true,
                Inherits = true,
                DefaultValue = false
            };
            DoNotShowMaxDepthProperty = DependencyProperty.RegisterAttached("DoNotShowMaxDepth", typeof(bool), typeof(FrameworkElement), defaultMetadata);
        }

        /// <summary>
        /// Rotated label band of the last line drawn in trajectory view. Later lines whose band
        /// intersects it are skipped. It is reset before each render pass.
        /// </summary>
        private RectangleGeometry prevDepthBounds;

        internal void RenderZoomLine(DrawingContext g)
        {
            if (!Wellbore.IsZoomActive)
                return;

            // Clearing the band means the zoom line is never skipped because of an overlap with an
            // axis line.
            prevDepthBounds = null;
            // The guideline sits on the pen's top edge, so the line snaps to whole device pixels:
            // with y 100 and thickness 1 it is at 99.5.
            g.PushGuidelineSet(new GuidelineSet(new double[] { }, new double[] { Wellbore.ZoomReference - DepthLinePen.Thickness / 2 }));
            // The zoom line spans the full view width, with its label above it and no titles.
            RenderDepthLine(g, Wellbore.ZoomReference, Wellbore.ZoomReferenceDepth, true, false, true);
            g.Pop();
        }

        internal void RenderDepthLine(DrawingContext g, double y, double depth, bool labelIsAbove, bool isDrawLabel, bool isFullScreen)
        {
            // Bottom-up labels count from the deepest listed depth. With a maximum of 3000, a line
            // at 500 shows 2500. Max() throws on an empty list.
            if (Wellbore.IsBottomUp)
                depth = DepthLineDepths.Max() - depth;

            // The check runs after the flip, so in bottom-up mode the suppressed line is the one
            // at depth 0.
            if (DoNotShowMaxDepth && depth == DepthLineDepths.Max())
                return;

            var startPoint = new Point(0, 0);
            // The initializer also sets startPoint.Y, so the line runs from x 0 to either the
            // view's right edge or the viewport's left edge, at height y.
            var endPoint = new Point(0, 0) { X = isFullScreen ? Wellbore.Transform.ViewRect.Right : Wellbore.Transform.Viewport.Left, Y = startPoint.Y = y };
            // With FontSize 12 and y 100, a label above starts at 86 and a label below starts at
            // 102.
            double yLabel = y - (labelIsAbove ? FontSize + 2 : -2);
            double angle = 0;

            if (Wellbore.IsTrajectoryView) // in 2D trajectory view depth line must be rotated 90 deg and so the horizontal lines of the depth must be vertical
            {
                Transform rotate;
                rotate = Wellbore.Transform.GetTrajectoryViewTransform(y, out angle);

                // The band runs along the whole line, one text height plus 2 tall, and is rotated
                // like the line.
                var depthBounds = new RectangleGeometry(new Rect(new Point(startPoint.X, yLabel), new Size(endPoint.X - startPoint.X, FontSize + 2))) { Transform = rotate };

                if (prevDepthBounds != null)
                    if (!Geometry.Combine(depthBounds, prevDepthBounds, GeometryCombineMode.Intersect, null).Bounds.IsEmpty)
                        return;

                g.PushTransform(rotate);
                prevDepthBounds = depthBounds;
            }

            g.PushGuidelineSet(new GuidelineSet(new double[] { }, new double[] { y - DepthLinePen.Thickness / 2 }));
            g.DrawLine(DepthLinePen, startPoint, endPoint);
            g.Pop();

            startPoint.Y = yLabel;

            string mdText = Wellbore.DisplayUnits.Depth.ToString(depth);
            Typeface typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            FormattedText ft = new FormattedText(mdText, System.Globalization.CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, typeface, FontSize, DepthLabelBrushMD);

            // The angle stays 0 outside trajectory view. Past -95 the text is turned 180 degrees
            // about its own centre.
            if (angle < -95)
                g.PushTransform(new RotateTransform(180, startPoint.X + ft.Width / 2, startPoint.Y + ft.Height / 2));
            g.DrawText(ft, startPoint);
            if (angle < -95)
                g.Pop();

            if (isDrawLabel)
            {
                FormattedText ft2 = new FormattedText(this.TitleMD, System.Globalization.CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, typeface, FontSize, DepthLabelBrushMD);
                // The title sits 1.5 font sizes above the value: 18 for FontSize 12.
                g.DrawText(ft2, new Point(startPoint.X, startPoint.Y - 1.5 * FontSize));
            }

            if (IsTvdVisible)
            {
                // TVD uses the depth after the bottom-up flip.
                string tvd = Wellbore.DisplayUnits.Depth.ToString(Wellbore.Trajectory.GetTvdFromMD(depth));
                FormattedText ftTvd = new FormattedText(tvd, System.Globalization.CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, typeface, FontSize, DepthLabelBrushTvd);

                if (angle < -90)
                    g.PushTransform(new RotateTransform(180, Wellbore.DepthAxisWidth + ftTvd.Width / 2, startPoint.Y + ftTvd.Height / 2));
                // The TVD column starts at DepthAxisWidth, to the right of the MD labels.
                g.DrawText(ftTvd, new Point(Wellbore.DepthAxisWidth, startPoint.Y));
                if (angle < -90)
                    g.Pop();

                if (isDrawLabel)
                {
                    FormattedText ft2 = new FormattedText(this.TitleTvd, System.Globalization.CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, typeface, FontSize, DepthLabelBrushTvd);
                    g.DrawText(ft2, new Point(Wellbore.DepthAxisWidth, startPoint.Y - 1.5 * FontSize));
                }
            }

            if (Wellbore.IsTrajectoryView)
                g.Pop();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            prevDepthBounds = null;

            // Nothing is drawn in 3D trajectory view.
            if (!Wellbore.IsDepthAxisVisible || Wellbore.View == WellboreView.Trajectory3D)
                return;

            // For a side track, the first line must also clear the viewport top. That also keeps
            // prevYOffset finite, so titles are drawn only for a non-side-track axis.
            double prevYOffset = Wellbore.IsSideTrack ? Wellbore.Transform.Viewport.Top : double.NegativeInfinity;
            bool done = false;

            // If the rounded top depth is not in the list, IndexOf gives -1 and the indexing below
            // throws.
            for (int i = DepthLineDepths.IndexOf(Math.Round(Wellbore.ViewTopDepth, 2)); i < DepthLineDepths.Count && !done; i++)
            {
                double depth = DepthLineDepths[i];
                double y = Wellbore.Transform.ToYWellbore(depth);

                // The first depth at or below the rounded view bottom is always drawn, with its
                // label below it, and ends the loop.
                done = ((depth >= Math.Round(Wellbore.ViewBottomDepth, 2)));

                // Other lines need at least one font size of gap below the previously drawn line.
                // With FontSize 12 and the last line at 100, the next one is drawn only if y is
                // greater than 112.
                if (done || y - FontSize > prevYOffset)
                {
                    RenderDepthLine(drawingContext, y, depth, !done, prevYOffset == double.NegativeInfinity, false);
                    prevYOffset = y;
                }
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // No notification is raised while the wellbore is updating.
            if (Wellbore != null && Wellbore.IsUpdating)
                return;

            RaiseEvent(new PropertyChangedEventArgs(propertyName, Wellbore.PropertyChangedEvent, this));
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Every dependency-property change, inherited font values included, is forwarded by
            // property name.
            OnPropertyChanged(e.Property.Name);
        }
    }
}
