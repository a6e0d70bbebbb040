/*
 * Models and draws a crossover: a short tubing piece in a wellbore schematic whose top and bottom
 * can have different outer and inner diameters. Each diameter uses an explicitly set non-zero
 * value first. Failing that, it is taken from the item connected above or below. Failing that, it
 * is derived from the opposite end through TopToBottomRatio. CalculateBounds lays out the left and
 * right wall rectangles from OuterRadius and InnerRadius. CalculateDrawing then evens out the
 * diameters, widens one rectangle per end, and hands them to one of three geometry builders, each
 * of which also stores the bore outline in FillGeometry.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class Crossover : Tubular
    {
        /// <summary>
        /// Static, so it is resolved once by the static constructor and shared by every instance as
        /// the default Name.
        /// </summary>
        private static string crossoverName;

        /// <summary>
        /// Runs once per type. The DefaultStyleKey override makes WPF look up a style keyed to
        /// Crossover rather than one inherited from the base class.
        /// </summary>
        static Crossover()
        {
            crossoverName = WellboreResourceManager.GetInstance().GetString("CrossoverName");
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Crossover), new FrameworkPropertyMetadata(typeof(Crossover)));
        }

        /// <summary>
        /// The top thread size is the top outer diameter. A neighbouring item that reads this
        /// property therefore gets ODTop, and that value may itself come from the item above.
        /// </summary>
        public override double TopThreadSize
        {
            get
            {
                return this.ODTop;
            }
        }

        /// <summary>
        /// The bottom thread size is the bottom outer diameter. The item below reads it, and
        /// ODBottom may in turn read that item's TopThreadSize.
        /// </summary>
        public override double BottomThreadSize
        {
            get
            {
                return this.ODBottom;
            }
        }

        /// <summary>
        /// Zero means "not set", so the getter derives a value; any non-zero value overrides all
        /// neighbour lookups.
        /// </summary>
        private double odTop;
        /// <summary>
        /// Gets or sets the outer diameter of the top of the crossover in the wellbore.
        /// </summary>
        public double ODTop
        {
            get
            {
                // Neighbours that are not BaseTubularItem count as null here, so they fall into
                // the derived-from-ratio branch.
                var aboveTube = this.ConnectedAbove as BaseTubularItem;
                var belowTube = this.ConnectedBelow as BaseTubularItem;
                if (this.odTop != 0) return this.odTop;

                // A missing neighbour above, another crossover, or a Root gives no usable thread
                // size. The top is then taken from this item's OD, or scaled up from the bottom
                // end.
                if (aboveTube == null || ((aboveTube as Crossover) != null) || ((aboveTube as Root) != null))
                {
                    if (belowTube == null || ((belowTube as Crossover) != null)) return this.OD;
                    // BottomThreadSize is ODBottom, so with ratio 2 and a plain tubular below
                    // whose TopThreadSize is 5 (odBottom unset), this yields 5 * 2 = 10.
                    return this.BottomThreadSize * this.TopToBottomRatio;
                }
                // Otherwise the top matches the bottom thread of the tubular above, so the
                // crossover lines up with it.
                return aboveTube.BottomThreadSize;
            }
            set
            {
                this.odTop = value;
                // The diameters feed OuterRadius and the drawing, so any change must trigger a new
                // layout pass.
                this.InvalidateMeasure();
            }
        }
        /// <summary>
        /// Follows the ShouldSerialize naming pattern used by WPF/XAML serialization, so only an
        /// explicit, non-zero override is written out. Derived values are recomputed on load.
        /// </summary>
        public Boolean ShouldSerializeODTop()
        {
            return this.odTop != 0;
        }

		/// <summary>
		/// Gets or sets the inner diameter of the top of the crossover in the wellbore.
		/// </summary>
        private double idTop;
		public double IDTop
		{
			get
			{
                // Unlike ODTop, the neighbour above only needs to be a BaseWellboreItem, because
                // only its ID is read.
                var aboveTube = this.ConnectedAbove as BaseWellboreItem;
                var belowTube = this.ConnectedBelow as BaseTubularItem;

                if (this.idTop != 0) return this.idTop;

                if (aboveTube == null || ((aboveTube as Crossover) != null) || ((aboveTube as Root) != null))
                {
                    // With no plain tubular below either, this item's own ID is used. Otherwise
                    // the ID of the item below is scaled by the ratio, e.g. below ID 4 with ratio
                    // 1.5 gives 6.
                    if ((belowTube == null) || ((belowTube as Crossover) != null)) return this.ID;
                    return belowTube.ID * this.TopToBottomRatio;
                }
                // Connected to a usable item above, the top bore matches that item's ID.
                return aboveTube.ID;
            }
			set
			{
				idTop = value;
				InvalidateMeasure();
			}
        }
        /// <summary>
        /// True only when idTop holds a non-zero explicit override.
        /// </summary>
        public Boolean ShouldSerializeIDTop()
        {
            return this.idTop != 0;
        }

		/// <summary>
		/// Gets or sets the outer diameter of the crossover bottom in the wellbore.
		/// </summary>
		private double odBottom;
		public double ODBottom
		{
			get
			{
                var belowTube = this.ConnectedBelow as BaseTubularItem;

                if (odBottom != 0) return odBottom;

                // With nothing tubular below, the bottom is the top OD divided by the ratio, e.g.
                // ODTop 10 and ratio 2 give 5. This division is why the ratio may never be zero.
                if (belowTube == null) return this.TopThreadSize / this.TopToBottomRatio;
                // Connected below, the bottom OD matches the top thread of the item below.
                return belowTube.TopThreadSize;
            }
			set
			{
				odBottom = value;
                InvalidateMeasure();
			}
        }
        /// <summary>
        /// True only when odBottom holds a non-zero explicit override.
        /// </summary>
        public Boolean ShouldSerializeODBottom()
        {
            return this.odBottom != 0;
        }

		/// <summary>
		/// Gets or sets the inner diameter of the crossover bottom in the wellbore.
		/// </summary>
		private double idBottom;
		public double IDBottom
		{
			get
			{
                var belowTube = this.ConnectedBelow as BaseWellboreItem;
                if (this.idBottom != 0) return this.idBottom;

                // Without an item below, the bottom ID is the top ID scaled down by the ratio.
                if (belowTube == null) return this.IDTop / this.TopToBottomRatio;
                // Capped by ODBottom so the bore never exceeds the outside. With ODBottom 5 and a
                // neighbour ID of 6, the result is 5.
                return Math.Min(this.ODBottom, belowTube.ID);
            }
			set
			{
				idBottom = value;
				InvalidateMeasure();
			}
        }
        /// <summary>
        /// True only when idBottom holds a non-zero explicit override.
        /// </summary>
        public Boolean ShouldSerializeIDBottom()
        {
            return this.idBottom != 0;
        }

        /// <summary>
        /// The default of 1 makes derived top and bottom sizes equal when no ratio is set.
        /// </summary>
        private double topToBottomRatio = 1;
        public double TopToBottomRatio
        {
            get
            {
                return this.topToBottomRatio;
            }
            set
            {
                // Zero is rejected because ODBottom and IDBottom divide by this value.
                if (value == 0) throw new ArgumentException("Must not be zero", "value");
                this.topToBottomRatio = value;
                this.InvalidateMeasure();
            }
        }

        public override double OuterRadius
        {
            get
            {
                // Uses the wider end, scaled by ConnectionOffset. ODs 10 and 8 with an offset of
                // 1.1 give 10 / 2 * 1.1 = 5.5.
                return Math.Max(this.ODBottom, this.ODTop) / 2 * this.ConnectionOffset;
            }
        }
        public override double InnerRadius
        {
            get
            {
                // Uses the narrower bore, so the inner radius never exceeds either end's bore. IDs
                // 7 and 9 give 3.5.
                return Math.Min(this.IDBottom, this.IDTop) / 2;
            }
        }

        /// <summary>
        /// New crossovers are tubing, carry the shared localized name, and have a length of 1.
        /// </summary>
        public Crossover()
        {
            this.TubularType = TubularType.Tubing;
            this.Name = crossoverName;
            this.Length = 1;
        }

        protected override void RenderConnectionShape(DrawingContext drawingContext)
        {
            // intential no action
        }

        /// <summary>
        /// Replaces the base bounds with two wall rectangles, one on each side of the bore, unless
        /// the item has no neighbour at all.
        /// </summary>
        protected override void CalculateBounds()
        {
            base.CalculateBounds();
            var connectedAbove = this.ConnectedAbove as BaseWellboreItem;
            var connectedBelow = this.ConnectedBelow as BaseWellboreItem;
            // With no neighbour above or below, the base bounds are kept unchanged.
            if (connectedAbove == null && connectedBelow == null)
                return;
            double outRadius = this.OuterRadius;
            double inRadius = this.InnerRadius;
            var leftBounds = new Rect();
            //Set width
            leftBounds.Width = Math.Max(this.Wellbore.Transform.ToDeltaXWellbore(outRadius - inRadius), 0);
            leftBounds.Height = Bounds.Height;
            // Rect is a struct, so this copy can be moved without changing leftBounds.
            var rightBounds = leftBounds;
            // The right wall starts where the outer radius plus the inner radius lands. With out 5
            // and in 3, it starts at the x for 8, and the left wall spans the width for 2 from x
            // 0.
            rightBounds.X = this.Wellbore.Transform.ToDeltaXWellbore(outRadius + inRadius);
            this.LeftBounds = leftBounds;
            this.RightBounds = rightBounds;
            // The union covers both walls and the bore between them.
            this.Bounds = Rect.Union(this.RightBounds, this.LeftBounds);
            // A zero inner radius means a solid item, so both wall rectangles become the full
            // bounds.
            if (inRadius != 0) return;
            this.LeftBounds = this.Bounds;
            this.RightBounds = this.Bounds;
        }

        /// <summary>
        /// Gives labels a two-unit-high strip across the middle of the item, sized to the average
        /// of the two outer diameters rather than the full bounds width.
        /// </summary>
        public override Rect LabelAttachBounds
        {
            get
            {
                double avgRadius = (this.ODTop + this.ODBottom) / 4; // true avg / 2, scaled so center is 50%
                double attachLeft = Location.X + TranslateRadius(-avgRadius);
                // Both edges are mapped symmetrically around the centre of Bounds by
                // TranslateRadius.
                double attachRight = Location.X + TranslateRadius(avgRadius);
                // shortened from the standard width
                return new Rect(attachLeft, Location.Y + (Bounds.Top + Bounds.Bottom) / 2, attachRight - attachLeft, 2);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Maps a signed radius to an x offset inside Bounds, where 0 is the centre and OuterRadius
        /// is the right edge. With width 100 and OuterRadius 5, r = 2.5 gives 100 * (0.5 + 0.25) =
        /// 75.
        /// </summary>
        private double TranslateRadius(double r)
        {
            return Bounds.Width * (0.5 + r / (this.OuterRadius * 2));
        }

        /// <summary>
        /// Builds the drawing from the four diameters, held in the locals named radius. It first
        /// repairs inconsistent inner diameters, then builds one centred rectangle per diameter and
        /// picks a builder.
        /// </summary>
        protected override Drawing CalculateDrawing()
        {
            double topODRadius = this.ODTop;
            double topIDRadius = this.IDTop;
            double bottomODRadius = this.ODBottom;
            double bottomIDRadius = this.IDBottom;

            // A missing bottom ID, or one not smaller than the OD, is replaced by seven eighths of
            // the OD: OD 8 gives ID 7.
            if (bottomODRadius <= bottomIDRadius || bottomIDRadius == 0)
            {
                bottomIDRadius = bottomODRadius * 7 / 8;
            }

            // The same repair for the top end, so both bores end up strictly inside their walls.
            if (topODRadius <= topIDRadius || topIDRadius == 0)
            {
                topIDRadius = topODRadius * 7 / 8;
            }

            // When the bottom is wider outside but narrower inside, the bottom wall is made as
            // thick as the top wall. Top 8/7 (wall 1) with bottom 10/6 makes the bottom ID 10 - 1
            // = 9.
            if (bottomIDRadius < topIDRadius && bottomODRadius > topODRadius)
            {
                bottomIDRadius = bottomODRadius - (topODRadius - topIDRadius);
            }
            else if (topIDRadius < bottomIDRadius && topODRadius > bottomODRadius)
            {
                topIDRadius = topODRadius - (bottomODRadius - bottomIDRadius);
            }

            // Each copy keeps the Bounds height and centre. Inflate changes only the width,
            // growing or shrinking both sides by half the difference so the width equals the
            // scaled diameter.
            var leftBounds = this.Bounds;
            var leftInnerBounds = this.Bounds;
            var rightBounds = this.Bounds;
            var rightInnerBounds = this.Bounds;
            leftBounds.Inflate((this.Wellbore.Transform.ToDeltaXWellbore(topODRadius) - this.Bounds.Width) / 2, 0);
            rightBounds.Inflate((this.Wellbore.Transform.ToDeltaXWellbore(bottomODRadius) - this.Bounds.Width) / 2, 0);
            leftInnerBounds.Inflate((this.Wellbore.Transform.ToDeltaXWellbore(topIDRadius) - this.Bounds.Width) / 2, 0);
            rightInnerBounds.Inflate((this.Wellbore.Transform.ToDeltaXWellbore(bottomIDRadius) - this.Bounds.Width) / 2, 0);

            // The bounds height grows by the insert depth, derived from the bottom width and
            // InsertOffset, so the insert drawn below the bottom fits. The rectangles above were
            // copied before this change and keep the old height.
            var updateBound = this.Bounds;
            var topInsertWidth = rightBounds.Width * this.InsertOffset;
            if (topInsertWidth > 0)
            {
                updateBound.Height = updateBound.Height + topInsertWidth;
            }
            Bounds = updateBound;

            // Any connection type other than Shape gets the plain tapered outline.
            if (this.ConnectionType != ConnectionType.Shape)
            {
                return CreateXO(leftBounds, leftInnerBounds, rightBounds, rightInnerBounds);
            }

            // A narrower top means the crossover widens downward and is drawn with the wide box at
            // the bottom. Equal widths fall to CreateXOSmaller.
            if (leftBounds.Width < rightBounds.Width)
            {
                return CreateXOLarger(leftBounds, leftInnerBounds, rightBounds, rightInnerBounds);
            }
            else
            {
                return CreateXOSmaller(leftBounds, leftInnerBounds, rightBounds, rightInnerBounds);

            }
        }

        /// <summary>
        /// Draws a plain taper from the top rectangle's edges to the bottom rectangle's edges over
        /// the height of the top rectangle. Unlike the shape builders, these geometries get no
        /// GeometryTransform.
        /// </summary>
        private Drawing CreateXO(Rect topBounds, Rect topInnerBounds, Rect bottomBounds, Rect bottomInnerBounds)
        {
            double centrePoint = (Bounds.Left + Bounds.Right) / 2;
            double topY = topBounds.Top;
            double bottomY = topBounds.Bottom;

            StreamGeometry geomForFill = null;
            DrawingGroup drawingGroup = new DrawingGroup();

            // The pen is cloned so setting the bevel join does not change the shared BorderPen.
            Pen borderPen = this.BorderPen.Clone();
            borderPen.LineJoin = PenLineJoin.Bevel;

            // Views other than FULL draw the walls separately and leave the bore open for
            // FillGeometry.
            if (View != WellboreItemView.FULL)
            {

                StreamGeometry geomOut = new StreamGeometry();
                using (StreamGeometryContext context = geomOut.Open())
                {
                    context.BeginFigure(new Point(topBounds.Left, topY), true /* is filled */, true /* is closed */);
                    // In the QUARTER view the left piece runs to the centre line and is filled
                    // with the gradient. In other views it is only the left wall, from the outer
                    // edge to the bore.
                    if (View == WellboreItemView.QUARTER)
                    {
                        context.LineTo(new Point(centrePoint, topY), true, true);
                        context.LineTo(new Point(centrePoint, bottomY), true, true);
                    }
                    else
                    {
                        context.LineTo(new Point(topInnerBounds.Left, topY), true, true);
                        context.LineTo(new Point(bottomInnerBounds.Left, bottomY), true, true);
                    }
                    context.LineTo(new Point(bottomBounds.Left, bottomY), true, true);
                }

                GeometryDrawing gdOutLeft = CreateGeometryDrawing(geomOut);
                gdOutLeft.Pen = borderPen;
                if (View == WellboreItemView.QUARTER)
                {
                    gdOutLeft.Brush = CreateGradientBackgroundBrush();
                }

                drawingGroup.Children.Add(gdOutLeft);

                // The right wall always runs from the outer edge to the bore and gets no brush.
                StreamGeometry geomOut2 = new StreamGeometry();
                using (StreamGeometryContext context = geomOut2.Open())
                {
                    context.BeginFigure(new Point(topBounds.Right, topY), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(topInnerBounds.Right, topY), true, true);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomY), true, true);
                    context.LineTo(new Point(bottomBounds.Right, bottomY), true, true);
                }

                GeometryDrawing gdOutRight = CreateGeometryDrawing(geomOut2);
                gdOutRight.Pen = borderPen;

                drawingGroup.Children.Add(gdOutRight);

                // The bore outline between the inner edges becomes FillGeometry.
                geomForFill = new StreamGeometry();
                using (StreamGeometryContext context = geomForFill.Open())
                {
                    context.BeginFigure(new Point(topInnerBounds.Left, topY), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(topInnerBounds.Right, topY), true, true);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomY), true, true);
                    context.LineTo(new Point(bottomInnerBounds.Left, bottomY), true, true);
                }
            }
            else
            {
                // The FULL view draws the whole taper as one solid trapezoid, so FillGeometry
                // stays null.
                StreamGeometry geomOut = new StreamGeometry();
                using (StreamGeometryContext context = geomOut.Open())
                {
                    context.BeginFigure(new Point(topBounds.Left, topY), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(topBounds.Right, topY), true, true);
                    context.LineTo(new Point(bottomBounds.Right, bottomY), true, true);
                    context.LineTo(new Point(bottomBounds.Left, bottomY), true, true);
                }

                GeometryDrawing gdOutAll = CreateGeometryDrawing(geomOut);
                gdOutAll.Brush = CreateGradientBackgroundBrush();
                gdOutAll.Pen = borderPen;

                drawingGroup.Children.Add(gdOutAll);
            }

            this.FillGeometry = geomForFill;
            return drawingGroup;
        }

        /// <summary>
        /// Draws the shaped connection when the top is at least as wide as the bottom. A widened
        /// box fills the upper half, and the body tapers from there down to the bottom OD, with an
        /// insert below it.
        /// </summary>
        private Drawing CreateXOSmaller(Rect topBounds, Rect topInnerBounds, Rect bottomBounds, Rect bottomInnerBounds)
        {
            Rect modifiedTopBounds = topBounds;
            // The infinity checks skip resizing when layout has produced no finite size. Otherwise
            // the box widens around its centre by the ConnectionOffset factor.
            if (!double.IsInfinity(modifiedTopBounds.Width))
                modifiedTopBounds.Inflate((modifiedTopBounds.Width * this.ConnectionOffset - modifiedTopBounds.Width) / 2, 0);
            // keep height the same but make it larger than the length, for weight sake
            if (!double.IsInfinity(topBounds.Height))
                modifiedTopBounds.Height = topBounds.Height / 2;
            // Used as the size of the corner chamfers and small steps in every path below, so they
            // scale with the box width.
            double segmentSizeWithoutModWidth = modifiedTopBounds.Width / 65; // 1.54% of width

            DrawingGroup drawingGroup = new DrawingGroup();
            StreamGeometry geomForFill = null;

            // Insert depths at each end are that end's outer width times InsertOffset.
            double insertThickness = bottomBounds.Width * this.InsertOffset;
            double insertTopThickness = topBounds.Width * this.InsertOffset;

            Pen borderPen = this.BorderPen.Clone();
            borderPen.LineJoin = PenLineJoin.Bevel;

            if (View != WellboreItemView.FULL)
            {
                //Draw the outside left edge and outer edge of the upper and lower squares, then draw the inner edges going down
                StreamGeometry geomOut = new StreamGeometry();
                // Traces the right wall clockwise: across the box top with a chamfer, down the box
                // side, in to the bottom OD, down the insert, across to the bore, then up the bore
                // to the top.
                using (StreamGeometryContext context = geomOut.Open())
                {
                    context.BeginFigure(new Point(topBounds.Right, modifiedTopBounds.Top), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedTopBounds.Right - segmentSizeWithoutModWidth, modifiedTopBounds.Top), true, false);
                    context.LineTo(new Point(modifiedTopBounds.Right, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                    context.LineTo(new Point(modifiedTopBounds.Right, modifiedTopBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomBounds.Right + segmentSizeWithoutModWidth, bottomBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomBounds.Right, bottomBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomBounds.Right, bottomBounds.Bottom + insertThickness), true, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomBounds.Bottom + insertThickness), true, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomBounds.Bottom - segmentSizeWithoutModWidth * 2), true, false);
                    context.LineTo(new Point(topInnerBounds.Right, modifiedTopBounds.Bottom), true, false);
                    // Math.Min keeps the insert depth inside the box. With box top 0, bottom 50
                    // and an insert depth of 60, the point stops at 50.
                    context.LineTo(new Point(topInnerBounds.Right, Math.Min(modifiedTopBounds.Bottom, modifiedTopBounds.Top + insertTopThickness + segmentSizeWithoutModWidth)), true, false);
                    context.LineTo(new Point(topInnerBounds.Right + segmentSizeWithoutModWidth, Math.Min(modifiedTopBounds.Bottom, modifiedTopBounds.Top + insertTopThickness)), true, false);
                    context.LineTo(new Point(topBounds.Right, Math.Min(modifiedTopBounds.Bottom, modifiedTopBounds.Top + insertTopThickness)), true, false);
                }

                geomOut.Transform = this.GeometryTransform;

                GeometryDrawing gdOutRight = CreateGeometryDrawing(geomOut);
                gdOutRight.Pen = borderPen;

                drawingGroup.Children.Add(gdOutRight);

                StreamGeometry geomOut2 = new StreamGeometry();
                // The LEFT view mirrors the right-wall path. Other views draw solid shapes from
                // the box's left edge to the centre line.
                if (View == WellboreItemView.LEFT)
                {

                    using (StreamGeometryContext context = geomOut2.Open())
                    {
                        context.BeginFigure(new Point(topBounds.Left, modifiedTopBounds.Top), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(modifiedTopBounds.Left + segmentSizeWithoutModWidth, modifiedTopBounds.Top), true, false);
                        context.LineTo(new Point(modifiedTopBounds.Left, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                        context.LineTo(new Point(modifiedTopBounds.Left, modifiedTopBounds.Bottom), true, false);
                        context.LineTo(new Point(bottomBounds.Left - segmentSizeWithoutModWidth, bottomBounds.Bottom), true, false);
                        context.LineTo(new Point(bottomBounds.Left, bottomBounds.Bottom), true, false);
                        context.LineTo(new Point(bottomBounds.Left, bottomBounds.Bottom + insertThickness), true, false);
                        context.LineTo(new Point(bottomInnerBounds.Left, bottomBounds.Bottom + insertThickness), true, false);
                        context.LineTo(new Point(bottomInnerBounds.Left, bottomBounds.Bottom - segmentSizeWithoutModWidth * 2), true, false);
                        context.LineTo(new Point(topInnerBounds.Left, modifiedTopBounds.Bottom), true, false);
                        context.LineTo(new Point(topInnerBounds.Left, Math.Min(modifiedTopBounds.Bottom, modifiedTopBounds.Top + insertTopThickness + segmentSizeWithoutModWidth)), true, false);
                        context.LineTo(new Point(topInnerBounds.Left - segmentSizeWithoutModWidth, Math.Min(modifiedTopBounds.Bottom, modifiedTopBounds.Top + insertTopThickness)), true, false);
                        context.LineTo(new Point(topBounds.Left, Math.Min(modifiedTopBounds.Bottom, modifiedTopBounds.Top + insertTopThickness)), true, false);
                    }
                }
                else
                {
                    using (StreamGeometryContext context = geomOut2.Open())
                    {
                        double CenterPoint = (Bounds.Left + Bounds.Right) / 2;
                        context.BeginFigure(new Point(modifiedTopBounds.Left + segmentSizeWithoutModWidth, modifiedTopBounds.Top), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(CenterPoint, modifiedTopBounds.Top), true, false);
                        context.LineTo(new Point(CenterPoint, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                        context.LineTo(new Point(modifiedTopBounds.Left, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                        // The half shape is three stacked closed figures: the chamfer strip, the
                        // box body, and the taper down to the bottom.
                        context.BeginFigure(new Point(modifiedTopBounds.Left, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(CenterPoint, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                        context.LineTo(new Point(CenterPoint, modifiedTopBounds.Bottom), true, false);
                        context.LineTo(new Point(modifiedTopBounds.Left, modifiedTopBounds.Bottom), true, false);
                        context.BeginFigure(new Point(modifiedTopBounds.Left, modifiedTopBounds.Bottom), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(CenterPoint, modifiedTopBounds.Bottom), true, false);
                        context.LineTo(new Point(CenterPoint, bottomBounds.Bottom), true, false);
                        context.LineTo(new Point(bottomBounds.Left - segmentSizeWithoutModWidth, bottomBounds.Bottom), true, false);
                    }
                }
                geomOut2.Transform = this.GeometryTransform;

                GeometryDrawing gdOutLeft = CreateGeometryDrawing(geomOut2);
                gdOutLeft.Pen = borderPen;
                // Only the QUARTER view fills the left half with the gradient. The LEFT view
                // leaves it as an outline.
                if (View == WellboreItemView.QUARTER)
                {
                    gdOutLeft.Brush = CreateGradientBackgroundBrush();
                }

                drawingGroup.Children.Add(gdOutLeft);

                geomForFill = new StreamGeometry();
                geomForFill.Transform = this.GeometryTransform;
                // Outline of the bore area. Segments passed false for stroke are not outlined when
                // the geometry is drawn with a pen, so only the lines marked true, around the
                // bottom of the insert, are stroked.
                using (StreamGeometryContext context = geomForFill.Open())
                {
                    context.BeginFigure(new Point(topBounds.Left, modifiedTopBounds.Top), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(topBounds.Right, modifiedTopBounds.Top), false, false);
                    context.LineTo(new Point(topBounds.Right, modifiedTopBounds.Bottom), false, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomBounds.Bottom), false, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomBounds.Bottom + insertThickness), false, false);
                    context.LineTo(new Point(bottomInnerBounds.Left, bottomBounds.Bottom + insertThickness), true, false);
                    context.LineTo(new Point(bottomInnerBounds.Left, bottomBounds.Bottom), true, false);
                    context.LineTo(new Point(topBounds.Left, modifiedTopBounds.Bottom), false, false);
                }
            }
            else
            {
                //Draw the outside left edge and outer edge of the square, then draw the inner edges going down
                StreamGeometry geomOut = new StreamGeometry();
                // The FULL view draws the same three stacked figures across the full width with
                // the gradient, and FillGeometry stays null.
                using (StreamGeometryContext context = geomOut.Open())
                {
                    context.BeginFigure(new Point(modifiedTopBounds.Left + segmentSizeWithoutModWidth, modifiedTopBounds.Top), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedTopBounds.Right - segmentSizeWithoutModWidth, modifiedTopBounds.Top), true, false);
                    context.LineTo(new Point(modifiedTopBounds.Right, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                    context.LineTo(new Point(modifiedTopBounds.Left, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                    context.BeginFigure(new Point(modifiedTopBounds.Left, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedTopBounds.Right, modifiedTopBounds.Top + segmentSizeWithoutModWidth), true, false);
                    context.LineTo(new Point(modifiedTopBounds.Right, modifiedTopBounds.Bottom), true, false);
                    context.LineTo(new Point(modifiedTopBounds.Left, modifiedTopBounds.Bottom), true, false);
                    context.BeginFigure(new Point(modifiedTopBounds.Left, modifiedTopBounds.Bottom), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedTopBounds.Right, modifiedTopBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomBounds.Right, bottomBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomBounds.Left - segmentSizeWithoutModWidth, bottomBounds.Bottom), true, false);
                }

                geomOut.Transform = this.GeometryTransform;

                GeometryDrawing gdOut = CreateGeometryDrawing(geomOut);
                gdOut.Brush = CreateGradientBackgroundBrush();
                gdOut.Pen = borderPen;

                drawingGroup.Children.Add(gdOut);
            }
            this.FillGeometry = geomForFill;
            return drawingGroup;
        }

        /// <summary>
        /// Draws the shaped connection when the top is narrower than the bottom. The widened box
        /// sits at the bottom and the body tapers up to the top OD.
        /// </summary>
        private Drawing CreateXOLarger(Rect topBounds, Rect topInnerBounds, Rect bottomBounds, Rect bottomInnerBounds)
        {
            Rect modifiedBottomBounds = bottomBounds;
            // Inflate bottom, keeping the bottom length intact
            modifiedBottomBounds.Inflate((modifiedBottomBounds.Width * this.ConnectionOffset - modifiedBottomBounds.Width) / 2, 0);
            modifiedBottomBounds.Height = topBounds.Height / 2;
            // Moving the box down by its own height puts it in the lower half of the item.
            modifiedBottomBounds.Y = modifiedBottomBounds.Y + modifiedBottomBounds.Height; // move the rect down
            double segmentSizeWithoutModWidth = modifiedBottomBounds.Width / 65; // 1.54% of width

            DrawingGroup drawingGroup = new DrawingGroup();
            StreamGeometry geomForFill = null;

            double insertThickness = bottomBounds.Width * this.InsertOffset;
            double insertTopThickness = topBounds.Width * this.InsertOffset;

            Pen borderPen = this.BorderPen.Clone();
            borderPen.LineJoin = PenLineJoin.Bevel;

            if (View != WellboreItemView.FULL)
            {
                //Draw the outside left edge and outer edge of the upper and lower squares, then draw the inner edges going up
                StreamGeometry geomOut = new StreamGeometry();
                // Traces the right wall: from the top outer corner out to the box, down the box
                // side to a chamfer, in to the bottom OD, down the insert, across to the bore,
                // then up the bore to the top insert depth.
                using (StreamGeometryContext context = geomOut.Open())
                {
                    context.BeginFigure(new Point(topBounds.Right, topBounds.Top), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedBottomBounds.Right, modifiedBottomBounds.Top), true, false);
                    context.LineTo(new Point(modifiedBottomBounds.Right, bottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                    context.LineTo(new Point(modifiedBottomBounds.Right - segmentSizeWithoutModWidth, bottomBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomBounds.Right, bottomBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomBounds.Right, bottomBounds.Bottom + insertThickness), true, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomBounds.Bottom + insertThickness), true, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, modifiedBottomBounds.Top), true, false);
                    // Math.Min stops the top inner point at the box top if the top insert plus two
                    // chamfer sizes would reach into the box.
                    context.LineTo(new Point(topInnerBounds.Right, Math.Min(modifiedBottomBounds.Top, topBounds.Top + insertTopThickness + segmentSizeWithoutModWidth * 2)), true, false);
                    context.LineTo(new Point(topInnerBounds.Right, topBounds.Top + insertTopThickness), true, false);
                    context.LineTo(new Point(topBounds.Right, topBounds.Top + insertTopThickness), true, false);
                }

                geomOut.Transform = this.GeometryTransform;

                GeometryDrawing gdOutRight = CreateGeometryDrawing(geomOut);
                gdOutRight.Pen = borderPen;

                drawingGroup.Children.Add(gdOutRight);

                StreamGeometry geomOut2 = new StreamGeometry();
                // The LEFT view mirrors the right-wall path. Other views build stacked solid
                // figures from the left edge to the centre line.
                if (View == WellboreItemView.LEFT)
                {

                    using (StreamGeometryContext context = geomOut2.Open())
                    {
                        context.BeginFigure(new Point(topBounds.Left, topBounds.Top), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Top), true, false);
                        context.LineTo(new Point(modifiedBottomBounds.Left, bottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                        context.LineTo(new Point(modifiedBottomBounds.Left + segmentSizeWithoutModWidth, bottomBounds.Bottom), true, false);
                        context.LineTo(new Point(bottomBounds.Left, bottomBounds.Bottom), true, false);
                        context.LineTo(new Point(bottomBounds.Left, bottomBounds.Bottom + insertThickness), true, false);
                        context.LineTo(new Point(bottomInnerBounds.Left, bottomBounds.Bottom + insertThickness), true, false);
                        context.LineTo(new Point(bottomInnerBounds.Left, modifiedBottomBounds.Top), true, false);
                        context.LineTo(new Point(topInnerBounds.Left, Math.Min(modifiedBottomBounds.Top, topBounds.Top + insertTopThickness + segmentSizeWithoutModWidth * 2)), true, false);
                        context.LineTo(new Point(topInnerBounds.Left, topBounds.Top + insertTopThickness), true, false);
                        context.LineTo(new Point(topBounds.Left, topBounds.Top + insertTopThickness), true, false);
                    }
                }
                else
                {
                    using (StreamGeometryContext context = geomOut2.Open())
                    {
                        double CenterPoint = (Bounds.Left + Bounds.Right) / 2;
                        // Three closed figures, built upward: the chamfer strip at the box bottom,
                        // the box body, and the taper up to the top rectangle.
                        context.BeginFigure(new Point(modifiedBottomBounds.Left + segmentSizeWithoutModWidth, modifiedBottomBounds.Bottom), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(CenterPoint, modifiedBottomBounds.Bottom), true, false);
                        context.LineTo(new Point(CenterPoint, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                        context.LineTo(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                        context.BeginFigure(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(CenterPoint, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                        context.LineTo(new Point(CenterPoint, modifiedBottomBounds.Top), true, false);
                        context.LineTo(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Top), true, false);
                        context.BeginFigure(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Top), true /* is filled */, true /* is closed */);
                        context.LineTo(new Point(CenterPoint, modifiedBottomBounds.Top), true, false);
                        context.LineTo(new Point(CenterPoint, topBounds.Top), true, false);
                        context.LineTo(new Point(topBounds.Left, topBounds.Top), true, false);
                    }
                }
                geomOut2.Transform = this.GeometryTransform;

                GeometryDrawing gdOutLeft = CreateGeometryDrawing(geomOut2);
                gdOutLeft.Pen = borderPen;
                // Only the QUARTER view fills the left half with the gradient.
                if (View == WellboreItemView.QUARTER)
                {
                    gdOutLeft.Brush = CreateGradientBackgroundBrush();
                }


                drawingGroup.Children.Add(gdOutLeft);

                geomForFill = new StreamGeometry();
                geomForFill.Transform = this.GeometryTransform;
                // Outline of the bore area. Only the segments marked true, along the left of the
                // insert and bore, are stroked.
                using (StreamGeometryContext context = geomForFill.Open())
                {
                    context.BeginFigure(new Point(topBounds.Left, topBounds.Top), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(topBounds.Right, topBounds.Top), false, false);
                    context.LineTo(new Point(modifiedBottomBounds.Right, modifiedBottomBounds.Top), false, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomBounds.Bottom), false, false);
                    context.LineTo(new Point(bottomInnerBounds.Right, bottomBounds.Bottom + insertThickness), false, false);
                    context.LineTo(new Point(bottomInnerBounds.Left, bottomBounds.Bottom + insertThickness), true, false);
                    context.LineTo(new Point(bottomInnerBounds.Left, bottomBounds.Bottom), true, false);
                    context.LineTo(new Point(bottomInnerBounds.Left, modifiedBottomBounds.Top), true, false);
                }

            }
            else
            {
                //Draw the outside left edge and outer edge of the square, then draw the inner edges going down
                StreamGeometry geomOut = new StreamGeometry();
                // The FULL view draws the three figures across the full width with the gradient,
                // and FillGeometry stays null.
                using (StreamGeometryContext context = geomOut.Open())
                {
                    context.BeginFigure(new Point(modifiedBottomBounds.Left + segmentSizeWithoutModWidth, modifiedBottomBounds.Bottom), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedBottomBounds.Right - segmentSizeWithoutModWidth, modifiedBottomBounds.Bottom), true, false);
                    context.LineTo(new Point(modifiedBottomBounds.Right, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                    context.LineTo(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                    context.BeginFigure(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedBottomBounds.Right, modifiedBottomBounds.Bottom - segmentSizeWithoutModWidth), true, false);
                    context.LineTo(new Point(modifiedBottomBounds.Right, modifiedBottomBounds.Top), true, false);
                    context.LineTo(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Top), true, false);
                    context.BeginFigure(new Point(modifiedBottomBounds.Left, modifiedBottomBounds.Top), true /* is filled */, true /* is closed */);
                    context.LineTo(new Point(modifiedBottomBounds.Right, modifiedBottomBounds.Top), true, false);
                    context.LineTo(new Point(topBounds.Right, topBounds.Top), true, false);
                    context.LineTo(new Point(topBounds.Left, topBounds.Top), true, false);
                }

                geomOut.Transform = this.GeometryTransform;

                GeometryDrawing gdOut = CreateGeometryDrawing(geomOut);
                gdOut.Brush = CreateGradientBackgroundBrush();
                gdOut.Pen = borderPen;

                drawingGroup.Children.Add(gdOut);
            }
            this.FillGeometry = geomForFill;

            return drawingGroup;
        }


        /// <summary>
        /// No hotspot is created when both the item above and the item below are casing tubulars.
        /// In every other case the base behaviour applies.
        /// </summary>
        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            if (this.ConnectedAbove as BaseTubularItem != null &&
                (this.ConnectedAbove as BaseTubularItem).TubularType == TubularType.Casing &&
                this.ConnectedBelow as BaseTubularItem != null &&
                (this.ConnectedBelow as BaseTubularItem).TubularType == TubularType.Casing)
                return;
            base.CreateHotspot(dragItem);
        }
    }
}
