/*
 * Draws a schematic annotation that is either a leaf with a Shape or a group whose nested items
 * live in Children and are also its logical and visual children. Position comes from X and Y, and
 * orientation comes from RotationAngle plus the two flips, which are combined into a
 * MatrixTransform used as RenderTransform. Scaling lives in GeometryTransform, and ScaleChildren
 * passes it down into each child's own GeometryTransform. Group pulls items off their tubular
 * string, sizes the group from their combined drawing and makes their coordinates relative to it.
 * Ungroup reverses this by folding the group's transform and position into each child, then runs
 * Normalize and returns the child to the tubular string.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Documents;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// With Children as the content property and IAddChild implemented, items nested in XAML are
    /// added to Children, and anything that is not an AnnotationItem is rejected.
    /// </summary>
    [ContentProperty("Children")]
    public class AnnotationItem : BaseDownholeItem, IAddChild
    {
        #region Private Fields;

        /// <summary>
        /// Holds the nested items. Its CollectionChanged handler keeps them in the logical and
        /// visual trees.
        /// </summary>
        private AnnotationItemCollection children;
        /// <summary>
        /// The flips are plain fields rather than dependency properties, so their setters rebuild
        /// the transform and raise change notification themselves.
        /// </summary>
        private bool isFlipHorizontal = false;
        private bool isFlipVertical = false;

        #endregion;

        #region Dependency Property Definitions

        /// <summary>
        /// For a nested item, X is relative to the parent group. For a top-level item, GetOffset is
        /// added to it to get Location.X.
        /// </summary>
        public static readonly DependencyProperty XProperty = DependencyProperty.Register(
            "X", typeof(double), typeof(AnnotationItem),
            new FrameworkPropertyMetadata { AffectsRender = true, AffectsArrange = true }
        );

        public static readonly DependencyProperty YProperty = DependencyProperty.Register(
            "Y", typeof(double), typeof(AnnotationItem),
            new FrameworkPropertyMetadata { AffectsRender = true, AffectsArrange = true }
        );

        /// <summary>
        /// Angle in degrees, as Matrix.Rotate takes it. A change rebuilds RenderTransform through
        /// OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty =
            DependencyProperty.Register(
                "RotationAngle", typeof(double), typeof(AnnotationItem),
                new FrameworkPropertyMetadata { AffectsRender = true, AffectsArrange = true }
            );

        #endregion

        #region Constructors

        static AnnotationItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(AnnotationItem),
                new FrameworkPropertyMetadata(typeof(AnnotationItem)));
        }

        /// <summary>
        /// Annotations override several base defaults: no aspect lock, no labels, included in depth
        /// mapping, and a minimum height of 0 instead of 10.
        /// </summary>
        public AnnotationItem(): base()
        {
            IsKeepAspectRatio = false;

            IsLabelVisible = false;
            IsExcludeFromDepthMapping = false;
            IsDepthLabelVisible = false;

            ID = 0;

            MinHeight = 0;

            children = new AnnotationItemCollection();
            // The handler is attached before any items exist, so items added later from XAML or
            // Group are also wired into the trees.
            children.CollectionChanged += children_CollectionChanged;

            // Any change to this item's geometry scaling is pushed down to the children by
            // ScaleChildren(1, 1).
            GeometryTransform.Changed += BoundsTransform_Changed;

            // InitRenderTransform, Ungroup and ScaleChildren all cast or read RenderTransform as a
            // MatrixTransform, so one is created here.
            RenderTransform = new MatrixTransform();
        }//End construction

        #endregion

        #region Logical Children Handling

        /// <summary>
        /// Old items are detached before new ones are attached, so a Replace event swaps a child
        /// cleanly. GetVisualChild indexes Children directly, so collection order is also visual
        /// order.
        /// </summary>
        private void children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (AnnotationItem child in e.OldItems)
                {
                    RemoveLogicalChild(child);
                    RemoveVisualChild(child);
                }
            }

            if (e.NewItems != null)
            {
                foreach (AnnotationItem child in e.NewItems)
                {
                    AddLogicalChild(child);
                    AddVisualChild(child);
                }
            }

            InvalidateMeasure();
        }

        #endregion

        #region Public Properties

        public double X
        {
            set
            {
                SetValue(XProperty, value);
            }
            get
            {
                return (double)GetValue(XProperty);
            }
        }

        public double Y
        {
            set
            {
                SetValue(YProperty, value);
            }
            get
            {
                return (double)GetValue(YProperty);
            }
        }

        public double RotationAngle
        {
            set
            {
                SetValue(RotationAngleProperty, value);
            }
            get
            {
                return (double)GetValue(RotationAngleProperty);
            }
        }

        public bool IsFlipHorizontal
        {
            set
            {
                // Returning early on an unchanged value avoids rebuilding the transform and
                // re-measuring the wellbore.
                if (value == isFlipHorizontal)
                {
                    return;
                }
                isFlipHorizontal = value;
                InitRenderTransform();
                // A flip changes the item's footprint, so the hosting wellbore is re-measured when
                // one is attached.
                if (Wellbore != null)
                {
                    Wellbore.InvalidateMeasure();
                }
                OnPropertyChanged("IsFlipHorizontal");
            }
            get
            {
                return isFlipHorizontal;
            }
        }

        public bool IsFlipVertical
        {
            set
            {
                if (value == isFlipVertical)
                {
                    return;
                }
                isFlipVertical = value;
                InitRenderTransform();
                if (Wellbore != null)
                {
                    Wellbore.InvalidateMeasure();
                }
                OnPropertyChanged("IsFlipVertical");
            }
            get
            {
                return isFlipVertical;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AnnotationItemCollection Children
        {
            get
            {
                return children;
            }
        }

        public override Geometry SelectionGeometry
        {
            get
            {
                // When a Shape is present, selection uses the shape's own mapping of Bounds
                // through GetOriginalBounds. A group uses Bounds as it stands.
                return new RectangleGeometry(
                    Shape == null ? this.Bounds : Shape.GetOriginalBounds(this.Bounds));
            }
        }

        /// <summary>
        /// The desired aspect ratio is width divided by height.
        /// Note: setting this property to zero causes the Height to reset to
        /// the original aspect ratio.
        /// </summary>
        public override double AspectRatio
        {
            get
            {
                return base.AspectRatio;
            }
            set
            {
                base.AspectRatio = value;
                // Zero restores the drawing's proportions. For example, drawing bounds of 40 by 20
                // with Width 100 give Height 100 × 20 / 40 = 50.
                if (value == 0)
                {
                    Rect b = Shape == null ? GetDrawing().Bounds : Shape.Drawing.Bounds;
                    Height = Width * b.Height / b.Width;
                }
            }
        }

        public AnnotationItem MainItem
        {
            get
            {
                AnnotationItem current = this;
                // Climbs through parent groups and stops at the first visual parent that is not an
                // AnnotationItem. An ungrouped item therefore returns itself.
                while (VisualTreeHelper.GetParent(current) is AnnotationItem)
                {
                    current = (AnnotationItem)VisualTreeHelper.GetParent(current);
                }
                return current;
            }
        }

        /// <summary>
        /// Returns only the items that have a Shape, collected depth-first, and never includes this
        /// item itself.
        /// </summary>
        public ICollection<AnnotationItem> GetLeafChildren()
        {
            List<AnnotationItem> newItems = new List<AnnotationItem>();
            AddChildren(newItems);
            return newItems;
        }

        private void AddChildren(List<AnnotationItem> list)
        {
            foreach (AnnotationItem child in Children)
            {
                // An item without a Shape is treated as a subgroup and flattened recursively.
                if (child.Shape == null)
                {
                    child.AddChildren(list);
                }
                else
                {
                    list.Add(child);
                }
            }
        }

        #endregion;

        #region Compose Visual Elements

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (AnnotationItem child in children)
            {
                // Nested items get their Wellbore from the parent during measuring, so the
                // reference must be set before the child measures itself.
                child.Wellbore = this.Wellbore;
                child.Measure(new Size(child.Width, child.Height));
            }

            // Children do not grow the group. The desired size is the item's own Width and Height,
            // with an unset (NaN) value counting as 0. Base measuring, including the
            // docking-diameter setup, is not called here.
            return new Size(double.IsNaN(this.Width) ? 0 : this.Width, double.IsNaN(this.Height) ? 0 : this.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (AnnotationItem child in children)
            {
                // Each child's bounds and drawing are refreshed before it is arranged at its own
                // Location and desired size.
                child.UpdateBounds();
                child.UpdateDrawing();
                child.InvalidateVisual();

                child.Arrange(new Rect(child.Location, child.DesiredSize));
            }

            return base.ArrangeOverride(finalSize);
        }

        #endregion;

        #region Group and Ungroup Items

        public ICollection<AnnotationItem> Ungroup()
        {
            List<AnnotationItem> newItems = new List<AnnotationItem>();
            // Always takes the first child until none remain, because removing an item shifts the
            // indices.
            while (Children.Count > 0)
            {
                AnnotationItem child;
                child = Children[0];
                newItems.Add(child);
                Children.Remove(child);
                Point offset = new Point(child.X, child.Y);
                Matrix matrix = RenderTransform.Value;
                // This conjugates the group matrix by the child's offset: a point p maps to ((p·C)
                // + o)·M − o, where C is the child's matrix, o its offset and M the group's. The
                // group's rotation and flip are therefore applied around the child's origin rather
                // than the group's.
                matrix.TranslatePrepend(offset.X, offset.Y);
                matrix.Translate(-offset.X, -offset.Y);
                matrix.Prepend(child.RenderTransform.Value);
                ((MatrixTransform)child.RenderTransform).Matrix = matrix;

                // Child coordinates become absolute. For example, a group at (100, 50) with a
                // child at (10, 5) leaves the child at (110, 55), and Normalize then adjusts this
                // for the combined transform.
                child.X += X;
                child.Y += Y;
                child.Normalize();
                // The freed child goes back onto the group's tubular string as an independent
                // item.
                TubularString.DownholeItems.Add(child);
            }
            return newItems;
        }

        public void Group(ICollection<AnnotationItem> groupItems)
        {
            foreach (AnnotationItem item in groupItems)
            {
                // The context menu is captured before the item is moved and reassigned after it
                // joins the group.
                ContextMenu menu = item.ContextMenu;
                // The group takes the Wellbore of each item in turn, so the last item's Wellbore
                // is the one kept.
                Wellbore = item.Wellbore;
                item.IsSelected = false;
                item.TubularString.DownholeItems.Remove(item);
                Children.Add(item);
                item.ContextMenu = menu;
            }
            // A measure and arrange pass refreshes every child's drawing before their combined
            // bounds are read.
            Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Arrange(new Rect());
            Rect bounds = GetDrawing().Bounds;
            X = bounds.X;
            Y = bounds.Y;
            Width = bounds.Width;
            Height = bounds.Height;
            // Children become relative to the group. For example, drawings spanning x 30 to 90 and
            // y 10 to 40 give X 30, Y 10, Width 60, Height 30, and a child at X 45 becomes 15.
            foreach (AnnotationItem item in Children)
            {
                item.X -= X;
                item.Y -= Y;
            }
        }

        #endregion

        #region Calculate Bounds and Location

        protected override void CalculateBounds()
        {
            // All three bound rectangles are the desired size placed at the origin, with no
            // separate left and right extents.
            Rect res = new Rect(DesiredSize);
            RightBounds = res;
            LeftBounds = res;
            Bounds = res;

        }

        #endregion

        #region Rendering

        internal override void RenderSelection(DrawingContext drawingContext)
        {
            base.RenderSelection(drawingContext);
        }

        private DrawingGroup GetDrawing()
        {
            DrawingGroup res = new DrawingGroup();
            foreach (AnnotationItem item in Children)
            {
                // A leaf contributes the drawing of its rendered visual, while a subgroup is
                // composed recursively from its own children.
                DrawingGroup drawing = (item.Shape == null) ? item.GetDrawing() : VisualTreeHelper.GetDrawing(item);
                Matrix matrix = item.RenderTransform.Value;
                // Each drawing gets the child's render matrix followed by a translation to the
                // child's X and Y, which places it in this item's coordinate space.
                matrix.Translate(item.X, item.Y);
                drawing.Transform = new MatrixTransform(matrix);
                res.Children.Add(drawing);
            }
            return res;
        }

        #endregion

        #region Calculate Location

        private double GetOffset()
        {
            // Nested items and items with no Wellbore have no offset. A top-level item is offset
            // by the x that Wellbore.Transform.ToXWellbore gives for 0.
            if (VisualTreeHelper.GetParent(this) is AnnotationItem || Wellbore == null)
            {
                return 0;
            }
            else
            {
                return Wellbore.Transform.ToXWellbore(0);
            }
        }

        protected override void CalculateLocation()
        {
            // For example, an offset of 200 and X of 15 give Location.X 215. Y passes through
            // unchanged.
            Location = new Point(X + GetOffset(), Y);
        }

        protected internal override void TryDocking()
        {
            // Annotations always dock to the wellbore's annotation tubular string at depth 0. X is
            // then recovered from Location by undoing GetOffset, which is the inverse of
            // CalculateLocation.
            DockToTubularString(Wellbore.AnnotationItemsTubularString, 0);
            X = Location.X - GetOffset();
            Y = Location.Y;
        }

        #endregion //Calculate Location

        #region Normalization

        void BoundsTransform_Changed(object sender, EventArgs e)
        {
            ScaleChildren(1, 1);
        }

        private void InitRenderTransform()
        {
            // ScaleAtPrepend makes the flip act before the rotation, both about (0, 0). For
            // example, with 90° and a horizontal flip, (1, 0) first becomes (−1, 0) and is then
            // rotated.
            Matrix matrix = Matrix.Identity;
            matrix.Rotate(RotationAngle);
            matrix.ScaleAtPrepend(IsFlipHorizontal ? -1 : 1, IsFlipVertical ? -1 : 1, 0, 0);
            ((MatrixTransform)RenderTransform).Matrix = matrix;
        }

        /// <summary>
        /// Rewrites the accumulated transforms into a clean state: RenderTransform holds only
        /// RotationAngle and the flips, GeometryTransform becomes identity, and the scale moves
        /// into Width, Height and the children.
        /// </summary>
        internal void Normalize()
        {
            Matrix matrix = RenderTransform.Value;
            Point u = RenderTransform.Transform(new Point(1, 0));
            // The angle is read from where the unit x vector lands after removing translation. A
            // horizontal flip points that vector backwards, hence the 180° correction. For
            // example, a 30° rotation with a flip gives atan2 = −150, then −330, then 30 after
            // wrapping.
            double angle = 180 / Math.PI * Math.Atan2(u.Y - matrix.OffsetY, u.X - matrix.OffsetX);
            if (IsFlipHorizontal)
                angle = angle - 180;
            // atan2 lies in (−180, 180], so one addition of 360 brings the result into [0, 360).
            if (angle < 0)
                angle = angle + 360;
            // Both the scaled size and its top-left offset are captured before either transform is
            // reset.
            Rect geometryBounds = GeometryTransform.TransformBounds(new Rect(new Size(Width, Height)));
            Point offset = RenderTransform.Transform(geometryBounds.TopLeft);
            RotationAngle = angle;
            InitRenderTransform();
            // Geometry is reset to identity first, so the following ScaleChildren call applies
            // only the width and height ratios. For example, a width scaled from 100 to 200 gives
            // a ratio of 2.
            GeometryTransform.Matrix = Matrix.Identity;
            ScaleChildren(geometryBounds.Width / Width, geometryBounds.Height / Height);
            foreach (AnnotationItem child in Children)
            {
                child.Normalize();
            }
            // The render-space offset of the scaled top-left is folded into the position, so the
            // item stays in place visually.
            X += offset.X;
            Y += offset.Y;
            Width = geometryBounds.Width;
            Height = geometryBounds.Height;
            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>
        /// Pushes this item's geometry matrix, with an extra scale prepended, into each child's
        /// local frame.
        /// </summary>
        internal void ScaleChildren(double xScale, double yScale)
        {
            Matrix totalGeometryMatrix = GeometryTransform.Matrix;
            totalGeometryMatrix.ScalePrepend(xScale, yScale);
            foreach (AnnotationItem child in children)
            {
                Matrix childRenderMatrix = child.RenderTransform.Value;
                Matrix translation = childRenderMatrix;
                childRenderMatrix.Translate(child.X, child.Y);
                childRenderMatrix.Append(totalGeometryMatrix);
                childRenderMatrix.Translate(-child.X, -child.Y);
                translation.Invert();
                // The result is R·T(x,y)·G·T(−x,−y)·R⁻¹. A child point is mapped into parent
                // space, the group's geometry G is applied there, and the point is brought back
                // into the child's frame.
                childRenderMatrix.Append(translation);
                // The off-diagonal terms are dropped, so a child's geometry keeps only the axis
                // scales and the offset.
                childRenderMatrix = new Matrix(childRenderMatrix.M11, 0, 0, childRenderMatrix.M22,
                    childRenderMatrix.OffsetX, childRenderMatrix.OffsetY);
                // Setting this matrix raises the child's own transform Changed handler, which
                // rescales that child's children in turn.
                child.GeometryTransform.Matrix = childRenderMatrix;
            }
        }

        #endregion

        #region Drag and Drop

        internal override void CalcDragOffset(Point pt)
        {
            // The vector from the pointer to the item's Location.
            DragOffset = (Location - pt);
        }

        #endregion //Drag and Drop

        #region Logical and Visual Children
        protected override Visual GetVisualChild(int index)
        {
            // The visual children are exactly the items in Children, at the same indices.
            return children[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return children.Count;
            }
        }
        #endregion

        #region Property Changed
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Moves and resizes are pushed to the wellbore and reported by name only when a
            // wellbore is attached and no drag is under way.
            if (Wellbore != null && !IsDragged)
            {
                if (e.Property == XProperty ||
                    e.Property == YProperty ||
                    e.Property == WidthProperty ||
                    e.Property == HeightProperty)
                {
                    Wellbore.InvalidateMeasure();
                    OnPropertyChanged(e.Property.Name);
                }
            }

            if(e.Property == ShapeProperty)
            {
                if(Shape != null)
                {
                    Rect bounds = Shape.Drawing.Bounds;
                    // A newly set Shape fills in only the dimensions that are still unset (NaN),
                    // taking them from the shape's drawing bounds.
                    if (double.IsNaN(Width))
                    {
                        Width = bounds.Width;
                    }
                    if (double.IsNaN(Height))
                    {
                        Height = bounds.Height;
                    }
                }
            }

            if (e.Property == WidthProperty)
            {
                InvalidateMeasure();
            }
            else
                if (e.Property == HeightProperty)
                {
                    InvalidateMeasure();
                }
                else
                    if (e.Property == RotationAngleProperty)
                    {
                        // If RenderTransform has been replaced with another transform type, a
                        // MatrixTransform is restored, because InitRenderTransform casts to that
                        // type.
                        if (!(RenderTransform is MatrixTransform))
                        {
                            RenderTransform = new MatrixTransform();
                        }
                        InitRenderTransform();
                    }
        }

        #endregion //Property Changed

        void IAddChild.AddChild(object value)
        {
            AnnotationItem item = value as AnnotationItem;
            if (item == null)
            {
                throw new ArgumentException("Must be an AnnotationItem", "value");
            }
            Children.Add(item);
        }

        void IAddChild.AddText(string text)
        {
            throw new NotImplementedException();
        }

    }
}
