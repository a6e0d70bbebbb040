/*
 * Builds the Tics element for an axis from the Grid sub-element of the graph's XPlotData. The same
 * ShowNumbers test that hides axis labels also hides the ticks and chooses their width and line
 * type.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System.Drawing;
using System;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterTicsConverter
    {
        public static XElement Convert(GraphData graph)
        {
            var grid = graph.XPlotData.GetSubElement("Grid");
            // The ticks are shown unless ShowNumbers is "White" or missing.
            var isShowNumber = grid.GetValue("ShowNumbers", "White") != "White";

            var tics = new XElement("Tics", "");
            tics.Add(new XElement("IsVisible", isShowNumber ? "Yes" : "No"));
            tics.Add(CommonColorConverter.Convert(grid.GetColor("LineColor", Color.LightGray), "Color"));
            tics.Add(new XElement("Thickness", grid.GetLineWidth(isShowNumber)));
            tics.Add(new XElement("CustomThickness", grid.GetLineWidth(isShowNumber)));
            // The tick length is fixed at 10.
            tics.Add(new XElement("Length", "10"));
            tics.Add(new XElement("LineType", grid.GetLineType(isShowNumber)));

            return tics;
        }
    }
}
