/*
 * Parses a line "ARC2 x y rx ry start end" into the shared parser context. It sets the center,
 * both radii and the start and end angles, adds the center to the point list and marks the current
 * figure as an Arc.
 */
using System.Globalization;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class Arc2State : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double x = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y = double.Parse(parts[2], CultureInfo.InvariantCulture);
            context.X = x;
            context.Y = y;
            context.PointList.Add(new Point(x, y));
            context.XRadius = double.Parse(parts[3], CultureInfo.InvariantCulture);
            context.YRadius = double.Parse(parts[4], CultureInfo.InvariantCulture);
            // Angles are parsed as doubles and then truncated toward zero, so "45.9" becomes 45.
            context.DegreesStart = (int)double.Parse(parts[5], CultureInfo.InvariantCulture);
            context.DegreesEnd = (int)double.Parse(parts[6], CultureInfo.InvariantCulture);
            context.CurrentFigureType = FigureType.Arc.ToString();
        }
    }
}
