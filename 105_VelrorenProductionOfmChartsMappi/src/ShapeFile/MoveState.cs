/*
 * Starts a new vertex list at the given point and picks polyline or polygon from the fill flag at
 * that moment, so a fill change after the move does not alter this figure's type.
 */
using System.Globalization;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class MoveState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            context.PointList = new PointList();

            double x = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y = double.Parse(parts[2], CultureInfo.InvariantCulture);

            context.PointList.Add(new Point(x, y));

            context.CurrentFigureType = context.CurrentFill == 0 ? FigureType.Polyline.ToString() : FigureType.Polygon.ToString();
        }
    }
}
