/*
 * Turns each header in the plot data's Headers element, except those with id 1 and 2, into a
 * CalculatedVariableTextBox that holds the header's Command text. All boxes get one font,
 * converted once from the Headers element, and the same fixed position values. With no Headers
 * element the result is an empty CalculatedTextList.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Linq;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonCalculatedTextListConverter
    {
        public static XElement Convert(GraphData graph, XElement plotData)
        {
            var headers = plotData.GetSubElement("Headers");

            var newelement = new XElement("CalculatedTextList", "");
            if (headers != null)
            {
                var f = LineFontConverter.Convert(headers, "OfmFont");

                var i = 0;
                foreach (var header in headers.Descendants("Header"))
                {
                    var id = (string)header.Attributes().FirstOrDefault(x => x.Name == XName.Get("id"));
                    // Ids 1 and 2 are the headers that the chart title and subtitle converters
                    // use, so they are left out here.
                    if (id == "1" || id == "2")
                    {
                        continue;
                    }

                    var textbox = new XElement("CalculatedVariableTextBox", "");
                    // The id counts only the boxes written, so it starts at 0 and has no gaps when
                    // headers are skipped: headers with ids 1, 2 and 3 yield one box with id 0.
                    textbox.Add(new XAttribute("id", i));
                    textbox.Add(
                        new XAttribute(
                            "ElementType",
                            "Velroren.Production.Ofm.Charts.Common.Models.CalculatedVariableTextBox"));
                    textbox.Add(
                        new XAttribute(
                            "AssemblyName",
                            "Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));

                    textbox.Add(new XElement("VariableText", header.GetValue("Command", string.Empty)));
                    // The same f is added to every box; when LINQ to XML adds an element that
                    // already has a parent, it adds a copy, so each box gets its own font element.
                    textbox.Add(f);
                    textbox.Add(new XElement("PercentageX", "0.45"));
                    textbox.Add(new XElement("PercentageY", "0.01"));
                    textbox.Add(new XElement("PercentageX2", "0.55"));
                    textbox.Add(new XElement("PercentageY2", "0.03"));
                    newelement.Add(textbox);
                    i++;
                }
            }

            return newelement;
        }
    } 
}
