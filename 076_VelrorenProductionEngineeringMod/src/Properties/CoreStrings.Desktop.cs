namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the desktop (063) reads that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string CannotBeOpened => ResourceManager.GetString("CannotBeOpened", resourceCulture);

        public static string CannotOpenWorkspace => ResourceManager.GetString("CannotOpenWorkspace", resourceCulture);

        public static string CaptionInputNavigation => ResourceManager.GetString("CaptionInputNavigation", resourceCulture);

        public static string Caption_RecentWorkspaces => ResourceManager.GetString("Caption_RecentWorkspaces", resourceCulture);

        public static string DeleteAllLogsForClearButton => ResourceManager.GetString("DeleteAllLogsForClearButton", resourceCulture);

        public static string DeleteSelected => ResourceManager.GetString("DeleteSelected", resourceCulture);

        public static string DeleteSelectedType_Tooltip => ResourceManager.GetString("DeleteSelectedType_Tooltip", resourceCulture);

        public static string DeleteSingleItem => ResourceManager.GetString("DeleteSingleItem", resourceCulture);

        public static string ExpirationDate => ResourceManager.GetString("ExpirationDate", resourceCulture);

        public static string FindDlgMenuItem => ResourceManager.GetString("FindDlgMenuItem", resourceCulture);

        public static string FixingGeographicalSchematicLocation => ResourceManager.GetString("FixingGeographicalSchematicLocation", resourceCulture);

        public static string FlipGeometry => ResourceManager.GetString("FlipGeometry", resourceCulture);

        public static string FlipGeometry_Tooltip => ResourceManager.GetString("FlipGeometry_Tooltip", resourceCulture);

        public static string InvalidRootElement => ResourceManager.GetString("InvalidRootElement", resourceCulture);

        public static string InvalidVersionNumber => ResourceManager.GetString("InvalidVersionNumber", resourceCulture);

        public static string NoRootElement => ResourceManager.GetString("NoRootElement", resourceCulture);

        public static string SettingsName_MostRecentlyUsed => ResourceManager.GetString("SettingsName_MostRecentlyUsed", resourceCulture);

        public static string Switching_From_Advanced_Header => ResourceManager.GetString("Switching_From_Advanced_Header", resourceCulture);

        public static string TaskReady => ResourceManager.GetString("TaskReady", resourceCulture);

        public static string UnknownOrDuplicateGroup => ResourceManager.GetString("UnknownOrDuplicateGroup", resourceCulture);

        public static string VersionsHistory => ResourceManager.GetString("VersionsHistory", resourceCulture);
    }
}
