namespace Velroren.Production.Engineering.GISNetwork.Properties
{
    /// <summary>Texts of the GIS view: the built-in bookmark file's element and attribute names, and messages.</summary>
    internal static class GisStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Velroren.Production.Engineering.GISNetwork.Properties.GisStrings", typeof(GisStrings).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string BaseMapLoadError => ResourceManager.GetString("BaseMapLoadError", Culture);

        internal static string BuiltInBookmarkName => ResourceManager.GetString("BuiltInBookmarkName", Culture);

        internal static string Text02 => ResourceManager.GetString("Text02", Culture);

        internal static string Text04 => ResourceManager.GetString("Text04", Culture);

        internal static string Text05 => ResourceManager.GetString("Text05", Culture);

        internal static string Text06 => ResourceManager.GetString("Text06", Culture);

        internal static string Text07 => ResourceManager.GetString("Text07", Culture);

        internal static string Text09 => ResourceManager.GetString("Text09", Culture);
    }
}
