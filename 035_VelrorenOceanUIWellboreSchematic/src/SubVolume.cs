using System;
using System.Linq;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic {
    /// <summary>
    /// Represents a subvolume of the wellbore; reported on the volume report, and used to calculate the total volume.
    /// </summary>
    public class SubVolume {
        double topDepth;
        double bottomDepth;
        double innerRadius;
        double outerRadius;
        Rect leftRect;
        Rect rightRect;
        double percentExcess;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
        public SubVolume() {
            // Assigning BottomDepth through the setter and the other fields directly gives the
            // same result: every value is zero.
            this.BottomDepth = this.topDepth = this.outerRadius = this.innerRadius = 0d;
        }
		
        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="top">Top depth in ft.</param>
        /// <param name="bottom">Bottom depth in ft.</param>
        /// <param name="outerRadius">The outer radius in inches.</param>
        /// <param name="innerRadius">The inner radius in inches.</param>
        public SubVolume(double top, double bottom, double outerRadius, double innerRadius) {
            // A reversed interval collapses to zero height at top instead of swapping, so its
            // volume is zero rather than negative.
            if (top > bottom) {
                bottom = top;
            }
            this.TopDepth = top;
            this.BottomDepth = bottom;
            // Inner radius is capped at the outer radius, so the annulus area is never negative.
            if (innerRadius > outerRadius) {
                innerRadius = outerRadius;
            }
            this.innerRadius = innerRadius;
            this.outerRadius = outerRadius;
        }
		
        /// <summary>
        /// Gets the bottom depth.
        /// </summary>
        public double BottomDepth { get { return this.bottomDepth; } internal set { this.bottomDepth = value; } }
		
        /// <summary>
        /// Gets the top depth.
        /// </summary>
        public double TopDepth { get { return this.topDepth; } internal set { this.topDepth = value; } }
		
        /// <summary>
        /// Gets the percent excess.
        /// </summary>
        public double PercentExcess { get { return this.percentExcess; } internal set { this.percentExcess = value; } }

        /// <summary>
        /// Returns a value indicating whether this depth falls within this subvolume. 
        /// </summary>
        /// <param name="depth">Depth in ft.</param>
        /// <returns></returns>
        public bool ContainsDepth(double depth) {
            // Both ends are inclusive, so a depth on the boundary shared by two adjacent
            // subvolumes matches both.
            return depth >= this.TopDepth && depth <= this.bottomDepth;
        }
		
        internal double CalcVolume() {
            // Atan(1) is pi/4, so this yields pi.
            double pi = Math.Atan(1) * 4;
            double diameterOuter = this.outerRadius * 2; //in inches
            double diameterInner = this.innerRadius * 2; //in inches
            double height = this.bottomDepth - this.TopDepth; //in ft.
            // Annular area in square inches; for example, radii of 4 and 2 give (64 - 16) / 4 *
            // pi, about 37.70.
            double volume = (Math.Pow(diameterOuter, 2) - Math.Pow(diameterInner, 2)) / 4.0 * pi;
            // Dividing by 144 gives square feet, times height in feet gives cubic feet, and 0.1781
            // converts that to barrels; 37.70 sq in over 1000 ft gives about 46.6.
            double volumeInFt3 = volume / 144 * 0.1781 * height;
            // PercentExcess is a percentage, so 20 scales the volume by 1.2.
            double adjustedVolume = (volumeInFt3) * (1 + this.PercentExcess / 100);
            return adjustedVolume;
        }
		
        /// <summary>
        /// The rectangles are stored without the horizontal center shift, so the offset is applied
        /// to copies here and the cached ones stay unchanged.
        /// </summary>
        public bool HitTest(Point point, double centerOffset) {
            var lr = this.leftRect;
            lr.X += centerOffset;
            var rr = this.rightRect;
            rr.X += centerOffset;
            return lr.Contains(point) || rr.Contains(point);
        }

        internal void CalcVolumeInfo(WellboreTransform xform) {
            // A hollow annulus is drawn as two bands, one each side of the axis; with no inner
            // radius a single band spans the full diameter.
            if (this.innerRadius > 0) {
                this.leftRect = new Rect();
                this.leftRect.X = xform.ToXWellbore(-this.outerRadius);
                // Widths and heights are clamped at zero, because Rect throws on a negative size.
                this.leftRect.Width = Math.Max(xform.ToXWellbore(-this.innerRadius) - this.leftRect.X, 0.0);
                this.leftRect.Y = xform.ToYWellbore(this.TopDepth);
                this.leftRect.Height = Math.Max(xform.ToYWellbore(this.BottomDepth) - this.leftRect.Y, 0.0);

                this.rightRect = new Rect();
                // The right band shares the vertical extent of the left band.
                this.rightRect.Y = this.leftRect.Y;
                this.rightRect.Height = this.leftRect.Height;
                this.rightRect.X = xform.ToXWellbore(this.innerRadius);
                this.rightRect.Width = Math.Max(xform.ToXWellbore(this.outerRadius) - this.rightRect.X, 0.0);

            }
            else {
                this.leftRect = new Rect();
                this.leftRect.X = xform.ToXWellbore(-this.outerRadius);
                this.leftRect.Width = Math.Max(xform.ToXWellbore(this.outerRadius) - this.leftRect.X, 0.0);
                this.leftRect.Y = xform.ToYWellbore(this.TopDepth);
                this.leftRect.Height = Math.Max(xform.ToYWellbore(this.BottomDepth) - this.leftRect.Y, 0.0);
            }

        }
    }
}
