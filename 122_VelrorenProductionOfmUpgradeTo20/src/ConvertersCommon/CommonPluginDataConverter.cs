/*
 * Assembles PluginData from three parts in a fixed order: the dashboard layout built from the
 * graphs, a default annotation filter model, and the child analyses built from the graphs and the
 * data set.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonPluginDataConverter
    {
        public static XElement Convert(XElement element, List<GraphData> graphList, XElement dataSet)
        {
            var newelement = new XElement("PluginData", "");
            newelement.Add(CommonDashboardLayoutConverter.Convert(graphList));
            newelement.Add(CommonAnnotationFilterModelConverter.Convert(null));
            newelement.Add(CommonChildAnalysesConverter.Convert(graphList, dataSet));

            return newelement;
        }
    } 
}
