/*
 * Draws a wellbore tubular with a branch that leaves the main body on its right side at a chosen
 * depth. The branch's dimensions start as NaN and are filled in by CalculateBounds from the main
 * tubular's ID, OD and length. CalculateBounds places the branch's two wall rectangles relative to
 * the item's Location. CalculateDrawing then joins those walls to the main right wall with curved
 * outlines and builds the fill geometries. RenderFillVolume paints those fills, and CreateHotspot
 * uses the same rectangles to place the docking point for a dragged tubular.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System.ComponentModel;
    using System;
    using System.Windows.Media;
    using System.Windows;
    using System.Diagnostics.CodeAnalysis;

    public class SplitTubular : BaseTubularItem
    {
        /// <summary>
        /// NaN means "not set yet"; CalculateBounds replaces each NaN from the main tubular's own
        /// dimensions on the next layout pass.
        /// </summary>
        private double splitID = double.NaN;
        private double splitOD = double.NaN;
        private double splitCenterOffset = double.NaN;
        private double splitDepth = double.NaN;
        /// <summary>
        /// The branch's inner (left) and outer (right) wall rectangles, in drawing units relative
        /// to Location. CalculateBounds sets them, and drawing, filling and hotspots read them.
        /// </summary>
        private Rect splitLeftBounds = new Rect();
        private Rect splitRightBounds = new Rect();
        /// <summary>
        /// Built by AddBackgroundGeometry and painted by RenderFillVolume, so RenderFillVolume
        /// relies on CalculateDrawing having run first; before that these are null.
        /// </summary>
        private Geometry splitFillGeometry;
        private Geometry splitCurveFillGeometry;
        private static string splitTubularName = WellboreResourceManager.GetInstance().GetString("SplitTubularName");

        public SplitTubular()
        {
            Name = SplitTubular.splitTubularName;
            FillBrush = Brushes.White;
            IsKeepAspectRatio = true;
            AspectRatio = 0.6;
        }

        /// <summary>
        /// Makes WPF look up the default style keyed by SplitTubular's own type instead of the base
        /// item's.
        /// </summary>
        static SplitTubular()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitTubular), new FrameworkPropertyMetadata(typeof(SplitTubular)));
        }

        internal double SplitCenterOffset
        {
            get { return splitCenterOffset; }
            set { splitCenterOffset = value; }
        }

        [Category("Dimension")]
        public double SplitDepth
        {
            get { return splitDepth; }
            set
            {
                // NaN never equals anything, so assigning NaN always stores it and raises a
                // change, which lets CalculateBounds re-derive the value.
                if (splitDepth == value) return;

                splitDepth = value;
                OnSplitPropertyChanged("SplitDepth");
            }
        }

        [Category("Dimension")]
        public double SplitID
        {
            get { return splitID; }
            set
            {
                if (splitID == value) return;

                splitID = value;
                OnSplitPropertyChanged("SplitID");
            }
        }

        /// <summary>
        /// Half of SplitID, and NaN until CalculateBounds fills SplitID. The setter goes through
        /// SplitID, so it also invalidates and notifies.
        /// </summary>
        public double SplitInnerRadius
        {
            get { return splitID / 2; }
            set { SplitID = value * 2; }
        }

        [Category("Dimension")]
        public double SplitOD
        {
            get { return splitOD; }
            set
            {
                if (splitOD == value) return;

                splitOD = value;
                OnSplitPropertyChanged("SplitOD");
            }
        }

        public double SplitOuterRadius
        {
            get { return splitOD / 2; }
            set { SplitOD = value * 2; }
        }

        /// <summary>
        /// Places the branch at 90% of the length below the top, e.g. TopDepth 1000 and Length 100
        /// give 1090. The field is written directly, so no invalidation or change notification is
        /// raised here.
        /// </summary>
        protected internal override void DockToItem(BaseWellboreItem parentItem)
        {
            base.DockToItem(parentItem);
            splitDepth = TopDepth + Length * 0.9;
        }

        /// <summary>
        /// The location is the drawing point of the main body's left outer edge (-OuterRadius) at
        /// TopDepth; all bounds below are offsets from this point.
        /// </summary>
        protected override void CalculateLocation()
        {
            Location = new Point(Wellbore.Transform.ToXWellbore(-OuterRadius), Wellbore.Transform.ToYWellbore(TopDepth));
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502")]
        protected override void CalculateBounds()
        {
            // The base call must come first because LeftBounds, RightBounds and the dimensions
            // read below come from it.
            base.CalculateBounds();
            if (double.IsNaN(splitID)) splitID = ID;
            if (double.IsNaN(splitOD)) splitOD = OD;
            // The default puts the branch centre 1.2 outer radii from the main centre.
            if (double.IsNaN(splitCenterOffset)) splitCenterOffset = 1.2 * OuterRadius;
            // Resets the depth when the branch top (depth minus its outer radius) would sit above
            // the tubular. For example, TopDepth 1000, SplitDepth 1003 and radius 5 give a top of
            // 998, so with Length 100 the depth becomes 1090.
            if (double.IsNaN(splitDepth) || (splitDepth - SplitOuterRadius) < TopDepth) splitDepth = TopDepth + Length * 0.9;

            double offset = TubularString != null ? TubularString.Offsets.GetOffsetAtDepth(splitDepth) : 0;
            // Horizontal clearance between the outer surfaces of branch and body. With the
            // defaults (same OD, offset 0, R = 5) this is 6 + 0 - 5 - 5 = -4, a negative value
            // that pulls the branch inward.
            double gap = Math.Abs(splitCenterOffset) + Math.Abs(offset) - SplitOuterRadius - OuterRadius;

            splitLeftBounds = new Rect();
            // The left wall starts at OD + gap from the body's left edge, 10 - 4 = 6 in the
            // example. It is pushed 3 units right of the main right wall whenever that would
            // overlap it.
            splitLeftBounds.X = Wellbore.Transform.ToDeltaXWellbore(OD + gap);
            if (splitLeftBounds.X < RightBounds.Right)
            {
                splitLeftBounds.X = RightBounds.Right + 3;
            }
            // The branch's top is the depth of SplitDepth below the item top, shifted down by gap
            // + outer radius (1 in the example). It is then clamped to the vertical range of the
            // main left wall.
            splitLeftBounds.Y = Wellbore.Transform.ToYWellbore(splitDepth) - Wellbore.Transform.ToYWellbore(TopDepth) + Wellbore.Transform.ToDeltaXWellbore(gap + SplitOuterRadius);
            if (splitLeftBounds.Y > LeftBounds.Bottom)
            {
                splitLeftBounds.Y = LeftBounds.Bottom;
            }
            else if (splitLeftBounds.Y < LeftBounds.Top)
            {
                splitLeftBounds.Y = LeftBounds.Top;
            }
            // The wall thickness is (OD - ID) / 2 of the branch, and is never negative.
            splitLeftBounds.Width = Math.Max(Wellbore.Transform.ToDeltaXWellbore(SplitOuterRadius - SplitInnerRadius), 0.0);
            // The branch runs from its top down to BottomDepth, never goes negative, and is cut
            // off at the bottom of the main left wall.
            splitLeftBounds.Height = Math.Max(Wellbore.Transform.ToYWellbore(BottomDepth) - Wellbore.Transform.ToYWellbore(splitDepth) - Wellbore.Transform.ToDeltaXWellbore(gap + SplitOuterRadius), 0.0);
            if (splitLeftBounds.Bottom > LeftBounds.Bottom) splitLeftBounds.Height = LeftBounds.Bottom - splitLeftBounds.Y;
            // The outer wall is the inner wall moved right by OD/2 + ID/2. With OD 10 and ID 8,
            // walls 1 wide sit 9 apart, leaving a bore of 8.
            splitRightBounds = splitLeftBounds;
            splitRightBounds.X += Wellbore.Transform.ToDeltaXWellbore(SplitOuterRadius + SplitInnerRadius);

            Bounds.Union(splitLeftBounds);
            Bounds.Union(splitRightBounds);
        }

        /// <summary>
        /// The outline is the left wall rectangle plus two curved shapes. The top shape decides
        /// canFit, and the bottom shape and the fills must use the same answer so their curves line
        /// up.
        /// </summary>
        protected override Drawing CalculateDrawing()
        {
            var geoGroup = new GeometryGroup();
            geoGroup.Children.Add(new RectangleGeometry(LeftBounds));

            bool canFit = AddTopRightGeometry(geoGroup);
            AddBottomRightGeometry(geoGroup, canFit);

            AddBackgroundGeometry(canFit);

            return CreateGeometryDrawing(geoGroup);
        }

        /// <summary>
        /// The base fill is drawn first; the branch bore and then the curved joint are painted over
        /// it.
        /// </summary>
        protected override void RenderFillVolume(DrawingContext drawingContext)
        {
            base.RenderFillVolume(drawingContext);

            drawingContext.DrawDrawing(ApplyTubularStringOffsets(new GeometryDrawing(FillBrush, null, splitFillGeometry)));

            if (FillBrush is LinearGradientBrush)
            {
                // Widths are measured from the main right wall's left edge to the branch's outer
                // wall start and to the inner wall end. For example, widths 14 and 6 put the first
                // stop at about 0.43 and give a radius of (6 + 4) / 14, about 0.71.
                double outerWidth = splitRightBounds.Left - RightBounds.Left;
                double innerWidth = splitLeftBounds.Right - RightBounds.Left;

                // Render curve fill geometry with gradient drawing brush
                LinearGradientBrush outer = FillBrush as LinearGradientBrush;
                // Reads the first two stops of the linear brush, so that brush must have at least
                // two or the indexer throws.
                var stops = new GradientStopCollection();
                stops.Add(new GradientStop(outer.GradientStops[0].Color, innerWidth / outerWidth));
                stops.Add(new GradientStop(outer.GradientStops[1].Color, 1));

                RadialGradientBrush radial = new RadialGradientBrush(stops);
                // The centre is the bottom-left corner of the curve's bounding box, so colour
                // bands follow the bend. Reflect mirrors the gradient beyond the radius, and
                // Freeze makes the brush read-only.
                radial.Center = new Point(0, 1);
                radial.GradientOrigin = new Point(0, 1);
                radial.RadiusX = (innerWidth + (outerWidth - innerWidth) / 2) / outerWidth;
                radial.RadiusY = radial.RadiusX;
                radial.SpreadMethod = GradientSpreadMethod.Reflect;
                radial.Freeze();

                drawingContext.DrawDrawing(ApplyTubularStringOffsets(new GeometryDrawing(radial, null, splitCurveFillGeometry)));
            }
            else
            {
                drawingContext.DrawDrawing(ApplyTubularStringOffsets(new GeometryDrawing(FillBrush, null, splitCurveFillGeometry)));
            }
        }

        /// <summary>
        /// Joins the upper part of the main right wall to the branch's outer wall. canFit is true
        /// when a bend with a radius equal to the horizontal distance from the main wall to the
        /// branch's outer edge fits above the branch top. For example, with top 40, distance 15 and
        /// wall top 0, the bend fits; with top 10 it does not, and the bend starts at the main
        /// wall's vertical midpoint instead.
        /// </summary>
        private bool AddTopRightGeometry(GeometryGroup geometryGroup)
        {
            bool canFit = (splitRightBounds.Top - (splitRightBounds.Right - RightBounds.Right)) >= RightBounds.Top;

            var topRightGeometry = new StreamGeometry();
            using (StreamGeometryContext ctx = topRightGeometry.Open())
            {
                double offset = splitRightBounds.Left - RightBounds.Right;
                // The path runs down the main wall's left edge, curves into the branch wall, goes
                // around its bottom, and curves back up the main wall's right edge to close at the
                // top.
                ctx.BeginFigure(RightBounds.TopLeft, true, true);
                if (canFit)
                {
                    ctx.LineTo(new Point(RightBounds.Left, splitRightBounds.Top - offset), true, true);
                }
                else
                {
                    ctx.LineTo(new Point(RightBounds.Left, (RightBounds.Top + RightBounds.Bottom)/2), true, true);
                }
                ctx.ArcTo(new Point(splitRightBounds.TopLeft.X, splitRightBounds.TopLeft.Y*0.85), new Size(offset * 2, offset * 2), 90, false, SweepDirection.Clockwise, true, true);
                ctx.LineTo(splitRightBounds.BottomLeft, true, true);
                ctx.LineTo(splitRightBounds.BottomRight, true, true);
                ctx.LineTo(new Point(splitRightBounds.TopRight.X, splitRightBounds.TopRight.Y * 0.85), true, true);
                double offset2 = splitRightBounds.Right - RightBounds.Right;
                if (canFit)
                {
                    ctx.ArcTo(
                        new Point(RightBounds.Right, splitRightBounds.Top - offset2),
                        new Size(offset2 * 2, offset2 * 2),
                        90,
                        false,
                        SweepDirection.Counterclockwise,
                        true,
                        true);
                }
                else
                {
                    ctx.ArcTo(
                        new Point(RightBounds.Right, (RightBounds.Top + RightBounds.Bottom)/2),
                        new Size(offset2, offset2),
                        90,
                        false,
                        SweepDirection.Counterclockwise,
                        true,
                        true);
                }
                ctx.LineTo(RightBounds.TopRight, true, true);
                ctx.LineTo(RightBounds.TopLeft, true, true);
            }
            geometryGroup.Children.Add(topRightGeometry);
            return canFit;
        }

        /// <summary>
        /// Joins the main right wall below the branch to the branch's inner wall, starting from the
        /// bottom-left corner. Its bend start follows the same canFit choice as the top shape.
        /// </summary>
        private void AddBottomRightGeometry(GeometryGroup geometryGroup, bool canFit)
        {
            var bottomRightGeometry = new StreamGeometry();
            using (StreamGeometryContext ctx = bottomRightGeometry.Open())
            {
                double offset = splitLeftBounds.Right - RightBounds.Right;
                ctx.BeginFigure(RightBounds.BottomLeft, true, true);
                if (canFit)
                {
                    ctx.LineTo(new Point(RightBounds.Left, splitLeftBounds.Top - offset), true, true);
                }
                else
                {
                    ctx.LineTo(new Point(RightBounds.Left, (RightBounds.Top + RightBounds.Bottom)/2), true, true);
                }
                ctx.ArcTo(splitLeftBounds.TopRight, new Size(offset, offset), 90, false, SweepDirection.Clockwise, true, true);
                ctx.LineTo(splitLeftBounds.BottomRight, true, true);
                ctx.LineTo(splitLeftBounds.BottomLeft, true, true);
                ctx.LineTo(splitLeftBounds.TopLeft, true, true);
                double offset2 = splitLeftBounds.Left - RightBounds.Right;
                if (canFit)
                {
                    ctx.ArcTo(
                        new Point(RightBounds.Right, splitLeftBounds.Top - offset2),
                        new Size(offset2, offset2),
                        90,
                        false,
                        SweepDirection.Counterclockwise,
                        true,
                        true);
                }
                else
                {
                    ctx.ArcTo(
                        new Point(RightBounds.Right, (RightBounds.Top + RightBounds.Bottom)/2),
                        new Size(offset2, offset2),
                        90,
                        false,
                        SweepDirection.Counterclockwise,
                        true,
                        true);
                }
                ctx.LineTo(RightBounds.BottomRight, true, true);
                ctx.LineTo(RightBounds.BottomLeft, true, true);
            }
            geometryGroup.Children.Add(bottomRightGeometry);
        }

        /// <summary>
        /// Builds three fills: the bore between the main walls (FillGeometry), the bore between the
        /// two branch walls, and the curved wedge where the main bore turns into the branch.
        /// </summary>
        private void AddBackgroundGeometry(bool canFit)
        {
            var fillGeometry = new StreamGeometry();
            using (StreamGeometryContext ctx = fillGeometry.Open())
            {
                ctx.BeginFigure(LeftBounds.TopRight, true, true);
                ctx.LineTo(LeftBounds.BottomRight, true, true);
                ctx.LineTo(RightBounds.BottomLeft, true, true);
                ctx.LineTo(RightBounds.TopLeft, true, true);
                ctx.LineTo(LeftBounds.TopRight, true, true);
            }
            FillGeometry = fillGeometry;

            var splitFillTempGeometry = new StreamGeometry();
            using (StreamGeometryContext ctx = splitFillTempGeometry.Open())
            {
                ctx.BeginFigure(splitLeftBounds.TopRight, true, true);
                ctx.LineTo(splitLeftBounds.BottomRight, true, true);
                ctx.LineTo(splitRightBounds.BottomLeft, true, true);
                ctx.LineTo(splitRightBounds.TopLeft, true, true);
            }
            splitFillGeometry = splitFillTempGeometry;

            var fillGeometryCurveTmp = new StreamGeometry();
            using (StreamGeometryContext ctx = fillGeometryCurveTmp.Open())
            {
                double offset = splitLeftBounds.Right - RightBounds.Right;

                // This start point must match the bend start used in AddBottomRightGeometry so the
                // wedge meets the wall outline.
                Point topLeftPoint = !canFit
                    ? new Point(RightBounds.Left, (RightBounds.Top + RightBounds.Bottom) / 2)
                    : new Point(RightBounds.Left, splitLeftBounds.Top - offset);

                ctx.BeginFigure(topLeftPoint, true, true);
                ctx.ArcTo(splitLeftBounds.TopRight, new Size(offset, offset), 90, false, SweepDirection.Clockwise, true, true);
                ctx.LineTo(splitRightBounds.TopLeft, true, true);
                ctx.LineTo(new Point(splitRightBounds.TopLeft.X, splitRightBounds.TopLeft.Y * 0.85), true, true);

                double offset2 = splitRightBounds.Left - RightBounds.Left;

                if (canFit)
                {
                    ctx.ArcTo(new Point(RightBounds.Left, splitRightBounds.Top - offset2), new Size(offset2 * 2, offset2 * 2), 90, false, SweepDirection.Counterclockwise, true, true);
                }
                else
                {
                    ctx.ArcTo(new Point(RightBounds.Left, (RightBounds.Top + RightBounds.Bottom) / 2), new Size(offset2, offset2), 90, false, SweepDirection.Counterclockwise, true, true);
                }
                ctx.LineTo(topLeftPoint, true, true);
            }
            splitCurveFillGeometry = fillGeometryCurveTmp;
            
        }
        
        /// <summary>
        /// Clears any previous hotspot first, so a non-tubular drag item leaves no hotspot and
        /// IsHotspotVisible is not changed.
        /// </summary>
        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            const double size = 5d;
            HotspotRects = null;
            var dragTubular = dragItem as Tubular;
            if (dragTubular == null)
                return;

            // A 10 by 10 square centred on a corner: the bottom-right of the branch's outer wall
            // for short dual tubing, otherwise the bottom-right of the main right wall, shifted by
            // Location into wellbore coordinates.
            Rect hotspotRect = new Rect(new Size(2 * size, 2 * size));

            Rect rectX = splitRightBounds;
            if (dragTubular.TubularType == TubularType.ShortDualTubing)
            {
                hotspotRect.X = Location.X + rectX.Right - size;
                hotspotRect.Y = Location.Y + rectX.Bottom - size;
            }
            else
            {
                hotspotRect.X = Location.X + RightBounds.Right - size;
                hotspotRect.Y = Location.Y + RightBounds.Bottom - size;
            }

            HotspotRects = new Rect[1] { hotspotRect };
            IsHotspotVisible = true;
        }

        /// <summary>
        /// A dimension change can alter size as well as appearance, so both measure and visual are
        /// invalidated before listeners are told.
        /// </summary>
        private void OnSplitPropertyChanged(string propertyName)
        {
            this.InvalidateMeasure();
            this.InvalidateVisual();
            OnPropertyChanged(propertyName);
        }
    }
}
