/*
 * Turns the left, top, right and bottom values into a closed ring of five points that runs
 * right-top, left-top, left-bottom, right-bottom and back to right-top, then marks the figure as a
 * box. The points are appended to any already in PointList.
 */
using System.Globalization;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class BoxState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double left = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double top = double.Parse(parts[2], CultureInfo.InvariantCulture);
            double right = double.Parse(parts[3], CultureInfo.InvariantCulture);
            double bottom = double.Parse(parts[4], CultureInfo.InvariantCulture);

            context.PointList.Add(new Point(right, top));
            context.PointList.Add(new Point(left, top));
            context.PointList.Add(new Point(left, bottom));
            context.PointList.Add(new Point(right, bottom));
            context.PointList.Add(new Point(right, top));

            context.CurrentFigureType = FigureType.Box.ToString();
        }
    }
}
