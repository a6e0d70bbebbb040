namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Cloud.ModelManagement;

    /// <summary>
    /// Publishes the open project to model management under a new name.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PublishModelCommand : SaveProjectCommandBase
    {
        protected override MsgType MessageType => MsgType.DelfiSaveAs;
    }
}
