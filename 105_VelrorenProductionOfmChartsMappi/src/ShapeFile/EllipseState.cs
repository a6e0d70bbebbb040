/*
 * Parses an "E x1 y1 x2 y2" line into a closed five-point rectangle outline in the shared context
 * and marks the current figure as an Ellipse.
 */
using System.Globalization;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class EllipseState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double x1 = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y1 = double.Parse(parts[2], CultureInfo.InvariantCulture);
            double x2 = double.Parse(parts[3], CultureInfo.InvariantCulture);
            double y2 = double.Parse(parts[4], CultureInfo.InvariantCulture);

            // Index 1 holds (x1,y1) and index 3 holds (x2,y2), the indices the writer uses for its
            // E line. The first corner is repeated at the end to close the outline.
            context.PointList.Add(new Point(x2, y1));
            context.PointList.Add(new Point(x1, y1));
            context.PointList.Add(new Point(x1, y2));
            context.PointList.Add(new Point(x2, y2));
            context.PointList.Add(new Point(x2, y1));
            context.CurrentFigureType = FigureType.Ellipse.ToString();
        }
    }
}
