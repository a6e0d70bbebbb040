/*
 * Extends a map shape series with markers. Each dependency property's change callback raises a
 * named property-changed notification, and PropertyUpdatedOverride turns the handled names into
 * view updates and re-renders. RenderWithView pushes the shape style to the view and stores an
 * axis snapshot in AxisInfoCache. If markers should show, it then winnows and renders them.
 * GetMarkerLocations reads that snapshot and the view's recorded marker positions, so it throws
 * until a render has set AxisInfoCache. UpdateIndexedProperties fills the Actual* marker values,
 * either by binding the explicit ones through ShapeView or by falling back to the series viewer's
 * per-index defaults.
 */
using Velroren.Production.Ofm.Common.Utilities;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public class OfmShapeSeries : OfmShapeSeriesBase
    {
        /// <summary>
        /// Registers every dependency property of the type. The name string passed to
        /// RaisePropertyChanged in each callback is what PropertyUpdatedOverride switches on, so
        /// renaming one side without the other silently stops that property from updating the view.
        /// </summary>
        static OfmShapeSeries()
        {
            ShapeStyleSelectorProperty = DependencyProperty.Register(
                "ShapeStyleSelector",
                typeof(StyleSelector),
                typeof(OfmShapeSeries),
                new PropertyMetadata(null, (sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("ShapeStyleSelector", e.OldValue, e.NewValue)));

            ShapeStyleProperty = DependencyProperty.Register(
                "ShapeStyle",
                typeof(Style),
                typeof(OfmShapeSeries),
                new PropertyMetadata(null, (sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("ShapeStyle", e.OldValue, e.NewValue)));

            MarkerTypeProperty = DependencyProperty.Register(
                "MarkerType",
                typeof(MarkerType),
                typeof(OfmShapeSeries),
                new PropertyMetadata(MarkerType.None, (sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("MarkerType", e.OldValue, e.NewValue)));

            MarkerTemplateProperty = DependencyProperty.Register(
                "MarkerTemplate",
                typeof(DataTemplate),
                typeof(OfmShapeSeries),
                new PropertyMetadata(null, (sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("MarkerTemplate", e.OldValue, e.NewValue)));

            ActualMarkerTemplateProperty = DependencyProperty.Register(
                "ActualMarkerTemplate",
                typeof(DataTemplate),
                typeof(OfmShapeSeries),
                new PropertyMetadata(null, (sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("ActualMarkerTemplate", e.OldValue, e.NewValue)));

            // This overload passes no default value, so the default is null. That null is what
            // makes UpdateIndexedProperties fall back to the viewer's per-index brush.
            MarkerBrushProperty = DependencyProperty.Register(
                "MarkerBrush",
                typeof(Brush),
                typeof(OfmShapeSeries),
                new PropertyMetadata((sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("MarkerBrush", e.OldValue, e.NewValue)));

            ActualMarkerBrushProperty = DependencyProperty.Register(
                "ActualMarkerBrush",
                typeof(Brush),
                typeof(OfmShapeSeries),
                new PropertyMetadata((sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("ActualMarkerBrush", e.OldValue, e.NewValue)));

            MarkerOutlineProperty = DependencyProperty.Register(
                "MarkerOutline",
                typeof(Brush),
                typeof(OfmShapeSeries),
                new PropertyMetadata((sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("MarkerOutline", e.OldValue, e.NewValue)));

            ActualMarkerOutlineProperty = DependencyProperty.Register(
                "ActualMarkerOutline",
                typeof(Brush),
                typeof(OfmShapeSeries),
                new PropertyMetadata((sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("ActualMarkerOutline", e.OldValue, e.NewValue)));

            MarkerStyleProperty = DependencyProperty.Register(
                "MarkerStyle",
                typeof(Style),
                typeof(OfmShapeSeries),
                new PropertyMetadata((sender, e) =>
                    ((OfmShapeSeries)sender).RaisePropertyChanged("MarkerStyle", e.OldValue, e.NewValue)));

            // Unlike the other callbacks, this one casts with "as" and a null-conditional call, so
            // a sender of another type is ignored instead of throwing. PropertyUpdatedOverride has
            // no case for this name.
            MarkerCollisionAvoidanceProperty = DependencyProperty.Register(
                "MarkerCollisionAvoidance",
                typeof(CollisionAvoidanceType),
                typeof(OfmShapeSeries),
                new PropertyMetadata(CollisionAvoidanceType.None, (sender, e) =>
                    (sender as OfmShapeSeries)?.RaisePropertyChanged("MarkerCollisionAvoidance", e.OldValue, e.NewValue)));
        }

        public OfmShapeSeries()
        {
            // Makes the framework look up the default theme style under this type rather than the
            // base type.
            DefaultStyleKey = typeof(OfmShapeSeries);
        }

        /// <summary>
        /// The three Actual* properties have internal setters. UpdateIndexedProperties resolves
        /// them, and the marker getter overrides below return them.
        /// </summary>
        public Brush ActualMarkerBrush
        {
            get => (Brush)GetValue(ActualMarkerBrushProperty);
            internal set => SetValue(ActualMarkerBrushProperty, value);
        }

        public Brush ActualMarkerOutline
        {
            get => (Brush)GetValue(ActualMarkerOutlineProperty);
            internal set => SetValue(ActualMarkerOutlineProperty, value);
        }

        public DataTemplate ActualMarkerTemplate
        {
            get => (DataTemplate)GetValue(ActualMarkerTemplateProperty);
            internal set => SetValue(ActualMarkerTemplateProperty, value);
        }

        /// <summary>
        /// Stays null until RenderWithView gets past its validity and window-size checks for the
        /// first time.
        /// </summary>
        internal ShapeAxisInfoCache AxisInfoCache { get; set; }

        public override bool HasMarkers => true;

        public Brush MarkerBrush
        {
            get => (Brush)GetValue(MarkerBrushProperty);
            set => SetValue(MarkerBrushProperty, value);
        }

        public CollisionAvoidanceType MarkerCollisionAvoidance
        {
            get => (CollisionAvoidanceType)GetValue(MarkerCollisionAvoidanceProperty);
            set => SetValue(MarkerCollisionAvoidanceProperty, value);
        }

        public Brush MarkerOutline
        {
            get => (Brush)GetValue(MarkerOutlineProperty);
            set => SetValue(MarkerOutlineProperty, value);
        }

        [SuppressWidgetMember]
        public Style MarkerStyle
        {
            get => (Style)GetValue(MarkerStyleProperty);
            set => SetValue(MarkerStyleProperty, value);
        }

        public DataTemplate MarkerTemplate
        {
            get => (DataTemplate)GetValue(MarkerTemplateProperty);
            set => SetValue(MarkerTemplateProperty, value);
        }

        [WidgetDefaultString("none")]
        public MarkerType MarkerType
        {
            get => (MarkerType)GetValue(MarkerTypeProperty);
            set => SetValue(MarkerTypeProperty, value);
        }

        public Style ShapeStyle
        {
            get => (Style)GetValue(ShapeStyleProperty);
            set => SetValue(ShapeStyleProperty, value);
        }

        public StyleSelector ShapeStyleSelector
        {
            get => (StyleSelector)GetValue(ShapeStyleSelectorProperty);
            set => SetValue(ShapeStyleSelectorProperty, value);
        }

        internal OfmShapeSeriesView ShapeView { get; set; }

        protected override SeriesView CreateView() => new OfmShapeSeriesView(this);

        /// <summary>
        /// Reuses the caller's array when its length equals the pool's active count, and allocates
        /// a new one otherwise. Slot order follows the enumeration order of ActiveKeys, and each
        /// slot holds whatever IndexOf returns for that item.
        /// </summary>
        internal int[] GetActiveIndexes(HashPool<object, Marker> markers, int[] indexes)
        {
            if (indexes == null || indexes.Length != markers.ActiveCount)
                indexes = new int[markers.ActiveCount];

            int ii = 0;
            IFastItemsSource fis = FastItemsSource;
            foreach (object item in markers.ActiveKeys)
            {
                indexes[ii] = fis.IndexOf(item);
                ii++;
            }

            return indexes;
        }

        public override Brush GetActualMarkerBrush() => ActualMarkerBrush;
        public override Brush GetActualMarkerOutlineBrush() => ActualMarkerOutline;
        public override DataTemplate GetActualMarkerTemplate() => ActualMarkerTemplate;

        /// <summary>
        /// Returns one point per item in the cached items source, reusing the passed array when its
        /// length still matches. Items without a recorded marker position, and items whose anchor
        /// falls outside the viewport, get NaN in both coordinates.
        /// </summary>
        internal Point[] GetMarkerLocations(OfmShapeSeriesView view, HashPool<object, Marker> markers,
            Point[] locations, Rect windowRect, Rect viewport)
        {
            if (locations == null || locations.Length != AxisInfoCache.FastItemsSource.Count)
                locations = new Point[AxisInfoCache.FastItemsSource.Count];

            // Two scaler parameter sets are built because each axis carries its own inversion
            // flag. Only their ViewportRect is read below, for the horizontal and vertical bounds.
            ScalerParams sp = new ScalerParams(windowRect, viewport, XAxis.IsInverted) { EffectiveViewportRect = GetEffectiveViewport(view) };
            ScalerParams sp2 = new ScalerParams(windowRect, viewport, YAxis.IsInverted) { EffectiveViewportRect = GetEffectiveViewport(view) };

            double viewportLeft = sp.ViewportRect.Left;
            double viewportRight = sp.ViewportRect.Right;
            double viewportTop = sp2.ViewportRect.Top;
            double viewportBottom = sp2.ViewportRect.Bottom;

            for (int i = 0; i < AxisInfoCache.FastItemsSource.Count; i++)
            {
                FlattenedShape shape;
                view.MarkerPositions.TryGetValue(i, out shape);

                if (shape == null)
                {
                    locations[i].X = double.NaN;
                    locations[i].Y = double.NaN;
                }
                else
                {
                    // Shapes with three or more points are anchored at their polygon centroid, and
                    // anything smaller at the centre of its full bounds. A degenerate zero-area
                    // polygon gets (0,0) from GetCentroid.
                    Point point = (shape.Shape != null && shape.Shape.Count >= 3) ? GetCentroid(shape.Shape) : RectUtil.GetCenter(shape.FullBounds);
                    double x = point.X;
                    double y = point.Y;

                    // The bounds test is inclusive, so a point lying exactly on a viewport edge is
                    // still placed.
                    if (x >= viewportLeft && x <= viewportRight && y >= viewportTop && y <= viewportBottom)
                    {
                        locations[i].X = x;
                        locations[i].Y = y;
                    }
                    else
                    {
                        locations[i].X = double.NaN;
                        locations[i].Y = double.NaN;
                    }
                }
            }

            return locations;
        }

        /// <summary>
        /// Calculates the centroid of a polygon.
        /// </summary>
        public static Point GetCentroid(List<Point> points)
        {
            // An empty list throws at points[Count - 1], and a null list throws on access. Either
            // way the catch turns it into (0,0).
            try
            {
                // Shoelace accumulation: q is the cross term of each edge, its sum is twice the
                // signed area, and the coordinate sums are weighted by q. Numerator and
                // denominator share q's sign, so the result does not depend on winding order.
                double signedArea = 0.0d;
                double centroidX = 0.0d;
                double centroidY = 0.0d;

                //for all vertices 0..count-1
                Point p2 = points[points.Count - 1];
                // Worked example, square (0,0),(2,0),(2,2),(0,2): p2 starts at (0,2). The q values
                // are 0, 0, 4 and 4, giving signedArea 8, centroidX 24 and centroidY 24.
                // Multiplied by 3, the divisor is 24, so the centroid is (1,1).
                foreach (Point p1 in points)
                {
                    //calculate and accumulate the signed area 
                    double q = (p1.Y * p2.X - p1.X * p2.Y);
                    signedArea = signedArea + q;

                    //calculate the coords of the centroid  
                    centroidX += (p1.X + p2.X) * q;
                    centroidY += (p1.Y + p2.Y) * q;

                    p2 = p1;
                }

                // signedArea holds twice the area, so multiplying by 3 gives the 6A divisor of the
                // centroid formula.
                signedArea = signedArea * 3.0d;

                //divide by the six signedArea
                return (!MathUtility.IsEqual(signedArea, 0.0d)) ? new Point(centroidX /= signedArea, centroidY /= signedArea) : new Point();
            }
            catch (System.Exception)
            {
                return new Point();
            }
        }

        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            // Stores the typed view. PropertyUpdatedOverride and UpdateIndexedProperties
            // dereference ShapeView without a null check.
            ShapeView = (OfmShapeSeriesView)view;
        }

        protected override void PropertyUpdatedOverride(object sender, string propertyName,
            object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            // Explicit marker settings first re-resolve the Actual* values, which may bind through
            // the view, and then redraw without animation.
            switch (propertyName)
            {
                case "MarkerType":
                case "MarkerTemplate":
                case "MarkerBrush":
                case "MarkerOutline":
                    UpdateIndexedProperties();
                    RenderSeries(false);
                    break;

                case "ActualMarkerTemplate":
                    // This is false only when the template moves from a real template to null. In
                    // that case the view's marker templates are left as they are. Otherwise they
                    // are refreshed and the series is rendered once inside the block.
                    if (oldValue == MarkerSeries.NullMarkerTemplate
                        || newValue == MarkerSeries.NullMarkerTemplate
                        || oldValue == null
                        || newValue != null)
                    {
                        ShapeView.DoUpdateMarkerTemplates();
                        RenderSeries(false);
                    }

                    // Runs on every ActualMarkerTemplate change, so when the block above ran the
                    // series is rendered twice.
                    RenderSeries(false);
                    NotifyThumbnailAppearanceChanged();
                    break;
                case "ShapeStyle":
                    // Hands the new style to the view before redrawing. RenderWithView also
                    // reapplies it on each render.
                    ShapeView.ShapeStyleChanged(ShapeStyle);
                    RenderSeries(false);
                    NotifyThumbnailAppearanceChanged();
                    break;
                case "ShapeStyleSelector":
                    ShapeView.ShapeStyleSelectorChanged(ShapeStyleSelector);
                    RenderSeries(false);
                    NotifyThumbnailAppearanceChanged();
                    break;
            }
        }

        /// <summary>
        /// Drops pooled markers whose key is absent from the given map. Keys are collected first
        /// because removing from the pool while enumerating ActiveKeys would change the collection
        /// being iterated.
        /// </summary>
        internal void RemoveUnusedMarkers(IDictionary<object, OwnedPoint> list, HashPool<object, Marker> markers)
        {
            List<object> toRemove = new List<object>();
            foreach (object item in markers.ActiveKeys)
            {
                if (!list.ContainsKey(item))
                    toRemove.Add(item);
            }

            foreach (object item in toRemove)
                markers.Remove(item);
        }

        protected override void RenderWithView(SeriesView view)
        {
            OfmShapeSeriesView sv = (OfmShapeSeriesView)view;
            // The style and selector are pushed before the base render, so shapes drawn by the
            // base pass use the current values.
            sv.ShapeStyleChanged(ShapeStyle);
            sv.ShapeStyleSelectorChanged(ShapeStyleSelector);

            base.RenderWithView(view);

            // Returns when the base reports the view invalid, before any axis or marker work.
            if (ClearAndAbortIfInvalid(view))
                return;

            Rect windowRect, viewport;
            view.GetViewInfo(out windowRect, out viewport);

            // A window narrower or shorter than one unit skips the render and leaves AxisInfoCache
            // as it was.
            if (windowRect.Width < 1 || windowRect.Height < 1)
                return;

            // Snapshots the axes, their inversion flags, the items source and the shape column.
            // GetMarkerLocations later reads its items source for the item count.
            ShapeAxisInfoCache axisInfo = new ShapeAxisInfoCache
            {
                XAxis = XAxis,
                YAxis = YAxis,
                XAxisIsInverted = XAxis.IsInverted,
                YAxisIsInverted = YAxis.IsInverted,
                FastItemsSource = FastItemsSource,
                ShapeColumn = ShapeColumn
            };

            AxisInfoCache = axisInfo;

            if (ShouldDisplayMarkers())
            {
                Dictionary<object, OwnedPoint> list = new Dictionary<object, OwnedPoint>();
                // A fresh map is filled by WinnowMarkers for the current viewport, window and
                // resolution, then rendered without erasing first.
                sv.MarkerManager.WinnowMarkers(list, 400, viewport, windowRect, this.Resolution);
                sv.MarkerManager.Render(list, erase: false);
            }
        }

        /// <summary>
        /// Both checks must pass. The NullMarkerTemplate set by UpdateIndexedProperties is
        /// non-null, so it passes the first check, and the MarkerType/MarkerTemplate check then
        /// decides.
        /// </summary>
        private bool ShouldDisplayMarkers()
        {
            if (ActualMarkerTemplate == null)
                return false;

            if (MarkerType == MarkerType.None && MarkerTemplate == null)
                return false;

            return true;
        }

        /// <summary>
        /// Marker positions are recorded only under the same condition that displays markers.
        /// </summary>
        protected override bool ShouldRecordMarkerPositions() => ShouldDisplayMarkers();

        protected override void UpdateIndexedProperties()
        {
            base.UpdateIndexedProperties();

            // An explicit template is bound into ActualMarkerTemplate through the view. Otherwise
            // the resolved marker type is mapped to a template property name, and a null name
            // yields NullMarkerTemplate. That value change then reaches the ActualMarkerTemplate
            // case in PropertyUpdatedOverride.
            if (MarkerTemplate != null)
            {
                ShapeView.BindMarkerTemplateToActual();
            }
            else
            {
                string key = MarkerSeries.GetMarkerTemplatePropertyName(MarkerSeries.ResolveMarkerType(this, MarkerType));
                if (key == null)
                    ActualMarkerTemplate = MarkerSeries.NullMarkerTemplate;
                else
                    ShapeView.BindActualToMarkerTemplate(key);
            }

            if (MarkerBrush != null)
            {
                ShapeView.BindMarkerBrushToActual();
            }
            else
            {
                // Without an explicit brush, the viewer supplies a brush by this series' Index.
                // With no SeriesViewer attached, the actual brush becomes null.
                ActualMarkerBrush = SeriesViewer?.GetMarkerBrushByIndex(Index);
            }

            if (MarkerOutline != null)
            {
                ShapeView.BindMarkerOutlineToActual();
            }
            else
            {
                // The outline follows the same rule: the viewer's per-index outline when no
                // explicit outline is set, and null with no viewer.
                ActualMarkerOutline = SeriesViewer?.GetMarkerOutlineByIndex(Index);
            }
        }

        /// <summary>
        /// All of these are assigned once in the static constructor, which runs before any instance
        /// or property access.
        /// </summary>
        public static readonly DependencyProperty ActualMarkerBrushProperty;
        public static readonly DependencyProperty ActualMarkerOutlineProperty;
        public static readonly DependencyProperty ActualMarkerTemplateProperty;
        public static readonly DependencyProperty MarkerBrushProperty;
        public static readonly DependencyProperty MarkerCollisionAvoidanceProperty;
        public static readonly DependencyProperty MarkerOutlineProperty;
        public static readonly DependencyProperty MarkerStyleProperty;
        public static readonly DependencyProperty MarkerTemplateProperty;
        public static readonly DependencyProperty MarkerTypeProperty;
        public static readonly DependencyProperty ShapeStyleProperty;
        public static readonly DependencyProperty ShapeStyleSelectorProperty;
    }
}
