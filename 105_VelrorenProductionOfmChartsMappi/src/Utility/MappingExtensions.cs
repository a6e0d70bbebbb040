/*
 * Static helpers for the mapping charts. They cover geodesic distance and destination-point math
 * on GeoCoordinate, a spherical Mercator projection, unit conversion to and from SI, and small
 * checks used by the map view model, histograms and point selection. ClipGeoPoints filters points
 * against a polygon: it writes the clip points as WKT, parses them into a DbGeography with SRID
 * 4326 and tests each point with Intersects. Several helpers treat NaN or -99999 coordinates as
 * missing. PointSelectorManager, reached through a lazily created shared instance, sets
 * GeoPoint.IsSelected from the workspace's current filter and entity and caches entity lookups
 * between calls.
 */
using Color = System.Windows.Media.Color;
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using System.Globalization;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using System.Data.Spatial;
using System.IO;
using GroupItem = Velroren.Production.Ofm.Common.Inspection.ViewModels.GroupItem;

namespace Velroren.Production.Ofm.Charts.Mapping.Utility
{
    public static class MappingExtensions
    {
        const double DegreesToRadians = (Math.PI/180);
        const double RadiansToDegrees = 180/Math.PI;
        /// <summary>
        /// In meters, so range / EarthRadius in CalculateDerivedPosition is an angle in radians.
        /// </summary>
        const double EarthRadius      = 6378137;
        /// <summary>
        /// Equals pi times EarthRadius, about 20037508.34 m. LatLonToMeters scales degrees by
        /// OriginShift / 180, so longitude 180 maps to X = OriginShift.
        /// </summary>
        const double OriginShift      = 2 * Math.PI * EarthRadius / 2.0;
        private static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        // https://www.safaribooksonline.com/library/view/microsoft-spatial-data/9781783285785/ch03s03.html
        public const int SridGoogleMaps = 4326;


        /// <summary>
        /// Calculates the distance in meters between two latitude/longitude positions.
        /// </summary>
        public static double MapDistance(double sLatitude, double sLongitude, double eLatitude, double eLongitude)
        {
            try
            {
                // The segment is cut into four equal steps in latitude and longitude, which gives
                // five points, and the four hop distances from GetDistanceTo are summed. Example:
                // from (0, 0) to (0, 4) the points lie at longitudes 0, 1, 2, 3 and 4.
                GeoCoordinate[] points = new GeoCoordinate[5];
                double latitudeStep = (eLatitude - sLatitude) / 4;
                double longitudeStep = (eLongitude - sLongitude) / 4;
                for (int i = 0; i < 5; i++)
                {
                    points[i] = new GeoCoordinate(sLatitude + latitudeStep * i, sLongitude + longitudeStep * i);
                }
                double distance = 0;
                for (int i = 1; i < 5; i++)
                {
                    distance += points[i - 1].GetDistanceTo(points[i]);
                }
                return distance;
            }
            catch (Exception ex)
            {
                // GeoCoordinate throws for a latitude outside -90..90 or a longitude outside
                // -180..180, and any such failure yields a distance of 0.
                return 0;
            }
        }

        /// <summary>
        /// Calculates the end-point from a given source at a given range (meters) and bearing (degrees).
        /// This methods uses simple geometry equations to calculate the end-point.
        /// https://www.movable-type.co.uk/scripts/latlong.html
        /// </summary>
        public static GeoCoordinate CalculateDerivedPosition(this GeoCoordinate source, double range, double bearing)
        {
            
            double latA = source.Latitude * DegreesToRadians;
            double lonA = source.Longitude * DegreesToRadians;
            // Arc angle in radians: a range equal to EarthRadius, 6378137 m, gives 1 radian.
            double angularDistance = range / EarthRadius;
            double trueCourse = bearing * DegreesToRadians;

            // Destination latitude by spherical trigonometry. With bearing 0 this reduces to
            // asin(sin(latA + d)), which is latA + d.
            double lat = Math.Asin(
                Math.Sin(latA) * Math.Cos(angularDistance) +
                Math.Cos(latA) * Math.Sin(angularDistance) * Math.Cos(trueCourse));


            // Atan2 gives the change in longitude, not an absolute longitude, which is why lonA is
            // added before wrapping.
            double lon = Math.Atan2(Math.Sin(trueCourse) * Math.Sin(angularDistance) * Math.Cos(latA),
                Math.Cos(angularDistance) - Math.Sin(latA) * Math.Sin(lat));


            // Wraps the result into -pi..pi. Example: lonA + lon = 3.2 gives ((3.2 + 3pi) % 2pi) -
            // pi = about -3.083. C# % keeps the sign of the dividend, so 3pi is added to keep the
            // dividend positive for sums down to -2pi.
            double lonN = ((lonA + lon + 3 * Math.PI) % (2 * Math.PI)) - Math.PI;

            // The source altitude is carried over unchanged.
            return new GeoCoordinate(lat * RadiansToDegrees, lonN * RadiansToDegrees,source.Altitude);
        }

        #region Projections Methods
        /// <summary>
        /// Spherical Mercator: Y is first ln(tan(45° + lat/2)) expressed in degrees, then both axes
        /// are scaled by OriginShift / 180. Example: lat 0 gives tan(45°) = 1 and a log of 0, so Y
        /// = 0; lon 90 gives X = OriginShift / 2.
        /// </summary>
        public static Point LatLonToMeters(double lat, double lon)
        {
            //Converts given lat/lon in WGS84 Datum to XY in Spherical Mercator EPSG:900913"
            Point ret = new Point()
            {
                X = lon*OriginShift / 180.0,
                Y = (double) (Math.Log(Math.Tan((90 + lat) * Math.PI / 360.0)) / (Math.PI / 180.0))
            };

            ret.Y = ret.Y*OriginShift/180.0;
            return ret;
        }

        public static string GetXYCoordinateUnit()
        {
            Completion completion = null;
            try
            {
                // Only the first completion of the current workspace is read. An exception here is
                // swallowed and, like an empty workspace, gives an empty string.
                completion = WorkspaceService.GetCurrentWorkspace().Completions.FirstOrDefault();
            }
            catch
            {
                // ignored
            }
            if (completion == null)
            {
                return string.Empty;
            }
            return completion.XCoordinateUnit.DisplayName;
        }
        #endregion

        #region MapViewModel

        /// <summary>
        /// Case-sensitive: only the exact string "None" counts as no name, so "none" passes as a
        /// name.
        /// </summary>
        public static bool HasName(this string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return false;
            if (str == "None") return false;
            return true;
        }

        /// <summary>
        /// True only for a non-null view model whose CategoryValueName passes HasName.
        /// </summary>
        public static bool HasEntity(this EntityIdentifierViewModel entityViewModel)
        {
            if (entityViewModel == null) return false;
            if (!entityViewModel.CategoryValueName.HasName()) return false;
            return true;
        }

        /// <summary>
        /// Point and Pie charts can be sized, while coloring and shaping are limited to Point; any
        /// type but None can be charted.
        /// </summary>
        public static bool CanBeColored(this GeoChartType chartType)
        {
            return chartType == GeoChartType.Point;
        }

        public static bool CanBeSized(this GeoChartType chartType)
        {
            return chartType == GeoChartType.Point || chartType == GeoChartType.Pie;
        }

        public static bool CanBeShaped(this GeoChartType chartType)
        {
            return chartType == GeoChartType.Point;
        }

        public static bool CanBeCharted(this GeoChartType chartType)
        {
            return chartType != GeoChartType.None;
        }

        #endregion

        #region Unit Conversion
        // https://en.wikipedia.org/wiki/United_States_customary_units

        public static double LengthFromSI(this double value, string outUnits)
        {
            // The exact "None" check runs before the case is lowered, so other unit names match in
            // any case. Unknown units return the value unchanged, and so does "none" in other
            // casing. Example: 5000 to "KM" gives 5, and to "ft" gives about 16404.2.
            if (outUnits == "None") return value;

            // A null unit string passes the "None" check and then throws at ToLower.
            string units = outUnits.ToLower(CultureInfo.InvariantCulture);
            if (units.Equals("m")) return value;
            if (units.Equals("km")) return value/1000;

            if (units.Equals("mi")) return value/1609.34; // Statute Mile

            if (units.Equals("mile")) return value/1609.34; // Statute Mile

            if (units.Equals("nmi")) return value/1852; // Nautical Mile

            if (units.Equals("nauticalmile")) return value/1852; // Nautical Mile

            if (units.Equals("yd")) return value/0.9144;

            if (units.Equals("ft")) return value/0.3048;

            return value;
        }

        public static double AreaFromSI(this double value, string outUnits)
        {
            if (outUnits == "None") return value;

            string units = outUnits.ToLower(CultureInfo.InvariantCulture);
            if (units.Equals("m2")) return value;

            // Each divisor is the size of one unit in square meters: 1 acre is 4046.8564224 m², so
            // 10000 m² gives about 2.471 ac.
            if (units.Equals("ac")) return value/4046.8564224;

            if (units.Equals("ha")) return value/10000;

            if (units.Equals("km2")) return value/1000000;

            if (units.Equals("mi2")) return value/2589988.110336; // Square Statute Miles 

            if (units.Equals("mile2")) return value/2589988.110336; // Square Statute Miles 

            if (units.Equals("nmi2")) return value/3429904; // Square Nautical Miles

            if (units.Equals("nauticalmile2")) return value/3429904; // Square Nautical Miles

            if (units.Equals("yd2")) return value/0.83612736;

            if (units.Equals("ft2")) return value/0.09290304;

            return value;
        }

        public static double ToLengthSI(this double value, string units)
        {
            // Inverse of LengthFromSI over the same unit names, multiplying instead of dividing: 3
            // "mi" gives 4828.02 m.
            if (units == "None") return value;

            string unit = units.ToLower(CultureInfo.InvariantCulture);
            if (unit.Equals("m")) return value;
            if (unit.Equals("km")) return value*1000;

            if (unit.Equals("mi")) return value*1609.34; // Statute Mile

            if (unit.Equals("mile")) return value*1609.34; // Statute Mile

            if (unit.Equals("nmi")) return value*1852; // Nautical Mile

            if (unit.Equals("nauticalmile")) return value*1852; // Nautical Mile

            if (unit.Equals("yd")) return value*0.9144;

            if (unit.Equals("ft")) return value*0.3048;

            return value;
        }

        public static double ToAreaSI(this double value, string units)
        {
            if (units == "None") return value;
            // "None2" and, after lowering case, "2" also leave the value unchanged; "None2"
            // matches only in that exact casing.
            if (units == "None2") return value;

            string unit = units.ToLower(CultureInfo.InvariantCulture);
            if (unit.Equals("m2")) return value;
            if (unit.Equals("2")) return value;

            if (unit.Equals("ac")) return value*4046.8564224;

            if (unit.Equals("ha")) return value*10000;

            if (unit.Equals("km2")) return value*1000000;

            if (unit.Equals("mi2")) return value*2589988.110336; // Square Statute Miles 

            if (unit.Equals("mile2")) return value*2589988.110336; // Square Statute Miles 

            if (unit.Equals("nmi2")) return value*3429904; // Square Nautical Miles

            if (unit.Equals("nauticalmile2")) return value*3429904; // Square Nautical Miles

            if (unit.Equals("yd2")) return value*0.83612736;

            if (unit.Equals("ft2")) return value*0.09290304;

            return value;
        }

        #endregion

        #region Geo Map

        /// <summary>
        /// The element's Tag may hold the Figure itself or a ChartDrawingInfo that carries one, and
        /// a Figure held directly in Tag wins. A source that is not a FrameworkElement, or a tag of
        /// neither type, gives null.
        /// </summary>
        public static Figure GetFigure(this object source)
        {
            FrameworkElement frameworkElement = source as FrameworkElement;
            if (frameworkElement == null) return null;

            // the selected region can change if we are editing a textbox
            // we get the parent instead
            TextBox textBox = WPFUtility.FindVisualAncestor<TextBox>(frameworkElement);
            if (textBox != null) frameworkElement = textBox;

            ChartDrawingInfo info = frameworkElement.Tag as ChartDrawingInfo; // Tag gives an object
            
            Figure figure = frameworkElement.Tag as Figure;
            if (figure == null)
            {
                if (info == null) return null;
                figure = info.Figure;
            }
            return figure;
        }

        public static string ToHexColor(this Color color)
        {
            // ARGB order with two hex digits per channel: opaque red gives "#FFFF0000".
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
        }

        public static string ToHexColor(this OfmColor color)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// White with alpha 200, produced through OfmTypeExtensions.ToAlpha.
        /// </summary>
        public static Color EmptyCustomColor = OfmTypeExtensions.ToAlpha(Colors.White, (byte)200);

        #endregion

        #region Histogram
        public static double MinValue(this List<VariableSegmentData> segments)
        {
            // NaN segments are skipped and the result is never above 0: values 3 and 5 give 0,
            // values -2 and 5 give -2. An empty or all-NaN list gives 0.
            double minValue = Double.MaxValue;
            foreach (VariableSegmentData segment in segments)
            {
                if (segment.IsNaN()) continue;
                minValue = Math.Min(minValue, segment.Value);
            }
            return Math.Min(0, minValue);
        }

        public static double MaxValue(this List<VariableSegmentData> segments)
        {
            // An empty or all-NaN list returns Double.MinValue.
            double maxValue = Double.MinValue;
            foreach (VariableSegmentData segment in segments)
            {
                if (segment.IsNaN()) continue;
                maxValue = Math.Max(maxValue, segment.Value);
            }
            return maxValue;
        }

        public static double Total(this List<VariableSegmentData> segments, double min)
        {
            // Starting at NaN means a list with no numeric segments returns NaN rather than 0.
            // Each value is measured from min: values -2 and 5 with min -2 give 0 + 7 = 7.
            double total = Double.NaN;
            foreach (VariableSegmentData segment in segments)
            {
                if (segment.IsNaN()) continue;
                if (double.IsNaN(total))
                {
                    total = segment.Value - min;
                }
                else
                {
                    total += segment.Value - min;
                }
            }
            return total;
        }

        public static bool IsNaN(this VariableSegmentData segment)
        {
            return double.IsNaN(segment.Value);
        }

        #endregion

        public static bool IsNaN(this VariableResult result)
        {
            return double.IsNaN(result.Value);
        }

        public static bool IsColorByNaN(this GeoPoint point)
        {
            return double.IsNaN(point.ColorBy);
        }

        public static bool IsSizeByNaN(this GeoPoint point)
        {
            return double.IsNaN(point.SizeBy);
        }

        #region Well Location

        public static GroupItem CreateLocationGroup(this IGeoSeriesViewModel viewModel)
        {
            GroupItem group = new GroupItem("Location", "Location") {IsOpen = true};
            ValueItemWithSelectionList locationsList = CreateLocationList(viewModel.SymbolLocation.ToString(), PresentationStyle.Row);
            // Writes the chosen text back to SymbolLocation, passing WellSymbolLocation.Completion
            // to ParseEnum as the fallback.
            locationsList.Save = s =>
            {
                viewModel.SymbolLocation = s.ParseEnum(WellSymbolLocation.Completion);
            };
            group.Properties.Add(locationsList);
            return group;
        }

        public static ValueItemWithSelectionList CreateLocationList(string selectedScaleType, PresentationStyle style)
        {
            // The four WellSymbolLocation names, in this order, are the choices offered in the
            // list.
            List<string> locations = new List<string>
            {
                WellSymbolLocation.Surface.ToString(),
                WellSymbolLocation.SurveysEnd.ToString(),
                WellSymbolLocation.Completion.ToString(),
                WellSymbolLocation.BottomHole.ToString(),
            };
            return new ValueItemWithSelectionList("Well Location", selectedScaleType, locations, style);
        }

        #endregion

        #region Clipping

        public static IEnumerable<GeoPoint> ClipGeoPoints(this IEnumerable<GeoPoint> geoPoints, OfmList<OfmPoint> polygonClipPoints, XamGeographicMap geoMap)
        {
            // With no clip points, the input sequence itself is returned rather than a filtered
            // list.
            if (polygonClipPoints == null) return geoPoints;
            if (polygonClipPoints.Count == 0) return geoPoints;
            DbGeography polygon = GeoPointsToArea(polygonClipPoints);

            List<GeoPoint> inPoints = new List<GeoPoint>();
            foreach (GeoPoint geoPoint in geoPoints)
            {
                // Points with NaN or -99999 in either coordinate are dropped. Every point is
                // dropped when the polygon failed to build, which makes the result empty.
                if (double.IsNaN(geoPoint.Y) || double.IsNaN(geoPoint.X) || MathUtility.IsEqual(-99999, geoPoint.Y) || MathUtility.IsEqual(-99999, geoPoint.X) || polygon == null) continue;
                // X is written before Y using the invariant culture, so decimals use a dot.
                // DbGeography reads the first number as longitude.
                DbGeography geoPoint1 = DbGeography.FromText("POINT("+ geoPoint.X.ToString(CultureInfo.InvariantCulture)  + " " + geoPoint.Y.ToString(CultureInfo.InvariantCulture) + ")");
                bool isValidPoint;
                try
                {
                    isValidPoint = geoPoint1.Intersects(polygon);
                }
                catch (Exception)
                {
                    // A failed intersection test counts as the point lying outside the polygon.
                    isValidPoint = false;
                }
               

                // For a polygon that IsLeftHanded reports, the kept set is inverted and points
                // that do not intersect are returned. IsLeftHanded is evaluated again for each
                // point.
                if (polygon.IsLeftHanded())
                {
                    if (!isValidPoint) inPoints.Add(geoPoint);
                }
                else
                {
                    if (isValidPoint) inPoints.Add(geoPoint);
                }
            }
            return inPoints;
        }

        public static bool IsLeftHanded(this DbGeography polygon)
        {
            try
            {
                // With SRID 4326 the area is in square meters. A missing area gives false, and an
                // exception while reading it gives true.
                return polygon.Area.HasValue && polygon.Area.Value > 2.55e+14;   
            }
            catch (Exception)
            {
                return true;   
            }
        }

        // the idea behind this is to make a string that is we could use to make a polygon
        // https://stackoverflow.com/questions/7126315/sql-server-spatial-how-to-check-if-a-point-is-within-a-polygon

        private static DbGeography GeoPointsToArea(OfmList<OfmPoint> polygonClipPoints)
        {
            int count = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("POLYGON((");
            // Writes the clip points as "X Y" pairs separated by commas. No closing point is
            // appended, so the list must already end with its first point; otherwise
            // PolygonFromText throws and null is returned.
            foreach (OfmPoint ofmPoint in polygonClipPoints)
            {
                if (count == 0)
                {
                    sb.Append("" + ofmPoint.X.ToString(CultureInfo.InvariantCulture) + " " + ofmPoint.Y.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append("," + ofmPoint.X.ToString(CultureInfo.InvariantCulture) + " " + ofmPoint.Y.ToString(CultureInfo.InvariantCulture));
                }
                count = count + 1;
            }
            // POLYGON((47.656 -122.359, 47.656 -122.341, 47.658 -122.341, 47.658 -122.359, 47.656 -122.359))
            sb.Append("))"); // expects a closed polygon!
            try
            {
                DbGeography textPolygon = DbGeography.PolygonFromText(sb.ToString(), SridGoogleMaps);

                return textPolygon;
            }
            catch (Exception)
            {
            }
            return null;
        }

        public static Point ToPoint(this OfmPoint point)
        {
            return new Point(point.X, point.Y);
        }

        public static OfmPoint ToOfmPoint(this Point point)
        {
            return new OfmPoint {X = point.X, Y = point.Y};
        }

        public static SolidColorBrush ToBrush(this OfmColor color)
        {
            return new SolidColorBrush(color.ToColor());
        }

        public static OfmPoint ScaleUp(this OfmPoint point, double xyFactor)
        {
            return new OfmPoint {X = point.X * xyFactor, Y = point.Y * xyFactor};
        }

        public static OfmPoint ScaleDown(this OfmPoint point, double xyFactor)
        {
            // Division by the factor, so a factor of 0 gives infinite or NaN coordinates.
            return new OfmPoint {X = point.X / xyFactor, Y = point.Y / xyFactor};
        }

        #endregion

        #region DataView Selection

        /// <summary>
        /// Signed area by the shoelace rule after closing the ring with the first point; the sign
        /// follows the winding order. Example: (0,0), (1,0), (1,1), (0,1) gives terms 0, 0, -1 and
        /// 0, so the result is -1. At least one point is needed because Points[0] is read.
        /// </summary>
        private static double ToPolygonArea(this GeoPolyLine polyline)
        {
            int count = polyline.Points.Count;

            Point[] points = new Point[count + 1];
            polyline.Points.CopyTo(points, 0);
            points[count] = polyline.Points[0]; // close the polygon

            double area = 0.0;
            for (int i = 0; i < count; i++)
            {
                area += (points[i + 1].X - points[i].X)*(points[i + 1].Y + points[i].Y)/2.0;
            }
            return area;
        }

        #endregion

        #region PointSelection

        public static int ToIntColor(this System.Windows.Media.Color color)
        {
            // BitConverter reads the bytes B, G, R, A in machine byte order. On little-endian
            // hardware this gives 0xAARRGGBB, so opaque red becomes 0xFFFF0000, which as an int is
            // -65536.
            return BitConverter.ToInt32(new byte[] {color.B, color.G, color.R, color.A}, 0);
        }

        public static bool IsNotValid(this GeoPoint point)
        {
            // NaN, or -99999 compared through MathUtility.IsEqual, in either coordinate makes the
            // point not valid; the Point overload below applies the same rule.
            if ((double.IsNaN(point.X))) return true;
            if ((double.IsNaN(point.Y))) return true;
            if ((MathUtility.IsEqual(point.X, -99999))) return true;
            if ((MathUtility.IsEqual(point.Y, -99999))) return true;
            return false;
        }

        public static bool IsNotValid(this Point point)
        {
            if ((double.IsNaN(point.X))) return true;
            if ((double.IsNaN(point.Y))) return true;
            if ((MathUtility.IsEqual(point.X, -99999))) return true;
            if ((MathUtility.IsEqual(point.Y, -99999))) return true;
            return false;
        }

        #endregion

        public static string DisplayName(this Entity entity)
        {
            // For a Completion target the display name of the entity's first completion is
            // returned, or null if it has none; any other target returns Entity.Name.
            if (entity.Target is Completion)
            {
                Completion completion = entity.Completions.FirstOrDefault();
                return completion?.DisplayName;
            }
            return entity.Name;
        }

        public static string CopyLockedFileToTemporaryUnlockFile(string baseFileName)
        {
            // GetTempFileName creates an empty temporary file and its path serves as a base. The
            // copies land at that path plus .shp, .shx and .dbf, so callers append the extensions
            // to the returned path.
            string tmp = Path.GetTempFileName();
            //Open the input file and read it
            CopyFile(baseFileName, tmp, ".shp");
            CopyFile(baseFileName, tmp, ".shx");
            CopyFile(baseFileName, tmp, ".dbf");
            return tmp;
        }
        
        private static void CopyFile(string readPath, string writePath, string ext)
        {
            try
            {
                // Each part is read fully into memory and then written out. Any failure, such as a
                // missing .dbf, is swallowed, so that part may be missing at the returned base
                // path.
                FileStream fsIn = new FileStream(readPath + ext, FileMode.Open, FileAccess.Read);
                byte[] bt = new byte[fsIn.Length];
                BinaryReader br = new BinaryReader(fsIn);
                br.Read(bt, 0, (int) fsIn.Length);
                fsIn.Close();
                BinaryWriter bwOut = new BinaryWriter(new FileStream(writePath + ext, FileMode.OpenOrCreate, FileAccess.ReadWrite));
                bwOut.Write(bt);
                bwOut.Flush();
                bwOut.Close();
            }
            catch (Exception)
            {
            }


        }


    }

    /// <summary>
    /// Sets the selection flag of map points from the workspace's current filter and entity.
    /// Instance returns one lazily created shared object, but the public constructor also allows
    /// separate instances, each with its own cache.
    /// </summary>
    public class PointSelectorManager
    {
        /// <summary>
        /// Keyed by the filter path and entity name joined with "|". The category name is used only
        /// on the first lookup of a key, and null results are stored as well, so each key is
        /// resolved once per instance.
        /// </summary>
        private readonly Dictionary<string, Entity> entityCache = new Dictionary<string, Entity>();
        public PointSelectorManager() { }
        private static readonly Lazy<PointSelectorManager> Lazy = new Lazy<PointSelectorManager>(() => new PointSelectorManager());
        public static PointSelectorManager Instance { get { return Lazy.Value; } }
        protected static IWorkspaceFacade WorkspaceService { get { return OfmServices.WorkspaceFacade; } }

        public void UpdateSelectedPoints(IList<GeoPoint> pointList, bool clear)
        {
            // Null or empty lists return without touching the workspace.
            if (pointList == null || !pointList.Any()) return;

            if (WorkspaceService != null)
            {
                // The filter and current entity are fetched once and reused for every point.
                Entity currentFilter = WorkspaceService.GetCurrentFilter();
                Entity selectedEntity = WorkspaceService.GetCurrentEntity();
                foreach (GeoPoint point in pointList)
                {
                    // With clear set, every point is deselected without any lookup. Otherwise a
                    // point whose entity cannot be found keeps its current flag.
                    if (clear)
                    {
                        point.IsSelected = false;
                    }
                    else
                    {
                        Entity entity = GetCachedEntityForItem(currentFilter, point.EntityName, point.CategoryValueName);
                        if (entity != null)
                        {
                            point.IsSelected = VariableHelper.IsEntityPartOfCurrentEntity(entity, selectedEntity);
                        }
                    }
                }
            }
        }
        
        private Entity GetCachedEntityForItem(Entity currentFilter, string entityName, string categoryName)
        {
            string keyName = currentFilter.Path + "|" + entityName;
            Entity entityHierarchy;
            if (!entityCache.TryGetValue(keyName, out entityHierarchy))
            {
                entityHierarchy = WorkspaceService.GetEntityFromName(currentFilter, entityName, categoryName);
                entityCache.Add(keyName, entityHierarchy);
            }
            return entityHierarchy;
        }
    }
}
