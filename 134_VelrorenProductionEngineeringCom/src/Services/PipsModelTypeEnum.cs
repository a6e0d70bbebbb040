namespace Velroren.Production.Engineering.CommonInterfaces.Enums
{
    /// <summary>
    /// Where the open model came from.
    /// </summary>
    public enum PipsModelTypeEnum
    {
        Default,
        Local,
        Cloud,
        Catalog,
        Offline,
        ModelManagement,
        ModelManagementArchivedModel,
        PublishedModel,
        SnapshotModel,
        WorkflowModel,
        ATModel,
        DelfiServerConnection,
        DeploymentWithHistory,
        FirstPartyCloudConnection,
    }
}
