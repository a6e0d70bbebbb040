/*
 * Has round caps and a null PenPattern, the same values as Solid, so only the class tells them
 * apart.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    internal class None : OfmSeriesLineType
    {
        public override PenLineCap PenLineCap { get { return System.Windows.Media.PenLineCap.Round; } }

        public override DoubleCollection PenPattern { get { return null; } }
    }
}
