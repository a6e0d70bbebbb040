using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    /// <summary>
    /// Expected parts: left, top, right, bottom. Five corners are written starting at top-right and
    /// ending back there, so the ring is closed for the box figure.
    /// </summary>
    public class BoxState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double left = double.Parse(parts[1]);
            double top = double.Parse(parts[2]);
            double right = double.Parse(parts[3]);
            double bottom = double.Parse(parts[4]);

            context.PointList.Add(new Point(right, top));
            context.PointList.Add(new Point(left, top));
            context.PointList.Add(new Point(left, bottom));
            context.PointList.Add(new Point(right, bottom));
            context.PointList.Add(new Point(right, top));

            context.CurrentFigureType = FigureType.Box.ToString();
        }
    }
}
