/*
 * Flat-capped line with the long pattern 8, 8, and every read of PenPattern returns a new
 * collection.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    internal class DashLong : OfmSeriesLineType
    {
        public override PenLineCap PenLineCap { get { return System.Windows.Media.PenLineCap.Flat; } }

        public override DoubleCollection PenPattern { get { return new DoubleCollection(new double[] { 8, 8 }); } }
    }
}
