namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Cloud.ModelManagement;

    /// <summary>
    /// Publishes the open project to model management as a new version.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class SaveProjectCommandBase : CloudPublishCommandBase
    {
        protected override MsgType MessageType => MsgType.PublishNewVersion;
    }
}
