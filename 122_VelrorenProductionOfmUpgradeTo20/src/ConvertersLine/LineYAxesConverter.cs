/*
 * Collects every YAxis element at any depth under the graph element and converts each one with
 * LineYAxisConverter into a single YAxes element.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Text;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineYAxesConverter
    {
        public static XElement Convert(GraphData graph)
        {
            //<YAxes>
            var yAxes = graph.Element.Descendants("YAxis");
            XElement result = new XElement("YAxes", "");
            int count = 0;
            //  <OfmYAxis id="0" ElementType="Velroren.Production.Ofm.Charts.Common.Models.OfmYAxis" AssemblyName="Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90">
            foreach (XElement yAxis in yAxes)
            {
                // Ids run 0, 1, 2 in document order, so three axes become OfmYAxis elements with
                // ids 0 through 2.
                result.Add(LineYAxisConverter.Convert(yAxis, count));
                count++;
            }
            return result;
        }   
        
    }
}
