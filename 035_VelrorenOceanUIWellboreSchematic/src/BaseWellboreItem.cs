using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Base of every item drawn in a wellbore: tubulars, downhole items and materials. An item
    /// spans TopDepth to TopDepth + Length and OD/ID in radial units; CalculateBounds and
    /// CalculateLocation turn these into Bounds (item coordinates) and Location (wellbore
    /// coordinates), and CalculateDrawing builds the drawing that OnRender draws. While dragged,
    /// the item follows the pointer and docks through TryDocking and the hotspots of other items.
    /// </summary>
    public abstract class BaseWellboreItem : FrameworkElement
    {
        /// <summary>Default thickness of item borders, in pixels.</summary>
        public const double BorderThickness = 1.0;

        /// <summary>
        /// Items shorter than the longest item divided by this factor are resized by depth
        /// mapping, so that they stay visible.
        /// </summary>
        public const double ResizeFactor = 20.0;

        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background", typeof(Brush), typeof(BaseWellboreItem),
            new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register(
            "Foreground", typeof(Brush), typeof(BaseWellboreItem),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BorderPenProperty = DependencyProperty.Register(
            "BorderPen", typeof(Pen), typeof(BaseWellboreItem),
            new FrameworkPropertyMetadata(CreateFrozenPen(Brushes.Black, BorderThickness), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ShapeProperty = DependencyProperty.Register(
            "Shape", typeof(Shape), typeof(BaseWellboreItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender, OnShapeChanged));

        private static readonly Pen hotspotPen = CreateFrozenPen(Brushes.Blue, 1);
        private static readonly Pen hotspotOccupiedPen = CreateFrozenPen(Brushes.Red, 2);
        private static readonly Pen selectedPen = CreateFrozenPen(Brushes.Blue, 1);
        private static readonly Brush selectedBrush = CreateFrozenBrush(Color.FromArgb(0x40, 0x33, 0x99, 0xFF));
        private static readonly Pen dynamicConnectionPen = CreateFrozenPen(Brushes.Gray, BorderThickness, true);
        private static readonly Brush dynamicBrush = CreateFrozenBrush(Color.FromArgb(0x80, 0xC0, 0xC0, 0xC0));

        /// <summary>WPF elements belong to one thread, so each thread shares its own menu.</summary>
        [ThreadStatic]
        private static BaseWellboreItemContextMenu contextMenu;

        private readonly SnapInfo snappedDragedItem = new SnapInfo();
        private Wellbore wellbore;
        private TubularString tubularString;
        private WellboreLabel label;
        private string name;
        private double topDepth;
        private double length;
        private double od;
        private double id;
        private double aspectRatio = 1;
        private bool isSelected;
        private bool isDragged;
        private bool isDraggable = true;
        private bool isLabelVisible = true;
        private bool isExcludeFromDepthMapping;
        private int zIndex;
        private WellboreItemView view = WellboreItemView.HALF;
        private Rect bounds;
        private Point location;
        private Rect[] hotspotRects = new Rect[0];
        private double previousOD, previousID, previousLength;

        protected BaseWellboreItem()
        {
            label = new WellboreLabel(this);
            GeometryTransform = new MatrixTransform();
            IsSelectable = true;
            IsDepthLabelVisible = true;
            IsTopDepthLabelVisible = true;
            IsBottomDepthLabelVisible = true;
            IsNoBending = true;
            ContextMenu = contextMenu ?? (contextMenu = new BaseWellboreItemContextMenu());
        }

        /// <summary>Shape loader used when an item has a stencil and shape name but no Shape.</summary>
        public static ShapeLoader ShapeLoader { get; set; }

        /// <summary>Raised when Bounds changes.</summary>
        public event EventHandler BoundsChanged;

        /// <summary>Raised when a property of the item changes (the wellbore's PropertyChanged routed event).</summary>
        public event EventHandler<PropertyChangedEventArgs> PropertyChanged
        {
            add { AddHandler(Wellbore.PropertyChangedEvent, value); }
            remove { RemoveHandler(Wellbore.PropertyChangedEvent, value); }
        }

        #region Placement
        public Wellbore Wellbore
        {
            get { return wellbore; }
            set
            {
                if (wellbore == value)
                {
                    return;
                }

                wellbore = value;
                OnPropertyChanged("Wellbore");
            }
        }

        public TubularString TubularString
        {
            get { return tubularString; }
            set
            {
                if (tubularString == value)
                {
                    return;
                }

                tubularString = value;
                if (value != null && value.Wellbore != null)
                {
                    Wellbore = value.Wellbore;
                }

                OnPropertyChanged("TubularString");
            }
        }

        [Category("Layout")]
        public virtual double TopDepth
        {
            get { return topDepth; }
            set { SetLayoutValue(ref topDepth, value, "TopDepth"); }
        }

        [Category("Layout")]
        public virtual double Length
        {
            get { return length; }
            set { SetLayoutValue(ref length, value, "Length"); }
        }

        public double BottomDepth
        {
            get { return TopDepth + Length; }
        }

        /// <summary>Outside diameter, in the wellbore's diameter unit.</summary>
        [Category("Layout")]
        public virtual double OD
        {
            get { return od; }
            set { SetLayoutValue(ref od, value, "OD"); }
        }

        /// <summary>Inside diameter, in the wellbore's diameter unit.</summary>
        [Category("Layout")]
        public virtual double ID
        {
            get { return id; }
            set { SetLayoutValue(ref id, value, "ID"); }
        }

        public virtual double OuterRadius
        {
            get { return OD / 2; }
        }

        public virtual double InnerRadius
        {
            get { return ID / 2; }
        }

        /// <summary>Sideways position of the item; NaN places it from its string.</summary>
        public double RadialOffset { get; set; } = double.NaN;

        /// <summary>Width over height, used when IsKeepAspectRatio is set.</summary>
        public virtual double AspectRatio
        {
            get { return aspectRatio; }
            set
            {
                if (aspectRatio == value || value <= 0)
                {
                    return;
                }

                aspectRatio = value;
                InvalidateItem();
                OnPropertyChanged("AspectRatio");
            }
        }

        public bool IsKeepAspectRatio { get; set; }

        public int ZIndex
        {
            get { return zIndex; }
            set
            {
                if (zIndex == value)
                {
                    return;
                }

                zIndex = value;
                if (TubularString != null)
                {
                    TubularString.IsZOrderDirty = true;
                }

                OnPropertyChanged("ZIndex");
            }
        }

        /// <summary>Bounds of the item in its own coordinates.</summary>
        public Rect Bounds
        {
            get { return bounds; }
            protected internal set
            {
                if (bounds == value)
                {
                    return;
                }

                bounds = value;
                if (BoundsChanged != null)
                {
                    BoundsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Bounds of the left (outer) wall in item coordinates.</summary>
        public Rect LeftBounds { get; protected set; }

        /// <summary>Bounds of the right (inner) wall in item coordinates.</summary>
        public Rect RightBounds { get; protected set; }

        /// <summary>Top left corner of the item in wellbore coordinates.</summary>
        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        public virtual Rect LabelAttachBounds
        {
            get
            {
                var rect = Bounds;
                rect.X += Location.X;
                rect.Y += Location.Y;
                return rect;
            }
        }

        /// <summary>Transform applied to the item's geometry, e.g. while it is resized.</summary>
        public MatrixTransform GeometryTransform { get; private set; }

        public virtual bool IsDocked
        {
            get { return TubularString != null; }
        }

        public bool ContainsDepth(double depth)
        {
            return depth >= TopDepth && depth <= BottomDepth;
        }

        /// <summary>Depths this item adds to the depth axis.</summary>
        public virtual IList<double> DepthStats
        {
            get { return new List<double> { TopDepth, BottomDepth }; }
        }

        public bool IsExcludeFromDepthMapping
        {
            get { return isExcludeFromDepthMapping; }
            set
            {
                if (isExcludeFromDepthMapping == value)
                {
                    return;
                }

                isExcludeFromDepthMapping = value;
                OnPropertyChanged("IsExcludeFromDepthMapping");
            }
        }

        public virtual bool ShouldSerializeIsExcludeFromDepthMapping()
        {
            return IsExcludeFromDepthMapping;
        }

        /// <summary>When false, depth mapping may stretch the item unevenly.</summary>
        public bool IsNoBending { get; set; }

        public bool IsDepthChangeDisabled { get; set; }

        /// <summary>Volume excess in percent given to the volumes of this item.</summary>
        public double PctExcess { get; set; }

        public IList<VolumeInfo> AnnularVolumes
        {
            get
            {
                var tubular = this as BaseTubularItem;
                return tubular == null
                    ? new List<VolumeInfo>()
                    : tubular.Volumes.Where(v => v.IsAnnular).ToList();
            }
        }
        #endregion

        #region Appearance
        [Category("Appearance")]
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        [Category("Appearance")]
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        [Category("Appearance")]
        public Pen BorderPen
        {
            get { return (Pen)GetValue(BorderPenProperty); }
            set { SetValue(BorderPenProperty, value); }
        }

        public WellboreItemView View
        {
            get { return view; }
            set
            {
                if (view == value)
                {
                    return;
                }

                view = value;
                InvalidateItem();
                OnPropertyChanged("View");
            }
        }

        /// <summary>The stencil shape that draws this item, or null for a drawn item.</summary>
        public Shape Shape
        {
            get { return (Shape)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        public string StencilName { get; set; }

        public string ShapeName { get; set; }

        /// <summary>The Shape, or the one the ShapeLoader gives for StencilName and ShapeName.</summary>
        internal Shape ShapeInternal
        {
            get
            {
                if (Shape == null && ShapeLoader != null && StencilName != null)
                {
                    Shape = ShapeLoader(StencilName, ShapeName ?? Name, View);
                }

                return Shape;
            }
        }

        public new virtual string Name
        {
            get { return name; }
            set
            {
                if (name == value)
                {
                    return;
                }

                name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Description { get; set; }

        public WellboreLabel Label
        {
            get { return label; }
        }

        public bool IsLabelVisible
        {
            get { return isLabelVisible; }
            set
            {
                if (isLabelVisible == value)
                {
                    return;
                }

                isLabelVisible = value;
                label.InvalidateVisual();
                OnPropertyChanged("IsLabelVisible");
            }
        }

        public int LabelTrackIndex { get; set; }

        public bool IsDepthLabelVisible { get; set; }

        public bool IsTopDepthLabelVisible { get; set; }

        public bool IsBottomDepthLabelVisible { get; set; }

        public virtual bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                if (TubularString != null)
                {
                    TubularString.InvalidateVisual();
                }

                OnPropertyChanged("IsSelected");
            }
        }

        public bool IsSelectable { get; set; }

        public virtual bool IsDraggable
        {
            get { return isDraggable; }
            set { isDraggable = value; }
        }

        public Pen SelectedPen
        {
            get { return selectedPen; }
        }

        public Brush SelectedBrush
        {
            get { return selectedBrush; }
        }

        public Pen HotspotOccupiedPen
        {
            get { return hotspotOccupiedPen; }
        }

        public Pen HotspotUnoccupiedPen
        {
            get { return hotspotPen; }
        }

        /// <summary>Pen of a connection line that is not committed yet, while dragging.</summary>
        protected Pen DynamicConnectionPen
        {
            get { return dynamicConnectionPen; }
        }

        /// <summary>Brush of the item's own drawn parts once it is docked: its background.</summary>
        public Brush DockedBrush
        {
            get { return Background; }
        }

        /// <summary>Pen of the item's own drawn parts once it is docked: its border pen.</summary>
        public Pen DockedBorderPen
        {
            get { return BorderPen; }
        }

        /// <summary>Brush of the item's own drawn parts while it is dragged and not docked.</summary>
        public Brush DynamicBrush { get; set; } = dynamicBrush;

        /// <summary>Pen of the item's own drawn parts while it is dragged and not docked.</summary>
        public Pen DynamicBorderPen
        {
            get { return dynamicConnectionPen; }
        }

        public virtual Geometry SelectionGeometry
        {
            get { return new RectangleGeometry(Bounds); }
        }
        #endregion

        #region Drawing
        /// <summary>The scaled shape drawing of the item, built by CalculateDrawing.</summary>
        internal TransformedDrawing TransformedDrawing { get; set; }

        /// <summary>The drawing made by the last UpdateDrawing.</summary>
        protected Drawing RenderedDrawing { get; private set; }

        /// <summary>True when the drawing already holds the tubular string offsets.</summary>
        protected bool IsTubularStringOffsetApplied { get; set; }

        internal void UpdateBounds()
        {
            if (Wellbore == null)
            {
                return;
            }

            CalculateBounds();
            CalculateLocation();
        }

        internal void UpdateDrawing()
        {
            if (Wellbore == null)
            {
                return;
            }

            IsTubularStringOffsetApplied = false;
            RenderedDrawing = CalculateDrawing();
        }

        /// <summary>Rebuilds the bounds and the drawing and redraws the item.</summary>
        internal void InvalidateDrawing()
        {
            TransformedDrawing = null;
            UpdateBounds();
            UpdateDrawing();
            InvalidateVisual();
        }

        /// <summary>
        /// Sets the left and right wall bounds from the radii and the depths, and Bounds to their
        /// union.
        /// </summary>
        protected virtual void CalculateBounds()
        {
            var transform = Wellbore.Transform;
            var height = IsDragged && !IsDocked && DynamicHeight > 0
                ? DynamicHeight
                : transform.ToYWellbore(BottomDepth) - transform.ToYWellbore(TopDepth);
            height = Math.Max(height, double.IsNaN(MinHeight) ? 0 : MinHeight);
            var wall = Math.Max(transform.ToDeltaXWellbore(OuterRadius - InnerRadius), 0);

            LeftBounds = new Rect(0, 0, wall, height);
            RightBounds = new Rect(transform.ToDeltaXWellbore(OuterRadius + InnerRadius), 0, wall, height);
            Bounds = Rect.Union(LeftBounds, RightBounds);
        }

        /// <summary>
        /// Places the item at its top depth, centred on RadialOffset, or on the wellbore axis when
        /// that is NaN. A dragged item that is not docked keeps the location the pointer gave it.
        /// </summary>
        protected virtual void CalculateLocation()
        {
            if (IsDragged && !IsDocked)
            {
                return;
            }

            var centre = double.IsNaN(RadialOffset) ? 0 : RadialOffset;
            Location = new Point(
                Wellbore.Transform.ToXWellbore(centre - OuterRadius),
                Wellbore.Transform.ToYWellbore(TopDepth));
        }

        /// <summary>
        /// Draws the shape when there is one, else the two walls. The shape's drawing less its
        /// offsets is scaled onto the bounds; the offset margins reach beyond them.
        /// </summary>
        protected virtual Drawing CalculateDrawing()
        {
            var shape = ShapeInternal;
            if (shape != null && shape.Drawing != null)
            {
                var target = Bounds;
                var size = new Size(Math.Max(target.Width, 0), Math.Max(target.Height, 0));
                if (TransformedDrawing == null)
                {
                    var transform = new TransformGroup();
                    transform.Children.Add(GeometryTransform);
                    transform.Children.Add(new TranslateTransform(target.X, target.Y));
                    TransformedDrawing = new TransformedDrawing(
                        shape.Drawing,
                        transform,
                        size,
                        GetOffset(shape),
                        IsKeepAspectRatio,
                        Background as SolidColorBrush,
                        shape.MainColor);
                }
                else
                {
                    TransformedDrawing.TargetSize = size;
                }

                return TransformedDrawing.Drawing;
            }

            var geometry = new GeometryGroup();
            geometry.Children.Add(new RectangleGeometry(LeftBounds));
            geometry.Children.Add(new RectangleGeometry(RightBounds));
            geometry.Transform = GeometryTransform;
            return CreateGeometryDrawing(geometry);
        }

        /// <summary>A drawing of the geometry with the item's background and border.</summary>
        protected virtual GeometryDrawing CreateGeometryDrawing(Geometry geometry)
        {
            return new GeometryDrawing(Background, BorderPen, geometry);
        }

        /// <summary>Offsets of the shape within the item bounds, in percent.</summary>
        protected virtual Thickness GetOffset(Shape shape)
        {
            return shape == null ? new Thickness(0) : shape.Offset;
        }

        /// <summary>The part of the given bounds that the item's body takes.</summary>
        internal virtual Rect GetTargetBounds(Rect bounds)
        {
            return bounds;
        }

        /// <summary>Pushes guidelines on the bounds so the borders snap to device pixels.</summary>
        protected virtual void AddGuidelineSet(DrawingContext drawingContext)
        {
            var half = BorderPen == null ? 0 : BorderPen.Thickness / 2;
            drawingContext.PushGuidelineSet(new GuidelineSet(
                new[] { Bounds.Left + half, Bounds.Right - half },
                new[] { Bounds.Top + half, Bounds.Bottom - half }));
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (RenderedDrawing == null)
            {
                return;
            }

            AddGuidelineSet(drawingContext);
            drawingContext.DrawDrawing(ApplyTubularStringOffsets(RenderedDrawing));
        }

        /// <summary>Draws the selection geometry with the selection pen and brush.</summary>
        internal virtual void RenderSelection(DrawingContext drawingContext)
        {
            var geometry = SelectionGeometry;
            if (geometry == null || SelectedPen == null)
            {
                return;
            }

            drawingContext.PushTransform(GetTubularStringOffsetTransform());
            drawingContext.DrawGeometry(SelectedBrush, SelectedPen, geometry);
            drawingContext.Pop();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (Wellbore == null)
            {
                return new Size();
            }

            CalculateBounds();
            return new Size(Math.Max(Bounds.Right, 0), Math.Max(Bounds.Bottom, 0));
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            var enableAutomation = AssemblyAdapter.GetEnableAutomationKeyValue();
            return enableAutomation is int && (int)enableAutomation != 0 ? new BaseWellboreItemAutomationPeer(this) : null;
        }
        #endregion

        #region Tubular string offsets
        /// <summary>Sideways offset of the string at a depth, in radial units.</summary>
        protected double GetTubularStringOffsetAtDepth(double depth)
        {
            return TubularString == null ? 0 : TubularString.Offsets.GetOffsetAtDepth(depth);
        }

        /// <summary>Sideways offset of the string at a wellbore y, in pixels.</summary>
        protected internal double GetTubularStringOffsetAtWellboreY(double y)
        {
            if (TubularString == null || Wellbore == null || TubularString.OffsetsInVC.Count == 0)
            {
                return 0;
            }

            return TubularString.OffsetsInVC.GetOffsetAtDepth(y - Wellbore.Transform.ToYWellbore(TubularString.TopDepth));
        }

        /// <summary>
        /// Moves the item by the string offset at its top and skews it by the change of offset
        /// down to its bottom.
        /// </summary>
        protected internal virtual Transform GetTubularStringOffsetTransform()
        {
            if (TubularString == null || Wellbore == null || TubularString.OffsetsInVC.Count == 0)
            {
                return Transform.Identity;
            }

            var yString = Wellbore.Transform.ToYWellbore(TubularString.TopDepth);
            var top = Wellbore.Transform.ToYWellbore(TopDepth) - yString;
            var bottom = Wellbore.Transform.ToYWellbore(BottomDepth) - yString;
            var topOffset = TubularString.OffsetsInVC.GetOffsetAtDepth(top);
            var bottomOffset = TubularString.OffsetsInVC.GetOffsetAtDepth(bottom);

            var group = new TransformGroup();
            if (bottom > top && !DoubleUtil.AreClose(topOffset, bottomOffset))
            {
                group.Children.Add(new SkewTransform(Math.Atan((bottomOffset - topOffset) / (bottom - top)) * 180 / Math.PI, 0));
            }

            group.Children.Add(new TranslateTransform(topOffset, 0));
            return group;
        }

        internal Drawing ApplyTubularStringOffsets(Drawing drawing)
        {
            if (drawing == null || IsTubularStringOffsetApplied)
            {
                return drawing;
            }

            var transform = GetTubularStringOffsetTransform();
            return transform == Transform.Identity
                ? drawing
                : new DrawingGroup { Transform = transform, Children = { drawing } };
        }

        internal Geometry ApplyTubularStringOffsets(Geometry geometry)
        {
            if (geometry == null || IsTubularStringOffsetApplied)
            {
                return geometry;
            }

            var transform = GetTubularStringOffsetTransform();
            return transform == Transform.Identity
                ? geometry
                : new GeometryGroup { Transform = transform, Children = { geometry } };
        }
        #endregion

        #region Drag and drop
        public bool IsDragged
        {
            get { return isDragged; }
            set
            {
                if (isDragged == value)
                {
                    return;
                }

                isDragged = value;
                OnPropertyChanged("IsDragged");
            }
        }

        /// <summary>True while an item already in the wellbore is moved.</summary>
        internal bool IsDragItemExistingWBItem { get; set; }

        /// <summary>The item this one snaps to while dragged.</summary>
        internal SnapInfo SnappedDragedItem
        {
            get { return snappedDragedItem; }
        }

        /// <summary>The last pointer position of a drag, in wellbore coordinates.</summary>
        protected internal Point DragReferencePoint { get; set; }

        /// <summary>Offset from the pointer to the item location while dragged.</summary>
        internal Vector DragOffset { get; set; }

        /// <summary>Height of the item when its drag started.</summary>
        internal double DynamicHeight { get; set; }

        internal double PreviousDepth { get; set; }

        /// <summary>Keeps the grab point's height within the item while it is dragged.</summary>
        internal virtual void CalcDragOffset(Point pt)
        {
            DragOffset = new Vector(0, Location.Y + Bounds.Top - pt.Y);
        }

        /// <summary>Moves the item with the pointer.</summary>
        protected internal virtual void UpdateDragLocation(Point ptMouse)
        {
            DragReferencePoint = ptMouse;
            Location = ptMouse + DragOffset;
        }

        /// <summary>
        /// The point that docking and hotspots are tested with: the pointer, moved up or down to
        /// the top of the dragged item.
        /// </summary>
        internal Point GetTestPointForDragItem()
        {
            return DragReferencePoint + DragOffset;
        }

        /// <summary>Docks the dragged item; each kind of item knows where it may go.</summary>
        protected internal virtual void TryDocking()
        {
        }

        internal virtual void OnDragItemDrop()
        {
            IsDragged = false;
            IsDragItemExistingWBItem = false;
            DynamicHeight = 0;
        }

        /// <summary>Keeps the size so that a cancelled move can restore it.</summary>
        internal void SetPrevDimension()
        {
            previousOD = OD;
            previousID = ID;
            previousLength = Length;
        }

        internal void ResetDimension()
        {
            OD = previousOD;
            ID = previousID;
            Length = previousLength;
        }
        #endregion

        #region Hotspots
        internal Rect[] HotspotRects
        {
            get { return hotspotRects; }
            set { hotspotRects = value ?? new Rect[0]; }
        }

        internal bool IsHotspotVisible { get; set; }

        internal bool IsHotspotOccupied { get; set; }

        internal Rect TopMostHotSpot
        {
            get { return HotspotRects.Length == 0 ? Rect.Empty : HotspotRects.OrderBy(r => r.Top).First(); }
        }

        internal Rect BottomMostHotSpot
        {
            get { return HotspotRects.Length == 0 ? Rect.Empty : HotspotRects.OrderBy(r => r.Top).Last(); }
        }

        /// <summary>Offers hotspots to the dragged item; each kind of item decides where.</summary>
        protected internal virtual void CreateHotspot(BaseWellboreItem dragItem)
        {
        }

        internal void ClearHotspots()
        {
            HotspotRects = null;
            IsHotspotVisible = false;
            IsHotspotOccupied = false;
        }

        internal bool IsPointOverHotspot(Point point)
        {
            return IsHotspotVisible && HotspotRects.Any(r => r.Contains(point));
        }

        internal virtual void DrawHotspots(DrawingContext g)
        {
            if (!IsHotspotVisible)
            {
                return;
            }

            foreach (var rect in HotspotRects)
            {
                g.DrawEllipse(
                    null,
                    HotspotUnoccupiedPen,
                    new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2),
                    rect.Width / 2,
                    rect.Height / 2);
            }
        }
        #endregion

        #region Life time
        /// <summary>Border offset of the item at a y in its own coordinates.</summary>
        public virtual double GetBorderOffset(double yPosition)
        {
            return 0;
        }

        /// <summary>Whether both items describe the same piece of equipment.</summary>
        public virtual bool Compare(BaseWellboreItem obj)
        {
            return obj != null && GetType() == obj.GetType() && Name == obj.Name
                   && OD == obj.OD && ID == obj.ID && Length == obj.Length;
        }

        /// <summary>Removes the item from its string; a silent delete raises no events.</summary>
        public bool Delete(bool isSilent = false)
        {
            return TubularString != null && TubularString.DeleteItem(this, isSilent);
        }

        protected internal virtual void OnBeforeDelete()
        {
        }

        protected internal virtual void Dispose()
        {
            ClearHotspots();
            TransformedDrawing = null;
            RenderedDrawing = null;
        }

        /// <summary>Raises the wellbore's PropertyChanged routed event for this item.</summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (Wellbore != null && Wellbore.IsUpdating)
            {
                return;
            }

            RaiseEvent(new PropertyChangedEventArgs(propertyName, Wellbore.PropertyChangedEvent, this));
        }

        /// <summary>Stores a changed layout value, re-lays out the item and tells the wellbore.</summary>
        private void SetLayoutValue(ref double field, double value, string propertyName)
        {
            if (field == value)
            {
                return;
            }

            field = value;
            InvalidateItem();
            OnPropertyChanged(propertyName);
        }

        private void InvalidateItem()
        {
            InvalidateMeasure();
            InvalidateVisual();
        }

        private static void OnShapeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (BaseWellboreItem)d;
            item.TransformedDrawing = null;
            var shape = e.NewValue as Shape;
            if (shape != null && item.StencilName == null)
            {
                item.StencilName = shape.StencilName;
            }
        }

        private static Pen CreateFrozenPen(Brush brush, double thickness, bool dashed = false)
        {
            var pen = new Pen(brush, thickness);
            if (dashed)
            {
                pen.DashStyle = DashStyles.Dash;
            }

            pen.Freeze();
            return pen;
        }

        private static Brush CreateFrozenBrush(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
        #endregion

        /// <summary>The item a dragged item snaps to, and on which side.</summary>
        internal class SnapInfo
        {
            public BaseWellboreItem SnappedToItem { get; set; }

            public bool SnapOnTop { get; set; }
        }
    }
}
