/*
 * Draws a resize and rotate frame around one or more selected wellbore items, plus top-depth,
 * bottom-depth and radial-offset thumbs when exactly one non-annotation item is selected, and
 * writes the dragged results back to the items. The constructor unions the items' bounds,
 * subscribes to each item's BoundsChanged, sets outerTransform for trajectory or plain view and
 * routes Transform and BoundsTransform changes to Transform_Changed. While the frame is dragged,
 * Transform_Changed rewrites each item's RenderTransform and GeometryTransform live; the completed
 * handlers then turn the result into OD, ID, depths or radial offset. The ignoreEvents,
 * isDepthUpdate and isradialOffsetUpdate flags keep internal resets and layout passes from
 * overwriting that state, and Dispose detaches the BoundsChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// This adorner draws thumbs around a wellbore item for resizing and 
    /// rotation.
    /// </summary>
    class WellboreItemAdorner : ResizingAdorner, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// The first selected item; the depth and radial thumbs, the cursor and the outer transform
        /// all work from it alone.
        /// </summary>
        private readonly BaseWellboreItem item;
        /// <summary>
        /// Holds its own copy of the selection, so Dispose unsubscribes exactly the items that were
        /// subscribed, whatever later happens to the caller's list.
        /// </summary>
        private readonly IList<BaseWellboreItem> items;
        private Thumb bottomDepthThumb;
        /// <summary>
        /// Y positions of the depth thumbs in wellbore coordinates; while isDepthUpdate is true,
        /// ArrangeOverride keeps these drag values instead of recomputing them from the item
        /// bounds.
        /// </summary>
        private double bottomDepthY;
        /// <summary>
        /// Raised while the adorner changes its own transforms, so that Transform_Changed does not
        /// push those internal changes onto the items.
        /// </summary>
        private bool ignoreEvents = false;
        private bool isDepthUpdate = false;
        private bool isradialOffsetUpdate = false;
        private Thumb radialOffsetThumb;
        private double radialOffsetX;
        private Thumb topDepthThumb;
        private double topDepthY;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// The list must hold at least one item: items[0] is read for the base constructor, and
        /// GetBounds runs before this body does.
        /// </summary>
        public WellboreItemAdorner(IList<BaseWellboreItem> items, double scale)
            : base(items[0].Wellbore, new MatrixTransform(), GetBounds(items), scale)
        {
            this.items = new List<BaseWellboreItem>(items);

            this.item = items[0];
            this.item.UpdateBounds();

            // Apply any existing render transform of the item to the RotateTransform to initialize the 
            // thumbs rotation
            if (items.Count == 1 && this.item.RenderTransform != null)
                this.RotateTransform.Matrix = this.item.RenderTransform.Value;

            // Runs the same set-up as a later bounds change; the handler ignores its sender and
            // event arguments, so passing nulls is enough.
            item_BoundsChanged(null, null);

            foreach (var item in items)
            {
                // Rotation stays enabled only if every selected item is an AnnotationItem.
                if (item is AnnotationItem == false)
                {
                    this.IsRotatedEnabled = false;
                }
                item.BoundsChanged += item_BoundsChanged;
            }


            this.item.Cursor = Cursors.SizeAll;
            this.SnapDistance = 0;

            // In trajectory view, the tubular offset is applied first, then a shift from the item
            // location to its trajectory position, then a rotation by the negative inclination at
            // the item's y about that position.
            if (this.item.Wellbore.IsTrajectoryView)
            {
                var trajectoryLocation = this.item.Wellbore.Transform.ToTrajectoryViewFromWellbore(this.item.Location);
                var rt = trajectoryLocation - this.item.Location;
                Matrix m = new Matrix();
                m.Translate(rt.X, rt.Y);
                var inclination = this.item.Wellbore.Transform.GetInclinationAtYWellbore(this.item.Location.Y);
                m.RotateAt(-inclination, trajectoryLocation.X, trajectoryLocation.Y);
                m.Prepend(this.item.GetTubularStringOffsetTransform().Value);

                this.outerTransform.Matrix = m;
            }
            
            // Outside trajectory view, outerTransform is the tubular string offset transform.
            if (!this.item.Wellbore.IsTrajectoryView)
                outerTransform.Matrix = this.item.GetTubularStringOffsetTransform().Value;
            // Both the rotation frame and the resize frame drive the items through
            // Transform_Changed.
            this.Transform.Changed += Transform_Changed;
            this.BoundsTransform.Changed += Transform_Changed;

            CreateThumbs();
        }

        #endregion Public Constructors

        #region Protected Properties

        /// <summary>
        /// With several items, the frame grows by 6 × Scale on each side; at Scale 1 it becomes 12
        /// wider and 12 taller.
        /// </summary>
        protected override Rect FrameBounds
        {
            get
            {
                var bounds = base.FrameBounds;

                if (items.Count > 1)
                    bounds.Inflate(new Size(6 * this.Scale, 6 * this.Scale));

                return bounds;
            }
        }


        /// <summary>
        /// Read by CreateThumbs and RenderRadialOffsetThumb; when true, CreateThumbs builds no
        /// radial thumb and the render callback draws nothing.
        /// </summary>
        public bool DisableRadialOffsetThumb { get; set; }
        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Without this, each item keeps a reference to the adorner through BoundsChanged and keeps
        /// calling item_BoundsChanged.
        /// </summary>
        public void Dispose()
        {
            foreach (var item in items)
                item.BoundsChanged -= item_BoundsChanged;
            GC.SuppressFinalize(this);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// topDepthThumb is only set for a single non-annotation item, so other selections get only
        /// the base layout.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this.topDepthThumb != null && this.item.Wellbore != null)
            {
                var bounds = this.item.GetTargetBounds(this.ResizeBounds);

                if (!this.isDepthUpdate)
                {
                    // A zero-length item puts both thumbs at the y of TopDepth, then moves the
                    // bottom one down two thumb sizes so they don't overlap; for example, y 100
                    // and thumbSize 8 give 100 and 116.
                    if (items.Count == 1 && this.item.Length == 0 && item.Wellbore != null )
                    {
                        this.topDepthY = this.bottomDepthY = this.item.Wellbore.Transform.ToYWellbore(this.item.TopDepth);
                        this.bottomDepthY += this.thumbSize * 2;
                    }
                    else
                    {
                        this.topDepthY = bounds.Top;
                        this.bottomDepthY = bounds.Bottom;
                    }
                }

                if (!this.isradialOffsetUpdate)
                {
                    // A NaN RadialOffset is placed as offset 0.
                    this.radialOffsetX = this.item.Wellbore.Transform.ToXWellbore(double.IsNaN(this.item.RadialOffset) ? 0 : this.item.RadialOffset);
                }

                // The thumbs are arranged with zero-size rects, so only their anchor point counts;
                // the depth thumbs sit three thumb sizes left of the item's target bounds.
                this.topDepthThumb.Arrange(new Rect(bounds.X - this.thumbSize * 3, this.topDepthY, 0, 0));
                this.bottomDepthThumb.Arrange(new Rect(bounds.X - this.thumbSize * 3, this.bottomDepthY, 0, 0));
                this.radialOffsetThumb.Arrange(new Rect(this.radialOffsetX, FrameBounds.Bottom, 0, 0));
            }

            return base.ArrangeOverride(finalSize);
        }

        protected override void OnRender(DrawingContext ctx)
        {
            base.OnRender(ctx);

            // During a depth drag, both thumb positions are drawn as translucent depth-axis lines
            // labelled with the depth rounded to a whole unit; during a radial drag, a vertical
            // guide line is drawn from the top down to the viewport bottom.
            if (this.isDepthUpdate && this.item.Wellbore.IsDepthAxisVisible)
            {
                ctx.PushOpacity(0.75);
                this.item.Wellbore.DepthAxis.RenderDepthLine(ctx, topDepthY, Math.Round(item.Wellbore.Transform.ToDepth(topDepthY)), true, false, false);
                this.item.Wellbore.DepthAxis.RenderDepthLine(ctx, bottomDepthY, Math.Round(item.Wellbore.Transform.ToDepth(bottomDepthY)), true, false, false);
            }
            else if (this.isradialOffsetUpdate)
            {
                ctx.PushOpacity(0.75);
                ctx.DrawLine(this.BorderPen, new Point(this.radialOffsetX, 0), new Point(this.radialOffsetX, this.item.Wellbore.Transform.Viewport.Bottom));
            }
        }

        protected override void OnResizingCompleted(object sender, DragCompletedEventArgs e)
        {
            base.OnResizingCompleted(sender, e);

            // Each non-annotation item turns its transformed width into a new OD, and its ID keeps
            // the old OD to ID ratio; OD 10 and ID 8 give a ratio of 1.25, so a new OD of 12 gives
            // ID 9.6.
            if (this.item == null || this.item.Wellbore == null || items == null)
                return;

            this.item.Wellbore.IsSelectionVisible = true;

            foreach (var item in items)
            {
                if (item is AnnotationItem)
                {
                    ((AnnotationItem)item).Normalize();
                }
                else
                {
                    var bounds = item.Shape == null ? item.Bounds : item.Shape.GetTargetBounds(item.Bounds);
                    bounds = item.GeometryTransform.TransformBounds(item.Bounds);

                    var aspectRatio = item.OD / item.ID;

                    var od = item.Wellbore.Transform.ToRadialDistance(bounds.Width);
                    item.OD = od;
                    item.ID = item.OD / aspectRatio;

                    item.IsKeepAspectRatio = true;

                    // A width of zero gives ratio 0, and 0/0 gives NaN; neither passes the > 0
                    // test, so the previous AspectRatio is kept.
                    var ar = bounds.Width / bounds.Height;

                    if (ar > 0)
                        item.AspectRatio = ar;

                    // MinHeight can only shrink here, down to the new height, never grow.
                    item.MinHeight = Math.Min(bounds.Height, item.MinHeight);
                }
            }

            // Reset the bounds transform after resizing has completed because the items
            // should update their geometry based on their Width and Height properties now.
            this.BoundsTransform.Matrix = Matrix.Identity;
        }

        /// <summary>
        /// The wellbore selection is hidden while dragging and shown again by OnResizingCompleted.
        /// </summary>
        protected override void OnResizingStarted(object sender, DragStartedEventArgs e)
        {
            base.OnResizingStarted(sender, e);

            if (this.item.Wellbore == null)
                return;

            this.item.Wellbore.IsSelectionVisible = false;
        }

        protected override void OnRotateCompleted(object sender, DragCompletedEventArgs e)
        {
            base.OnRotateCompleted(sender, e);

            this.item.Wellbore.IsSelectionVisible = true;

            foreach (var item in items)
            {
                if (item is AnnotationItem)
                {
                    ((AnnotationItem)item).Normalize();
                }
            }
            // Append the RotateTransform matrix onto the item's RenderTransform matrix so that
            // the item's own transform knows where and in what direction it should be rendered,
            // then reset the thumbs RotateTransform back to the identity matrix
            this.ignoreEvents = true;
            // Folds the finished rotation into OuterTransform and resets RotateTransform to
            // identity; ignoreEvents keeps any change events raised by these assignments from
            // reaching Transform_Changed.
            var em = this.OuterTransform.Matrix;
            em.Prepend(this.RotateTransform.Matrix);
            this.OuterTransform.Matrix = em;
            this.RotateTransform.Matrix = Matrix.Identity;
            this.ignoreEvents = false;
        }

        protected override void OnRotateStarted(object sender, DragStartedEventArgs e)
        {
            base.OnRotateStarted(sender, e);

            this.item.Wellbore.IsSelectionVisible = false;
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Unions each item's bounds, taken from its shape's original bounds when it has a shape,
        /// and moved by the item's Location; bounds (0,0,10,50) at location (5,100) become
        /// (5,100,10,50). RenderTransform is applied only for multiple items. Empty bounds are
        /// skipped, so if all are empty the result is Rect.Empty.
        /// </summary>
        private static Rect GetBounds(IList<BaseWellboreItem> items)
        {
            var bounds = Rect.Empty;

            foreach (var item in items)
            {
                var b = item.Shape == null ? item.Bounds : item.Shape.GetOriginalBounds(item.Bounds);

                if (items.Count > 1 && item.RenderTransform != null)
                    b = item.RenderTransform.TransformBounds(b);

                if (b != Rect.Empty)
                {
                    b.X += item.Location.X;
                    b.Y += item.Location.Y;
                    bounds.Union(b);
                }
            }

            return bounds;
        }

        private void CreateThumbs()
        {
            // Depth and radial thumbs exist only for a single non-annotation item.
            if (items.Count != 1 || items[0] is AnnotationItem)
                return;

            this.topDepthThumb = this.CreateThumb(RenderTopDepthThumb);
            this.topDepthThumb.DragDelta += this.topDepthThumb_DragDelta;
            this.topDepthThumb.Cursor = Cursors.SizeNS;
            this.topDepthThumb.DragStarted += this.depthThumb_DragStarted;
            this.topDepthThumb.DragCompleted += this.topDepthThumb_DragCompleted;

            this.bottomDepthThumb = this.CreateThumb(RenderTopDepthThumb);
            this.bottomDepthThumb.DragDelta += this.bottomDepthThumb_DragDelta;
            this.bottomDepthThumb.Cursor = Cursors.SizeNS;
            this.bottomDepthThumb.DragStarted += this.depthThumb_DragStarted;
            this.bottomDepthThumb.DragCompleted += this.bottomDepthThumb_DragCompleted;

            // The thumbs share outerTransform, so they follow the trajectory rotation or tubular
            // offset that is set up for the item.
            this.topDepthThumb.RenderTransform = this.outerTransform;
            this.bottomDepthThumb.RenderTransform = this.outerTransform;

            if (!DisableRadialOffsetThumb)
            {
                this.radialOffsetThumb = this.CreateThumb(RenderRadialOffsetThumb);
                this.radialOffsetThumb.DragDelta += this.radialOffsetThumb_DragDelta;
                this.radialOffsetThumb.Cursor = Cursors.SizeWE;
                this.radialOffsetThumb.DragStarted += this.radialOffsetThumb_DragStarted;
                this.radialOffsetThumb.DragCompleted += this.radialOffsetThumb_DragCompleted;

                this.radialOffsetThumb.RenderTransform = this.outerTransform;
                this.radialOffsetThumb.RenderTransform = this.outerTransform;
            }
        }

        private void RenderBottomDepthThumb(ThumbAlignment align, DrawingContext ctx)
        {
            this.RenderThumbBackground(align, ctx);

            var geometry = new StreamGeometry();
            var pointSize = this.thumbSize * 0.75;

            using (var context = geometry.Open())
            {
                context.BeginFigure(new Point(0, 0), true, true);
                context.LineTo(new Point(pointSize, pointSize * 2), true, true);
                context.LineTo(new Point(-pointSize, pointSize * 2), true, true);
            }

            ctx.DrawGeometry(Brushes.Lime, new Pen(Brushes.Black, this.borderSize), geometry);
        }

        /// <summary>
        /// Draws an upward-pointing triangle below the anchor; with thumbSize 8 the points are
        /// (0,12), (-6,24) and (6,24).
        /// </summary>
        private void RenderRadialOffsetThumb(ThumbAlignment align, DrawingContext ctx)
        {
            if (DisableRadialOffsetThumb)
                return;

            this.PushGuideLineSet(ctx, new Rect(0, 0, this.thumbSize, this.thumbSize));

            var geometry = new StreamGeometry();
            var pointSize = this.thumbSize * 0.75;

            using (var context = geometry.Open())
            {
                context.BeginFigure(new Point(0, pointSize * 2), true, true);
                context.LineTo(new Point(-pointSize, pointSize * 4), true, true);

                context.LineTo(new Point(pointSize, pointSize * 4), true, true);
            }

            ctx.DrawGeometry(Brushes.Lime, new Pen(Brushes.Black, this.borderSize), geometry);
        }

        /// <summary>
        /// Draws a right-pointing triangle centred on the anchor, with points (-p,p), (p,0) and
        /// (-p,-p), where p is 0.75 × thumbSize; placed left of the item, it points toward it.
        /// </summary>
        private void RenderTopDepthThumb(ThumbAlignment align, DrawingContext ctx)
        {
            this.RenderThumbBackground(align, ctx);

            var geometry = new StreamGeometry();
            var pointSize = this.thumbSize * 0.75;

            using (var context = geometry.Open())
            {
                context.BeginFigure(new Point(-pointSize, pointSize), true, true);
                context.LineTo(new Point(pointSize, 0), true, true);
                context.LineTo(new Point(-pointSize, -pointSize), true, true);
            }

            ctx.DrawGeometry(Brushes.Lime, new Pen(Brushes.Black, this.borderSize), geometry);
        }

        /// <summary>
        /// Converts y to a depth rounded to two decimals, then snaps it to any depth-axis line
        /// within 1 × Scale; at Scale 1, 1000.37 snaps to a line at 1000. When several lines are in
        /// range, the last one in the sequence wins.
        /// </summary>
        private double SnapDepth(double y)
        {
            var depth = Math.Round(this.item.Wellbore.Transform.ToDepth(y), 2);

            foreach (var lineDepth in this.item.Wellbore.DepthAxis.DepthLineDepths)
            {
                if (Math.Abs(lineDepth - depth) < 1 * this.Scale)
                    depth = lineDepth;
            }

            return depth;
        }

        /// <summary>
        /// For each item, RenderTransform gets RotateTransform re-expressed about the item's
        /// Location: shift by +Location, rotate, shift back. In a group, an annotation's own
        /// RotationAngle is applied first.
        /// </summary>
        private void Transform_Changed(object sender, EventArgs e)
        {
            if (this.ignoreEvents)
                return;

            foreach (var item in items)
            {
                var location = item.Location;

                // Create a new matrix of the RotateTransform so that any changes to the item by the user
                // only happen to the RenderTransform matrix, which prevents the transforms from stepping
                // on each other
                var transform = RotateTransform.Value;
                
                
                transform.TranslatePrepend(location.X, location.Y);
                transform.Translate(-location.X,-location.Y);

                if (items.Count > 1 && item is AnnotationItem)
                {
                    transform.RotatePrepend(((AnnotationItem)item).RotationAngle);
                }

                if (item.RenderTransform as MatrixTransform == null || item.RenderTransform.IsFrozen)
                    item.RenderTransform = new MatrixTransform(transform);
                else
                    ((MatrixTransform)item.RenderTransform).Matrix = transform;

                transform = Matrix.Identity;

                if (item is AnnotationItem && items.Count > 1)
                {
                    transform.RotatePrepend(((AnnotationItem)item).RotationAngle);
                }

                // GeometryTransform gets BoundsTransform re-expressed in the item's frame: undo
                // the annotation rotation, the location and, for groups, the group Transform;
                // apply the resize; then redo them.
                var t3 = transform;

                var t2 = this.items.Count > 1 ? this.Transform.Value : Matrix.Identity;

                transform.Translate(location.X, location.Y);
                t2.Invert();
                transform.Append(t2);

                transform.Append(this.BoundsTransform.Value);
                t2.Invert();
                transform.Append(t2);

                transform.Translate(-location.X, -location.Y);

                t3.Invert();
                transform.Append(t3);

                // Only scale and offset are kept, so the item's geometry stretches along the axes
                // and never shears or rotates.
                transform = new Matrix(transform.M11, 0, 0, transform.M22, transform.OffsetX, transform.OffsetY);

                // Set the item's GeometryTransform to this new transform to give the impression the item
                // is deforming directly to the user's drags
                item.GeometryTransform.Matrix = transform;
            }
        }

        /// <summary>
        /// Keyboard.Modifiers is read when the drag ends. With Ctrl or Shift held and the bottom
        /// below the top, Length becomes bottom minus top; top 1000 and bottom dragged to 1080
        /// gives Length 80. Otherwise the item moves: topDepthY followed the drag, so TopDepth
        /// changes and Length stays the same.
        /// </summary>
        private void bottomDepthThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (item.IsDepthChangeDisabled)
            {
                e.Handled = true;
                return;
            }

            this.isDepthUpdate = false;

            var bdepth = SnapDepth(this.bottomDepthY);

            this.bottomDepthY = this.item.Wellbore.Transform.ToYWellbore(bdepth);
            if (((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
                    && this.item.TopDepth < bdepth)
            {
                this.item.Length = Math.Max(0, bdepth - this.item.TopDepth);
            }
            else
            {
                this.item.TopDepth = SnapDepth(this.topDepthY);
            }

            var tubularitem = this.item as BaseTubularItem;
            if (tubularitem != null)
            {
                // Items below a tubular item in its string are then re-laid out from its new
                // depths.
                this.item.TubularString.TubularItems.UpdateDepthsBelow(tubularitem);
            }

            if (this.item is Casing)
                ((BaseTubularItem)this.item).IsKeepAspectRatio = false;

            this.InvalidateArrange();
            this.InvalidateVisual();
        }

        private void bottomDepthThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            try
            {
                // Adds the drag to the current y, snaps it as a depth and converts it back;
                // without modifiers the top thumb follows at the same Length, so the whole item
                // appears to move.
                this.bottomDepthY = this.item.Wellbore.Transform.ToYWellbore(SnapDepth(this.bottomDepthY + e.VerticalChange));
                if (((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == 0))
                    this.topDepthY = this.item.Wellbore.Transform.ToYWellbore(this.item.Wellbore.Transform.ToDepth(this.bottomDepthY) - this.item.Length);
                this.InvalidateArrange();
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// Shared by both depth thumbs; when depth changes are disabled, isDepthUpdate stays false,
        /// so ArrangeOverride keeps the thumbs on the item bounds.
        /// </summary>
        private void depthThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            if (item.IsDepthChangeDisabled)
            {
                e.Handled = true;
                return;
            }
            this.isDepthUpdate = true;
        }

        /// <summary>
        /// Rebuilds the base frame around the new bounds, keeping the rotation centre at the same
        /// offset from the frame's top-left corner.
        /// </summary>
        private void item_BoundsChanged(object sender, EventArgs e)
        {
            this.ignoreEvents = true;

            var centerOffset = this.RotationCenter - this.ResizeBounds.TopLeft;

            var b = item is AnnotationItem && items.Count > 1 ?
                        this.ResizeBounds :
                        GetBounds(items);

            // A single annotation uses a copy of its GeometryTransform, a group led by an
            // annotation keeps OuterTransform and the current ResizeBounds, and any other item
            // uses its tubular string offset.
            this.Initialize(item is AnnotationItem
                                ? items.Count == 1 ?
                                    new MatrixTransform(item.GeometryTransform.Value) : OuterTransform
                                : new MatrixTransform(this.item.GetTubularStringOffsetTransform().Value), b);

            this.CreateThumbs();

            // Reverses the Location shift used in Transform_Changed, so the rotation thumbs start
            // from the item's current rotation.
            if (items.Count == 1 && this.item.RenderTransform != null)
            {
                var p = this.item.Location;
                var m = this.item.RenderTransform.Value;
                m.TranslatePrepend(-p.X, -p.Y);
                m.Translate(p.X, p.Y);               
                this.RotateTransform.Matrix = m;
            }

            if (item is AnnotationItem == false)
            {
                // The horizontal centre is the middle of the item bounds moved by Location X; a
                // single zero-length item is centred vertically on its top depth.
                this.HorizontalCenter = (this.item.Bounds.Left + this.item.Bounds.Right) / 2 + this.item.Location.X;
                if (items.Count == 1 && item.Length == 0)
                    this.VerticalCenter = this.item.Wellbore.Transform.ToYWellbore(this.item.TopDepth);
            }

            this.RotationCenter = this.ResizeBounds.TopLeft + centerOffset;

            this.InvalidateArrange();
            this.InvalidateVisual();

            this.ignoreEvents = false;
        }

        /// <summary>
        /// Converts the dragged x back to a radial offset, then invalidates the wellbore model so
        /// the item is redrawn there.
        /// </summary>
        private void radialOffsetThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            this.isradialOffsetUpdate = false;
            this.item.RadialOffset = this.item.Wellbore.Transform.ToRadialOffset(this.radialOffsetX);
            this.item.Wellbore.InvalidateModel();
            this.InvalidateArrange();
            this.InvalidateVisual();
        }

        private void radialOffsetThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Horizontal drag changes add up with no snapping.
            this.radialOffsetX += e.HorizontalChange;

            this.InvalidateArrange();
        }

        private void radialOffsetThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            this.isradialOffsetUpdate = true;
        }

        private void topDepthThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (item.IsDepthChangeDisabled)
            {
                e.Handled = true;
                return;
            }

            this.isDepthUpdate = false;
  
            // Holds the bottom depth from before TopDepth changes. With Ctrl or Shift held, the
            // bottom stays fixed: top moved from 1000 to 980 with bottom 1050 gives Length 70.
            // Without them, the Length is kept and the bottom moves with the top.
            var len = this.item.BottomDepth;
            this.item.TopDepth = SnapDepth(this.topDepthY);


            var tubularitem = this.item as BaseTubularItem;

            if (((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
                && this.item.TopDepth < len)
            {
                this.item.Length = len - this.item.TopDepth;
            }

            // Neighbouring items above and below in the string are re-laid out; a liner hanger
            // also moves the item docked to it to its new top and re-lays that item's string.
            if (tubularitem != null)
            {
                this.item.TubularString.TubularItems.UpdateDepthsAbove(tubularitem);
                this.item.TubularString.TubularItems.UpdateDepthsBelow(tubularitem);
            }

            //Adjust Docked liners
            if(item is LinerHanger)
            {
                var lnr = (LinerHanger)item;
                if(lnr.DockedTo != null)
                {
                    lnr.DockedTo.TopDepth = lnr.TopDepth;
                    lnr.DockedTo.TubularString.TubularItems.UpdateDepthsBelow(lnr.DockedTo);
                }
            }

            this.item.Wellbore.InvalidateModel();

            this.InvalidateArrange();
            this.InvalidateVisual();
        }

        private void topDepthThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            try
            {
                // Without modifiers, the bottom thumb follows at the item's current Length, so
                // both thumbs move together.
                this.topDepthY = this.item.Wellbore.Transform.ToYWellbore(SnapDepth(this.topDepthY + e.VerticalChange));
                if (((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == 0))
                    this.bottomDepthY = this.item.Wellbore.Transform.ToYWellbore(this.item.Wellbore.Transform.ToDepth(this.topDepthY) + this.item.Length);
                this.InvalidateArrange();

            }
            catch (NullReferenceException) { }
        }

        #endregion Private Methods
    }
}
