/*
 * Builds the MajorStroke element for the axis grid lines from the Grid sub-element of the graph's
 * XPlotData.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterMajorStrokeConverter
    {
        public static XElement Convert(GraphData graph)
        {
            var grid = graph.XPlotData.GetSubElement("Grid");

            var stroke = new XElement("MajorStroke", "");
            // The stroke is visible when ShowGrid is "1" or missing.
            stroke.Add(new XElement("IsVisible", grid.GetValue("ShowGrid", "1") == "1" ? "Yes" : "No"));
            stroke.Add(CommonColorConverter.Convert(grid.GetColor("LineColor", System.Drawing.Color.LightGray), "Color"));
            // GetLineWidth and GetLineType always receive true here, so the width and line type do
            // not follow ShowGrid. Thickness and CustomThickness get the same value.
            stroke.Add(new XElement("Thickness", grid.GetLineWidth(true)));
            stroke.Add(new XElement("CustomThickness", grid.GetLineWidth(true)));
            stroke.Add(new XElement("LineType", grid.GetLineType(true)));

            return stroke;
        }
    }
}
