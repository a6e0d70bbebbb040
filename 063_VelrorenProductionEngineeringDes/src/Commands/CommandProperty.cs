namespace Velroren.Production.Engineering.Desktop.Commands
{
    /// <summary>
    /// The names of the settings that the commands keep between sessions.
    /// </summary>
    internal static class CommandProperty
    {
        public const string SettingsName_LastModelManagementPath = "LastModelManagementPath";
    }
}
