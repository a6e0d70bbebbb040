/*
 * Builds a FitCurves element holding one polynomial OfmFitCurve taken from the XPLOT_MATH
 * sub-element of the graph's XPlotData. Show, LineColor, LineType and Degrees are read from that
 * sub-element. Every other property is fixed. BuildLabel and BuildCurveName supply the label and
 * name blocks, which share the same black 11-point Segoe UI font.
 */
using System;
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterFitCurvesConverter
    {
        public static XElement Convert(GraphData graph)
        {
            var fitcurves = new XElement("FitCurves", "");
            var xplotMath = graph.XPlotData.GetSubElement("XPLOT_MATH");

            var fit = new XElement("OfmFitCurve", "");
            // The id, ElementType and AssemblyName attributes identify the serialized model type
            // for whatever reads this element.
            fit.Add(new XAttribute("id", "0"));
            fit.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.Common.Models.OfmFitCurve"));
            fit.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));
            // The curve is visible only when Show is exactly "1"; a missing value counts as "0".
            fit.Add(new XElement("IsVisible", xplotMath.GetValue("Show", "0") == "1" ? "Yes" : "No"));
            fit.Add(new XElement("IsNameVisible", "Yes"));
            fit.Add(new XElement("IsEquationVisible", "Yes"));
            fit.Add(new XElement("IsR2Visible", "Yes"));
            fit.Add(new XElement("LineThickness", "2"));
            // LineColor is a color number, "2" when absent, and is turned into a Color before
            // serialization.
            fit.Add(CommonColorConverter.Convert(xplotMath.GetValue("LineColor", "2").ColorNumberToColor(), "LineColor"));
            fit.Add(new XElement("LineType", xplotMath.GetValue("LineType", "1").FromIndexToOfm2016LineType()));
            fit.Add(new XElement("PointList", ""));
            // A new GUID is generated on every call, so converting the same graph twice gives
            // different IDs.
            fit.Add(new XElement("ID", Guid.NewGuid().ToString()));
            fit.Add(new XElement("IsDefaultColor", "No"));
            fit.Add(new XElement("IsDefaultLineColor", "No"));
            fit.Add(BuildLabel());
            fit.Add(new XElement("RegressionType", "Polynomial"));
            fit.Add(new XElement("MovingAverageLength", "5"));
            // Degrees is copied as text, "1" when absent, with no range check.
            fit.Add(new XElement("PolynomialDegree", xplotMath.GetValue("Degrees", "1")));
            fit.Add(BuildCurveName());
            fitcurves.Add(fit);

            return fitcurves;
        }

        /// <summary>
        /// Builds a visible label with empty text.
        /// </summary>
        private static XElement BuildLabel()
        {
            var label = new XElement("Label", "");
            label.Add(new XElement("IsVisible", "Yes"));
            label.Add(new XElement("Text", ""));
            var font = new XElement("Font");
            font.Add(new XElement("Name", "Segoe UI"));
            font.Add(new XElement("Size", "11"));
            font.Add(new XElement("IsBold", "No"));
            font.Add(new XElement("IsItalic", "No"));
            font.Add(CommonColorConverter.Convert(System.Drawing.Color.Black, "Color"));
            label.Add(font);
            return label;
        }

        private static XElement BuildCurveName()
        {
            var curveName = new XElement("CurveName", "");
            curveName.Add(new XElement("IsVisible", "Yes"));
            curveName.Add(new XElement("Text", "Regression Line 1"));
            var font = new XElement("Font");
            font.Add(new XElement("Name", "Segoe UI"));
            font.Add(new XElement("Size", "11"));
            font.Add(new XElement("IsBold", "No"));
            font.Add(new XElement("IsItalic", "No"));
            font.Add(CommonColorConverter.Convert(System.Drawing.Color.Black, "Color"));
            curveName.Add(font);
            return curveName;
        }
    }
}
