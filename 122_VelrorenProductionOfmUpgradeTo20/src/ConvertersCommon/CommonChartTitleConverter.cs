/*
 * Builds the ChartTitle element from the header with id 1 in the plot data's Headers element,
 * copying its unquoted Command text, its Show value and its font. With no Headers element, or no
 * header with id 1, the element stays empty.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Linq;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonChartTitleConverter
    {
        public static XElement Convert(GraphData graph, XElement plotData)
        {
            var headers = plotData.GetSubElement("Headers");

            var newelement = new XElement("ChartTitle", "");
            if (headers != null)
            {
                foreach (var header in headers.Descendants("Header"))
                {
                    var id = (string)header.Attributes().FirstOrDefault(x => x.Name == XName.Get("id"));
                    if (id == "1")
                    {
                        var text = header.GetValue("Command", string.Empty);
                        // Only double quotes at the two ends are removed: a quoted Command of Oil
                        // rate becomes Oil rate, and quotes inside the text stay.
                        text = text.Trim('\"');
                        newelement.Add(new XElement("IsVisible", header.GetValue("Show", "No")));
                        newelement.Add(new XElement("Text", text));
                        newelement.Add(LineFontConverter.Convert(header, "OfmFont"));
                        newelement.Add(new XElement("IsCustomText", "No"));
                    }
                }
            }

            return newelement;
        }
    }
}
