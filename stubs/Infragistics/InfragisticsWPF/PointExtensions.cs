// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: whether a point can be
// drawn.
using System.Windows;

namespace Infragistics
{
    public static partial class PointExtensions
    {
        /// <summary>False when either coordinate is NaN or infinite.</summary>
        public static bool IsPlottable(this Point point)
        {
            return !double.IsNaN(point.X) && !double.IsNaN(point.Y) && !double.IsInfinity(point.X) && !double.IsInfinity(point.Y);
        }
    }
}
