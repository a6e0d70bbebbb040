/*
 * Converts one YAxis into an OfmYAxis element with the given id and fixed type and assembly
 * attributes. Its children come from the shared scale, title, label, stroke and tics converters,
 * plus the chart type from YAxisData and the curve containers. Unlike the X axis, IsDefaultColor
 * is Yes.
 */
using System;
using System.Text;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineYAxisConverter
    {
        public static XElement Convert(XElement yAxis, int count)
        {
            //<OfmYAxis id="0" ElementType="Velroren.Production.Ofm.Charts.Common.Models.OfmYAxis" AssemblyName="Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90">
            XElement yAxisData = yAxis.GetSubElement("YAxisData");
            XElement result = new XElement("OfmYAxis", "");
            result.Add(new XAttribute("id", count));
            result.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.Common.Models.OfmYAxis"));
            result.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));
            result.Add(LineScaleConverter.Convert(yAxis));
            result.Add(LineTitleConverter.Convert(yAxis));
            result.Add(LineLabelConverter.Convert(yAxis, "Label"));
            result.Add(new XElement("IsDefaultColor", "Yes"));
            result.Add(LineMinorStrokeConverter.Convert(yAxis));
            result.Add(LineMajorStrokeConverter.Convert(yAxis));
            result.Add(LineTicsConverter.Convert(yAxis));
            // Only YAxisData is passed for the chart type. The curve containers need the whole
            // axis because they read both its curves and its YAxisData.
            result.Add(LineChartTypeConverter.Convert(yAxisData));
            result.Add(LineCurveContainerConverter.Convert(yAxis));
            // The axis Show value drives both ShowLabel and IsVisible.
            result.Add(new XElement("ShowLabel", yAxis.GetValue("Show", "Yes")));
            result.Add(new XElement("IsVisible", yAxis.GetValue("Show", "Yes")));
            result.Add(new XElement("ShowAllTitles", "No"));
            return result;
        }
    }
}
