// Written for this build: the first commit reads these resources but holds neither this class nor
// its .resx. The texts are plain wording; the images are blank placeholders.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Velroren.Production.Gis.ArcGisWpf.Properties
{
    /// <summary>
    /// The texts and images of Resources.resx, looked up by name.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Velroren.Production.Gis.ArcGisWpf.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ArcGISServer => ResourceManager.GetString("ArcGISServer", Culture);

        internal static string BingServer => ResourceManager.GetString("BingServer", Culture);

        internal static string CachedServer => ResourceManager.GetString("CachedServer", Culture);

        internal static string ClusterLabel => ResourceManager.GetString("ClusterLabel", Culture);

        internal static string CopyRightString => ResourceManager.GetString("CopyRightString", Culture);

        internal static string DefaultLabel => ResourceManager.GetString("DefaultLabel", Culture);

        internal static string DegreeLabel => ResourceManager.GetString("DegreeLabel", Culture);

        internal static string EmptySetString => ResourceManager.GetString("EmptySetString", Culture);

        internal static string FormatString => ResourceManager.GetString("FormatString", Culture);

        internal static string LayerString => ResourceManager.GetString("LayerString", Culture);

        internal static string LayersString => ResourceManager.GetString("LayersString", Culture);

        internal static string MapString => ResourceManager.GetString("MapString", Culture);

        internal static string Map_IsMapServiceSetValid_A_cache_may_only_be_used_for_ => ResourceManager.GetString("Map_IsMapServiceSetValid_A_cache_may_only_be_used_for_", Culture);

        internal static string Map_IsMapServiceSetValid_Cache_location_ => ResourceManager.GetString("Map_IsMapServiceSetValid_Cache_location_", Culture);

        internal static string Map_IsMapServiceSetValid_No_more_than_ => ResourceManager.GetString("Map_IsMapServiceSetValid_No_more_than_", Culture);

        internal static string Map_IsMapServiceSetValid_Old_cache_is_not_supported__Please_regenerate_your_cache_ => ResourceManager.GetString("Map_IsMapServiceSetValid_Old_cache_is_not_supported__Please_regenerate_your_cache_", Culture);

        internal static string Map_IsMapServiceSetValid__caches_may_be_used => ResourceManager.GetString("Map_IsMapServiceSetValid__caches_may_be_used", Culture);

        internal static string Map_IsMapServiceSetValid__days => ResourceManager.GetString("Map_IsMapServiceSetValid__days", Culture);

        internal static string Map_IsMapServiceSetValid__days_before_it_must_be_regenerated__This_cache_has_expired => ResourceManager.GetString("Map_IsMapServiceSetValid__days_before_it_must_be_regenerated__This_cache_has_expired", Culture);

        internal static string Map_IsMapServiceSetValid__days_before_it_must_be_regenerated__This_cache_will_expire_in_ => ResourceManager.GetString("Map_IsMapServiceSetValid__days_before_it_must_be_regenerated__This_cache_will_expire_in_", Culture);

        internal static string Map_IsMapServiceSetValid__does_not_exist__url_tag_in_xml__ => ResourceManager.GetString("Map_IsMapServiceSetValid__does_not_exist__url_tag_in_xml__", Culture);

        internal static string OpenStreetServer => ResourceManager.GetString("OpenStreetServer", Culture);

        internal static string PathString => ResourceManager.GetString("PathString", Culture);

        internal static string ServerString => ResourceManager.GetString("ServerString", Culture);

        internal static string ShapeRecordSet => ResourceManager.GetString("ShapeRecordSet", Culture);

        internal static string ShapefileSet => ResourceManager.GetString("ShapefileSet", Culture);

        internal static string VersionString => ResourceManager.GetString("VersionString", Culture);

        internal static string WMSServer => ResourceManager.GetString("WMSServer", Culture);

        internal static string WrapperSetString => ResourceManager.GetString("WrapperSetString", Culture);

        internal static Bitmap bing_32 => (Bitmap)ResourceManager.GetObject("bing_32", Culture);

        internal static Bitmap esri_32 => (Bitmap)ResourceManager.GetObject("esri_32", Culture);

        internal static Bitmap flag_yellow_32 => (Bitmap)ResourceManager.GetObject("flag_yellow_32", Culture);

        internal static Bitmap geotagging_32 => (Bitmap)ResourceManager.GetObject("geotagging_32", Culture);

        internal static Bitmap gis_server_32 => (Bitmap)ResourceManager.GetObject("gis_server_32", Culture);

        internal static Bitmap globe_download_32 => (Bitmap)ResourceManager.GetObject("globe_download_32", Culture);

        internal static Bitmap i_add => (Bitmap)ResourceManager.GetObject("i_add", Culture);

        internal static Bitmap i_check => (Bitmap)ResourceManager.GetObject("i_check", Culture);

        internal static Bitmap i_cleargraphics => (Bitmap)ResourceManager.GetObject("i_cleargraphics", Culture);

        internal static Bitmap i_draw_rect => (Bitmap)ResourceManager.GetObject("i_draw_rect", Culture);

        internal static Bitmap i_help => (Bitmap)ResourceManager.GetObject("i_help", Culture);

        internal static Bitmap i_magnifier => (Bitmap)ResourceManager.GetObject("i_magnifier", Culture);

        internal static Bitmap i_measurearea => (Bitmap)ResourceManager.GetObject("i_measurearea", Culture);

        internal static Bitmap i_measureline => (Bitmap)ResourceManager.GetObject("i_measureline", Culture);

        internal static Bitmap i_native_draw_rect => (Bitmap)ResourceManager.GetObject("i_native_draw_rect", Culture);

        internal static Bitmap i_overview => (Bitmap)ResourceManager.GetObject("i_overview", Culture);

        internal static Bitmap i_pan => (Bitmap)ResourceManager.GetObject("i_pan", Culture);

        internal static Bitmap i_print => (Bitmap)ResourceManager.GetObject("i_print", Culture);

        internal static Bitmap i_print_16 => (Bitmap)ResourceManager.GetObject("i_print_16", Culture);

        internal static Bitmap i_pushpin => (Bitmap)ResourceManager.GetObject("i_pushpin", Culture);

        internal static Bitmap i_zoomcurrent => (Bitmap)ResourceManager.GetObject("i_zoomcurrent", Culture);

        internal static Bitmap i_zoomfull => (Bitmap)ResourceManager.GetObject("i_zoomfull", Culture);

        internal static Bitmap i_zoomin2 => (Bitmap)ResourceManager.GetObject("i_zoomin2", Culture);

        internal static Bitmap i_zoomnext => (Bitmap)ResourceManager.GetObject("i_zoomnext", Culture);

        internal static Bitmap i_zoomout => (Bitmap)ResourceManager.GetObject("i_zoomout", Culture);

        internal static Bitmap i_zoomprevious => (Bitmap)ResourceManager.GetObject("i_zoomprevious", Culture);

        internal static Bitmap info_32 => (Bitmap)ResourceManager.GetObject("info_32", Culture);

        internal static Bitmap polygoncontain_32 => (Bitmap)ResourceManager.GetObject("polygoncontain_32", Culture);

        internal static Bitmap warning_32 => (Bitmap)ResourceManager.GetObject("warning_32", Culture);

        internal static Bitmap weather_32 => (Bitmap)ResourceManager.GetObject("weather_32", Culture);

        internal static Bitmap wms_32 => (Bitmap)ResourceManager.GetObject("wms_32", Culture);

        internal static Bitmap zoom_selected_32 => (Bitmap)ResourceManager.GetObject("zoom_selected_32", Culture);

        internal static Bitmap zoomin_fixed_32 => (Bitmap)ResourceManager.GetObject("zoomin_fixed_32", Culture);

        internal static Bitmap zoomout_fixed_32 => (Bitmap)ResourceManager.GetObject("zoomout_fixed_32", Culture);
    }
}
