/*
 * Builds the chart Frame from the Grid sub-element of the graph's XPlotData. The frame is always
 * visible, and CustomThickness is always "0".
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterFrameConverter
    {
        public static XElement Convert(GraphData graph)
        {
            var grid = graph.XPlotData.GetSubElement("Grid");

            var frame = new XElement("Frame", "");
            frame.Add(new XElement("IsVisible", "Yes"));
            frame.Add(CommonColorConverter.Convert(grid.GetColor("LineColor", System.Drawing.Color.Gray), "Color"));
            // LineWidth is copied as text, "1" when absent.
            frame.Add(new XElement("Thickness", grid.GetValue("LineWidth", "1")));
            frame.Add(new XElement("CustomThickness", "0"));
            // FillColor becomes the frame fill, white when absent.
            frame.Add(CommonColorConverter.Convert(grid.GetColor("FillColor", System.Drawing.Color.White), "Fill"));

            return frame;
        }
    }
}
