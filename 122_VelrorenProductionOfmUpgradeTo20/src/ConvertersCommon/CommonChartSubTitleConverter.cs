/*
 * Builds the ChartSubTitle element from the header with id 2 in the plot data's Headers element,
 * copying its Command text, its Show value and its font. With no Headers element, or no header
 * with id 2, the element stays empty; each header with id 2 adds its own set of children.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Linq;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonChartSubTitleConverter
    {
        public static XElement Convert(GraphData graph, XElement plotData)
        {
            var headers = plotData.GetSubElement("Headers");

            var newelement = new XElement("ChartSubTitle", "");
            if (headers != null)
            {
                foreach (var header in headers.Descendants("Header"))
                {
                    var id = (string)header.Attributes().FirstOrDefault(x => x.Name == XName.Get("id"));
                    if (id == "2")
                    {
                        // Unlike the title converter, this keeps the Command text exactly as it
                        // is, including any quotes.
                        var text = header.GetValue("Command", string.Empty);
                        // No is passed as the default for Show.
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
