using System.Windows;

namespace Velroren.Production.Engineering.Common.Extension
{
    public static class PointExtension
    {
        /// <summary>True when both coordinates are numbers (neither NaN nor infinite).</summary>
        public static bool IsValid(this Point point)
        {
            return !double.IsNaN(point.X) && !double.IsNaN(point.Y) && !double.IsInfinity(point.X) && !double.IsInfinity(point.Y);
        }
    }
}
