/*
 * Builds the Curve element for a scatter Y axis from the graph's Curve sub-element. The point
 * size, marker color and point type come from that sub-element, and the plotted variable comes
 * from ScatterContainerVariableConverter.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterCurveConverter
    {
        public static XElement Convert(XElement yAxis, GraphData graph, XElement dataSet)
        {
            var curve = graph.Element.GetSubElement("Curve");

            var newCurve = new XElement("Curve", "");
            newCurve.Add(new XElement("IsVisible", "Yes"));
            newCurve.Add(ScatterContainerVariableConverter.Convert(yAxis, dataSet, true));
            newCurve.Add(new XElement("SplitByCategoryName", "Completion"));
            newCurve.Add(CommonDimensionsConverter.Convert(graph.Element));
            // The default "8" becomes "16" after doubling; text that cannot be parsed yields "8"
            // rather than its doubled value.
            newCurve.Add(new XElement("PointSize", DoubleTheValue(curve.GetValue("PointSize", "8"))));
            // The source LineColor becomes the MarkerColor, with LightBlue when LineColor is
            // absent.
            newCurve.Add(CommonColorConverter.Convert(curve.GetColor("LineColor", Color.LightBlue), "MarkerColor"));
            newCurve.Add(new XElement("IsDefaultMarkerColor", "No"));
            newCurve.Add(new XElement("PointType", curve.GetValue("PointType", "Circle").ToOfm2016PointType()));

            return newCurve;
        }

        /// <summary>
        /// Doubles and floors a size, for example "4.7" gives 9; unparseable text gives "8".
        /// Parsing and output are both invariant.
        /// </summary>
        private static string DoubleTheValue(string size)
        {
            double val;
            if (!double.TryParse(size, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
            {
                return "8";
            }

            val *= 2;
            // Math.Floor rounds toward negative infinity, so "-1.3" becomes -2.6 and then -3.
            val = Math.Floor(val);
            return val.ToString(CultureInfo.InvariantCulture);
        }
    }
}
