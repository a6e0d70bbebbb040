/*
 * Records a circular arc: parts[1] and parts[2] give the centre, which is also added to PointList,
 * and parts[3] gives both radii. parts[4] and parts[5] give the start and end degrees, truncated
 * to whole numbers.
 */
using System.Globalization;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class ArcState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        { 
            double x = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y = double.Parse(parts[2], CultureInfo.InvariantCulture);

            context.X = x;
            context.Y = y;


            context.PointList.Add(new Point(x, y));
         
            context.XRadius = double.Parse(parts[3], CultureInfo.InvariantCulture);
            context.YRadius = double.Parse(parts[3], CultureInfo.InvariantCulture);
            context.DegreesStart = (int) double.Parse(parts[4], CultureInfo.InvariantCulture);
            context.DegreesEnd = (int) double.Parse(parts[5], CultureInfo.InvariantCulture);
            context.CurrentFigureType = FigureType.Arc.ToString();
            // The point size is a quarter of the radius, truncated, so a radius of 10 gives 2.
            context.CurrentPointSize = (int) (double.Parse(parts[3], CultureInfo.InvariantCulture)/4.0);

            // The outline color follows the current line color.
            context.CurrentOutlineColor = context.CurrentColor;
        }
    }
}
