/*
 * Builds the XAxis element from the graph's XAxis child, with IsDefaultColor fixed at No. It calls
 * the scale, title, label, minor stroke, major stroke, tics and container variable converters, and
 * their children appear in that order.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Text;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineXAxisConverter
    {
        public static XElement Convert(GraphData graph, XElement dataSet)
        {
            //    <XAxis>
            var xAxis = graph.Element.GetSubElement("XAxis");
            XElement result = new XElement("XAxis", "");
            result.Add(new XElement("IsDefaultColor", "No"));
            result.Add(LineScaleConverter.Convert(xAxis));
            result.Add(LineTitleConverter.Convert(xAxis));

            result.Add(LineLabelConverter.Convert(xAxis, "Label"));
            result.Add(LineMinorStrokeConverter.Convert(xAxis));
            result.Add(LineMajorStrokeConverter.Convert(xAxis));
            result.Add(LineTicsConverter.Convert(xAxis));
            // The dataSet argument is passed straight through; LineGraphConverter supplies null
            // for it.
            result.Add(LineContainerVariableConverter.Convert(xAxis, dataSet, false));
            return result;
        }
    }
}
