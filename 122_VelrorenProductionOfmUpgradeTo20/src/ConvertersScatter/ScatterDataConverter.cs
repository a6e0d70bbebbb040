using System.Collections.Generic;
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    /// <summary>
    /// Builds the "Data" element of a scatter analysis, as LineDataConverter does for lines; each
    /// graph keeps the old PlotData, which holds the XPLOT settings, headers and variables.
    /// </summary>
    public static class ScatterDataConverter
    {
        public static XElement Convert(XElement element, string graphType)
        {
            var graphs = element.GetSubElement("Graphs");
            var plotData = element.GetSubElement("PlotData");

            var dataSet = new XElement("Data", "");
            if (graphs != null)
            {
                var graphList = new List<GraphData>();
                int index = 1;
                foreach (var graph in graphs.Descendants("Graph"))
                {
                    graphList.Add(new GraphData(graphType + index, graph, plotData));
                    index++;
                }

                dataSet.Add(CommonPluginDataConverter.Convert(graphs, graphList, plotData));
            }

            dataSet.Add(LineChildNodesConverter.Convert(graphs));
            return dataSet;
        }
    }
}
