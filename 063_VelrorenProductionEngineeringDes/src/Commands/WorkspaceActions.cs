namespace Velroren.Production.Engineering.Desktop.Commands
{
    /// <summary>
    /// The keys of the state changes that the workspace commands fire and listen to.
    /// </summary>
    internal static class WorkspaceActions
    {
        public const string WorkspaceChanged = "WorkspaceChanged";
    }
}
