/*
 * Flat-capped line with pattern 4, 3, and every read of PenPattern builds a new collection.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    internal class Dash : OfmSeriesLineType
    {
        public override PenLineCap PenLineCap { get { return System.Windows.Media.PenLineCap.Flat; } }

        public override DoubleCollection PenPattern { get { return new DoubleCollection(new double[] { 4, 3 }); } }
    }
}
