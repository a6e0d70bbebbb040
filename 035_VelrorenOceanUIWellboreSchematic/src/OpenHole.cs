/*
 * Draws an open hole as a transparent shape whose side edges are sine-like wiggles, not straight
 * lines. Its width comes from the item it docks to, and ID always mirrors OD. CalculateDrawing
 * traces the outline through AddVerticalWiggleLine twice: once unfilled for display, and once
 * filled as FillGeometry, which SelectionGeometry reuses. GetBorderOffset gives the wave amplitude
 * at each height. While the hole is dragged and undocked, it draws a plain rectangle instead.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class OpenHole : BaseTubularItem
    {
        #region Private fields and constructors

        private static string openholeName;
        public OpenHole()
        {
            FillBrush = Brushes.Transparent;
            TubularType = TubularType.OpenHole;
            // The ID setter discards its value, so only OD = 3 takes effect, and ID then reads
            // back 3 through its getter.
            ID = OD = 3;
            Name = openholeName;
        }

        static OpenHole()
        {
            // Resolved once for the type, so every instance gets the same name string.
            openholeName = WellboreResourceManager.GetInstance().GetString("OpenHoleName");

            DefaultStyleKeyProperty.OverrideMetadata(typeof(OpenHole), new FrameworkPropertyMetadata(typeof(OpenHole)));
        }
        private bool isShowBottom = true;
        #endregion Private fields and constructors

        #region Public properties

        public bool IsShowBottom
        {
            get { return isShowBottom; }
            set 
            {
                // Redraw and notification happen only on an actual change, so repeated sets of the
                // same value do nothing.
                if (isShowBottom != value)
                {
                    isShowBottom = value;
                    InvalidateVisual();
                    OnPropertyChanged("IsShowBottom");
                }
            }
        }

        #endregion Public properties

        public override double ID
        {
            get
            {
                // ID always returns OD, and every assignment to ID is discarded, including those
                // in the constructor and DockToItem.
                return OD;
            }
            set
            {
                // no-op
            }
        }

        public override Geometry SelectionGeometry
        {
            get
            {
                return ApplyTubularStringOffsets(FillGeometry);
            }
        }
        #region Protected functions

        /// <summary>
        /// Appends one side edge from "from" to "to" in local coordinates, going down when from
        /// &lt; to and up otherwise. Arcs are drawn only inside the view, widened by vertWaveSize
        /// above and below. Parts outside that window are covered by plain moves or straight lines,
        /// so a long hole builds no arcs off screen.
        /// </summary>
        private void AddVerticalWiggleLine(StreamGeometryContext ctx, double x, double from, double to)
        {
            const double waveSize = 16;

            const double vertWaveSize = 32;
            // -1 for an edge left of the wellbore centreline, +1 otherwise; the border offset is
            // multiplied by it, so both edges bulge away from the centre.
            int initialSide = (x + Location.X < Wellbore.Transform.ToXWellbore(0) ? -1 : 1);
            
            double visibleFrom = from < to ? from : to;
            double visibleTo = from < to ? to : from;

            // The view limits are shifted by Location.Y into the item's local frame, and
            // display1/display2 clip the edge to that window.
            double viewEnd = Wellbore.Transform.ViewRect.Top - vertWaveSize - Location.Y;
            double display1 = Math.Max(visibleFrom, viewEnd);

            double viewEnd2 = Wellbore.Transform.ViewRect.Bottom + vertWaveSize - Location.Y;
            double display2 = Math.Min(visibleTo, viewEnd2);

            if (from < to)
            {
                // When the edge lies wholly outside the window, the path moves unstroked to the
                // clipped end and returns.
                if (from > viewEnd2 || to < viewEnd)
                {
                    ctx.LineTo(new Point(x, display2), false, false);
                    return;
                }
                if (from < viewEnd)
                {
                    ctx.LineTo(new Point(x, viewEnd), false, false);
                }
            }
            else
            {
                if (to > viewEnd2 || from < viewEnd)
                {
                    ctx.LineTo(new Point(x, display1), false, false);
                    return;
                }
                if (to > viewEnd2)
                {
                    ctx.LineTo(new Point(x, viewEnd2), false, false);
                }
            }

            // A zero-length edge skips the loop entirely.
            bool reached = from == to;

            bool firstTime = true;

            double current = from < to ? display1 : display2;

            // Arc endpoints snap to multiples of waveSize in absolute depth (current +
            // Location.Y), so the wave stays fixed in the wellbore as the item moves or is
            // clipped. Example going down: absolute 40 floors to step 2 (32). The first iteration
            // jumps there, and the step below adds 16, so the first arc ends at 48.
            var nextWaveStep = from < to ? (int) Math.Floor((current + Location.Y)/waveSize) : (int) Math.Ceiling((current + Location.Y)/waveSize);

            // The parity of the starting step picks the first sweep, and the right edge flips it,
            // so the two edges bulge as mirror images.
            var upOrDown = nextWaveStep%2 == 1;

            if (initialSide > 0)
            {
                upOrDown = !upOrDown;
            }
            double start = current;
            while (!reached)
            {
                // Clamps to the window end. reached is set only at the end in the travel
                // direction, so clamping the start on the first pass does not stop the loop.
                if (current <= display1)
                {
                    current = display1;
                    reached = from > to;
                }
                else if (current >= display2)
                {
                    current = display2;
                    reached = from < to;
                }

                double P1X = x + initialSide * GetBorderOffset(current);
                if (firstTime)
                {
                    // The start point is joined without a stroke; current then jumps to the grid
                    // step so later arcs land on wave boundaries.
                    ctx.LineTo(new Point(P1X, current), false, false);
                    current = nextWaveStep*waveSize - Location.Y;
                    firstTime = false;
                }
                else
                {
                    // Each arc ends at x shifted by the local amplitude, and its sweep alternates
                    // every step to form the wave.
                    ctx.ArcTo(new Point(P1X, current), new Size(20, 20), 0, false, upOrDown ? SweepDirection.Clockwise : SweepDirection.Counterclockwise, true, false);
                    upOrDown = !upOrDown;
                }
                current += (from < to ? waveSize : -waveSize);
            }

            if (from < to)
            {
                // The part below the window is drawn as one straight stroked line at the unshifted
                // x.
                if (to > viewEnd2)
                {
                    ctx.LineTo(new Point(x, to), true, false);
                }
            }
            else
            {
                if (from < viewEnd)
                {
                    ctx.LineTo(new Point(x, from), true, false);
                }
            }
        }

        #endregion Protected functions

        #region Private functions

        // The border offset is dependent on the vertical position.
        public override double GetBorderOffset(double yPosition)
        {
            // A sine with period 32 in absolute y, lifted to stay positive. Absolute 8 gives (1 +
            // 1.001) × 1.5 ≈ 3.0, and absolute 24 gives about 0.0015.
            return (Math.Sin((yPosition + Location.Y) / 16 * Math.PI) + 1.001) * 1.5;
        }

        #endregion Private functions

        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            // Only another open hole gets a hotspot here; any other dragged item returns with
            // none.
            OpenHole dragOpenHole = dragItem as OpenHole;
            if (dragOpenHole == null)
            {
                return;
            }
            base.CreateHotspot(dragItem);
        }

        protected internal override void DockToItem(BaseWellboreItem parentItem)
        {
            base.DockToItem(parentItem);

            // A Root parent gives the same OD; a nested open hole 0.25 less; a Tubular 0.125 under
            // its ID (casing ID 8.5 gives 8.375). Any other parent leaves OD unchanged, and the ID
            // lines have no effect because of the override.
            if (parentItem is Root)
            {
                OD = parentItem.OD;
                ID = parentItem.OD;
            }
            else if (parentItem is OpenHole)
            {
                OD = parentItem.OD - 0.25;
                ID = parentItem.OD - 0.25;
            }
            else if (parentItem is Tubular)
            {
                OD = parentItem.ID - 0.125;
                ID = parentItem.ID - 0.125;
            }
        }

        protected override void CalculateBounds()
        {
            // Width comes from OD in view units. While dragged, height follows DynamicHeight
            // instead of the depth span. Bounds, LeftBounds and RightBounds all get the same rect.
            var newBounds = new Rect()
            {
                Width = Wellbore.Transform.ToDeltaXWellbore(OD),
                Height = IsDragged ? DynamicHeight : Wellbore.Transform.ToYWellbore(BottomDepth) - Wellbore.Transform.ToYWellbore(TopDepth)
            };

            Bounds = newBounds;
            RightBounds = LeftBounds = newBounds;
        }

        protected override Drawing CalculateDrawing()
        {
            Geometry geometry; 
            if (!IsDragged || IsDocked)
            {
                // When the bottom is shown, the figure ends BorderThickness above Bounds.Bottom.
                double bottomAdjustment = IsShowBottom ? BorderThickness : 0;

                StreamGeometry sg = new StreamGeometry();

                using (StreamGeometryContext ctx = sg.Open())
                {
                    // The path runs down the left edge, across the bottom, up the right edge, then
                    // closes unstroked to the start. The bottom is stroked only if IsShowBottom is
                    // on and nothing is connected below. This first figure is unfilled.
                    ctx.BeginFigure(new Point(Bounds.Left, Bounds.Top), false, true);
                    AddVerticalWiggleLine(ctx, Bounds.Left, Bounds.Top, Bounds.Bottom - bottomAdjustment);
                    ctx.LineTo(new Point(Bounds.Right + GetBorderOffset(Bounds.Bottom - bottomAdjustment), Bounds.Bottom - bottomAdjustment),
                                    IsShowBottom && ConnectedBelow == null, false);
                    AddVerticalWiggleLine(ctx, Bounds.Right, Bounds.Bottom - bottomAdjustment, Bounds.Top);
                    ctx.LineTo(new Point(Bounds.Left, Bounds.Top), false, false);
                }

                geometry = sg;

                #region Set Fill

                // The same path is rebuilt with filling on and kept in FillGeometry, which
                // SelectionGeometry shifts by the string offsets.
                sg = new StreamGeometry();

                using (StreamGeometryContext ctx = sg.Open())
                {
                    ctx.BeginFigure(new Point(Bounds.Left, Bounds.Top), true, true);
                    AddVerticalWiggleLine(ctx, Bounds.Left, Bounds.Top, Bounds.Bottom - bottomAdjustment);
                    ctx.LineTo(new Point(Bounds.Right + GetBorderOffset(Bounds.Bottom - bottomAdjustment), Bounds.Bottom - bottomAdjustment),
                                    IsShowBottom && ConnectedBelow == null, false);
                    AddVerticalWiggleLine(ctx, Bounds.Right, Bounds.Bottom - bottomAdjustment, Bounds.Top);
                    ctx.LineTo(new Point(Bounds.Left, Bounds.Top), false, false);
                }

                FillGeometry = sg;

                #endregion
            }
            else
            {
                // An undocked drag draws the bare bounds rectangle without wiggles and leaves
                // FillGeometry as it was.
                geometry = new RectangleGeometry(Bounds);
            }
            return CreateGeometryDrawing(geometry);
        }

    }
}
