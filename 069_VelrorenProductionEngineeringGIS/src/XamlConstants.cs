namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// Names the ribbon's GIS galleries and labels share with the module's data templates: where
    /// the templates are, the member the gallery items are grouped by, and the elevation source shown.
    /// </summary>
    internal static class XamlConstants
    {
        public const string StyleLayerPath = "/Velroren.Production.Engineering.GISNetwork;component/DataTemplates.xaml";

        public const string LayersGalleryCategoryHeader = "Category";

        /// <summary>The elevation data source the capture reads (ElevationManager captures from a clipped raster).</summary>
        public const string DataSourceElevations = "Simple clipped raster";
    }
}
