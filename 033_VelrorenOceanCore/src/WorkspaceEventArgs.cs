namespace Velroren.Ocean.Core
{
    using System;

    /// <summary>
    /// Represents event arguments with a workspace.
    /// </summary>
    public sealed class WorkspaceEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the workspace.
        /// </summary>
        /// <value>The workspace.</value>
        public IWorkspace Workspace { get; internal set; }

        /// <summary>
        /// Get the datasource manager
        /// </summary>
        public IDataSourceManager DataSourceManager { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceEventArgs"/> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <param name="dataSourceManager">The data source manager.</param>
        public WorkspaceEventArgs(IWorkspace workspace, IDataSourceManager dataSourceManager)
        {
            // Both values are stored as given, and null is not rejected. The setters are internal,
            // so only this assembly can replace them.
            this.Workspace = workspace;
            this.DataSourceManager = dataSourceManager;
        }
    }
}
