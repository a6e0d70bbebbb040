using System;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Workspace
{
    /// <summary>
    /// Provides an interface to a workspace manager. A workspace manager can be used
    /// to discover data sources connected to a single workspace.
    /// </summary>
    public interface INuWorkspaceManager
    {
        /// <summary>
        /// Returns a list of all workspaces managed by this worksace manager.
        /// </summary>
        ReadOnlyCollection<INuWorkspace> Workspaces { get; }

        /// <summary>
        /// Returns the data source manager for the given workspace.
        /// </summary>
        /// <param name="workspace">
        /// The workspace for which the data source manager should be retrieved.
        /// </param>
        /// <returns>A reference to a data source manager.</returns>
        INuDataSourceManager GetDataSourceManager(INuWorkspace workspace);

        /// <summary>
        /// Adds a new workspace for management by this manager.
        /// </summary>
        /// <param name="workspace">A reference to the workspace.</param>
        /// <param name="isPrimaryWorkspace">Indicates the the provided workspace is the primary
        /// workspace.</param>
        /// <param name="exceptions">A list of exceptions that occured during the prepartion of this workspace.</param>
        void AddWorkspace(INuWorkspace workspace, bool isPrimaryWorkspace, out ReadOnlyCollection<Exception> exceptions);

        /// <summary>
        /// Removes a workspace from management by this manager.
        /// </summary>
        /// <param name="workspace">A reference to the workspace</param>
        /// <param name="exceptions">A list of exceptions that occured during the closing of the workspace.</param>
        /// <param name="raiseEvent">Flags whether to raise a the WorkspaceCloseCompleted event</param>
        void RemoveWorkspace(INuWorkspace workspace, out ReadOnlyCollection<Exception> exceptions, bool raiseEvent = true);

        /// <summary>
        /// Sets up the workspace manager.
        /// </summary>
        /// <param name="factory"></param>
        void Setup(NuSystemFactory factory);

        /// <summary>
        /// Indicates whether the workspace manager can close this specific workspace. Will
        /// return FALSE for all but the primary workspace if return IsClosing enabled
        /// for the secondary workspaces.
        /// </summary>
        /// <param name="workspace">A reference to the workspace.</param>
        /// <param name="exceptions">A list of exceptions that occured during the closing of the workspace.</param>
        /// <returns>True if the workspace can be closed and false otherwise.</returns>
        bool CanCloseWorkspace(INuWorkspace workspace, out ReadOnlyCollection<Exception> exceptions);

        /// <summary>
        /// Resets the workspace manager which clears the data cache information.
        /// </summary>
        void Reset();
    }
}
