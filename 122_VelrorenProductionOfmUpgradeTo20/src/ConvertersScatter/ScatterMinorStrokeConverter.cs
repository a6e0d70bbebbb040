/*
 * Builds the MinorStroke element for one axis from the Grid sub-element of the graph's XPlotData.
 * The isYAxis flag chooses which visibility setting is read.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterMinorStrokeConverter
    {
        public static XElement Convert(GraphData graph, bool isYAxis)
        {
            var grid = graph.XPlotData.GetSubElement("Grid");

            // Only the exact text "Yes", or a missing value, shows the minor lines; "1" or "yes"
            // hides them.
            var show = isYAxis ?
                       grid.GetValue("ShowMinorYGridLines", "Yes") == "Yes" :
                       grid.GetValue("ShowMinorXGridLines", "Yes") == "Yes";

            var stroke = new XElement("MinorStroke", "");
            stroke.Add(new XElement("IsVisible", show ? "Yes" : "No"));
            stroke.Add(CommonColorConverter.Convert(grid.GetColor("LineColor", System.Drawing.Color.LightGray), "Color"));
            // The visibility flag is also passed to GetLineWidth and GetLineType, so the width and
            // line type follow whether the lines are shown.
            stroke.Add(new XElement("Thickness", grid.GetLineWidth(show)));
            stroke.Add(new XElement("CustomThickness", grid.GetLineWidth(show)));
            stroke.Add(new XElement("LineType", grid.GetLineType(show)));

            return stroke;
        }
    }
}
