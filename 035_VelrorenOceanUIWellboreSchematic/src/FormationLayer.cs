/*
 * Draws a formation band across the whole wellbore diagram: it spans the viewport width plus the
 * formation left and right margins, starting at the left margin. Measuring and docking both reset
 * ID to zero and size OD from that full width, and CalculateLocation moves the band left so it
 * begins at the left margin. Two wiggle flags make CalculateDrawing replace the base shape with a
 * closed outline whose top and/or bottom edge is a row of arcs. Changing either flag redraws the
 * layer and raises a property-change notification.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Formation layer drawn by the wellbore diagram.
    /// </summary>
    public class FormationLayer : BaseFormationItem
    {
        /// <summary>
        /// Loaded once from the resource manager in the static constructor and used as the default
        /// Name of every new layer.
        /// </summary>
        private static string formationLayerName;

        public FormationLayer()
            : base()
        {
            this.Name = formationLayerName;
            this.Length = 10;
            this.VerticalAlignment = VerticalAlignment.Top;
        }

        static FormationLayer()
        {
            formationLayerName = WellboreResourceManager.GetInstance().GetString("FormationLayerName");
            // Makes the control look up a default style keyed by FormationLayer rather than by its
            // base type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FormationLayer), new FrameworkPropertyMetadata(typeof(FormationLayer)));
        }

        private bool isBottomBorderWiggle;
        public bool IsBottomBorderWiggle
        {
            get { return isBottomBorderWiggle; }
            set
            {
                // Returning early on an unchanged value skips the redraw and the change
                // notification.
                if (isBottomBorderWiggle == value)
                {
                    return;
                }
                isBottomBorderWiggle = value;
                this.InvalidateVisual();
                this.OnPropertyChanged("IsBottomBorderWiggle");
            }
        }

        private bool isTopBorderWiggle;
        public bool IsTopBorderWiggle
        {
            get { return isTopBorderWiggle; }
            set
            {
                if (isTopBorderWiggle == value)
                {
                    return;
                }
                isTopBorderWiggle = value;
                this.InvalidateVisual();
                this.OnPropertyChanged("IsTopBorderWiggle");
            }
        }

        // Bounds for attaching the label, clamped to the viewport
        public override Rect LabelAttachBounds
        {
            get
            {
                Rect b = Bounds;
                b.X += Location.X;
                b.Y += Location.Y;

                // Clamp the position that we can draw the label (between
                // left margin + plot width + right margin)

                double left = Wellbore.Transform.Viewport.Left;
                double right = Wellbore.Transform.Viewport.Right;

                // Each clamped edge is the midpoint between the viewport edge and the item edge,
                // with the item edge kept no more than one margin outside the viewport. Example:
                // left 100, left margin 20, b.Left 50 gives max(50, 80) = 80, so clampLeft = 90.
                // The bounds are narrowed only when the clamped interval is non-empty.
                double clampLeft = (left + Math.Max(b.Left, left - Wellbore.DiagramMargin.Left)) / 2;
                double clampRight = (right + Math.Min(b.Right, right + Wellbore.DiagramMargin.Right)) / 2;

                if (clampLeft < clampRight)
                {
                    b.X = clampLeft;
                    b.Width = clampRight - clampLeft;
                }

                return b;
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            double leftMargin = Wellbore.FormationLeftMargin;
            double rightMargin = Wellbore.FormationRightMargin;
            ID = 0;
            // OD is the radial distance of the viewport width plus both margins, so the band fills
            // the plot and its margins.
            OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.Viewport.Width + leftMargin + rightMargin);
            return base.MeasureOverride(availableSize);
        }

        protected override void CalculateLocation()
        {
            base.CalculateLocation();
            // X is the negative radial distance of half the viewport plus the left margin, which
            // puts the band's left edge inside the left margin; Y comes from the base calculation.
            Location = new Point(
                Wellbore.Transform.ToXWellbore(-Wellbore.Transform.ToRadialDistance(Wellbore.Transform.Viewport.Width / 2 + Wellbore.FormationLeftMargin)),
                Location.Y);
        }

        protected override Drawing CalculateDrawing()
        {
            if (!isTopBorderWiggle && !isBottomBorderWiggle)
            {
                return base.CalculateDrawing();
            }
            StreamGeometry geom = new StreamGeometry();
            using (StreamGeometryContext ctx = geom.Open())
            {
                // The outline runs bottom-left, top-left, across the top from left to right, down
                // to bottom-right, then back along the bottom from right to left. For this reason
                // the bottom wiggle is drawn from Right to Left.
                ctx.BeginFigure(Bounds.BottomLeft, true, true);
                ctx.LineTo(Bounds.TopLeft, true, true);
                if (isTopBorderWiggle)
                {
                    AddHorizontalWiggleLine(ctx, Bounds.Top, Bounds.Left, Bounds.Right);
                }
                else
                {
                    ctx.LineTo(Bounds.TopRight, true, true);
                }
                ctx.LineTo(Bounds.BottomRight, true, true);
                if (isBottomBorderWiggle)
                {
                    AddHorizontalWiggleLine(ctx, Bounds.Bottom, Bounds.Right, Bounds.Left);
                }
                else
                {
                    ctx.LineTo(Bounds.BottomLeft, true, true);
                }
            }
            return CreateGeometryDrawing(geom);
        }

        protected internal override void TryDocking()
        {
            // The docking depth is the depth of the dragged item's test point.
            DockToTubularString(Wellbore.FormationLayersTubularString, Wellbore.Transform.ToDepth(GetTestPointForDragItem().Y));
            double leftMargin = Wellbore.FormationLeftMargin;
            double rightMargin = Wellbore.FormationRightMargin;
            ID = 0;
            OD = Wellbore.Transform.ToDeltaXWellbore(Wellbore.Transform.Viewport.Width + leftMargin + rightMargin);
        }

        internal override void DockToTubularString(TubularString parent, double depth)
        {
            base.DockToTubularString(parent, depth);
            // A docked layer with positive thickness keeps its length; otherwise its Length falls
            // back to 10.
            if (BottomDepth > TopDepth)
            {
                return;
            }
            Length = 10;
        }

        private static void AddHorizontalWiggleLine(StreamGeometryContext ctx, double y, double from, double to)
        {
            double arcLength = 32;
            double distance = Math.Abs(to - from);
            // Example: a width of 100 gives ceil(100 / 32) = 4 arcs of deltaX 25. Each step draws
            // a clockwise arc to its midpoint and a counterclockwise arc to its end. Direction is
            // -1 when drawing right to left.
            int numArcs = (int)Math.Ceiling(distance / arcLength);
            double deltaX = distance / numArcs;
            int direction = 1;
            if (from > to)
            {
                direction = -direction;
            }
            for (int i = 0; i < Math.Abs(numArcs); i++)
            {
                ctx.ArcTo(new Point(from + i * direction * deltaX + deltaX * direction / 2, y), new Size(arcLength, arcLength), 0, false, SweepDirection.Clockwise, true, false);
                ctx.ArcTo(new Point(from + (i + 1) * direction * deltaX, y), new Size(arcLength, arcLength), 0, false, SweepDirection.Counterclockwise, true, false);
            }
        }

        public override string ToString()
        {
            // The label shows the name on the first line and the thickness, in depth display
            // units, on the second.
            return string.Format("{0}\nthickness " + Wellbore.DisplayUnits.Depth.ToString(Length), Name);
        }
    }
}
