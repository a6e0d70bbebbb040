namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    /// <summary>
    /// Written for the build: the keys of the state service's events (ActionEventArgs.Key) that the
    /// shell's state service fires and reacts to. Each key stands as its own member name.
    /// </summary>
    public static class CoreConstants
    {
        public const string WorkspaceOpen = "WorkspaceOpen";
        public const string WorkspaceClosing = "WorkspaceClosing";
        public const string WorkspaceClosed = "WorkspaceClosed";
        public const string WorkspaceReady = "WorkspaceReady";
        public const string WorkspaceWorkspaceType = "WorkspaceWorkspaceType";
        public const string ActionInputContextChanged = "ActionInputContextChanged";
        public const string ActionPipelineHoldUp = "ActionPipelineHoldUp";
        public const string ChangeExcludeFromCalculations = "ChangeExcludeFromCalculations";
        public const string ChangeCopy = "ChangeCopy";
        public const string ChangeConvertTo = "ChangeConvertTo";
    }
}
