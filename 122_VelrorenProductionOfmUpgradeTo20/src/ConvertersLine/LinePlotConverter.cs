/*
 * Converts an old line plot element into an Analysis that holds its id, settings, view data and
 * data, in that order. When isNode is true, the Analysis is nested as OfmProjects, then
 * EXPORTED_NODE, then Analysis, and the outer OfmProjects element is returned.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;

    public static class LinePlotConverter
    {
        public static XElement Convert(XElement oldElement, bool isNode)
        {
            var newElement = new XElement("Analysis", "");
            if (isNode)
            {
                newElement = new XElement("OfmProjects");

                var param = new XElement("EXPORTED_NODE");
                newElement.Add(param);

                var analysis = new XElement("Analysis", "");
                param.Add(analysis);
                // If the old element has no id attribute, Attribute returns null and Add ignores
                // null, so the Analysis has no id.
                analysis.Add(oldElement.Attribute("id"));
                analysis.Add(CommonSettingsConverter.Convert(oldElement));
                analysis.Add(LineViewDataConverter.Convert(oldElement));
                analysis.Add(LineDataConverter.Convert(oldElement, "Line"));
            }
            else
            {
                newElement.Add(oldElement.Attribute("id"));
                newElement.Add(CommonSettingsConverter.Convert(oldElement));
                newElement.Add(LineViewDataConverter.Convert(oldElement));
                newElement.Add(LineDataConverter.Convert(oldElement, "Line"));
            }

            return newElement;
        }
    }
}
