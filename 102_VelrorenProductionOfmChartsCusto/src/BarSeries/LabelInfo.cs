/*
 * Immutable record of one label: its rectangle, the value shown and an IsSplit flag, all set only
 * by the constructor.
 */
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class LabelInfo
    {
        public Rect Rectangle { get; private set; }
        public double Value { get; private set; }
        public bool IsSplit { get; private set; }

        public LabelInfo(Rect rectangle, double value, bool isSplit)
        {
            this.Rectangle = rectangle;
            this.Value = value;
            this.IsSplit = isSplit;
        }
    }
}
