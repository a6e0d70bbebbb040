/*
 * Wraps a graph in a ScatterChartAnalysis element. Its id is the caller's count, and its Name and
 * StringGuid come from the GraphData, with StringGuid being the GUID that GraphData generated when
 * it was constructed. Its only child is the bubble plot that ScatterBubblePlotConverter builds
 * from the graph and the data set.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterChartAnalysisConverter
    {
        public static XElement Convert(GraphData graph, int count, XElement dataSet)
        {
            var element = new XElement("ScatterChartAnalysis", "");

            element.Add(new XAttribute("id", count));
            element.Add(new XAttribute("Name", graph.Name));
            element.Add(new XAttribute("StringGuid", graph.Id));
            element.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.ScatterChart.ScatterChartAnalysis"));
            element.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.ScatterChart, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));
            element.Add(ScatterBubblePlotConverter.Convert(graph, dataSet));
            return element;
        }
    }

}
