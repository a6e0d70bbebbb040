/*
 * Appends a marker position and marks the figure as a point. The list is not reset here, and
 * AddPoint reads only its first entry, so the marker lands on the first point added since the last
 * reset.
 */
using System.Globalization;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class PointState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double x = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y = double.Parse(parts[2], CultureInfo.InvariantCulture);

            context.PointList.Add(new Point(x, y));

            context.CurrentFigureType = FigureType.Point.ToString();
        }
    }
}
