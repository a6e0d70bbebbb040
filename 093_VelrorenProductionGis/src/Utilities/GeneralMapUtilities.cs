using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Map helpers that need no map control: extents, fields, label renderers, layer XML and web
    /// credentials.
    /// </summary>
    public static class GeneralMapUtilities
    {
        #region extents

        public static bool IsValid(IPoint point)
        {
            return point != null && point.IsValid();
        }

        /// <summary>
        /// Makes a usable extent of one that is not valid: an extent with unset or infinite bounds
        /// becomes the whole world in WGS84, and a geographic extent is clipped to the world. A null
        /// extent stays null.
        /// </summary>
        public static IExtent AdjustExtent(IExtent extent)
        {
            if (extent == null)
            {
                return null;
            }
            ICoordinateSystem crs = extent.Crs ?? CoordinateSystem.GetWgs84();
            if (!IsFinite(extent.Minx) || !IsFinite(extent.Miny) || !IsFinite(extent.Maxx) || !IsFinite(extent.Maxy))
            {
                return new Extent(CoordinateSystem.GetWgs84(), -180, -90, 180, 90);
            }
            if (crs.IsGeodetic())
            {
                return new Extent(crs, Math.Max(-180, extent.Minx), Math.Max(-90, extent.Miny),
                    Math.Min(180, extent.Maxx), Math.Min(90, extent.Maxy));
            }
            return new Extent(crs, extent.Minx, extent.Miny, extent.Maxx, extent.Maxy);
        }

        private static bool IsFinite(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        #endregion

        #region fields and labels

        public static List<IField> GetFields(List<IField> fields, FieldType fieldType)
        {
            List<IField> result = new List<IField>();
            if (fields != null)
            {
                result.AddRange(fields.FindAll(f => f.Type == fieldType));
            }
            return result;
        }

        /// <summary>
        /// Points the label renderer at the named fields, in the order given. Lines get a line
        /// label renderer on the first field; points and polygons a point label renderer on one
        /// field, or a stacked one on several. A renderer of the right kind is kept, else a new one
        /// is made. Null when none of the names is a field.
        /// </summary>
        public static object ChangeRendererLabels(List<IField> fields, List<string> labeledFieldNames, object labelRenderer, ShapeType shapeType)
        {
            List<IField> labeled = new List<IField>();
            if (fields != null && labeledFieldNames != null)
            {
                foreach (string name in labeledFieldNames)
                {
                    IField field = fields.Find(f => f.Name == name);
                    if (field != null)
                    {
                        labeled.Add(field);
                    }
                }
            }
            if (labeled.Count == 0)
            {
                return null;
            }
            if (IsLine(shapeType))
            {
                LineLabelRenderer lineRenderer = labelRenderer as LineLabelRenderer ?? new LineLabelRenderer();
                lineRenderer.Field = labeled[0];
                return lineRenderer;
            }
            if (labeled.Count > 1)
            {
                PointStackedLabelRenderer stackedRenderer = labelRenderer as PointStackedLabelRenderer ?? new PointStackedLabelRenderer();
                stackedRenderer.Fields = labeled;
                return stackedRenderer;
            }
            PointLabelRenderer pointRenderer = labelRenderer as PointLabelRenderer ?? new PointLabelRenderer();
            pointRenderer.Field = labeled[0];
            return pointRenderer;
        }

        public static bool IsLine(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.LINE:
                case ShapeType.LINE2D:
                case ShapeType.LINE3D:
                case ShapeType.POLYLINE:
                case ShapeType.POLYLINE2D:
                case ShapeType.POLYLINE3D:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region layer xml

        /// <summary>
        /// Reads the attribute of a layer element; false, with a null value, when it is absent.
        /// </summary>
        public static bool GetXmlLayerKeyword(XmlNode node, string keyword, out string value)
        {
            value = null;
            XmlNode attribute = node == null || node.Attributes == null ? null : node.Attributes.GetNamedItem(keyword);
            if (attribute == null)
            {
                return false;
            }
            value = attribute.Value;
            return true;
        }

        #endregion

        #region credentials

        /// <summary>
        /// Map services are called with the credentials of the user running the program.
        /// </summary>
        public static void SetCredentials(WebClient webClient)
        {
            webClient.Credentials = CredentialCache.DefaultCredentials;
        }

        #endregion
    }
}
