/*
 * Converts an old scatter analysis element into an Analysis element that holds the old id
 * attribute, the common settings and the scatter data. When isNode is true, the Analysis is nested
 * as OfmProjects, then EXPORTED_NODE, then Analysis, and the outer OfmProjects element is
 * returned. Otherwise the bare Analysis is returned.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterPlotConverter
    {
        public static XElement Convert(XElement oldElement, bool isNode)
        {
            if (isNode)
            {
                XElement projects = new XElement("OfmProjects");
                XElement element = new XElement("EXPORTED_NODE");
                projects.Add(element);

                XElement analysis = new XElement("Analysis", "");
                element.Add(analysis);
                analysis.Add(oldElement.Attribute("id"));

                analysis.Add(CommonSettingsConverter.Convert(oldElement));
                analysis.Add(ScatterDataConverter.Convert(oldElement, "Scatter"));

                return projects;
            }

            XElement node = new XElement("Analysis", "");
            node.Add(oldElement.Attribute("id"));

            node.Add(CommonSettingsConverter.Convert(oldElement));
            node.Add(ScatterDataConverter.Convert(oldElement, "Scatter"));

            return node;
        }
    }

}
