/*
 * Records, for each workspace the manager holds, whether it is the primary workspace and which
 * data source manager serves it. The workspace and the primary flag are fixed at construction; the
 * manager is filled in later, once one is created or reused.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

    internal sealed class WorkspaceInfo
    {
        private readonly bool isPrimary;
        private readonly INuWorkspace workspace;

        public bool IsPrimary
        {
            get { return this.isPrimary; }
        }

        public INuWorkspace Workspace
        {
            get { return this.workspace; }
        }

        public INuDataSourceManager DataSourceManager { get; set; }

        internal WorkspaceInfo(INuWorkspace workspace, bool isPrimary)
        {
            this.workspace = workspace;
            this.isPrimary = isPrimary;
        }
    }
}
