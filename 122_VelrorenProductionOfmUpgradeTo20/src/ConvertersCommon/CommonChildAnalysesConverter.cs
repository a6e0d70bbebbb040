/*
 * Builds ChildAnalyses by passing each graph, its position in the list and the shared data set to
 * the line or scatter analysis converter, chosen by the words in the graph's name. Line analyses
 * also receive the total number of graphs.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter;
    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonChildAnalysesConverter
    {
        public static XElement Convert(List<GraphData> graphList, XElement dataSet)
        {
            var newelement = new XElement("ChildAnalyses", "");
            var index = 0;
            foreach (var graph in graphList)
            {
                // Both checks run, so a name containing both Line and Scatter adds two analyses
                // and a name with neither adds none.
                if (graph.Name.Contains("Line"))
                {
                    newelement.Add(LineAnalysisConverter.Convert(graph, index, dataSet, graphList.Count));
                }

                if (graph.Name.Contains("Scatter"))
                {
                    newelement.Add(ScatterChartAnalysisConverter.Convert(graph, index, dataSet));
                }

                // The index advances for every graph, matched or not, so it stays equal to the
                // graph's position in graphList.
                index++;
            }

            return newelement;
        }
    }
}
