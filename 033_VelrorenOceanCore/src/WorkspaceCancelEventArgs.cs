namespace Velroren.Ocean.Core
{
    using System.ComponentModel;

    /// <summary>
    /// Represents a cancel event arguments with a workspace.
    /// </summary>
    public sealed class WorkspaceCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets the workspace.
        /// </summary>
        /// <value>The workspace.</value>
        public IWorkspace Workspace { get; internal set; }

        /// <summary>
        /// Gets the data source manager
        /// </summary>
        /// <value>The data source manager.</value>
        public IDataSourceManager DataSourceManager { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceCancelEventArgs"/> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <param name="dataSourceManager">The data source manager.</param>
        public WorkspaceCancelEventArgs(IWorkspace workspace, IDataSourceManager dataSourceManager)
        {
            // Cancel comes from CancelEventArgs and starts false. Handlers set it to true to ask
            // for the operation to be cancelled.
            this.Workspace = workspace;
            this.DataSourceManager = dataSourceManager;
        }
    }
}
