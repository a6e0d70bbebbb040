using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>The keys of the desktop's user settings (missing from every part).</summary>
    internal static class SettingsKeys
    {
        /// <summary>The recent workspaces: the list the open command keeps under its most-recently-used setting.</summary>
        public static string RecentWorkspaces => CoreStrings.SettingsName_MostRecentlyUsed;
    }

    /// <summary>The keys of the user's preferences.</summary>
    internal static class UserPreferenceKeys
    {
        /// <summary>The name of the unit system new workspaces start in.</summary>
        public const string WorkspaceUnitSystemNameSettingKeyString = "WorkspaceUnitSystemName";
    }
}
