using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Sequences actions and event taking place during the startup of model Workspace (NuWorkspace).
    /// </summary>
    public interface IWorkspaceEventSequencer
    {
        /// <summary>
        /// This method should be called after all the data is loaded into the workspace and all NodesAddedRemoved 
        /// notifications are processed
        /// </summary>
        /// <param name="workspace">The workspace which has been loaded</param>
        void WorkspaceReady(INuWorkspace workspace);

        /// <summary>
        /// This method should be called when workspace is closed.
        /// </summary>
        void WorkspaceClosed();
    }
}
