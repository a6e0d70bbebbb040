/*
 * Reads a text annotation and skips lines with fewer than four tokens. Otherwise a fresh vertex
 * list gets the anchor from parts[1] and parts[2]. The remaining tokens are joined with single
 * spaces after underscores become spaces and double quotes are removed.
 */
using System.Globalization;
using System.Text;
using Infragistics.Controls.Charts;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class TextState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            if (parts.Length < 4)
            {
                return;
            }

            context.PointList = new PointList();

            double x = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double y = double.Parse(parts[2], CultureInfo.InvariantCulture);

            context.PointList.Add(new Point(x, y));

            StringBuilder textBuilder = new StringBuilder();
            for (int i = 3; i < parts.Length; i++)
            {
                var s = parts[i].Replace("_", " ");
                s = s.Replace("\"", "");
                textBuilder.Append(s);
                textBuilder.Append(" ");
            }

            // Remove the extra space
            if (textBuilder.Length > 1)
            {
                // Tokens "Well_A" and "north" build "Well A north " and lose the trailing space; a
                // lone token that ends up empty leaves " ", which the length check keeps.
                textBuilder.Remove(textBuilder.Length - 1, 1);
            }

            context.CurrentText = textBuilder.ToString();
            context.CurrentFigureType = FigureType.Text.ToString();
        }
    }
}
