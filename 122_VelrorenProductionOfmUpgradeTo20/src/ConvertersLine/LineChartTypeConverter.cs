/*
 * Maps the HowToPlot value of a Y-axis element to a ChartType element for the new chart format.
 * Stack becomes Stacked, and Percent, Sum and Average keep their names. Regular and any other
 * value yield Line.
 */
using System;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineChartTypeConverter
    {
        public static XElement Convert(XElement yAxisData)
        {
            switch ((string)yAxisData.GetSubElement("HowToPlot"))
            {
                case "Stack":
                    return new XElement("ChartType", "Stacked");
                case "Percent":
                    return new XElement("ChartType", "Percent");
                case "Sum":
                    return new XElement("ChartType", "Sum");
                case "Average":
                    return new XElement("ChartType", "Average");
                case "Regular":
                    return new XElement("ChartType", "Line");
                default:
                    return new XElement("ChartType", "Line");
            }
        }
    }
}
