namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// The XML names read and written for map service layers: the attributes of a stored
    /// service's Layer element (the same names as <see cref="MapServiceXmlKeys"/>), and the tags of
    /// a WMS capabilities document.
    /// </summary>
    internal static class LayerGenerationKeys
    {
        public const string keyWord_Root = MapServiceXmlKeys.Map;
        public const string keyWord_Layer = MapServiceXmlKeys.Layer;
        public const string keyWord_Class = MapServiceXmlKeys.Class;
        public const string keyWord_Id = MapServiceXmlKeys.Id;
        public const string keyWord_Name = MapServiceXmlKeys.Name;
        public const string keyWord_Family = MapServiceXmlKeys.Family;
        public const string keyWord_Type = MapServiceXmlKeys.Type;
        public const string keyWord_URL = MapServiceXmlKeys.Url;
        public const string keyWord_CrsId = MapServiceXmlKeys.CrsId;
        public const string keyWord_DataSource = MapServiceXmlKeys.SourceId;
        public const string KeyWord_SettingsVersion = MapServiceXmlKeys.SettingsVersion;
        public const string KeyWord_BackgroundColor = MapServiceXmlKeys.BackgroundColor;
        public const string KeyWord_LabelColor = MapServiceXmlKeys.LabelColor;
        public const string KeyWord_AnnotationBackgroundColor = MapServiceXmlKeys.AnnotationBackgroundColor;
        public const string KeyWord_CommentBorderColor = MapServiceXmlKeys.CommentBorderColor;

        // WMS capabilities: the root element of version 1.1 and 1.3 documents, its version
        // attribute, and a layer's coordinate systems (SRS up to 1.1, CRS from 1.3).
        public const string keyWord_Version = "WMT_MS_Capabilities";
        public const string keyWord_Wms = "WMS_Capabilities";
        public const string keyWord_Service = "version";
        public const string keyWord_Layer_CrsId1 = "CRS";
        public const string keyWord_Layer_CrsId2 = "SRS";
    }
}

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>Separators of the lists shown in map service messages.</summary>
    internal static class TokenConstants
    {
        public const string SEPARATOR_COMMA = ", ";
    }
}
