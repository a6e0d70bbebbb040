using System.Linq;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The extent as a schematic layout's rectangle, its centre, and whether points and lines lie
    /// in it.
    /// </summary>
    public partial class GeographicExtent
    {
        /// <summary>The extent of a schematic layout (which names no coordinate reference system).</summary>
        public GeographicExtent(LayoutExtent extent) : this(null, extent.Minx, extent.Miny, extent.Maxx, extent.Maxy)
        {
        }

        /// <summary>True when every bound is a number and the minimum is not past the maximum.</summary>
        public bool IsValid() => !HasInfinityOrNaN() && Minx <= Maxx && Miny <= Maxy;

        public GeographicPoint GetCenter() => new GeographicPoint((Minx + Maxx) / 2, (Miny + Maxy) / 2);

        public LayoutExtent ToLayoutExtent() => new LayoutExtent(Minx, Miny, Maxx, Maxy);

        /// <summary>True when the point lies strictly within the extent.</summary>
        public bool IsInside(GeographicPoint point) =>
            point != null && point.X > Minx && point.X < Maxx && point.Y > Miny && point.Y < Maxy;

        /// <summary>True when every point of the line lies within the extent or on its border.</summary>
        public bool IsInsideOrTouching(GeographicLine line) =>
            line != null && line.Points.All(p => p.X >= Minx && p.X <= Maxx && p.Y >= Miny && p.Y <= Maxy);
    }
}
