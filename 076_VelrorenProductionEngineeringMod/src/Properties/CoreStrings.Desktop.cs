namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the desktop (063) reads that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string CannotBeOpened => ResourceManager.GetString("CannotBeOpened", t2u3g5nvnox_t0j);

        public static string CannotOpenWorkspace => ResourceManager.GetString("CannotOpenWorkspace", t2u3g5nvnox_t0j);

        public static string CaptionInputNavigation => ResourceManager.GetString("CaptionInputNavigation", t2u3g5nvnox_t0j);

        public static string Caption_RecentWorkspaces => ResourceManager.GetString("Caption_RecentWorkspaces", t2u3g5nvnox_t0j);

        public static string DeleteAllLogsForClearButton => ResourceManager.GetString("DeleteAllLogsForClearButton", t2u3g5nvnox_t0j);

        public static string DeleteSelected => ResourceManager.GetString("DeleteSelected", t2u3g5nvnox_t0j);

        public static string DeleteSelectedType_Tooltip => ResourceManager.GetString("DeleteSelectedType_Tooltip", t2u3g5nvnox_t0j);

        public static string DeleteSingleItem => ResourceManager.GetString("DeleteSingleItem", t2u3g5nvnox_t0j);

        public static string ExpirationDate => ResourceManager.GetString("ExpirationDate", t2u3g5nvnox_t0j);

        public static string FindDlgMenuItem => ResourceManager.GetString("FindDlgMenuItem", t2u3g5nvnox_t0j);

        public static string FixingGeographicalSchematicLocation => ResourceManager.GetString("FixingGeographicalSchematicLocation", t2u3g5nvnox_t0j);

        public static string FlipGeometry => ResourceManager.GetString("FlipGeometry", t2u3g5nvnox_t0j);

        public static string FlipGeometry_Tooltip => ResourceManager.GetString("FlipGeometry_Tooltip", t2u3g5nvnox_t0j);

        public static string InvalidRootElement => ResourceManager.GetString("InvalidRootElement", t2u3g5nvnox_t0j);

        public static string InvalidVersionNumber => ResourceManager.GetString("InvalidVersionNumber", t2u3g5nvnox_t0j);

        public static string NoRootElement => ResourceManager.GetString("NoRootElement", t2u3g5nvnox_t0j);

        public static string SettingsName_MostRecentlyUsed => ResourceManager.GetString("SettingsName_MostRecentlyUsed", t2u3g5nvnox_t0j);

        public static string Switching_From_Advanced_Header => ResourceManager.GetString("Switching_From_Advanced_Header", t2u3g5nvnox_t0j);

        public static string TaskReady => ResourceManager.GetString("TaskReady", t2u3g5nvnox_t0j);

        public static string UnknownOrDuplicateGroup => ResourceManager.GetString("UnknownOrDuplicateGroup", t2u3g5nvnox_t0j);

        public static string VersionsHistory => ResourceManager.GetString("VersionsHistory", t2u3g5nvnox_t0j);
    }
}
