/*
 * Abstract line type where each subclass supplies the pen end cap and dash pattern.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    public abstract class OfmSeriesLineType
    {
        public abstract PenLineCap PenLineCap { get; }
        public abstract DoubleCollection PenPattern { get; }
    }
}
