// Written for this build: the first commit reads these resources but holds neither this class nor
// its .resx. The texts are plain wording; the image is a blank placeholder.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties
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
                    resourceManager = new ResourceManager("Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ApplyLabel => ResourceManager.GetString("ApplyLabel", Culture);

        internal static string ArcGISLabel => ResourceManager.GetString("ArcGISLabel", Culture);

        internal static string CancelLabel => ResourceManager.GetString("CancelLabel", Culture);

        internal static string ClusterLabel => ResourceManager.GetString("ClusterLabel", Culture);

        internal static string ClusterTextColorLabel => ResourceManager.GetString("ClusterTextColorLabel", Culture);

        internal static string ClusterTextSizeLabel => ResourceManager.GetString("ClusterTextSizeLabel", Culture);

        internal static string ColorPicker_PaletteColors => ResourceManager.GetString("ColorPicker_PaletteColors", Culture);

        internal static string ColorPicker_RecentColors => ResourceManager.GetString("ColorPicker_RecentColors", Culture);

        internal static string ColorPicker_StandardColors => ResourceManager.GetString("ColorPicker_StandardColors", Culture);

        internal static string CrsLabel => ResourceManager.GetString("CrsLabel", Culture);

        internal static string DefaultLabel => ResourceManager.GetString("DefaultLabel", Culture);

        internal static string DefineLabel => ResourceManager.GetString("DefineLabel", Culture);

        internal static string FalseLabel => ResourceManager.GetString("FalseLabel", Culture);

        internal static string FormatLabel => ResourceManager.GetString("FormatLabel", Culture);

        internal static string HeaderLabel => ResourceManager.GetString("HeaderLabel", Culture);

        internal static string HeaderLayerLabel => ResourceManager.GetString("HeaderLayerLabel", Culture);

        internal static string LabelColorLabel => ResourceManager.GetString("LabelColorLabel", Culture);

        internal static string LabelFontNameLabel => ResourceManager.GetString("LabelFontNameLabel", Culture);

        internal static string LabelFontStyleLabel => ResourceManager.GetString("LabelFontStyleLabel", Culture);

        internal static string LabelHaloVisibleLabel => ResourceManager.GetString("LabelHaloVisibleLabel", Culture);

        internal static string LabelListLabel => ResourceManager.GetString("LabelListLabel", Culture);

        internal static string LabelOffsetLabel => ResourceManager.GetString("LabelOffsetLabel", Culture);

        internal static string LabelPositionLabel => ResourceManager.GetString("LabelPositionLabel", Culture);

        internal static string LabelSizeLabel => ResourceManager.GetString("LabelSizeLabel", Culture);

        internal static string LabelVisibleLabel => ResourceManager.GetString("LabelVisibleLabel", Culture);

        internal static string LayersLabel => ResourceManager.GetString("LayersLabel", Culture);

        internal static string MapLabel => ResourceManager.GetString("MapLabel", Culture);

        internal static string MapTipVisibilityLabel => ResourceManager.GetString("MapTipVisibilityLabel", Culture);

        internal static string NameLabel => ResourceManager.GetString("NameLabel", Culture);

        internal static string NoPropertiesLabel => ResourceManager.GetString("NoPropertiesLabel", Culture);

        internal static string OKLabel => ResourceManager.GetString("OKLabel", Culture);

        internal static string PredefinedLabel => ResourceManager.GetString("PredefinedLabel", Culture);

        internal static string StylesLabel => ResourceManager.GetString("StylesLabel", Culture);

        internal static string SymbolColorLabel => ResourceManager.GetString("SymbolColorLabel", Culture);

        internal static string SymbolLabel => ResourceManager.GetString("SymbolLabel", Culture);

        internal static string SymbolOutlineColorLabel => ResourceManager.GetString("SymbolOutlineColorLabel", Culture);

        internal static string TransparencyLabel => ResourceManager.GetString("TransparencyLabel", Culture);

        internal static string TransparentLabel => ResourceManager.GetString("TransparentLabel", Culture);

        internal static string TrueLabeL => ResourceManager.GetString("TrueLabeL", Culture);

        internal static string UrlLabel => ResourceManager.GetString("UrlLabel", Culture);

        internal static string VersionLabel => ResourceManager.GetString("VersionLabel", Culture);

        internal static string WMSLabel => ResourceManager.GetString("WMSLabel", Culture);

        internal static string WeatherLabel => ResourceManager.GetString("WeatherLabel", Culture);

        internal static Bitmap flag_yellow_32 => (Bitmap)ResourceManager.GetObject("flag_yellow_32", Culture);
    }
}
