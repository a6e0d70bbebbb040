/*
 * Round-capped line with pattern 4, 2, 1, 2, 1, 2, and every read of PenPattern returns a new
 * collection.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    internal class DashDotDot : OfmSeriesLineType
    {
        public override PenLineCap PenLineCap { get { return System.Windows.Media.PenLineCap.Round; } }

        public override DoubleCollection PenPattern { get { return new DoubleCollection(new double[] { 4, 2, 1, 2, 1, 2 }); } }
    }
}
