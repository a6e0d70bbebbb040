/*
 * Turns one old line-chart curve element into an OfmCurveBase element. The element carries
 * visibility, colours, thickness, line and point styles, titles, category and entity names, a
 * series label and a series type. The curve's LineColor (fallback black) is used for the line,
 * marker, custom marker and custom colour entries. PointType, PointSize and LineType each feed
 * both a plain field and a Custom field, so each pair starts out equal. The nested series label
 * comes from LineLabelConverter, which is built from the curve's CLabel child.
 */
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System;
using System.Drawing;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineOfmCurveBaseConverter
    {
        public static XElement Convert(XElement yAxis, XElement curve)
        {
            XElement label = curve.GetSubElement("CLabel");
            XElement ofmCurveBase = new XElement("OfmCurveBase", "");
            // The new element reuses the curve's id attribute value, so the curve must carry an id
            // attribute.
            ofmCurveBase.Add(new XAttribute("id", curve.Attribute("id").Value));
            ofmCurveBase.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.Common.Models.OfmCurveBase"));
            ofmCurveBase.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));
            ofmCurveBase.Add(new XElement("IsVisible", curve.GetValue("Show", "Yes")));
            ofmCurveBase.Add(CommonColorConverter.Convert(curve.GetColor("LineColor", Color.Black), "Color"));
            // BarWidth (fallback 1) sets both Thickness and CustomThickness.
            ofmCurveBase.Add(new XElement("Thickness", curve.GetValue("BarWidth", "1")));
            ofmCurveBase.Add(new XElement("CustomThickness", curve.GetValue("BarWidth", "1")));
            ofmCurveBase.Add(new XElement("ShowCurveName", "Yes"));
            // DisplayTitle joins the CLabel Label and the Unit. For example, Label Oil and Unit
            // bbl give "Oil (bbl)"; with both empty the title is " ()".
            ofmCurveBase.Add(new XElement("DisplayTitle", label.GetValue("Label", "") + " (" + curve.GetValue("Unit", "") + ")"));
            ofmCurveBase.Add(new XElement("VariableName", curve.GetValue("VariableName", "")));


            // PATTERN in GroupName is rewritten to Pattern, and GroupType 3 adds a "Pattern: "
            // prefix, matching the category value naming in LineEntityIdentifierConverter.
            String tempCategoryName = curve.GetValue("GroupName", "");
            tempCategoryName = tempCategoryName.Replace("PATTERN", "Pattern");
            ofmCurveBase.Add((curve.GetValue("GroupType", "") == "3") ? new XElement("CategoryName", "Pattern: " + tempCategoryName) : new XElement("CategoryName", tempCategoryName));
            String tempCurrentName = curve.GetValue("LoadName", "");

            // Any LoadName that begins with "All UniqueIDs" is shown as Current; other names pass
            // through unchanged.
            if (tempCurrentName.StartsWith("All UniqueIDs"))
            {
                tempCurrentName = "Current";
            }

            ofmCurveBase.Add(new XElement("CurrentName", tempCurrentName));


            ofmCurveBase.Add(new XElement("LineType", curve.GetValue("LineType", "Solid").ToOfm2016LineType()));
            ofmCurveBase.Add(new XElement("PointType", curve.GetValue("PointType", "None").ToOfm2016PointType()));
            ofmCurveBase.Add(new XElement("PointSize", curve.GetValue("PointSize", "0")));
            ofmCurveBase.Add(new XElement("IsDefaultColor", "No"));
            ofmCurveBase.Add(new XElement("IsDefaultMarkerColor", "No"));
            ofmCurveBase.Add(new XElement("MarkerSize", curve.GetValue("PointSize", "0")));
            ofmCurveBase.Add(new XElement("ShowMarker", "Yes"));


            ofmCurveBase.Add(new XElement("IsCreatedWithCurrentEntity", IsCreatedWithCurrentEntity(curve)));

            ofmCurveBase.Add(CommonColorConverter.Convert(curve.GetColor("LineColor", Color.Black), "MarkerColor"));

            ofmCurveBase.Add(LineLabelConverter.Convert(label, "SeriesLabel"));
            ofmCurveBase.Add(new XElement("IsDefaultSeriesLabelColor", "Yes"));
            ofmCurveBase.Add(new XElement("LabelPosition", "Inside"));
            // Id is a new GUID, so converting the same curve twice gives two different Ids.
            ofmCurveBase.Add(new XElement("Id", Guid.NewGuid().ToString()));
            ofmCurveBase.Add(new XElement("IsCustomInitialized", "Yes"));
            ofmCurveBase.Add(new XElement("CustomPointType", curve.GetValue("PointType", "None").ToOfm2016PointType()));
            ofmCurveBase.Add(new XElement("CustomMarkerSize", curve.GetValue("PointSize", "0")));
            ofmCurveBase.Add(new XElement("CustomLineType", curve.GetValue("LineType", "Solid").ToOfm2016LineType()));
            ofmCurveBase.Add(CommonColorConverter.Convert(curve.GetColor("LineColor", Color.Black), "CustomMarkerColor"));
            ofmCurveBase.Add(CommonColorConverter.Convert(curve.GetColor("LineColor", Color.Black), "CustomColor"));
            ofmCurveBase.Add(new XElement("IsDefaultThickness", "No"));
            ofmCurveBase.Add(new XElement("IsDefaultLineType", "No"));
            ofmCurveBase.Add(new XElement("IsDefaultPointType", "No"));
            ofmCurveBase.Add(new XElement("IsDefaultMarkerSize", "No"));

            // SeriesType is StepLine only when StepLine is exactly Yes.
            ofmCurveBase.Add(curve.GetValue("StepLine", "") == "Yes" ? new XElement("SeriesType", "StepLine") : new XElement("SeriesType", "Line"));
            // IsAreaChart is No only when FillInterior is exactly None, so an empty fallback value
            // yields an area chart.
            ofmCurveBase.Add(curve.GetValue("FillInterior", "") == "None" ? new XElement("IsAreaChart", "No") : new XElement("IsAreaChart", "Yes"));
            ofmCurveBase.Add(new XElement("ShowLabels", "No"));
            ofmCurveBase.Add(new XElement("SpaceLabels", "Yes"));

            return ofmCurveBase;
        }

        /// <summary>
        /// Returns Yes when EntityName equals the literal CURRENT, which is also the fallback
        /// passed to GetValue.
        /// </summary>
        private static string IsCreatedWithCurrentEntity(XElement curve)
        {
            return (curve.GetValue("EntityName", "CURRENT") == "CURRENT") ? "Yes" : "No";
        }
    }
}
