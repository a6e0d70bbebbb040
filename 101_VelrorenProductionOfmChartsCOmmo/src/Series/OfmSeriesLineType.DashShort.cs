/*
 * Flat-capped line with the short pattern 2, 2, and every read of PenPattern returns a new
 * collection.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    internal class DashShort : OfmSeriesLineType
    {
        public override PenLineCap PenLineCap { get { return System.Windows.Media.PenLineCap.Flat; } }

        public override DoubleCollection PenPattern { get { return new DoubleCollection(new double[] { 2, 2 }); } }
    }
}
