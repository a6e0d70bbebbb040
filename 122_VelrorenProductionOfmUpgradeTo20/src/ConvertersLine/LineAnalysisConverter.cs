/*
 * Wraps one graph as a LineAnalysis element. The id attribute comes from the caller's count, and
 * Name and StringGuid come from the graph. The type and assembly attributes are fixed text, and
 * the single child is the LineGraph that LineGraphConverter builds from the same graph and plot
 * data.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineAnalysisConverter
    {
        public static XElement Convert(GraphData graph, int count, XElement plotData, int numberOfGraphs)
        {
            //    <LineAnalysis id="0" Name="LFT - N" StringGuid="c56842bf-fb96-40ab-a2c3-3e4c6b8a6ce1" ElementType="Velroren.Production.Ofm.Charts.LineChart.LineAnalysis" AssemblyName="Velroren.Production.Ofm.Charts.LineChart, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90">
            XElement result = new XElement("LineAnalysis", "");
            result.Add(new XAttribute("id", count));
            result.Add(new XAttribute("Name", graph.Name));
            result.Add(new XAttribute("StringGuid", graph.Id));
            result.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.LineChart.LineAnalysis"));
            result.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.LineChart, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));
            // Inside the LineGraph, the graph count is used only to choose the sync channel.
            result.Add(LineGraphConverter.Convert(graph, plotData, numberOfGraphs));
            return result;
        }
    }
}
