/*
 * Builds an OfmCurveContainer for one line curve. Its children appear in this order: the split-by
 * category, an empty EntityIdentifiers list, the y-axis dimensions, the container variable, an
 * empty Curves element and the container colour. Each child comes from its own converter.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineOfmCurveContainerConverter
    {
        public static XElement Convert(XElement yAxis, XElement curve, int count, SplitByData data)
        {
            XElement curveContainers = new XElement("Curves", "");
            XElement element = new XElement("OfmCurveContainer", "");

            element.Add(new XAttribute("id", count));
            element.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.Common.Models.OfmCurveContainer"));
            element.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));

            element.Add(LineSplitByCategoryConverter.Convert(data));
            element.Add(new XElement("EntityIdentifiers", ""));
            element.Add(ConvertersCommon.CommonDimensionsConverter.Convert(yAxis));
            // data is read directly here, so it must not be null, even though
            // LineSplitByCategoryConverter accepts null. With a split-by, the split's VariableName
            // is used. Otherwise the curve's VariableName is passed as is, so no X/Y-Coordinate
            // rename happens here.
            element.Add(data.IsSplitBy ? LineContainerVariableConverter.Convert(curve, data.VariableName) : LineContainerVariableConverter.Convert(curve, curve.GetValue("VariableName", "")));
            element.Add(curveContainers);
            element.Add(LineContainerColorConverter.Convert(yAxis));
            return element;
        }
    }
}
