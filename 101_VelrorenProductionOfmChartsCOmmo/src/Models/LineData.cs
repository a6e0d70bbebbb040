/*
 * Holds a solid fill brush with integer X and Y values, all set once by the constructor and
 * read-only afterwards.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class LineData
    {
        public LineData(SolidColorBrush fill, int x, int y)
        {
            Fill = fill;
            X = x;
            Y = y;
        }

        public SolidColorBrush Fill { get; }
        public int X { get; }
        public int Y { get; }
    }
}
