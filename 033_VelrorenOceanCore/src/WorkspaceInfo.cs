/*
 * Pairs a workspace with a primary flag, both fixed at construction, and a data source manager
 * that can be assigned later.
 */
namespace Velroren.Ocean.Core
{
	/// <summary>
    /// Class wraps the workspace object and DataSourceManager
	/// </summary>
    internal sealed class WorkspaceInfo
	{
		readonly bool isPrimary;
        public bool IsPrimary
        {
            get
            {
                return isPrimary;
            }
        }
		readonly IWorkspace workspace;
        public IWorkspace Workspace
        {
            get
            {
                return workspace;
            }
        }

        /// <summary>
        /// Stays null until a caller assigns a manager.
        /// </summary>
        public IDataSourceManager DataSourceManager
        {
            get;
            set;
        }
        
        internal WorkspaceInfo(IWorkspace workspace, bool isPrimary)
        {
            this.workspace = workspace;
            this.isPrimary = isPrimary;
        }
	}
}
