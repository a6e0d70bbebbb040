/*
 * Draws one tubular segment (tubing, casing and similar) of a wellbore schematic in WPF, and holds
 * its weight, label text, equality test and drag-and-drop hotspot rule. CalculateDrawing picks
 * between plain rectangles and smoothed spline outlines. It takes the spline path when the item
 * spans several offset entries of its tubular string. In that case CreateLocalOffsets makes depths
 * relative to the item, GetSplineGeometry traces the outline, and GetSmoothCurvePoints turns the
 * outline into Bezier points. CalculateDrawing also sets FillGeometry, internalFillBrush and
 * IsTubularStringOffsetApplied, which RenderFillVolume reads later, so a drawing pass must run
 * before the fill is rendered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class Tubular : BaseTubularItem
    {
        #region Private Fields
        /// <summary>
        /// Backing field for Weight; Compare tests it with exact equality, so tiny float
        /// differences make two tubulars unequal.
        /// </summary>
        private double weight;
        /// <summary>
        /// Brush that RenderFillVolume uses in spline mode. Every CalculateDrawing resets it to
        /// FillBrush, and it becomes a skewed-strip DrawingBrush only when spline walls with an
        /// inner radius are drawn.
        /// </summary>
        private Brush internalFillBrush;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the weight of this tubing, in mass/length. Example: 20 lb/ft.
        /// </summary>
        [Description("Gets or sets the weight of this tubing, in mass/length.")]
        [Category("Tubular")]
        [DefaultValue(0.0)]
        public double Weight
        {
            get { return this.weight; }
            set
            {
                // Exact comparison, so assigning the current value raises no notification; NaN
                // never equals itself, so assigning NaN again raises the event each time.
                if (this.weight != value)
                {
                    this.weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        public TubularString RelatedToShortDualTubingString
        {
            get;
            set;
        }
        #endregion

        public override string ToString()
        {
            // With no wellbore there are no display units to format with, and auto-sized items
            // also fall back to the base label.
            if (this.Wellbore == null || this.IsAutoSize)
            {
                return base.ToString();
            }
            else
            {
                // The {3} weight line is appended only when Weight > 0, though all four arguments
                // are always passed. Example: Weight 0 gives "OD Name \nTo depth"; Weight 20 adds
                // a third line with the formatted weight.
                return string.Format("{0} {1} \nTo {2}" + (this.Weight > 0 ? "\n{3}" : ""), new object[] { this.Wellbore.DisplayUnits.Diameter.ToString(this.OD), this.Name, this.Wellbore.DisplayUnits.Depth.ToString(this.BottomDepth), this.Wellbore.DisplayUnits.MassOverLength.ToString(this.Weight) });
            }
        }

        static Tubular()
        {
            // Makes WPF look up the theme style keyed by the Tubular type instead of the base
            // class style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Tubular), new FrameworkPropertyMetadata(typeof(Tubular)));
        }

        public override Rect LabelAttachBounds
        {
            get
            {
                // Bounds is local to the item, so adding Location moves it to parent coordinates.
                // Half of each wall width is then trimmed so labels attach between the wall
                // centres. Example: X 0, width 100, Location.X 50, both walls 10 wide gives X 55,
                // width 90.
                Rect rect = this.Bounds;
                rect.X += this.Location.X;
                rect.Y += this.Location.Y;
                rect.X += this.LeftBounds.Width / 2;
                rect.Width -= (this.LeftBounds.Width / 2 + this.RightBounds.Width / 2);
                return rect;
            }
        }

        public override bool Compare(BaseWellboreItem obj)
        {
            // Non-tubular items get only the base comparison; tubulars must also match type and
            // weight exactly.
            Tubular t = obj as Tubular;
            if (t == null)
            {
                return base.Compare(obj);
            }

            return base.Compare(t) && this.TubularType == t.TubularType && this.Weight == t.Weight;
        }

        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            // Hotspot rules: a dragged open hole is accepted only by casing. If either side is
            // casing, both types must match. Any other pair of tubular types is accepted, and
            // non-tubular drag items are never accepted. Example: tubing dragged onto casing is
            // rejected.
            bool allowHotspot = false;
            BaseTubularItem tubular = dragItem as BaseTubularItem;
            if (tubular != null)
            {
                if (tubular is OpenHole)
                {
                    if (this.TubularType == TubularType.Casing)
                        allowHotspot = true;
                }
                else if (tubular.TubularType == TubularType.Casing || this.TubularType == TubularType.Casing)
                {
                    if (tubular.TubularType == this.TubularType)
                        allowHotspot = true;
                }
                else
                    allowHotspot = true;
            }
            if (!allowHotspot)
                return;
            base.CreateHotspot(dragItem);
        }

        protected override void CalculateLocation()
        {
            base.CalculateLocation();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
        }

        protected override void RenderFillVolume(DrawingContext drawingContext)
        {
            // Set by CalculateDrawing once spline geometry has been built; otherwise the base
            // rectangular fill is used.
            if (this.IsTubularStringOffsetApplied)
            {
                // When both applicable, spline drawing replaces the default FillGeometry drawing.
                if (this.FillBrush == Brushes.Transparent || this.FillGeometry == null)
                    return;

                // The guideline set snaps the fill edges to device pixels; every Push needs a
                // matching Pop, which is why the early return happens only when nothing was
                // pushed.
                Rect bounds = this.FillGeometry.Bounds;
                if (this.SnapsToDevicePixels)
                {
                    drawingContext.PushGuidelineSet(new GuidelineSet(new double[]
                    {
                        bounds.Left, bounds.Right
                    }, new double[]
                    {
                        bounds.Top, bounds.Bottom
                    }));
                }

                // Uses internalFillBrush rather than FillBrush, so the skewed-strip approximation
                // of the curved fill shows inside the spline walls.
                drawingContext.DrawDrawing(new GeometryDrawing(this.internalFillBrush, this.FillPen, this.FillGeometry));

                if (!this.SnapsToDevicePixels)
                    return;
                drawingContext.Pop();
            }
            else
            {
                base.RenderFillVolume(drawingContext);
            }
        }

        protected override Drawing CalculateDrawing()
        {
            // Reset first so a brush left over from an earlier spline pass is not reused.
            this.internalFillBrush = this.FillBrush;
            // Length of the connection overlap, limited to the item's height. Example: width 40,
            // InsertOffset 0.25, height 300 gives 10; with height 5 it gives 5.
            double connectionDepth = Math.Min(this.Bounds.Height, this.Bounds.Width * this.InsertOffset);

            Rect insideBounds = this.RightBounds;
            Rect outsideBounds = this.LeftBounds;

            if (this.ConnectionType == Velroren.Ocean.UI.WellboreSchematic.ConnectionType.Shape && this.IsRenderConnectionShape)
            {
                // A shaped connection at this item's top moves the inner wall's top down and
                // shortens it by the same amount, so its bottom stays put.
                insideBounds.Y += connectionDepth;
                insideBounds.Height -= connectionDepth;
            }

            // When the item below has a shaped connection or a shape, both walls reach down by
            // connectionDepth to overlap it.
            if (this.ConnectedBelow is BaseTubularItem)
            {
                if (((BaseTubularItem)this.ConnectedBelow).ConnectionType == Velroren.Ocean.UI.WellboreSchematic.ConnectionType.Shape || this.ConnectedBelow.Shape != null)
                {
                    insideBounds.Height += connectionDepth;
                    outsideBounds.Height += connectionDepth;
                }
            }

            // In quarter view the outer wall takes the left half of the item's width.
            if (this.View == WellboreItemView.QUARTER)
            {
                outsideBounds.Width = this.Bounds.Width / 2;
            }

            // Bounds takes the outer wall's height, so any downward extension is seen by later
            // readers such as LabelAttachBounds and GetFillDrawingBrush.
            Rect fillBounds = this.Bounds;
            fillBounds.Height = outsideBounds.Height;
            this.Bounds = fillBounds;

            double y0WellboreDatum = this.Wellbore.Transform.ToYWellbore(this.TopDepth);
            double y1WellboreDatum = this.Wellbore.Transform.ToYWellbore(this.BottomDepth);

            // Check if inside/outside dims requires breaking
            bool doesItemResideWithinOffsetsRange = false;
            // The spline path is used when the offset indexes found at the item's top and bottom
            // differ by more than one, or when a subclass forces it. Depths are taken relative to
            // the string top, in the same units as OffsetsInVC. Example: indexes 2 and 5 differ by
            // 3, so the spline path is used.
            if (this.TubularString != null && this.TubularString.OffsetsInVC.Count > 0)
            {
                double stringTopDepth = this.Wellbore.Transform.ToYWellbore(this.TubularString.TopDepth);

                int indexAtTop = this.TubularString.OffsetsInVC.FindIndex(y0WellboreDatum - stringTopDepth);
                int indexAtBottom = this.TubularString.OffsetsInVC.FindIndex(y1WellboreDatum - stringTopDepth);
                if ((indexAtBottom - indexAtTop) > 1 || this.ApplyTubularStringOffsetRequired())
                    doesItemResideWithinOffsetsRange = true;
            }

            GeometryGroup geometry = new GeometryGroup();
            if (doesItemResideWithinOffsetsRange)
            {
                // Offsets re-based so depth 0 is this item's top.
                OffsetCollection localOffsets = this.CreateLocalOffsets();

                // A solid tube or full view gets one outline and no separate fill geometry, so
                // spline-mode RenderFillVolume returns without drawing.
                if (this.InnerRadius == 0 || this.View == WellboreItemView.FULL)
                {
                    geometry.Children.Add(GetSplineGeometry(localOffsets, fillBounds));
                    this.FillGeometry = null;
                }
                else
                {
                    geometry.Children.Add(GetSplineGeometry(localOffsets, outsideBounds)); // Left Border
                    geometry.Children.Add(GetSplineGeometry(localOffsets, insideBounds)); // Right Border
                    // FillGeometry must be assigned before GetFillDrawingBrush, which reads
                    // FillGeometry.Bounds for its viewbox.
                    this.FillGeometry = GetSplineGeometry(localOffsets, fillBounds);
                    this.internalFillBrush = this.GetFillDrawingBrush(localOffsets);
                }
                this.IsTubularStringOffsetApplied = true; //Flag set, so that spline rendering can be applied.
            }
            else
            {
                if (this.InnerRadius == 0 || this.View == WellboreItemView.FULL)
                {
                    Geometry outsideGeometry = new RectangleGeometry(fillBounds);
                    outsideGeometry.Transform = this.GeometryTransform;
                    geometry.Children.Add(outsideGeometry);
                    this.FillGeometry = null;
                }
                else
                {
                    Geometry outsideGeometry = new RectangleGeometry(outsideBounds);
                    outsideGeometry.Transform = this.GeometryTransform;
                    geometry.Children.Add(outsideGeometry);

                    Geometry insideGeometry = new RectangleGeometry(insideBounds);
                    insideGeometry.Transform = this.GeometryTransform;
                    geometry.Children.Add(insideGeometry);

                    Geometry fillBoundsGeometry = new RectangleGeometry(fillBounds);
                    fillBoundsGeometry.Transform = this.GeometryTransform;
                    this.FillGeometry = fillBoundsGeometry;
                }
            }

            // Half view draws all children through CreateGeometryDrawing. Full view fills the
            // whole group with the gradient. Any other view, such as quarter, gives the first
            // child (outer wall or full outline) the gradient and draws the second child, if
            // present, through CreateGeometryDrawing.
            if (this.View == WellboreItemView.HALF)
            {
                return this.CreateGeometryDrawing(geometry);
            }
            else if (this.View == WellboreItemView.FULL)
            {
                return new GeometryDrawing(this.CreateGradientBackgroundBrush(), this.BorderPen, geometry);
            }
            else
            {
                DrawingGroup drawingGroup = new DrawingGroup();
                drawingGroup.Children.Add(new GeometryDrawing(this.CreateGradientBackgroundBrush(), this.BorderPen, geometry.Children[0]));
                if (geometry.Children.Count > 1)
                {
                    drawingGroup.Children.Add(this.CreateGeometryDrawing(geometry.Children[1]));
                }
                return drawingGroup;
            }
        }

        /// <summary>
        /// Hook for subclasses; returning false leaves the decision to the index-span test alone.
        /// </summary>
        protected virtual bool ApplyTubularStringOffsetRequired()
        {
            return false;
        }

        private OffsetCollection CreateLocalOffsets()
        {
            OffsetCollection localOffsets = new OffsetCollection();
            // Y values are rounded to two decimals so the window tests and depth shifts below
            // compare stable values.
            double y0StringDatum = Math.Round(this.Wellbore.Transform.ToYWellbore(this.TubularString.TopDepth), 2);
            double y0WellboreDatum = Math.Round(this.Wellbore.Transform.ToYWellbore(this.TopDepth), 2);
            double y1WellboreDatum = Math.Round(this.Wellbore.Transform.ToYWellbore(this.BottomDepth), 2);

            if (this.TubularString != null && this.TubularString.OffsetsInVC.Count > 0)
            {
                foreach (OffsetEntry entry in this.TubularString.OffsetsInVC)
                {
                    double stringDepth = Math.Round(entry.Depth, 2);
                    // Keeps string entries whose depth falls inside the item's span and shifts
                    // them so depth is measured from the item's top. Example: string top 100, item
                    // top 150, bottom 250 gives the window 50..150, and an entry at 80 becomes 30.
                    if (DoubleUtil.GreaterThanOrClose(stringDepth, y0WellboreDatum - y0StringDatum)
                        && DoubleUtil.LessThanOrClose(stringDepth, y1WellboreDatum - y0StringDatum))
                    {
                        localOffsets.Add(new OffsetEntry(stringDepth - (y0WellboreDatum - y0StringDatum), entry.Offset));
                    }
                }
            }

            // If does not include at start, add offset at item's top
            if (localOffsets.Count == 0 || !DoubleUtil.AreClose(localOffsets[0].Depth, 0))
            {
                localOffsets.Insert(0, new OffsetEntry(0, this.TubularString.OffsetsInVC.GetOffsetAtDepth(y0WellboreDatum - y0StringDatum)));
            }

            // If does not include at end, add offset at item's bottom
            if (!DoubleUtil.AreClose(localOffsets[localOffsets.Count - 1].Depth, y1WellboreDatum - y0WellboreDatum))
            {
                localOffsets.Add(new OffsetEntry(y1WellboreDatum - y0WellboreDatum, this.TubularString.OffsetsInVC.GetOffsetAtDepth(y1WellboreDatum - y0StringDatum)));
            }

            return localOffsets;
        }

        /// <summary>
        /// Builds a closed outline. The left edge runs top to bottom as a smoothed curve through
        /// Left+offset at each local depth, then straight lines cross the bottom, and the right
        /// edge runs back up as a curve through Right+offset. Y is item-relative, starting at 0.
        /// </summary>
        private static Geometry GetSplineGeometry(OffsetCollection localOffsets, Rect rect)
        {
            var streamGeometry = new StreamGeometry();
            using (var context = streamGeometry.Open())
            {

                // Top left corner. Use Top:0 and let the rendering transform figure out the actual top.
                Point point = new Point(rect.Left + localOffsets[0].Offset, 0);
                context.BeginFigure(point, true, true);

                // Left edge of the spline
                // First value is offset at top, at depth 0.
                List<Point> sourcePoints = new List<Point>();
                sourcePoints.Add(point);
                // Starts at 1 because entry 0 is already the figure's start point.
                for (int i = 1; i < localOffsets.Count; i++)
                    sourcePoints.Add(new Point(rect.Left + localOffsets[i].Offset, localOffsets[i].Depth));

                // Create smoothened point representation of the source points
                context.PolyBezierTo(GetSmoothCurvePoints(sourcePoints), true, true);

                // Bottom left corner
                point = new Point(rect.Left + localOffsets[localOffsets.Count - 1].Offset, rect.Bottom);
                context.LineTo(point, true, true);
                // Bottom right corner
                point = new Point(rect.Right + localOffsets[localOffsets.Count - 1].Offset, rect.Bottom);
                context.LineTo(point, true, true);

                // Right edge of the spline
                sourcePoints.Clear();
                // The right edge starts at the bottom-right corner, then walks the entries in
                // reverse, so its first segment rises from rect.Bottom to the last entry's depth.
                sourcePoints.Add(point);
                for (int i = localOffsets.Count - 1; i >= 0; i--)
                    sourcePoints.Add(new Point(rect.Right + localOffsets[i].Offset, localOffsets[i].Depth));

                // Create smoothened point representation of the source points
                context.PolyBezierTo(GetSmoothCurvePoints(sourcePoints), true, true);

                // Back to top
                context.LineTo(new Point(rect.Left + localOffsets[0].Offset, 0), true, true);
            }

            return streamGeometry;
        }

        /// <summary>
        /// Convert polygon (series of points) to smooth Bezier polypoints. Tries to retain a good level of accuracy, while keeping a smooth shape returned by
        /// Bezier curves.
        /// </summary>
        /// <param name="points">Source points. Minimum count = 2. Ex: 1-10, 10-9, 9-8, 8-7, 7-10, has SourcePoints with 5 elements.</param>
        /// <returns>To be used with PolyBezierTo, created from the source points. Count will be (sourcePoints.Count -1) * 3.</returns>
        private static List<Point> GetSmoothCurvePoints(List<Point> points)
        {
            // Fraction of the pull from each point toward the nearest segment midpoint that bends
            // the control points; 0 would put them on the points themselves.
            double twist = 0.35;
            List<Point> control = new List<Point>();
            // Each pass emits the two control points of one segment, then the end point of the
            // previous segment (from the second pass on), and the final end point on the last
            // pass. The result is control1, control2, end triples, as PolyBezierTo expects.
            for (int i = 0; i < points.Count - 1; i++)
            {
                double p0x, p0y;

                // If at beginning of collection, set P0 to where P1 currently is.
                if (i == 0)
                {
                    // At the ends the missing neighbour is the point itself, which gives a
                    // zero-length distance handled by the guards below.
                    p0x = points[i].X;
                    p0y = points[i].Y;
                }
                else
                {
                    control.Add(points[i]);
                    p0x = points[i - 1].X;
                    p0y = points[i - 1].Y;
                }

                double p1x = points[i].X;
                double p1y = points[i].Y;

                double p2x = points[i + 1].X;
                double p2y = points[i + 1].Y;

                double p3x, p3y; // If at end of collection, set P3 to where P2 currently is.
                if (i == points.Count - 2)
                {
                    p3x = points[i + 1].X;
                    p3y = points[i + 1].Y;
                }
                else
                {
                    p3x = points[i + 2].X;
                    p3y = points[i + 2].Y;
                }

                // Calculations to get Spline smoothness using Tension control points:
                double dx1, dy1, dx2, dy2, dx3, dy3, dx1Tension, dy1Tension, dx3Tension, dy3Tension, dist1, dist2, dist3, dist1By2, dist2By3, u, v, dx1N, dy1N, dx3N, dy3N;

                dx1 = (p0x + p1x) / 2.0f;
                dy1 = (p0y + p1y) / 2.0f;

                dx2 = (p1x + p2x) / 2.0f;
                dy2 = (p1y + p2y) / 2.0f;

                dx3 = (p2x + p3x) / 2.0f;
                dy3 = (p2y + p3y) / 2.0f;

                // Segment lengths weight the tension points, so longer segments keep their control
                // points further out.
                dist1 = Math.Sqrt((p1x - p0x) * (p1x - p0x) + (p1y - p0y) * (p1y - p0y));
                dist2 = Math.Sqrt((p2x - p1x) * (p2x - p1x) + (p2y - p1y) * (p2y - p1y));
                dist3 = Math.Sqrt((p3x - p2x) * (p3x - p2x) + (p3y - p2y) * (p3y - p2y));
                // A ratio of 1 avoids dividing by zero when neighbouring points coincide, such as
                // the duplicated end points.
                dist1By2 = dist1 + dist2 == 0 ? 1 : dist1 / (dist1 + dist2);
                dist2By3 = dist2 + dist3 == 0 ? 1 : dist2 / (dist2 + dist3);

                dx1Tension = dx1 + (dx2 - dx1) * dist1By2;
                dy1Tension = dy1 + (dy2 - dy1) * dist1By2;

                dx3Tension = dx2 + (dx3 - dx2) * dist2By3;
                dy3Tension = dy2 + (dy3 - dy2) * dist2By3;

                // This simplifies to p1 + twist*(mid12 - tension1). Example: points spaced 10
                // apart on one vertical line (0, 10, 20, 30): tension1 is (0,10), so control1 is
                // (0,11.75); tension3 is (0,20), so control2 is (0,18.25).
                u = dx1Tension + (dx2 - dx1Tension) * twist + (p1x - dx1Tension);
                v = dy1Tension + (dy2 - dy1Tension) * twist + (p1y - dy1Tension);

                dx1N = u;
                dy1N = v;

                var controlPoint1 = new Point(dx1N, dy1N);
                control.Add(controlPoint1);

                u = dx3Tension + (dx2 - dx3Tension) * twist + (p2x - dx3Tension);
                v = dy3Tension + (dy2 - dy3Tension) * twist + (p2y - dy3Tension);
                dx3N = u;
                dy3N = v;

                var controlPoint2 = new Point(dx3N, dy3N);
                control.Add(controlPoint2);

                // Add last point if at end of points
                if (i == points.Count - 2)
                    control.Add(points[i + 1]);
            }

            return control;
        }

        private DrawingBrush GetFillDrawingBrush(OffsetCollection localOffsets)
        {
            var drawingBrush = new DrawingBrush();

            drawingBrush.Drawing = GetApproximatedSplineDrawing(localOffsets, this.Bounds);
            // With absolute units and viewport equal to viewbox, the strips keep the item's own
            // coordinates with no stretching inside the fill geometry.
            drawingBrush.ViewportUnits = BrushMappingMode.Absolute;
            drawingBrush.ViewboxUnits = BrushMappingMode.Absolute;
            drawingBrush.Viewbox = this.FillGeometry.Bounds;
            drawingBrush.Viewport = drawingBrush.Viewbox;

            // The cached bitmap is reused while the rendered scale stays between 0.5 and 2 times
            // the cached size, and is regenerated outside that range.
            RenderOptions.SetCacheInvalidationThresholdMinimum(drawingBrush, 0.5);
            RenderOptions.SetCacheInvalidationThresholdMaximum(drawingBrush, 2.0);
            RenderOptions.SetCachingHint(drawingBrush, CachingHint.Cache);

            // Freezing makes the brush immutable before it is stored and drawn.
            drawingBrush.Freeze();
            return drawingBrush;
        }

        private Drawing GetApproximatedSplineDrawing(OffsetCollection offsetsInVC, Rect rect)
        {
            DrawingGroup drawingGroup = new DrawingGroup();
            // One strip per consecutive pair of entries, starting at the entry found for the
            // rectangle's top.
            for (int i = offsetsInVC.FindIndex(rect.Top); i < offsetsInVC.Count - 1; i++)
            {
                Rect bounds = new Rect()
                {
                    X = offsetsInVC[i].Offset,
                    Y = offsetsInVC[i].Depth,
                    Width = rect.Width
                };
                // Height is clamped at zero so out-of-order depths give an empty strip instead of
                // a negative size.
                bounds.Height = Math.Max(offsetsInVC[i + 1].Depth - bounds.Y, 0);

                Rect actualVariableNameBounds = bounds;
                // Grows the strip by 2 at top and bottom so neighbouring strips overlap and leave
                // no seams after skewing.
                actualVariableNameBounds.Inflate(0, 2);

                DrawingGroup group = new DrawingGroup();
                group.Children.Add(new GeometryDrawing(this.FillBrush, null, new RectangleGeometry(actualVariableNameBounds)));

                // The skew is about the strip's top-left corner, so the top edge stays put and the
                // bottom edge shifts by exactly the change in offset. Example: offset 0 to 6 over
                // height 60 gives atan(0.1), about 5.71°, and a shift of 6.
                double angle = 180 / Math.PI * Math.Atan((offsetsInVC[i + 1].Offset - bounds.X) / bounds.Height);
                group.Transform = new SkewTransform(angle, 0, bounds.X, bounds.Y);
                drawingGroup.Children.Add(group);
            }

            return drawingGroup;
        }
    }
}
