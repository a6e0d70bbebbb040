/*
 * Appends one vertex from parts[1] and parts[2] without resetting PointList or changing the figure
 * type, so it extends the figure a move opened.
 */
using System.Globalization;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class DrawState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double x = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y = double.Parse(parts[2], CultureInfo.InvariantCulture);

            context.PointList.Add(new Point(x, y));
        }
    }
}
