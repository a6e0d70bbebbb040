/*
 * Appends the endpoints (x1, y1) and (x2, y2) from four numeric tokens and marks the figure as a
 * line. Nothing resets PointList here, so the two points follow whatever it already holds.
 */
using System.Globalization;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class LineState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double x1 = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y1 = double.Parse(parts[2], CultureInfo.InvariantCulture);
            double x2 = double.Parse(parts[3], CultureInfo.InvariantCulture);
            double y2 = double.Parse(parts[4], CultureInfo.InvariantCulture);

            context.PointList.Add(new Point(x1, y1));
            context.PointList.Add(new Point(x2, y2));

            context.CurrentFigureType = FigureType.Line.ToString();
        }
    }
}
