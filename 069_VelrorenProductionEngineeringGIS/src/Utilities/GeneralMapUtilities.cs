using System;
using System.Windows;
using System.Xml;

using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Shape = Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    /// <summary>
    /// General Map Utility, created to be used by Referencing Points in Wells.
    /// </summary>
    public class GeneralMapUtilities
    {
        /// <summary>
        /// GRS80 Datum
        /// </summary>
        public static string GRS80 = "GRS80 Datum";
        /// <summary>
        /// WGS72 Datum
        /// </summary>
        public static string WGS72 = "WGS72 Datum";
        /// <summary>
        /// WGS84 Datum
        /// </summary>
        public static string WGS84 = "WGS84 Datum";

        /// <summary>
        /// Adjust a shape extent based on crs limitations.
        /// </summary>
        public static Shape.Extent AdjustExtent(IExtent extent)
        {
            var crs = extent.Crs;
            var minx = extent.Minx;
            var miny = extent.Miny;
            var maxx = extent.Maxx;
            var maxy = extent.Maxy;

            // adjust for ends
            minx = AdjustX(crs, minx);
            maxx = AdjustX(crs, maxx);

            // adjust for poles
            miny = AdjustY(crs, miny);
            maxy = AdjustY(crs, maxy);

            return new Shape.Extent(crs, minx, miny, maxx, maxy);
        }

        /// <summary>
        /// Adjust x based on the crs limitations.
        /// </summary>
        public static double AdjustX(ICoordinateSystem crs, double x)
        {
            double resultx = x;

            Shape.Extent max = GetMaxExtent(crs);
            if (max != null)
            {
                if (x > max.Maxx)
                    resultx = max.Maxx;
                if (x < max.Minx)
                    resultx = max.Minx;
            }

            return resultx;
        }

        /// <summary>
        /// Ajust y based on crs limitations.
        /// </summary>
        public static double AdjustY(ICoordinateSystem crs, double y)
        {
            double resulty = y;

            Shape.Extent max = GetMaxExtent(crs);
            if (max != null)
            {
                if (y > max.Maxy)
                    resulty = max.Maxy;
                if (y < max.Miny)
                    resulty = max.Miny;
            }

            return resulty;
        }

        /// <summary>
        /// Get the max extent of a crs.
        /// </summary>
        public static Shape.Extent GetMaxExtent(ICoordinateSystem crs)
        {
            Shape.Extent result = null;

            if (crs.IsGeodetic())
                result = CreateWgs84MaxExtent();
            else if (IsWebMercator(crs.Code))
                result = CreateWebMercatorMaxExtent();

            return result;
        }

        /// <summary>
        /// Webmercator 
        /// </summary>
        internal static Shape.Extent CreateWebMercatorMaxExtent()
        {
            Shape.Extent webMercatorMaxExtent =
                    new Shape.Extent(CoordinateSystem.GetWebMercator(), -29938855.2387378, -19333064.690113, 29938855.2387378, 19333064.690113);

            return webMercatorMaxExtent;
        }

        /// <summary>
        /// Wgs84
        /// </summary>
        internal static Shape.Extent CreateWgs84MaxExtent()
        {
            Shape.Extent wgs84MaxExtent =
                    new Shape.Extent(CoordinateSystem.GetWgs84(), -180, -90, 180, 90);

            return wgs84MaxExtent;
        }

        /// <summary>
        /// Is the crs code one of the mercator formats.
        /// </summary>
        public static bool IsWebMercator(int code)
        {
            return code > 0 && (code == 102100 || code == 3857);
        }
                
        /// <summary>
        /// Is the point valid - not NaN or MaxValue.
        /// </summary>
        internal static bool IsValidPoint(IPoint point)
        {
            double x = point.X;
            double y = point.Y;
            ICoordinateSystem crs = point.Crs;

            bool valid = true;

            if (double.IsNaN(x) || double.IsNaN(y))
            {
                valid = false;
            }
            else if (DataHelper.AlmostEqual(x, double.MaxValue) || DataHelper.AlmostEqual(y, double.MaxValue))
            {
                valid = false;
            }
            else if (DataHelper.AlmostEqual(x, double.MinValue) || DataHelper.AlmostEqual(y, double.MinValue))
            {
                valid = false;
            }

            if (crs != null && crs.IsGeodetic())
            {
                // validate in range
                if (x < -180 || x > 180)
                {
                    valid = false;
                }
                if (y < -90 || y > 90)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Extraction from XmlLayer String
        /// Finds a certain string within a xml string.
        /// </summary>
        /// <param name="keyword">Required parameter to look for attribute with exact match or ignore case.
        /// Note: if there are attributes with ignore case versions that should not be an exact match, ie, ServiceName and servicename, then 
        /// the required attribute, ServiceName, is mapped to servicename avoiding ambiguity in the selection.
        /// Using the requirement for an ignore case keeps compatability with Wells implementation while adding the ingore case handling.
        /// </param>
        public static bool GetXmlLayerKeyword(XmlNode node, string keyword, out string value)
        {
            value = null;
            if (node.Attributes == null)
                return false;
            if (node.Attributes.GetNamedItem(keyword) != null)
            {
                value = node.Attributes.GetNamedItem(keyword).Value;
                return true;
            }
            else if (node.Attributes.GetNamedItem(keyword.ToLower()) != null)
            {
                value = node.Attributes.GetNamedItem(keyword.ToLower()).Value;
                return true;
            }
            else if (node.Attributes.GetNamedItem(keyword.ToUpper()) != null)
            {
                value = node.Attributes.GetNamedItem(keyword.ToUpper()).Value;
                return true;
            }
            else
                return false;
        }
    }
}
