/*
 * Round-capped line with pattern 4, 3, 3, 3, 2, 3, 1, 3, whose marks shorten in turn, and a new
 * collection is built on every read.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    internal class Mixed : OfmSeriesLineType
    {
        public override PenLineCap PenLineCap { get { return System.Windows.Media.PenLineCap.Round; } }

        public override DoubleCollection PenPattern { get { return new DoubleCollection(new double[] { 4, 3, 3, 3, 2, 3, 1, 3 }); } }
    }
}
