namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>Keys of the state-changed events that ask the shell's views to act.</summary>
    internal static class ActionRaiseTypes
    {
        /// <summary>The module changed: the options are loaded again.</summary>
        public const string ChangeModule = "ChangeModule";
    }
}
