/*
 * Draws an editable frame over an adorned element and turns mouse drags on its handles into
 * transform changes. A rectangle in the adorner's own coordinate space is mapped to the screen
 * through a rotation matrix and then an outer matrix. Eight resize thumbs, a rotate thumb above
 * the top edge and a movable rotation-center thumb are child visuals, placed in ArrangeOverride at
 * their mapped positions. Resize drags add scaling to a separate bounds matrix and recompute the
 * rectangle from its starting bounds, rotate drags add 15-degree steps to the rotation matrix, and
 * center drags move the pivot. Each thumb draws itself through a delegate passed into a generated
 * template, and each change invalidates arrange and render so positions, cursors and the frame
 * follow.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// The rectangle lives in untransformed coordinates and reaches the screen through Transform
    /// (rotation, then outer matrix). BoundsTransform holds the accumulated resize scaling
    /// separately and is not part of that group.
    /// </summary>
    class ResizingAdorner : Adorner
    {
        // Resize thumb alignment helper
        protected class ThumbAlignment
        {
            /// <summary>
            /// Stretch is the default, and the center and rotate thumbs keep it;
            /// RenderThumbBackground widens the hit area on both sides of a Stretch axis.
            /// </summary>
            public VerticalAlignment VerticalAlignment = VerticalAlignment.Stretch;
            public HorizontalAlignment HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        // Thumb background renderer
        protected delegate void ThumbRendererHandler(ThumbAlignment thumb, DrawingContext ctx);
        /// <summary>
        /// Lets a Thumb draw itself with a delegate: the template built in CreateThumb creates this
        /// control and sets both dependency properties, and OnRender passes the thumb's alignment
        /// to the delegate.
        /// </summary>
        private class ThumbRenderer : ContentControl
        {
            public ThumbRenderer()
            {
                RenderOptions.SetEdgeMode(this, EdgeMode.Aliased); //Improved snapping
            }

            public static readonly DependencyProperty RendererProperty = DependencyProperty.Register("Renderer",
                                                                                        typeof(ThumbRendererHandler),
                                                                                        typeof(ThumbRenderer));
            public ThumbRendererHandler Renderer
            {
                get { return (ThumbRendererHandler)GetValue(RendererProperty); }
                set { SetValue(RendererProperty, value); }
            }

            public static readonly DependencyProperty ThumbAlignmentProperty = DependencyProperty.Register("ThumbAlignment",
                                                                                                            typeof(ResizingAdorner.ThumbAlignment),
                                                                                                            typeof(ThumbRenderer));
            public ThumbAlignment ThumbAlignment
            {
                get { return (ThumbAlignment)GetValue(ThumbAlignmentProperty); }
                set { SetValue(ThumbAlignmentProperty, value); }
            }

            /// <summary>
            /// Nothing is drawn until the template has supplied a renderer.
            /// </summary>
            protected override void OnRender(DrawingContext drawingContext)
            {
                if (Renderer == null)
                    return;
                Renderer(ThumbAlignment, drawingContext);
            }
        }

        // Thumb cursors map
        static private Cursor[] cursors = { Cursors.SizeWE, Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW };

        // Thumb size helpers
        protected double borderSize, thumbSize;
        /// <summary>
        /// Set only through Scale, which also derives borderSize (0.75 × scale) and thumbSize (8 ×
        /// borderSize).
        /// </summary>
        private double scale;

        // Visual childs
        private VisualCollection visualChildren;

        // Visual transforms
        private TransformGroup transform;
        /// <summary>
        /// Accumulates the scaling applied by resize drags; it is exposed to callers but is not in
        /// the transform group used for drawing and placement.
        /// </summary>
        private MatrixTransform boundsTransform;
        /// <summary>
        /// Accumulates rotation steps; inside the group it is applied before outerTransform.
        /// </summary>
        private MatrixTransform rotateTransform;
        /// <summary>
        /// The instance passed to the constructor; Initialize copies a new matrix into it rather
        /// than replacing it, so the group keeps referring to the same object.
        /// </summary>
        protected MatrixTransform outerTransform;

        //Rotation helpers
        private Point rotationCenter;
        /// <summary>
        /// Current frame in pre-rotation coordinates; after each accepted resize it equals
        /// boundsTransform applied to the corners of originalBounds.
        /// </summary>
        private Rect resizeBounds;
        /// <summary>
        /// Bounds as given to Initialize or ResizeBounds, so repeated resizes are recomputed from
        /// one starting rectangle instead of compounding.
        /// </summary>
        private Rect originalBounds;

        // Adorner resize thumbs and drawing pen
        private List<Thumb> thumbs;
        /// <summary>
        /// Sits thumbSize × 4 above the top edge (see RotateThumbPosition); its visibility also
        /// serves as the IsRotatedEnabled flag.
        /// </summary>
        private Thumb rotateThumb;
        private Thumb centerThumb;
        private Pen borderPen;

        // Center snapping helper
        private double horizontalCenter = double.NaN;
        /// <summary>
        /// NaN means no center is set. When horizontalCenter or verticalCenter holds a coordinate,
        /// resizing scales about it and dragged edges may not cross it.
        /// </summary>
        private double verticalCenter = double.NaN;
        /// <summary>
        /// Given in screen units; the drag handlers turn it into a bounds-space grid step with
        /// ToBoundsDistance.
        /// </summary>
        private double snapDistance = 4.0;

        // Mode helper
        private bool childMode;


        public ResizingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        /// <summary>
        /// Scale is assigned before borderPen exists, so it only computes sizes and does not build
        /// thumbs yet. The pen is then created with that border width, and Initialize builds the
        /// thumbs last.
        /// </summary>
        public ResizingAdorner(UIElement adornedElement, MatrixTransform outerTransform, Rect resizeBounds, double scale)
            : base(adornedElement)
        {
            this.Scale = scale;
            SnapsToDevicePixels = true;

            transform = new TransformGroup();
            boundsTransform = new MatrixTransform();
            rotateTransform = new MatrixTransform();
            this.outerTransform = outerTransform;
            // Order matters: points are rotated first and then mapped by the outer matrix.
            transform.Children.Add(rotateTransform);
            transform.Children.Add(outerTransform);

            visualChildren = new VisualCollection(this);
            thumbs = new List<Thumb>();
            borderPen = new Pen(Brushes.Lime, borderSize);
            borderPen.DashStyle = new DashStyle(new[] { 4.0, 4.0 }, 0);

            Initialize(outerTransform, resizeBounds);
        }

        /// <summary>
        /// Rebuilds all child visuals, so the visibility of the center and rotate thumbs is read
        /// before clearing and restored afterwards. On the first call no thumbs exist, so the
        /// center thumb starts hidden and IsRotatedEnabled reports true, leaving the rotate thumb
        /// visible. Children are added in this order: center, rotate, then the eight resize thumbs.
        /// </summary>
        private void CreateThumbs()
        {
            bool centerButtonWasVisible = (centerThumb != null && centerThumb.Visibility == Visibility.Visible);
            bool rotateButtonWasVisible = IsRotatedEnabled;

            visualChildren.Clear();
            thumbs.Clear();

            // Center of rotation Thumb
            centerThumb = CreateThumb(childMode ? (ThumbRendererHandler)RenderChildCenterThumb : RenderCenterThumb);
            centerThumb.Cursor = Cursors.Hand;
            centerThumb.DragDelta += this.centerThumb_DragDelta;
            centerThumb.Visibility = centerButtonWasVisible ? Visibility.Visible : Visibility.Hidden;

            // Rotate Thumb
            rotateThumb = CreateThumb(childMode ? (ThumbRendererHandler)RenderRotateThumb : RenderRotateThumb);
            rotateThumb.Cursor = Cursors.Hand;
            rotateThumb.DragDelta += this.rotateThumb_DragDelta;
            rotateThumb.MouseEnter += this.rotateThumb_MouseEnter;
            rotateThumb.DragStarted += OnRotateStarted;
            rotateThumb.DragCompleted += OnRotateCompleted;
            // Must come after rotateThumb is created, because the setter writes to that new thumb.
            IsRotatedEnabled = rotateButtonWasVisible;

            ThumbRendererHandler renderer = (childMode) ? (ThumbRendererHandler) RenderChildResizeThumb : RenderResizeThumb;

            // Resizing Thumbs
            AddResizeThumb(VerticalAlignment.Top, HorizontalAlignment.Left, renderer);
            AddResizeThumb(VerticalAlignment.Top, HorizontalAlignment.Right, renderer);
            AddResizeThumb(VerticalAlignment.Bottom, HorizontalAlignment.Left, renderer);
            AddResizeThumb(VerticalAlignment.Bottom, HorizontalAlignment.Right, renderer);
            AddResizeThumb(VerticalAlignment.Top, HorizontalAlignment.Center, renderer);
            AddResizeThumb(VerticalAlignment.Center, HorizontalAlignment.Left, renderer);
            AddResizeThumb(VerticalAlignment.Center, HorizontalAlignment.Right, renderer);
            AddResizeThumb(VerticalAlignment.Bottom, HorizontalAlignment.Center, renderer);
        }

        /// <summary>
        /// Resets both accumulated matrices, so any earlier rotation or resize is discarded, and
        /// puts the pivot in the middle of the new bounds. For example, bounds at (10,20) sized
        /// 100×40 give a center of (60,40). CreateThumbs runs last so it works on the reset state
        /// and keeps the current thumb visibility.
        /// </summary>
        protected void Initialize(MatrixTransform outerTransform, Rect resizeBounds)
        {
            boundsTransform.Matrix = Matrix.Identity;
            rotateTransform.Matrix = Matrix.Identity;
            // Copies the matrix value instead of swapping the object, keeping the instance that
            // the transform group references.
            this.outerTransform.Matrix = outerTransform.Matrix;
            this.resizeBounds = this.originalBounds = resizeBounds;
            this.RotationCenter = new Point((resizeBounds.Right + resizeBounds.Left) / 2, (resizeBounds.Top + resizeBounds.Bottom) / 2);
            InvalidateArrange();
            InvalidateVisual();
            CreateThumbs();
        }

        /// <summary>
        /// Empty hook run when a rotate drag ends; subclasses override it and OnRotateStarted to
        /// react to a whole rotation gesture.
        /// </summary>
        protected virtual void OnRotateCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        { }
        protected virtual void OnRotateStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
        }

        /// <summary>
        /// Hovering the rotate handle reveals the center thumb, which also makes OnRender draw the
        /// connector line to the pivot instead of to the top edge.
        /// </summary>
        private void rotateThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            centerThumb.Visibility = Visibility.Visible;

            InvalidateVisual();
        }

        /// <summary>
        /// Rotates by the change in the handle's angle around the pivot, both measured on screen.
        /// The new angle is floored to a multiple of 15°. When the outer matrix does not rotate,
        /// the handle starts straight above the pivot at -90°: dragging it to -80° floors to -90°
        /// and changes nothing, while -74° floors to -75° and applies a 15° step.
        /// </summary>
        private void rotateThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Ignores drags shorter than 5 × Scale on both axes; with Scale 1, a 4-pixel move is
            // dropped.
            if (Math.Abs(e.HorizontalChange) < 5 * Scale && Math.Abs(e.VerticalChange) < 5 * Scale)
                return;     //Skip subpixels movements, thumb will move faster and modetings by keyboard (try to capture mouse) will be more stable

            Point originalCenter = transform.Transform(RotationCenter);

            Vector toThumb = transform.Transform(RotateThumbPosition) - originalCenter;
            double oldAngle = Math.Atan2(toThumb.Y, toThumb.X);

            toThumb.X += e.HorizontalChange;
            toThumb.Y += e.VerticalChange;

            double newAngle = Math.Atan2(toThumb.Y, toThumb.X);
            newAngle = Snap(newAngle, Math.PI / 12); //Snapping to degree "(2 * PI) / (360 / 15)"

            Matrix mx = Matrix.Identity;
            // The pivot in the space between the rotation and outer matrices, that is, where the
            // rotation center lands after the rotations so far. Rotating about it keeps the pivot
            // fixed on screen.
            Point originalBounds = rotateTransform.Transform(RotationCenter);
            mx.RotateAt((newAngle - oldAngle) * 180 / Math.PI, originalBounds.X, originalBounds.Y);
            // Multiplying mx after the existing rotation stacks this step on top of earlier ones.
            rotateTransform.Matrix = Matrix.Multiply(rotateTransform.Matrix, mx);

            InvalidateVisual();
            InvalidateArrange();
        }

        /// <summary>
        /// Moves the pivot by the drag converted into bounds coordinates, then floors each
        /// coordinate to the snap grid; for example, x 13.7 with a step of 4 becomes 12. When
        /// rotation makes a mapped step zero or negative, Snap leaves that coordinate unsnapped.
        /// </summary>
        private void centerThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Vector boundsDistance = ToBoundsDistance(e.HorizontalChange, e.VerticalChange);
            Vector snapOffset = ToBoundsDistance(snapDistance, snapDistance);
            rotationCenter.X = Snap(rotationCenter.X + boundsDistance.X, snapOffset.X);
            rotationCenter.Y = Snap(rotationCenter.Y + boundsDistance.Y, snapOffset.Y);

            InvalidateArrange();
            InvalidateVisual();
        }

        #region public
        public virtual MatrixTransform RotateTransform
        {
            get { return rotateTransform; }
        }

        public virtual MatrixTransform BoundsTransform
        {
            get { return boundsTransform; }
        }

        public MatrixTransform OuterTransform
        {
            get { return outerTransform; }
        }

        /// <summary>
        /// Rotation followed by the outer matrix; maps bounds coordinates to adorner coordinates.
        /// </summary>
        public Transform Transform
        {
            get { return transform; }
        }

        public Pen BorderPen
        {
            get { return borderPen; }
        }

        public Point RotationCenter
        {
            get { return rotationCenter; }
            set { rotationCenter = value; }
        }
        /// <summary>
        /// Assigning replaces both the current and the starting bounds and recenters the pivot, but
        /// leaves the accumulated matrices as they are.
        /// </summary>
        public Rect ResizeBounds
        {
            get { return resizeBounds; }
            set { originalBounds = resizeBounds = value; RotationCenter = new Point((resizeBounds.Right + resizeBounds.Left) / 2, (resizeBounds.Top + resizeBounds.Bottom) / 2); }
        }

        /// <summary>
        /// The rectangle that is drawn and used for thumb placement; subclasses can override it to
        /// frame something other than resizeBounds.
        /// </summary>
        protected virtual Rect FrameBounds { get { return resizeBounds; } }
        #endregion



        /// <summary>
        /// Example: Scale 2 gives a border of 1.5 and thumbs 12 units wide. Once the pen exists,
        /// the pen width is updated and the thumbs are created again so they render at the new
        /// size.
        /// </summary>
        public double Scale
        {
            get { return scale; }
            set
            {
                scale = value;
                borderSize = .75 * scale;
                thumbSize = borderSize * 8;
                if (borderPen != null)
                {
                    borderPen.Thickness = borderSize;
                    CreateThumbs();
                }
                InvalidateVisual();
            }
        }

        public double HorizontalCenter
        {
            get { return this.horizontalCenter; }
            set { this.horizontalCenter = value; }
        }

        public double VerticalCenter
        {
            get { return this.verticalCenter; }
            set { this.verticalCenter = value; }
        }

        public double SnapDistance
        {
            get { return this.snapDistance; }
            set { this.snapDistance = value; }
        }

        public bool IsRotatedEnabled
        {
            get
            {
                // Before any thumb exists this reports true, which CreateThumbs relies on to show
                // the rotate thumb on its first build.
                return (rotateThumb == null) ? true : (rotateThumb.Visibility == Visibility.Visible);
            }
            set
            {
                // Needs rotateThumb to exist, so it can only be set after CreateThumbs has run.
                rotateThumb.Visibility = (value == true) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Handle position in bounds coordinates: at the pivot's x, 4 × thumbSize above the top
        /// edge. With thumbSize 6 and a top of 20, it is at y -4.
        /// </summary>
        Point RotateThumbPosition
        {
            get
            {
                return new Point(RotationCenter.X, resizeBounds.Top - thumbSize * 4);
            }
        }

        /// <summary>
        /// The thumbs are this adorner's own visuals; exposing them here is what lets WPF render
        /// and hit-test them.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return visualChildren.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        protected Thumb CreateThumb(ThumbRendererHandler renderer)
        {
            return CreateThumb(new ThumbAlignment(), renderer);
        }

        /// <summary>
        /// Builds a template whose only element is a ThumbRenderer carrying the delegate and
        /// alignment, so the thumb's look comes entirely from the delegate. The thumb is added to
        /// the visual children here, but events and placement are left to the caller.
        /// </summary>
        protected Thumb CreateThumb(ThumbAlignment align, ThumbRendererHandler renderer)
        {
            Thumb thumb = new Thumb();

            ControlTemplate controlTemplate = new ControlTemplate(typeof(Thumb));
            FrameworkElementFactory factory = new FrameworkElementFactory(typeof(ThumbRenderer));
            factory.SetValue(ThumbRenderer.RendererProperty, renderer);
            factory.SetValue(ThumbRenderer.ThumbAlignmentProperty, align);
            controlTemplate.VisualTree = factory;
            thumb.Template = controlTemplate;

            visualChildren.Add(thumb);

            return thumb;
        }

        /// <summary>
        /// The alignment is stored twice. ThumbAlignment is for the drawing delegate. The Thumb's
        /// own alignment is read by the drag handler and ArrangeOverride to choose which edge moves
        /// and where the thumb goes.
        /// </summary>
        private void AddResizeThumb(VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment,
            ThumbRendererHandler renderer)
        {
            ThumbAlignment align = new ResizingAdorner.ThumbAlignment() { VerticalAlignment = verticalAlignment, HorizontalAlignment = horizontalAlignment };
            Thumb thumb = CreateThumb(align, renderer);

            thumb.VerticalAlignment = verticalAlignment;
            thumb.HorizontalAlignment = horizontalAlignment;
            thumb.DragDelta += resizeThumb_DragDelta;
            thumb.DragStarted += OnResizingStarted;
            thumb.DragCompleted += OnResizingCompleted;
            thumbs.Add(thumb);
        }

        protected virtual void OnResizingStarted(object sender, DragStartedEventArgs e)
        {
        }

        protected virtual void OnResizingCompleted(object sender, DragCompletedEventArgs e)
        {
        }

        #region rendering
        /// <summary>
        /// Guidelines sit half a border width before each edge so that lines borderSize wide align
        /// to device pixels. The set stays pushed until a matching Pop.
        /// </summary>
        protected void PushGuideLineSet(DrawingContext ctx, Rect bounds)
        {
            double offset = borderSize / 2;
            ctx.PushGuidelineSet(new GuidelineSet()
            {
                GuidelinesX = { bounds.Left - offset, bounds.Right - offset },
                GuidelinesY = { bounds.Top - offset, bounds.Bottom - offset }
            });
        }
        /// <summary>
        /// Draws a transparent, hit-testable area around the visible square that extends one
        /// thumbSize outward on the aligned side. With thumbSize 6, a top-left thumb covers (-6,-6)
        /// to (6,6). Stretch extends both ways, to (-6,-6)-(12,12), and Center leaves that axis at
        /// the square's 6 units.
        /// </summary>
        protected void RenderThumbBackground(ThumbAlignment align, DrawingContext ctx)
        {
            Rect renderRect = new Rect(new Size(thumbSize, thumbSize));
            switch (align.VerticalAlignment)
            {
                case VerticalAlignment.Top:
                    renderRect.Y -= thumbSize;
                    renderRect.Height += thumbSize;
                    break;
                case VerticalAlignment.Bottom:
                    renderRect.Height += thumbSize;
                    break;
                case VerticalAlignment.Stretch:
                    renderRect.Y -= thumbSize;
                    renderRect.Height += 2 * thumbSize;
                    break;
            }
            switch (align.HorizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    renderRect.X -= thumbSize;
                    renderRect.Width += thumbSize;
                    break;
                case HorizontalAlignment.Right:
                    renderRect.Width += thumbSize;
                    break;
                case HorizontalAlignment.Stretch:
                    renderRect.X -= thumbSize;
                    renderRect.Width += 2 * thumbSize;
                    break;
            }

            // Left pushed; renderers that follow with ctx.Pop close it after drawing their visible
            // shape.
            PushGuideLineSet(ctx, new Rect(0, 0, thumbSize, thumbSize));
            ctx.DrawRectangle(Brushes.Transparent, null, renderRect);
        }

        private void RenderResizeThumb(ThumbAlignment align, DrawingContext ctx)
        {
            RenderThumbBackground(align, ctx);
            ctx.DrawRectangle(Brushes.Lime, new Pen(Brushes.Black, borderSize), new Rect(0, 0, thumbSize, thumbSize));
        }
        /// <summary>
        /// Crossed, gray-outlined variant of the resize thumb used in childMode; its Pop balances
        /// the guideline pushed by RenderThumbBackground.
        /// </summary>
        private void RenderChildResizeThumb(ThumbAlignment align, DrawingContext ctx)
        {
            RenderThumbBackground(align, ctx);
            ctx.DrawRectangle(Brushes.Lime, null, new Rect(0, 0, thumbSize, thumbSize));
            ctx.DrawLine(new Pen(Brushes.Green, borderSize), new Point(0, 0), new Point(thumbSize, thumbSize));
            ctx.DrawLine(new Pen(Brushes.Green, borderSize), new Point(0, thumbSize), new Point(thumbSize, 0));
            ctx.DrawRectangle(null, new Pen(Brushes.Gray, borderSize), new Rect(0, 0, thumbSize, thumbSize));
            ctx.Pop();              //Rectangle guideline
        }

        /// <summary>
        /// Circle of radius thumbSize / 1.5 centered on the square, so it overflows the square on
        /// every side.
        /// </summary>
        private void RenderRotateThumb(ThumbAlignment align, DrawingContext ctx)
        {
            RenderThumbBackground(align, ctx);
            ctx.DrawEllipse(Brushes.Lime, new Pen(Brushes.Black, borderSize), new Point(thumbSize / 2, thumbSize / 2),
                            thumbSize / 1.5, thumbSize / 1.5);
            ctx.Pop();              //Rectangle guideline
        }

        private void RenderChildRotateThumb(ThumbAlignment align, DrawingContext ctx)
        {
            RenderThumbBackground(align, ctx);

            ctx.DrawEllipse(Brushes.Lime, new Pen(Brushes.Gray, borderSize), new Point(thumbSize / 2, thumbSize / 2),
                            thumbSize / 1.5, thumbSize / 1.5);
            ctx.DrawLine(new Pen(Brushes.Green, borderSize), new Point(0, 0), new Point(thumbSize, thumbSize));
            ctx.DrawLine(new Pen(Brushes.Green, borderSize), new Point(0, thumbSize), new Point(thumbSize, 0));

            ctx.Pop();              //Rectangle guideline
        }

        /// <summary>
        /// A ring plus a dot of radius borderSize marks the pivot; borderColor separates the
        /// child-mode variant (gray) from the normal one (black).
        /// </summary>
        void RenderCenterThumb(ThumbAlignment align, DrawingContext ctx, Brush borderColor)
        {
            RenderThumbBackground(align, ctx);
            ctx.DrawEllipse(Brushes.Lime, new Pen(borderColor, borderSize), new Point(thumbSize / 2, thumbSize / 2), thumbSize / 2, thumbSize / 2);
            ctx.DrawEllipse(borderColor, null, new Point(thumbSize / 2, thumbSize / 2), borderSize, borderSize);
        }

        private void RenderChildCenterThumb(ThumbAlignment align, DrawingContext ctx)
        {
            RenderCenterThumb(align, ctx, Brushes.Gray);
        }

        private void RenderCenterThumb(ThumbAlignment align, DrawingContext ctx)
        {
            RenderCenterThumb(align, ctx, Brushes.Black);
        }

        /// <summary>
        /// Draws the dashed frame as FrameBounds passed through the rotation and outer matrices.
        /// While rotation is enabled, it also draws a connector from the rotate handle either to
        /// the pivot, when the center thumb is shown, or to the point on the top edge below the
        /// handle.
        /// </summary>
        protected override void OnRender(DrawingContext ctx)
        {
            GeometryGroup group = new GeometryGroup();
            group.Transform = transform;
            group.Children.Add(new RectangleGeometry(FrameBounds));

            // group.Bounds is the screen box of the transformed frame, so the guidelines follow
            // the extent of the rotated outline.
            PushGuideLineSet(ctx, group.Bounds);
            ctx.DrawDrawing(new GeometryDrawing(null, borderPen, group));
            ctx.Pop();//OnRender guideline

            if (!IsRotatedEnabled)
                return;

            Point position = transform.Transform(RotateThumbPosition);
            Point center = transform.Transform((centerThumb.Visibility == System.Windows.Visibility.Visible) ? RotationCenter : new Point(RotateThumbPosition.X, resizeBounds.Top));


            ctx.PushGuidelineSet(new GuidelineSet() { GuidelinesX = { position.X - borderSize / 2 } });
            ctx.DrawLine(borderPen, position, center);
        }
        #endregion

        /// <summary>
        /// Converts a screen-space displacement into bounds space by inverting rotation followed by
        /// the outer matrix. Mapping two points and subtracting cancels the translation part.
        /// Matrix.Invert throws if the combined matrix is not invertible.
        /// </summary>
        private Vector ToBoundsDistance(double viewX, double viewY)
        {
            Matrix transform = rotateTransform.Value;
            transform.Append(outerTransform.Value);
            transform.Invert();
            return transform.Transform(new Point(viewX, viewY)) - transform.Transform(new Point());
        }

        /// <summary>
        /// Resizes in bounds coordinates. Each axis picks the edge named by the thumb's alignment
        /// and moves it by the snapped drag, clamped so it moves only in the drag direction and
        /// stops at the opposite edge or at a set center. Corner thumbs then keep the old aspect
        /// ratio, and the change is stored as a scale about the fixed edge or center.
        /// </summary>
        private void resizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb = (sender as Thumb);

            Rect newBounds = resizeBounds;
            Vector boundsDistance = ToBoundsDistance(e.HorizontalChange, e.VerticalChange);
            Vector snapOffset = ToBoundsDistance(snapDistance, snapDistance);

            switch (thumb.VerticalAlignment)
            {
                case VerticalAlignment.Top:
                    double bottom = resizeBounds.Bottom;
                    if (!double.IsNaN(verticalCenter))
                        bottom = verticalCenter;

                    // Dragging down lets the top move down but no further than the bottom or
                    // center; dragging up lets it only rise. Either way the result is floored to
                    // the snap grid.
                    if (boundsDistance.Y >= 0)
                        newBounds.Y = Math.Max(resizeBounds.Top, Math.Min(bottom, Snap(resizeBounds.Y + boundsDistance.Y, snapOffset.Y)));
                    else
                        newBounds.Y = Math.Min(resizeBounds.Top, Math.Min(bottom, Snap(resizeBounds.Y + boundsDistance.Y, snapOffset.Y)));
                    // Height follows from the fixed bottom and cannot go negative.
                    newBounds.Height = Math.Max(0, resizeBounds.Bottom - newBounds.Top);
                    break;
                case VerticalAlignment.Bottom:
                    // Height may not drop below zero, or below the distance from the top to a set
                    // vertical center, so the bottom edge stops at that center.
                    double heightLimit = 0;
                    if (!double.IsNaN(verticalCenter))
                        heightLimit = verticalCenter - resizeBounds.Top;

                    if (boundsDistance.Y >= 0)
                        newBounds.Height = Math.Max(resizeBounds.Height, Math.Max(heightLimit, Snap(resizeBounds.Bottom + boundsDistance.Y, snapOffset.Y) - newBounds.Top));
                    else
                        newBounds.Height = Math.Min(resizeBounds.Height, Math.Max(heightLimit, Snap(resizeBounds.Bottom + boundsDistance.Y, snapOffset.Y) - newBounds.Top));
                    break;
            }

            switch (thumb.HorizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    double right = resizeBounds.Right;
                    if (!double.IsNaN(horizontalCenter))
                        right = horizontalCenter;

                    if (boundsDistance.X >= 0)
                        newBounds.X = Math.Max(resizeBounds.Left, Math.Min(right, Snap(resizeBounds.X + boundsDistance.X, snapOffset.X)));
                    else
                        newBounds.X = Math.Min(resizeBounds.Left, Math.Min(right, Snap(resizeBounds.X + boundsDistance.X, snapOffset.X)));
                    newBounds.Width = Math.Max(0, resizeBounds.Right - newBounds.Left);
                    break;
                case HorizontalAlignment.Right:
                    double widthLimit = 0;
                    if (!double.IsNaN(horizontalCenter))
                        widthLimit = horizontalCenter - resizeBounds.Left;

                    if (boundsDistance.X >= 0)
                        newBounds.Width = Math.Max(resizeBounds.Width, Math.Max(widthLimit, Snap(resizeBounds.Right + boundsDistance.X, snapOffset.X) - resizeBounds.Left));
                    else
                        newBounds.Width = Math.Min(resizeBounds.Width, Math.Max(widthLimit, Snap(resizeBounds.Right + boundsDistance.X, snapOffset.X) - resizeBounds.Left));
                    break;

            }

            // Corner thumbs keep the old aspect ratio by deriving width from the new height.
            // Example: 100×50 has ratio 2, so a new height of 60 gives width 120. For a left
            // thumb, X shifts by the dragged width minus 120 so the right edge stays put.
            if (thumb.HorizontalAlignment != HorizontalAlignment.Center && thumb.VerticalAlignment != VerticalAlignment.Center)
            {
                double ratio = resizeBounds.Width / resizeBounds.Height;
                double heightCandidate = newBounds.Width / ratio;
                double widthCandidate = newBounds.Height * ratio;

                if (thumb.HorizontalAlignment == HorizontalAlignment.Left)
                    newBounds.X += newBounds.Width - widthCandidate;

                newBounds.Width = widthCandidate;
            }

            // A zero size would make the scale factor zero and the matrix singular, so it is
            // replaced by a tiny size. For left and top thumbs, the origin moves back by the same
            // amount so the opposite edge stays put.
            const double atom = 0.00001;
            if (newBounds.Width == 0)
            {
                if (thumb.HorizontalAlignment == HorizontalAlignment.Left)
                    newBounds.X -= atom;
                newBounds.Width = atom;
            }

            if (newBounds.Height == 0)
            {
                if (thumb.VerticalAlignment == VerticalAlignment.Top)
                    newBounds.Y -= atom;
                newBounds.Height = atom;
            }

            // Scale factors are new size over old size, pivoting on the set center or else on the
            // edge opposite the thumb. Example: a left thumb widening 100 to 120 scales x by 1.2
            // about the right edge; edge thumbs keep the other axis at factor 1.
            Matrix mx = Matrix.Identity;
            mx.ScaleAt(newBounds.Width / resizeBounds.Width, newBounds.Height / resizeBounds.Height,
                      !double.IsNaN(horizontalCenter) ? horizontalCenter : thumb.HorizontalAlignment == HorizontalAlignment.Left ? resizeBounds.Right : resizeBounds.Left,
                      !double.IsNaN(verticalCenter) ? verticalCenter : thumb.VerticalAlignment == VerticalAlignment.Top ? resizeBounds.Bottom : resizeBounds.Top);

            //Keep rotation and scale separated
            Matrix newMatrix = Matrix.Multiply(boundsTransform.Matrix, mx);
            // The new scale is applied after earlier ones, and only when the result is invertible;
            // otherwise this drag step leaves everything unchanged. resizeBounds is rebuilt from
            // originalBounds so it always equals the accumulated matrix applied to the starting
            // bounds.
            if (newMatrix.HasInverse)
            {
                // Scaling the pivot by the same matrix keeps it at the same relative place inside
                // the frame.
                RotationCenter = mx.Transform(RotationCenter);
                boundsTransform.Matrix = newMatrix;
                resizeBounds = new Rect(newMatrix.Transform(originalBounds.TopLeft), newMatrix.Transform(originalBounds.BottomRight));
            }

            InvalidateArrange();
            InvalidateVisual();
            // Marks the drag as handled so the routed event stops here.
            e.Handled = true;
        }

        /// <summary>
        /// Floors pos to a multiple of distance: Snap(13.7, 4) is 12 and Snap(-1, 4) is -4. A zero
        /// or negative distance returns pos unchanged.
        /// </summary>
        static double Snap(double pos, double distance)
        {
            if (distance > 0)
                pos = Math.Floor(pos / distance) * distance;
            return pos;
        }

        /// <summary>
        /// Places each thumb with a zero-size rect whose corner is half a thumb up and left of its
        /// mapped point, so the thumb's 0..thumbSize drawing is centered on that point. Corner
        /// thumbs are hidden through opacity when the frame is within two thumb sizes in width or
        /// height, and each resize thumb gets a cursor that matches its direction on screen.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Point center = transform.Transform(RotationCenter);
            center.X -= thumbSize / 2;
            center.Y -= thumbSize / 2;
            centerThumb.Arrange(new Rect(center, new Size()));

            Point handlePos = transform.Transform(RotateThumbPosition);
            handlePos.X -= thumbSize / 2;
            handlePos.Y -= thumbSize / 2;
            rotateThumb.Arrange(new Rect(handlePos, new Size()));

            Rect bounds = this.FrameBounds;
            foreach (Thumb thumb in thumbs)
            {
                Point alignFactor = new Point();
                double y;
                switch (thumb.VerticalAlignment)
                {
                    case VerticalAlignment.Top:
                        y = bounds.Top;
                        alignFactor.Y = -1;
                        break;
                    case VerticalAlignment.Bottom:
                        y = bounds.Bottom;
                        alignFactor.Y = 1;
                        break;
                    default:
                        y = (bounds.Top + bounds.Bottom) / 2;
                        break;
                }
                double x;
                switch (thumb.HorizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        x = bounds.Left;
                        alignFactor.X = -1;
                        break;
                    case HorizontalAlignment.Right:
                        x = bounds.Right;
                        alignFactor.X = 1;
                        break;
                    default:
                        x = (bounds.Left + bounds.Right) / 2;
                        break;
                }

                if (thumb.VerticalAlignment != VerticalAlignment.Center && thumb.HorizontalAlignment != HorizontalAlignment.Center)
                {
                    Vector distance = ToBoundsDistance(thumbSize, thumbSize);
                    thumb.Opacity = (bounds.Width <= Math.Abs(distance.X) * 2 || Math.Abs(bounds.Height) <= distance.Y * 2) ? 0 : 1;
                }

                Point point = transform.Transform(new Point(x, y));
                // alignFactor is the outward direction (-1, 0 or 1 per axis); mapping it and
                // subtracting the mapped origin gives its screen direction without translation.
                Point alignControl = transform.Transform(alignFactor);
                Point orign = transform.Transform(new Point(0, 0));
                // Adding 22° centers the 45° sectors on the axes and diagonals. Unrotated, right
                // (1,0) gives 22 → index 0, SizeWE; bottom-right (1,1) gives 67 → 1, SizeNWSE;
                // bottom (0,1) gives 112 → 2, SizeNS; top-right (1,-1) gives -23 → 337 → 7 % 4 =
                // 3, SizeNESW.
                double angle = Math.Atan2(alignControl.Y - orign.Y, alignControl.X - orign.X) * 180 / Math.PI + 22;
                if (angle < 0)
                    angle = 360 + angle;
                int c = (int)angle / 45 % 4;
                if (c >= 0)
                    thumb.Cursor = cursors[c];

                point.X -= thumbSize / 2;
                point.Y -= thumbSize / 2;
                thumb.Arrange(new Rect(point, new Size()));
            }

            // Repaints the frame and connector after the thumb positions change.
            InvalidateVisual();
            return finalSize;
        }
    }
}
