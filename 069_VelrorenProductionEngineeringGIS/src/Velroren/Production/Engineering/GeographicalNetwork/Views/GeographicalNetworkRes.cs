namespace Velroren.Production.Engineering.GeographicalNetwork.Views
{
    /// <summary>The names of the geographic entities' properties (their keys in the property bags).</summary>
    internal static class GeographicalNetworkRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Velroren.Production.Engineering.GeographicalNetwork.Views.GeographicalNetworkRes", typeof(GeographicalNetworkRes).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string IDS_CONTENT => ResourceManager.GetString("IDS_CONTENT", Culture);

        internal static string IDS_GIS_ANCHOR_KEY => ResourceManager.GetString("IDS_GIS_ANCHOR_KEY", Culture);

        internal static string IDS_GIS_ELEVATION_POINTS => ResourceManager.GetString("IDS_GIS_ELEVATION_POINTS", Culture);

        internal static string IDS_GIS_PHYSICAL_LOCATION => ResourceManager.GetString("IDS_GIS_PHYSICAL_LOCATION", Culture);

        internal static string IDS_GIS_SCHEMATIC_LOCATION => ResourceManager.GetString("IDS_GIS_SCHEMATIC_LOCATION", Culture);

        internal static string IDS_GIS_VERTEXES => ResourceManager.GetString("IDS_GIS_VERTEXES", Culture);

        internal static string IDS_PRESENTATION_KEY => ResourceManager.GetString("IDS_PRESENTATION_KEY", Culture);

        internal static string IDS_TOOLTIP_CLUSTER_COUNT => ResourceManager.GetString("IDS_TOOLTIP_CLUSTER_COUNT", Culture);
    }
}
