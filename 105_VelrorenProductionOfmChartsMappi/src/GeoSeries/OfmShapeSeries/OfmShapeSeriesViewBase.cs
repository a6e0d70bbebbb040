/*
 * Base view that turns flattened shape data into pooled WPF Path elements on a dedicated canvas. A
 * render pass calls InitializeShapes to reset the shape counter, then AddShape once per shape,
 * then FinalizeShapes to set the pool to the count used. AddShape clips bounds to the viewport,
 * filters out small shapes by the series' resolution, builds geometry, takes the next pooled
 * element and styles it. Subclasses decide how geometry is applied to an element and which fill
 * mode is used. Styling uses a per-item style from a selector when one is set, otherwise the
 * series-wide style; both arrive through ShapeStyleChanged and ShapeStyleSelectorChanged.
 */
using System;
using System.Collections.Generic;  //for Lists
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public abstract class OfmShapeSeriesViewBase : SeriesView
    {
        #region Properties

        /// <summary>
        /// Pooled Paths living on ShapeCanvas. The pool's Count is set to the number of shapes
        /// drawn in each pass.
        /// </summary>
        protected Pool<FrameworkElement> Elements { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="MarkerPositions"/> property
        /// </summary>
        protected internal Dictionary<Int32, FlattenedShape> MarkerPositions { get; set; }

        internal Canvas ShapeCanvas { [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")] get; }

        /// <summary>
        /// Number of elements handed out in the current pass, which is also the index of the next
        /// pooled element AddShape uses.
        /// </summary>
        private Int32 ShapeCount { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ShapeModel"/> property
        /// </summary>
        protected OfmShapeSeriesBase ShapeModel { get; set; }

        /// <summary>
        /// Gets the <see cref="ShapeStyle"/> property
        /// </summary>
        protected Style ShapeStyle => this._shapeStyle;

        #endregion Properties

        #region Fields

        private Style _shapeStyle;

        /// <summary>
        /// When set, the selector is consulted for every shape on every pass, even shapes whose
        /// element already carries a style.
        /// </summary>
        private System.Windows.Controls.StyleSelector _shapeStyleSelector;

        #endregion Fields

        #region Methods & Functions

        /// <summary>
        /// ShapeCanvas is created before the pool because ElementCreate adds each new Path to that
        /// canvas.
        /// </summary>
        protected OfmShapeSeriesViewBase(OfmShapeSeriesBase model)
            : base(model)
        {
            ShapeModel = model;
            ShapeCanvas = new Canvas();
            Elements = CreateElementsPool();
            MarkerPositions = new Dictionary<Int32, FlattenedShape>();
        }

        internal void AddShape(
            Int32 i,
            Object item,
            Rect bounds,
            List<FlattenedShape> points)
        {
            if (points == null)
                return;

            // Points are copied into one PointCollection per part before any filtering.
            var polygon = ToPointCollections(points);

            // Rect.Intersect leaves Rect.Empty when the shape lies outside the viewport. Its width
            // and height are negative infinity, so ShouldRenderShape rejects it for any finite
            // resolution.
            bounds.Intersect(Viewport);

            // A single-part shape has its bounds forced to 2x2 so it passes the filter when the
            // resolution is 2 or less; one lying fully off-screen keeps its empty bounds.
            if (points.Count == 1 && !bounds.IsEmpty)
            {
                bounds.Height = 2;
                bounds.Width = 2;
            }

            // A multi-part shape is judged by its clipped size. For example, with resolution 1,
            // clipped bounds 0.5 wide by 40 high are skipped.
            if (!ShouldRenderShape(bounds))
                return;

            var path = GetShapeGeometry(i, polygon);

            if (path == null)
                return;

            // Comes after the filter and geometry checks because it takes the pooled element at
            // ShapeCount, which only shapes actually drawn advance.
            FrameworkElement shape = GetShapeElement(i, item);
            // When the pooled element carries a different style, or no style is set, its style,
            // fill and stroke are reset before reuse so they don't carry over from an earlier shape.
            if (shape.Style != this._shapeStyle || this._shapeStyle == null)
                this.ClearValues(shape);

            ApplyData(shape, path);

            // Default styling runs while the element has no Style, or whenever a style selector
            // is set so it is consulted for each item.
            if (shape.Style == null || _shapeStyleSelector != null)
                ApplyStyling(shape, item);

            // Counted only after styling, so FinalizeShapes keeps exactly the elements used in
            // this pass.
            ShapeCount++;
        }

        protected abstract void ApplyData(FrameworkElement element, PathGeometry data);

        protected abstract PathGeometry GetShapeGeometry(Int32 i, List<PointCollection> points);

        /// <summary>
        /// The selector's result takes priority over the shared style. When both are null,
        /// assigning null removes the element's local Style.
        /// </summary>
        protected virtual void ApplyStyling(FrameworkElement shape, object item)
        {
            if (shape != null)
            {
                //Get the item style, if present
                Style itemStyle = null;
                if (null != _shapeStyleSelector)
                    itemStyle = _shapeStyleSelector.SelectStyle(item, shape);

                //If we didn't find a per-item style, use the global style.  Note that both
                //may be null.
                if (itemStyle == null)
                    itemStyle = _shapeStyle;

                //Don't set the style if it's unnecessary.
                if (shape.Style != itemStyle)
                    shape.Style = itemStyle;
            }
        }

        /// <summary>
        /// Only fills properties that are still null after styling, so a Fill or Stroke set by the
        /// style is kept. Both fallbacks come from the series' actual brush and outline, and the
        /// Path must not be null.
        /// </summary>
        internal static void ApplyStyling(OfmShapeSeriesViewBase view, System.Windows.Shapes.Path shape, object item)
        {
            if (shape.Fill == null)
                shape.Fill = view.Model.ActualBrush;

            if (shape.Stroke == null)
                shape.Stroke = view.Model.ActualOutline;
        }

        /// <summary>
        /// AttachUI calls this before the base attach, so the shape canvas is added to the root
        /// canvas first.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        protected virtual void AttachShapeCanvas(Canvas rootCanvas)
        {
            ShapeCanvas.Detach();
            rootCanvas.Children.Add(ShapeCanvas);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        public override void AttachUI(Canvas rootCanvas)
        {
            AttachShapeCanvas(rootCanvas);
            base.AttachUI(rootCanvas);
            // The root canvas mirrors the series' Visibility on attach, as VisibilityChanged does
            // later.
            if (RootCanvas != null)
                RootCanvas.Visibility = Model.Visibility;
        }

        protected internal virtual void ClearRendering()
        {
            Elements.Count = 0;
        }

        /// <summary>
        /// Here only the local Style is removed; subclasses extend this to clear more properties.
        /// </summary>
        protected virtual void ClearValues(FrameworkElement element)
        {
            element.ClearValue(FrameworkElement.StyleProperty);
        }

        /// <summary>
        /// Wires the four pool callbacks below. Subclasses can override it to supply a different
        /// pool.
        /// </summary>
        protected virtual Pool<FrameworkElement> CreateElementsPool()
        {
            Pool<FrameworkElement> result = new Pool<FrameworkElement>();
            result.Create = ElementCreate;
            result.Activate = ElementActivate;
            result.Disactivate = ElementDeactivate;
            result.Destroy = ElementDestroy;
            return result;
        }

        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Resolved upstream.")]
        internal void ElementActivate(FrameworkElement path)
        {
            path.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Each new Path gets a DataContext naming the series and is placed on ShapeCanvas at
        /// creation. After that, activating and deactivating it only changes its visibility.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Resolved upstream.")]
        internal FrameworkElement ElementCreate()
        {
            var olcVM = ShapeModel;

            var path = new System.Windows.Shapes.Path { DataContext = new DataContext { Series = olcVM } };
            path.Detach();
            ShapeCanvas.Children.Add(path);
            return path;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Resolved upstream.")]
        internal void ElementDeactivate(FrameworkElement path)
        {
            // Clears the item, so a hidden element keeps no reference to old data.
            DataContext dc = path.DataContext as DataContext;
            if (dc != null)
                dc.Item = null;
            path.Visibility = Visibility.Collapsed;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "Resolved upstream.")]
        internal void ElementDestroy(FrameworkElement path)
        {
            // The element is removed only when its parent is a Panel.
            if (path.Parent is Panel)
            {
                ShapeCanvas.Children.Remove(path);
            }
        }

        /// <summary>
        /// Call after the last AddShape of a pass. Elements beyond ShapeCount are not used this
        /// pass.
        /// </summary>
        internal virtual void FinalizeShapes()
        {
            Elements.Count = ShapeCount;
        }

        /// <summary>
        /// Takes the element by ShapeCount, not by the shape index i, so elements fill in drawing
        /// order and skipped shapes leave no gaps. The item goes into the element's DataContext.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Resolved upstream.")]
        protected virtual FrameworkElement GetShapeElement(Int32 i, Object item)
        {
            FrameworkElement shape = Elements[ShapeCount];

            DataContext dc = shape.DataContext as DataContext;
            if (dc != null)
                dc.Item = item;

            return shape;
        }

        /// <summary>
        /// With fill true, a part of three or more points becomes a closed, filled polyline, two
        /// points become a single line figure, one point a dot of radius 1, and an empty part adds
        /// nothing. With fill false, every non-empty part becomes an open polyline, and two- and
        /// one-point parts also get the line or dot. For example, with fill true, parts of 4, 2 and
        /// 1 points give a polygon figure, a line figure and a dot.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Resolved upstream.")]
        internal PathGeometry GetShapeGeometry(Int32 i, List<PointCollection> points, bool fill)
        {
            // Null input yields null, which AddShape treats as nothing to draw.
            if (points == null)
                return null;

            PathGeometry result = new PathGeometry();
            foreach (var polygon in points)
            {
                if (polygon.Count > 0)
                {
                    if (!fill || polygon.Count >= 3)
                    {
                        PolyLineSegment lineSegment = new PolyLineSegment { Points = polygon };
                        PathFigure figure = new PathFigure
                        {
                            IsFilled = fill,
                            IsClosed = fill,
                            StartPoint = polygon[0],
                            Segments = { lineSegment },
                        };
                        result.Figures.Add(figure);
                    }
                }

                if (polygon.Count == 2)
                {
                    LineSegment lineSegment = new LineSegment { Point = polygon[1], IsStroked = true };
                    PathFigure figure = new PathFigure
                    {
                        StartPoint = polygon[0],
                        Segments = { lineSegment },
                    };
                    result.Figures.Add(figure);
                }

                if (polygon.Count == 1)
                {
                    var dot = new System.Windows.Media.EllipseGeometry
                    {
                        Center = polygon[0],
                        RadiusX = 1,
                        RadiusY = 1,
                    };
                    result.AddGeometry(dot);
                }
            }

            return result;
        }

        /// <summary>
        /// Starts a pass. Without it, AddShape would keep counting from the previous pass.
        /// </summary>
        internal virtual void InitializeShapes()
        {
            ShapeCount = 0;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        internal void ProvideBounds(
            double[] boundsLeft,
            double[] boundsTop,
            double[] boundsRight,
            double[] boundsBottom)
        {
        }

        /// <summary>
        /// Provides handling for the <see cref="ShapeStyle"/> property.
        /// </summary>
        /// <param name="shapeStyle">The new value.</param>
        internal void ShapeStyleChanged(Style shapeStyle)
        {
            this._shapeStyle = shapeStyle;
        }

        internal void ShapeStyleSelectorChanged(System.Windows.Controls.StyleSelector styleSelector)
        {
            _shapeStyleSelector = styleSelector;
        }

        /// <summary>
        /// Both clipped dimensions must reach the cached resolution. For example, with resolution
        /// 3, a 5 by 2 shape is dropped.
        /// </summary>
        protected internal virtual bool ShouldRenderShape(Rect bounds)
        {
            return
                bounds.Width >= ShapeModel.ShapeFilterResolutionCached &&
                bounds.Height >= ShapeModel.ShapeFilterResolutionCached;
        }

        /// <summary>
        /// Keeps the order of parts and of points. Each FlattenedShape's points are copied into a
        /// new PointCollection.
        /// </summary>
        public static List<PointCollection> ToPointCollections(List<FlattenedShape> points)
        {
            var list = new List<PointCollection>();

            var itemsCount = points.Count;
            for (Int32 i = 0; i < itemsCount; i++)
            {
                var flattenedShape = points[i];
                var pointCollection = new PointCollection();

                var count = flattenedShape.Shape.Count;
                var items = flattenedShape.Shape;
                for (Int32 j = 0; j < count; j++)
                {
                    Point item = items[j];
                    pointCollection.Add(item);
                }

                list.Add(pointCollection);
            }
            return list;
        }

        /// <summary>
        /// A temporary Path given the shape style reports the stroke thickness that style sets, or
        /// the Path default of 1 when it sets none. The viewport is inflated by that thickness to
        /// give the series' clip rectangle.
        /// </summary>
        internal virtual void UpdateClipRect()
        {
            var vp = Viewport;

            var p = new System.Windows.Shapes.Path { Style = _shapeStyle };

            ShapeModel.ClipRect = RectUtil.Inflate(vp, p.StrokeThickness);
        }

        /// <summary>
        /// Keeps the root canvas in step with the series' Visibility after the base update.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Resolved upstream.")]
        public override void VisibilityChanged()
        {
            base.VisibilityChanged();

            if (RootCanvas != null)
                RootCanvas.Visibility = Model.Visibility;
        }

        #endregion Methods & Functions
    }
}
