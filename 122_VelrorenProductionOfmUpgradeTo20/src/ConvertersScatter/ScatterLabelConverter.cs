/*
 * Builds an axis label element, named by the caller, whose visibility and font come from the Grid
 * sub-element of the graph's XPlotData.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterLabelConverter
    {
        public static XElement Convert(GraphData graph, string name)
        {
            var grid = graph.XPlotData.GetSubElement("Grid");

            var label = new XElement(name, "");
            // The label is hidden only when ShowNumbers is "White" or missing; any other value
            // shows it.
            label.Add(new XElement("IsVisible", grid.GetValue("ShowNumbers", "White") == "White" ? "No" : "Yes"));
            label.Add(new XElement("Text", ""));
            label.Add(ScatterFontConverter.Convert(grid.GetSubElement("FONT")));
            label.Add(new XElement("IsCustomText", "No"));
            label.Add(new XElement("TextAlignment", "Left"));

            return label;
        }
    }
}
