namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// The master report's header row: the version of the perforation analysis that made the report
    /// and the workspace it was run on.
    /// </summary>
    public class MasterReportRecord
    {
        public MasterReportRecord(string version, string workspaceLocation)
        {
            Version = version;
            WorkspaceLocation = workspaceLocation;
        }

        public string Version { get; }

        public string WorkspaceLocation { get; }
    }
}
