/*
 * Builds the Data element for a plot. Each Graph under Graphs becomes a GraphData named from the
 * graph type plus a running number. That list goes to the plugin data conversion together with
 * PlotData. Child nodes are appended afterwards whether or not Graphs exists.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class LineDataConverter
    {
        public static XElement Convert(XElement element, string graphType)
        {
            var graphs = element.GetSubElement("Graphs");
            var plotData = element.GetSubElement("PlotData");

            var dataSet = new XElement("Data", "");
            if (graphs != null)
            {
                var graphElements = graphs.Descendants("Graph");

                var graphList = new List<GraphData>();
                // Numbering starts at 1, so with graphType Line the graphs become Line1, Line2 and
                // so on; these names later choose the analysis converter and label the dock ports.
                int index = 1;
                foreach (var graph in graphElements)
                {
                    graphList.Add(new GraphData(graphType + index, graph));
                    index++;
                }

                dataSet.Add(CommonPluginDataConverter.Convert(graphs, graphList, plotData));
            }

            dataSet.Add(LineChildNodesConverter.Convert(graphs));
            return dataSet;
        }
    } 
}
